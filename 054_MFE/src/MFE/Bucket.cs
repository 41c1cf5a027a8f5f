/*
 * Holds one slot per sample for the same feature, where a null slot means the sample has no
 * object, and computes statistics over the filled slots. Means and standard deviations of mass,
 * time and abundance skip null slots, unless treatNullAsZero asks abundance to count them as zero.
 * GetAbundanceSigma calls GetAverageAbundance with the same range and flags to get its mean.
 * Standards carry a usage type and a reference time. ObjectList returns the live storage, so
 * writes through it or through SetObject change every later statistic.
 */
using System;
using System.Collections.Generic;
using MFE.CorrelationNormalizationEngine;
using Mfe;

namespace Mfe
{
    public class Bucket
    {
        public Int32 SampleCount
        {
            get { return m_bucket.Length; }
        }

        public ObjectCorrelator.StandardUsage StandardType
        {
            get { return m_standardType; }
        }

        /// <summary>
        /// Counts filled slots; a count equal to SampleCount means every sample has an object.
        /// </summary>
        public Int32 NonemtySampleCount
        {
            get
            {
                Int32 count = 0;
                foreach (INormalizedObject data in m_bucket)
                {
                    if (data == null)
                        continue;

                    count++;

                }

                return count;
            }
        }

        /// <summary>
        /// Copies the caller's array into new storage; each element must also be an
        /// INormalizedObject or CopyTo throws. Standard type and time keep their field defaults.
        /// </summary>
        internal Bucket(BasicTypes.IIntensity2D[] bucket)
        {

            Int32 sampleCount = bucket.Length; ;

            m_bucket = new INormalizedObject[sampleCount];
            bucket.CopyTo(m_bucket, 0);

        }

        public Bucket(Int32 sampleCount, ObjectCorrelator.StandardUsage standardType, Single time)
        {
            m_bucket = new INormalizedObject[sampleCount];
            m_standardType = standardType;
            m_standardTime = time;
        }

        public Boolean IsStandard
        {
            get { return (m_standardType != ObjectCorrelator.StandardUsage.None); }
        }

        public INormalizedObject[] ObjectList
        {
            get { return m_bucket; }
        }

        /// <summary>
        /// Sample standard deviation over the inclusive range start to end; a single-slot range
        /// returns 0. With treatNullAsZero an empty slot adds mean squared, and the divisor is end
        /// - start, one less than the slot count; otherwise only filled slots count and the divisor
        /// is count - 1. Example for abundances 2, empty, 4: counting zeros gives mean 2, sum 0+4+4
        /// = 8, 8/2 = 4, result 2; skipping empties gives mean 3, sum 2, result about 1.414.
        /// </summary>
        public Single GetAbundanceSigma(Int32 start, Int32 end, Boolean treatNullAsZero, Boolean normalized)
        {
            if (end == start)
                return 0.0f;

            Single mean = GetAverageAbundance(start, end, treatNullAsZero, normalized);

            Double sigma = 0.0;
            Int32 count = 0;

            for (Int32 i = start; i <= end; i++)
            {
                Single value = 0.0f;

                if (m_bucket[i] != null)
                {
                    count++;
                    value = (Single)(m_bucket[i].GetAbundance(normalized) - mean);
                }
                else
                {
                    if (treatNullAsZero)
                        value = mean;
                }

                sigma += value * value;
            }


            if (treatNullAsZero) return (Single)Math.Sqrt(sigma / (Double)(end - start));
            if (count == 1) return 0.0f;
            return (Single)Math.Sqrt(sigma / (Double)(count - 1));
        }

        /// <summary>
        /// Sample standard deviation of the raw or shifted times of the filled slots, taken around
        /// GetTime's mean; a bucket with one object returns 0.
        /// </summary>
        public Single GetTimeSigma(Boolean corrected)
        {
            Int32 start = 0;
            Int32 end = (m_bucket.Length - 1);

            Double sigma = 0.0;

            Int32 count = 0;
            Double mean = (Double)GetTime(corrected);

            for (Int32 i = start; i <= end; i++)
            {
                INormalizedObject testObject = m_bucket[i];
                if (testObject == null)
                    continue;


                Double deltaT = mean - testObject.GetTime(corrected);
                sigma += deltaT * deltaT;
                count++;
            }
            if (count == 1) return 0.0f;
            return (Single)Math.Sqrt(sigma / (Double)(count - 1));
        }

        /// <summary>
        /// Same computation as GetTimeSigma, applied to masses around Mass.
        /// </summary>
        public Double MassSigma
        {
            get
            {
                Int32 start = 0; ;
                Int32 end = (m_bucket.Length - 1);

                Double sigma = 0.0;

                Int32 count = 0;
                Double mean = Mass;

                for (Int32 i = start; i <= end; i++)
                {
                    INormalizedObject testObject = m_bucket[i];
                    if (testObject == null)
                        continue;

                    Double deltaM = mean - testObject.Mass;
                    sigma += deltaM * deltaM;
                    count++;
                }
                if (count == 1) return 0.0f;
                return Math.Sqrt(sigma / (Double)(count - 1));
            }
        }

        /// <summary>
        /// Mean abundance over the inclusive range. treatNullAsZero divides by the slot count, so
        /// empty slots pull the mean down; otherwise it divides by the filled count, which gives
        /// NaN (0/0) when no slot is filled.
        /// </summary>
        public Single GetAverageAbundance(Int32 start, Int32 end, Boolean treatNullAsZero, Boolean normalized)
        {
            Single abundance = 0.0f;
            Int32 count = 0;
            for (Int32 i = start; i <= end; i++)
            {
                if (m_bucket[i] != null)
                {
                    abundance += (Single)m_bucket[i].GetAbundance(normalized);
                    count++;
                }
            }
            if (treatNullAsZero)
                return abundance / (end - start + 1);
            return abundance / count;
        }

        public Double Mass
        {
            get { return GetMass(0, m_bucket.Length - 1); }
        }

        /// <summary>
        /// Mean time of the filled slots, raw or shifted according to corrected; the sum is
        /// narrowed to Single before dividing.
        /// </summary>
        public Single GetTime(Boolean corrected)
        {
            Int32 start = 0; 
            Int32 end = (m_bucket.Length - 1);
            Double time = 0.0;
            Int32 count = 0;
            for (Int32 i = start; i <= end; i++)
            {
                if (m_bucket[i] != null)
                {
                    time += m_bucket[i].GetTime(corrected);
                    count++;
                }
            }
            return (Single)time / count;
        }

        /// <summary>
        /// Inclusive index range; like the other means it ignores empty slots and gives NaN when
        /// none is filled.
        /// </summary>
        public Double GetMass(Int32 startSampleIndex, Int32 endSampleIndex)
        {
            Double mass = 0.0;
            Int32 count = 0;
            for (Int32 i = startSampleIndex; i <= endSampleIndex; i++)
            {
                if (m_bucket[i] != null)
                {
                    mass += m_bucket[i].Mass;
                    count++;
                }
            }
            return (Double)mass / count;
        }

        /// <summary>
        /// Replaces whatever object the slot held; the index must be below SampleCount.
        /// </summary>
        public void SetObject(Int32 sampleIndex, INormalizedObject compound)
        {
            m_bucket[sampleIndex] = compound;
        }

        public Single StandardTime
        {
            get { return m_standardTime; }
        }

        private INormalizedObject[] m_bucket;
        private ObjectCorrelator.StandardUsage m_standardType;
        private Single m_standardTime;
    }
}
