/*
 * Finds narrow, isolated spikes in a profile and zeroes them. Apexes are detected, those paired
 * with an isotope-like neighbour are dropped, and the rest are handled tallest first. For each
 * apex, the width at half height is measured by linear interpolation; if it is narrower than
 * m_maxSpikeWidth at that index, the samples between the nearest valleys on both sides are zeroed.
 * Removal changes the array in place, so later apexes already lowered by an earlier removal are
 * skipped. The MSProfile overload works on a copy.
 */
using System;
using System.Collections.Generic;

using Agilent.MassSpectrometry.DataAnalysis;
using CommonAlgorithms;
using BasicTypes;

namespace Mfe
{
    internal class SpikeRemoverMSProfile
    {
        private readonly IFunction m_maxSpikeWidth;
        private readonly ITimeMzMapper m_timeMZMapper;
        
        public SpikeRemoverMSProfile(ITimeMzMapper timeMZMapper, IFunction maxSpikeWidth)
        {
            m_maxSpikeWidth = maxSpikeWidth;
            m_timeMZMapper = timeMZMapper;
        }

        public MSProfile RemoveSpikes(MSProfile raw)
        {
            // Works on a copy, so the caller's profile keeps its data.
            float[] newData = (float[])raw.DataArray.Clone();
            RemoveSpikes(newData);
            return raw.Clone(newData);
        }

        /// <summary>
        /// One-dimensional <code>data</code> will be changed immediately if any
        /// spike is identified. Thus origin one-dimensional data will be lost and
        /// the return One-dimensional data should be used thereafter.
        /// </summary>
        /// <param name="data">One-dimensional data to be checked for spikes. This method
        /// will change this one-dimensional data if any spikes are identified.</param>
        /// <returns>The number of spikes removed.</returns>
        public int RemoveSpikes(float[] data)
        {
            const float HeightRatio = 0.5f;
            int len = data.Length;
            List<Apex> allApexes = Apex.DetectApexes(data);
            allApexes = GetIsolatedApexes(allApexes, data);
            allApexes.Sort(new ApexComparer(ApexComparer.SortingType.DescendingHeight));
            int spikeCount = 0;
            foreach (Apex iniApex in allApexes)
            {
                int index = iniApex.Index;
                float height = iniApex.Height;
                // Skipped when an earlier removal has already lowered this apex.
                if (data[index] < height)
                    continue;
                float halfLine = height * HeightRatio;
                int leftIntersection = index;
                // Searches left for the first sample below half height; if there is none, the apex
                // is skipped.
                for (int k = index - 1; k >= 0; k--)
                {
                    if (data[k] < halfLine)
                    {
                        leftIntersection = k;
                        break;
                    }
                }
                if (leftIntersection == index)
                    continue;
                int rightIntersection = index;
                for (int k = index + 1; k < len; k++)
                {
                    if (data[k] < halfLine)
                    {
                        rightIntersection = k;
                        break;
                    }
                }
                if (rightIntersection == index)
                    continue;

                // The crossing is interpolated between the sample below half height and its inner
                // neighbour. With halfLine 50, data[k] = 30 and data[k+1] = 70, leftX = k + 0.5.
                float leftX = leftIntersection + (halfLine - data[leftIntersection])
                    / (data[leftIntersection + 1] - data[leftIntersection]);
                float rightX = rightIntersection - (halfLine - data[rightIntersection])
                    / (data[rightIntersection - 1] - data[rightIntersection]);
                // Width is measured in samples and compared with the limit evaluated at the apex
                // index.
                if (rightX - leftX >= m_maxSpikeWidth.Y(index))
                    continue;

                spikeCount++;
                RemoveSpike(data, leftIntersection, rightIntersection);
            }

            return spikeCount;
        }

