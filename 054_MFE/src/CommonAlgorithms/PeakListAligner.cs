/*
 * Matches the peaks of a synthetic list to those of an observed list by location and exposes the
 * matched heights or peaks. The constructor sorts both lists in place by location, remembers the
 * lowest-location synthetic peak, and builds the pair list once; the two getters only read it.
 * Pairing is recursive: the closest remaining pair within the accuracy is matched, then each side
 * of it is paired on its own, so pairs never cross and every peak ends up in exactly one entry,
 * matched or alone.
 */
using System;
using System.Collections.Generic;
using BasicTypes;

namespace CommonAlgorithms
{
    public class PeakListAligner
    {
        public PeakListAligner(PeakList synthetic, PeakList observed, double mzAccuray, bool alignByFirstPeak)
        {
            // Both sorts change the caller's lists; ascending order is required by
            // FindClosestPair, whose forward-only search assumes sorted locations.
            synthetic.Sort(PeakList.SortingType.ByLocation);
            observed.Sort(PeakList.SortingType.ByLocation);
            // Taken after sorting, so this is the synthetic peak with the lowest location;
            // GetPairedPeaks reports whether it was matched.
            m_monoPeak = synthetic[0];
            m_pairedPeaks = PairUpTwoList(synthetic, observed, mzAccuray, alignByFirstPeak);
        }

        /// <summary>
        /// Returns one height per pair entry, 0 for an empty side, so unmatched entries are
        /// included and both arrays have the same length.
        /// </summary>
        public void GetPairedIntensities(out float[] intensityA, out float[] intensityB)
        {
            int pairCount = m_pairedPeaks.Count;
            intensityA = new float[pairCount];
            intensityB = new float[pairCount];

            float[] height1 = new float[pairCount];
            float[] height2 = new float[pairCount];
            for (int i = 0; i < pairCount; i++)
            {
                MatchedPeaks pair = m_pairedPeaks[i];
                double ha = pair.A == null ? 0 : pair.A.Height;
                double hb = pair.B == null ? 0 : pair.B.Height;
                intensityA[i] = (float)ha;
                intensityB[i] = (float)hb;
                // Keys are negated A heights, so the ascending sort yields descending A height and
                // both arrays follow A's order; a separate key copy is used for each sort because
                // Array.Sort reorders its key array as well.
                float tha = -(float)ha;
                height1[i] = tha;
                height2[i] = tha;
            }
            Array.Sort(height1, intensityA);
            Array.Sort(height2, intensityB);
        }


        /// <summary>
        /// Keeps only entries where both sides are present, then sorts each output list by
        /// location.
        /// </summary>
        public bool GetPairedPeaks(out PeakList peaksA, out PeakList peaksB)
        {
            peaksA = new PeakList();
            peaksB = new PeakList();
            bool hasMono = false;
            foreach (MatchedPeaks pair in m_pairedPeaks)
            {
                if (pair.A != null && pair.B != null)
                {
                    // Reference comparison: true only for the very peak object chosen in the
                    // constructor.
                    if (pair.A == m_monoPeak)
                        hasMono = true;
                    peaksA.Add(pair.A);
                    peaksB.Add(pair.B);
                }
            }
            peaksA.Sort(PeakList.SortingType.ByLocation);
            peaksB.Sort(PeakList.SortingType.ByLocation);
            return hasMono;
        }

        /// <summary>
        /// With alignByFirstPeak, each list is shifted so its first peak sits at 0 and matching
        /// compares offsets rather than absolute locations; e.g. 500.0, 501.0 against 500.2, 501.2
        /// become 0, 1 and 0, 1 and pair at distance 0. Without it both shifts are 0.
        /// </summary>
        static private IList<MatchedPeaks> PairUpTwoList(PeakList peaks1, PeakList peaks2, double accuracy, bool alignByFirstPeak)
        {
            double location0 = 0;
            double location1 = 0;
            if (alignByFirstPeak)
            {
                location0 = peaks1[0].Location;
                location1 = peaks2[0].Location;
            }
            int count1 = peaks1.Length;
            double[] locations1 = new double[count1];
            for (int i = 0; i < count1; i++)
            {
                locations1[i] = peaks1[i].Location - location0;
            }

            int count2 = peaks2.Length;
            double[] locations2 = new double[count2];
            for (int i = 0; i < count2; i++)
            {
                locations2[i] = peaks2[i].Location - location1;
            }

            List<MatchedPeaks> matchPeaks = new List<MatchedPeaks>();
            // Inclusive ends are Length - 1, so a list with no peaks gives end -1 and the first
            // call adds the other list unmatched.
            PairUpTwoList(matchPeaks, accuracy, peaks1, peaks2, locations1, locations2, 0, 0, count1 - 1, count2 - 1);
            return matchPeaks;
        }

