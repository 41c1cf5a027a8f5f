/*
 * Builds one retention-time shift model per sample against a reference sample, the one holding the
 * most objects. For each other sample, the buckets pair its object with the reference's object. A
 * polynomial regression of degree 0 to 3 is then fitted to the time difference against sample
 * time. A sample whose paired points leave any of four equal time sections empty gets the constant
 * zero model instead, as does the reference itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Math = System.Math;
using Mathematics;
using Agilent.MassSpectrometry.DataAnalysis;

namespace CorrelationNormalizationEngine3
{
    class TimeShiftModeler
    {
        public static IList<Regression> Model(ICollection<InternalBucket> buckets, IList<ICollection<ICorrelatableObject>> data)
        {

            Int32 sampleCount = data.Count;
            Regression[] returnValue = new Regression[sampleCount];

            Int32 refIndex = -1;
            Int32 biggestCount = 0;
            // The strict comparison keeps the first sample on ties for the largest count.
            for (Int32 index = 0; index < sampleCount; index++)
            {
                Int32 compoundCount = data[index].Count;
                if (compoundCount > biggestCount)
                {
                    biggestCount = compoundCount;
                    refIndex = index;
                    continue;
                }
            }

            Regression.ModelSpec theSpec = RegressionPolynomial.ModelSpecification;

            theSpec.spec["min degree N1"] = (Object)0;
            theSpec.spec["max degree N2"] = (Object)3;
            Int32 sectionCount = 4;


            for (Int32 sample = 0; sample < sampleCount; sample++)
            {
                if (sample == refIndex)
                {
                    returnValue[sample] = Regression.ConstantZeroModel;
                    continue;
                }
                returnValue[sample] = Model(buckets, theSpec, sectionCount, sample, refIndex);
            }

            return returnValue;
        }

        /// <summary>
        /// The time range is taken from every object this sample has in any bucket, but
        /// observations need objects in both this sample and the reference.
        /// </summary>
        private static Regression Model(ICollection<InternalBucket> buckets, Regression.ModelSpec specification, Int32 sectionCount, Int32 sampleIndex, Int32 referenceIndex)
        {
            Single minTime = Single.MaxValue;
            Single maxTime = Single.MinValue;

            foreach (InternalBucket bucket in buckets)
            {
                ICorrelatableObject anObject = bucket.GetObject(sampleIndex);
                if (anObject == null)
                    continue;

                Single time = anObject.Time;

                minTime = Math.Min(time, minTime);
                maxTime = Math.Max(time, maxTime);
            }

            // Fewer than two distinct times, including no objects at all, leaves minTime >=
            // maxTime and yields the zero model.
            if (minTime >= maxTime)
            {
                return Regression.ConstantZeroModel;
            }

            Regression aModel = new RegressionPolynomial(specification);
            Double span = (maxTime - minTime) / sectionCount;
            Int32[] counts = new Int32[sectionCount];

            foreach (InternalBucket bucket in buckets)
            {
                ICorrelatableObject refObject = bucket.GetObject(referenceIndex);
                if (refObject == null)
                    continue;

                ICorrelatableObject sampleObject = bucket.GetObject(sampleIndex);
                if (sampleObject == null)
                    continue;

                // Observation: x is the sample time, y is its offset from the reference time, and
                // the weight is the geometric mean of the two intensities.
                aModel.AddObservation(sampleObject.Time, sampleObject.Time - refObject.Time, Math.Sqrt(sampleObject.Intensity * refObject.Intensity));

                // Example: times 2 to 10 with four sections give span 2. Time 5 falls in section
                // 1, while time 10 computes to 4 and is clamped to the last section, 3.
                Int32 index = (Int32)((sampleObject.Time - minTime) / span);
                if (index == sectionCount)
                    index = sectionCount - 1;
                counts[index]++;
            }

            // Every section must hold at least one paired observation; otherwise the sample gets
            // the zero model and Fit is never called.
            Boolean bail = false;
            foreach (Int32 count in counts)
            {
                if (count == 0)
                { bail = true; break; }
            }
            if (bail)
            {
                return Regression.ConstantZeroModel;
            }

            aModel.Fit(0.001);


            return aModel;
        }
    }
}