        /// <summary>
        /// Keeps only apexes that have no later apex within an isotope-like m/z step and a
        /// comparable height. The early break relies on later apexes lying at higher m/z. When a
        /// pair matches, both apexes are marked, so the partner is also excluded when its turn
        /// comes.
        /// </summary>
        private List<Apex> GetIsolatedApexes(IList<Apex> input, float[] data)
        {
            int count = input.Count;
            bool[] GroupedWithNeighbor = new bool[count];
            List<Apex> apexes = new List<Apex>();
            for (int i = 0; i < count; i++)
            {
                Apex ap0 = input[i];
                int index = ap0.Index;
                double mz = m_timeMZMapper.GetMZ(index);
                // maxZ is floor(5000 / mz), so the search window beyond mz is
                // IsotopeGrouper1.Delta / maxZ plus 0.010; for mz 1000, maxZ is 5.
                int maxZ = (int)(5000 / mz);
                double limit = mz + IsotopeGrouper1.Delta / maxZ + 0.010;
                float height = data[index];
                for (int j = i + 1; j < count; j++)
                {
                    double dm = m_timeMZMapper.GetMZ(input[j].Index);
                    if (dm > limit)
                        break;
                    int minZ = (int)(IsotopeGrouper1.Delta / (dm - mz - 0.003));
                    // The height window widens with charge and m/z. With mz 2000 and minZ 2,
                    // tolerance = 2.4, so the neighbour must lie between h/2.4 and 2.4h to count
                    // as grouped.
                    float tolerance = 0.0006f * minZ * (float)mz;
                    float height1 = data[input[j].Index];
                    if (height1 < height / tolerance || height1 > height * tolerance)
                        continue;
                    GroupedWithNeighbor[i] = true;
                    GroupedWithNeighbor[j] = true;
                    break;
                }
                if (!GroupedWithNeighbor[i])
                {
                    apexes.Add(ap0);
                }
            }
            return apexes;
        }

        /// <summary>
        /// Zeroes the samples strictly between the lowest valley found to the left of leftPoint and
        /// the lowest found to the right of rightPoint. Each search covers about one half-width
        /// span (rightPoint − leftPoint, rounded) and keeps going past that span until at least one
        /// valley is found.
        /// </summary>
        private static void RemoveSpike(float[] data, int leftPoint, int rightPoint)
        {
            const float HeightWidthRatio = 1f;
            int HalfSpan = (int)(0.5f + HeightWidthRatio * (rightPoint - leftPoint));

            List<Apex> leftApexes = new List<Apex>(1);
            // At the array start, index 0 serves as the floor.
            if (leftPoint == 0)
            {
                leftApexes.Add(new Apex(0, 0));
            }
            else
            {
                for (int k = leftPoint; k > 0; k--)
                {
                    if (leftPoint - k > HalfSpan && leftApexes.Count > 0)
                        break;
                    if (data[k] <= data[k - 1])
                    {
                        // Heights are negated so that the descending-height sort puts the lowest
                        // valley first.
                        leftApexes.Add(new Apex(k, -data[k]));
                    }
                    // At index 1, the first sample is also added as a candidate when it is lower.
                    if (k == 1 && data[k] > data[0])
                    {
                        leftApexes.Add(new Apex(0, -data[0]));
                    }
                }
            }
            if (leftApexes.Count > 1)
            {
                leftApexes.Sort(new ApexComparer(ApexComparer.SortingType.DescendingHeight));
            }
            int floor = leftApexes[0].Index;

            int maxEndX = data.Length - 1;
            
            List<Apex> rightApexes = new List<Apex>(1);
            if (rightPoint == maxEndX)
            {
                rightApexes.Add(new Apex(maxEndX, 0));
            }
            else
            {
                for (int k = rightPoint; k < maxEndX; k++)
                {
                    if (k - rightPoint > HalfSpan && rightApexes.Count > 0)
                        break;
                    if (data[k] <= data[k + 1])
                    {
                        rightApexes.Add(new Apex(k, -data[k]));
                    }
                    if (k == maxEndX - 1 && data[k] > data[maxEndX])
                    {
                        rightApexes.Add(new Apex(maxEndX, -data[maxEndX]));
                    }
                }
            }
            if (rightApexes.Count > 1)
            {
                rightApexes.Sort(new ApexComparer(ApexComparer.SortingType.DescendingHeight));
            }
            int ceiling = rightApexes[0].Index;

            // The floor and ceiling samples themselves are kept.
            for (int k = ceiling - 1; k > floor; k--)
            {
                data[k] = 0;
            }
        }
    }
}