        /// <summary>
        /// Pairs within the inclusive ranges [start1, end1] and [start2, end2]. Entries are
        /// appended in recursion order (pair, then left part, then right part), not in location
        /// order.
        /// </summary>
        static private void PairUpTwoList(List<MatchedPeaks> pairs, double accuracy, PeakList peaks1, PeakList peaks2, double[] locations1, double[] locations2, int start1, int start2, int end1, int end2)
        {
            if (end1 < start1)
            {
                AddUnmatched(pairs, 'B', start2, end2, peaks2); return;
            }
            if (end2 < start2)
            {
                AddUnmatched(pairs, 'A', start1, end1, peaks1); return;
            }
            int left, right;
            // Only the closest pair in the whole range is tested; if even it exceeds accuracy no
            // other pair can qualify, so the whole range goes unmatched.
            if (FindClosestPair(locations1, locations2, start1, start2, end1, end2, out left, out right) <= accuracy)
            {
                MatchedPeaks pair = new MatchedPeaks();
                pair.A = peaks1[left];
                pair.B = peaks2[right];
                pairs.Add(pair);
                // Recursing only on the strictly left and strictly right sub-ranges keeps matched
                // pairs in the same order in both lists.
                PairUpTwoList(pairs, accuracy, peaks1, peaks2, locations1, locations2, start1, start2, left - 1, right - 1);
                PairUpTwoList(pairs, accuracy, peaks1, peaks2, locations1, locations2, left + 1, right + 1, end1, end2);
            }
            else
            {
                AddUnmatched(pairs, 'A', start1, end1, peaks1);
                AddUnmatched(pairs, 'B', start2, end2, peaks2);
            }
        }

        /// <summary>
        /// listID selects which side of each new entry receives the peak; any other character adds
        /// nothing, and an empty range (end &lt; start) adds nothing.
        /// </summary>
        static private void AddUnmatched(List<MatchedPeaks> pairs, char listID, int start, int end, PeakList peaks)
        {
            switch (listID)
            {
                case 'A':
                    for (int j = start; j <= end; j++)
                    {
                        MatchedPeaks pair = new MatchedPeaks();
                        pair.A = peaks[j];
                        pairs.Add(pair);
                    }
                    break;
                case 'B':
                    for (int j = start; j <= end; j++)
                    {
                        MatchedPeaks pair = new MatchedPeaks();
                        pair.B = peaks[j];
                        pairs.Add(pair);
                    }
                    break;
                default:
                    break;
            }
        }

        class MatchedPeaks
        {
            public Peak A;
            public Peak B;
        }

        /// <summary>
        /// Returns the smallest absolute difference between any location in range 1 and any in
        /// range 2, with their indices in i1 and i2. For each list-1 location it finds the first
        /// list-2 location at or above it; the nearest list-2 value is that one or the one just
        /// before. Because both arrays ascend, the search for the next k1 resumes at the previous
        /// hit. Ties keep the earlier pair, since only a strictly smaller difference replaces it.
        /// </summary>
        static private double FindClosestPair(double[] locations1, double[] locations2, int start1, int start2, int end1, int end2, out int i1, out int i2)
        {
            i1 = start1;
            i2 = start2;
            double diff = locations1[i1] - locations2[i2];
            diff = diff >= 0 ? diff : -diff;
            int preStart = start2;
            for (int k1 = start1; k1 <= end1; k1++)
            {
                double testLocation = locations1[k1];
                int end = end2 + 1;
                for (int k2 = preStart; k2 <= end2; k2++)
                {
                    if (locations2[k2] >= testLocation)
                    {
                        end = k2;
                        break;
                    }
                }
                double subdiff = 0;
                int leftDiff = 0;
                // No list-2 value in range lies below the test location, so the first one is
                // nearest.
                if (end == start2)
                {
                    subdiff = locations2[start2] - testLocation;
                    leftDiff = start2;
                }
                else if (end > end2)
                {
                    // All list-2 values lie below the test location, so the last is nearest;
                    // later, larger test locations only move further away, which is why the outer
                    // loop then stops.
                    subdiff = testLocation - locations2[end2];
                    leftDiff = end2;
                }
                else
                {
                    // Example: test 10.0 between 9.8 and 10.5 gives e1 0.2 and e2 0.5, so the
                    // lower neighbour end - 1 is chosen; equal distances also pick the lower one.
                    double e1 = testLocation - locations2[end - 1];
                    double e2 = locations2[end] - testLocation;
                    if (e1 <= e2)
                    {
                        subdiff = e1;
                        leftDiff = end - 1;
                    }
                    else
                    {

                        subdiff = e2;

                        leftDiff = end;
                    }
                }
                if (subdiff < diff)
                {
                    diff = subdiff;
                    i1 = k1;
                    i2 = leftDiff;
                }
                // The next test location is not smaller, so no earlier list-2 index can be its
                // first value at or above it.
                preStart = end;
                if (preStart > end2) break;
            }
            return diff;
        }

        IList<MatchedPeaks> m_pairedPeaks;
        Peak m_monoPeak;
    }
}
