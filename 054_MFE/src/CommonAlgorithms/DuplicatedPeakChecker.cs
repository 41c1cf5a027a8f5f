/*
 * Reports the indices of peaks whose m/z lies within 1e-8 of another in an ascending list, leaving
 * out the tallest peak of each such group.
 */
using System;
using System.Collections.Generic;

namespace CommonAlgorithms
{
    public class DuplicatedPeakChecker
    {
        public static ICollection<int> Find(IList<double> sortedMzs, IList<float> heights)
        {
            const double maxDiff = 0.00000001;
            const int minFreq = 1;
            int total = sortedMzs.Count;
            // Lists of different lengths throw; fewer than two peaks give an empty result.
            if (heights.Count != total)
            {
                throw new Exception();
            }

            List<int> duplicatedPeaks = new List<int>(minFreq);
            int maxIndex = total - 2;
            double d;
            for (int i = 0; i <= maxIndex; i++)
            {
                d = sortedMzs[i];
                if (double.IsNaN(d)) continue;

                double d2 = d + maxDiff;
                int last = i;
                // The group grows while values stay within the tolerance of its first value; a NaN
                // ends it.
                for (int j = i + 1; j < total; j++)
                {
                    if (double.IsNaN(sortedMzs[j]) || sortedMzs[j] > d2)
                    {
                        break;
                    }
                    last = j;
                }

                if (last == i) continue;

                int maxLoc = i;
                float maxHeight = heights[i];
                // Strict comparison keeps the earliest peak among equal heights.
                for (int j = i + 1; j <= last; j++)
                {
                    if (maxHeight < heights[j])
                    {
                        maxHeight = heights[j];
                        maxLoc = j;
                    }
                }
                // The outer loop does not jump past a group, so with three close peaks the
                // overlapping group that starts at the second one adds some indices again.
                for (int j = i; j <= last; j++)
                {
                    if (j != maxLoc)
                    {
                        duplicatedPeaks.Add(j);
                    }
                }
            }
            return duplicatedPeaks;
        }
    }
}
