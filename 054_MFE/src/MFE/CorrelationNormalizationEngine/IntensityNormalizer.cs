/*
 * Sets a per-sample normalization factor on every object in the buckets. Raw factors come either
 * from the abundance standards' summed intensities or, without standards, from the intensities of
 * features present in all samples. They are then divided by their mean so that they average 1
 * across samples. Objects must be Adapter instances, since each is cast before its factor is
 * written.
 */
using System;
using System.Collections.Generic;
using Mfe;

namespace MFE.CorrelationNormalizationEngine
{
    class IntensityNormalizer
    {
        public static void Normalize(Bucket[] buckets, Bucket[] standards)
        {
            Single[] factors = null;
            if (standards == null)
                factors = NormalizeOverall(buckets);
            else
                factors = DetermineNormalizationFactors(standards);

            // buckets must be non-empty; its first bucket fixes the sample count, and the factor
            // array must have that length.
            Int32 sampleCount = buckets[0].SampleCount;

            Single factorSum = 0.0f;
            foreach (Single doubleFactor in factors)
            {
                Single singleFactor = (Single)doubleFactor;
                factorSum += singleFactor;
            }
            // Example: raw factors 0.2 and 0.4 have mean 0.3, so the two samples get about 0.667
            // and 1.333.
            factorSum /= sampleCount;

            foreach (Bucket bucket in buckets)
            {
                INormalizedObject[] workObjects = bucket.ObjectList;
                for (Int32 sample = 0; sample < sampleCount; sample++)
                {
                    if (workObjects[sample] == null)
                        continue;

                    Adapter visitor = (Adapter)workObjects[sample];
                    visitor.NormalizationFactor = factors[sample] / factorSum;

                }
            }
        }

        /// <summary>
        /// Keeps only buckets whose standard usage includes abundance, that is AbundanceOnly or
        /// TimeAndAbundance.
        /// </summary>
        private static IList<Bucket> ExtractNormalizationStandards(IList<Bucket> input)
        {
            List<Bucket> returnValue = new List<Bucket>(4);

            foreach (Bucket bucket in input)
            {
                switch (bucket.StandardType)
                {
                    case ObjectCorrelator.StandardUsage.AbundanceOnly:
                    case ObjectCorrelator.StandardUsage.TimeAndAbundance:
                        returnValue.Add(bucket);
                        break;
                }

            }
            return returnValue;
        }

        /// <summary>
        /// Each sample's factor is the reciprocal of the summed Intensity of its abundance
        /// standards, so a sample whose standards read twice as high gets half the factor. At least
        /// one abundance standard is needed, and each must have an object in every sample, as the
        /// slots are dereferenced without a check.
        /// </summary>
        private static Single[] DetermineNormalizationFactors(Bucket[] calibrants)
        {
            IList<Bucket> normalizers = ExtractNormalizationStandards(calibrants);

            Int32 sampleCount = normalizers[0].SampleCount;
            Single[] returnValue = new Single[sampleCount];

            for (Int32 sample = 0; sample < sampleCount; sample++)
            {
                Single total = 0.0f;
                foreach (Bucket bucket in normalizers)
                {
                    Adapter visitor = (Adapter)bucket.ObjectList[sample];
                    total += (Single)visitor.Intensity;
                }

                returnValue[sample] = 1.0f / total;
            }

            return returnValue;
        }

        /// <summary>
        /// Uses only buckets with an object in every sample and gives each sample the reciprocal of
        /// the Euclidean norm of those intensities; e.g. intensities 3 and 4 in one sample give 1/5
        /// = 0.2. Throws when no bucket is full.
        /// </summary>
        private static Single[] NormalizeOverall(Bucket[] buckets)
        {
            Int32 sampleCount = buckets[0].SampleCount;
            Single[] returnValue = new Single[sampleCount];

            Int32 fullRankCount = 0;
            foreach (Bucket bucket in buckets)
            {
                INormalizedObject[] samples = bucket.ObjectList;
                if (bucket.NonemtySampleCount != sampleCount)
                    continue;

                fullRankCount++;

                for (Int32 sample = 0; sample < sampleCount; sample++)
                {
                    Single value = (Single)((Adapter)samples[sample]).Intensity;
                    returnValue[sample] += value * value;
                }
            }

            if (fullRankCount == 0)
            {
                String message = "no full rank feature found; normalization not done";
                throw new Exception(message);
            }

            for (Int32 sample = 0; sample < sampleCount; sample++)
            {
                returnValue[sample] = 1.0f / (Single)Math.Sqrt(returnValue[sample]);
            }

            return returnValue;

        }
    }
}
