/*
 * Pairs synthetic and observed peaks within an m/z tolerance. It repeatedly takes the closest pair
 * across two sub-ranges, accepts it if it is within tolerance, and then recurses on the peaks left
 * and right of it, so pairs never cross. Peaks left over become pairs with one side null. The
 * constructor does all the pairing. The Get methods only read the pair list, except
 * GetPaddedPeaks, which replaces it with a location-sorted copy.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;

namespace CommonAlgorithms {
    public class PeakListAligner {
        private class MatchedPeaks {
            public BasicTypes.Peak A;
            public BasicTypes.Peak B;
        }

        private IList<MatchedPeaks> m_pairedPeaks;
        private BasicTypes.Peak m_monoPeak;

        /// <summary>
        /// Both lists are sorted by location before use, and the first synthetic peak after sorting
        /// is remembered as the monoisotopic one for GetPairedPeaks.
        /// </summary>
        public PeakListAligner(BasicTypes.PeakList synthetic, BasicTypes.PeakList observed, double mzAccuray, bool alignByFirstPeak) {
            // input lists are peak lists and have been sorted by m/z
            synthetic.Sort(BasicTypes.PeakList.SortingType.ByLocation);
            observed.Sort(BasicTypes.PeakList.SortingType.ByLocation);
            m_monoPeak = (BasicTypes.Peak)synthetic[0];
            m_pairedPeaks = PairUpTwoList(synthetic, observed, mzAccuray, alignByFirstPeak);
        }

        /// <summary>
        /// A missing side contributes height 0. Pairs are ordered by synthetic height, largest
        /// first, so unmatched observed peaks come last.
        /// </summary>
        public void GetPairedIntensities(out float[] intensityA, out float[] intensityB) {
            int n = m_pairedPeaks.Count;
            intensityA = new float[n];
            intensityB = new float[n];
            float[] absIntenA = new float[n];
            float[] absIntenB = new float[n];
            for (int i = 0; i < n; ++i) {
                MatchedPeaks peaks = m_pairedPeaks[i];
                double heightA = peaks.A == null ? 0.0 : peaks.A.Height;
                double heightB = peaks.B == null ? 0.0 : peaks.B.Height;
                intensityA[i] = (float)heightA;
                intensityB[i] = (float)heightB;
                float v = -(float)heightA;
                absIntenA[i] = v;
                absIntenB[i] = v;
            }
            // sort by most abundant
            Array.Sort(absIntenA, intensityA);
            Array.Sort(absIntenB, intensityB);
        }

        /// <summary>
        /// Unmatched peaks are kept here, so either list may contain nulls. Pair order follows each
        /// pair's location.
        /// </summary>
        public void GetPaddedPeaks(out BasicTypes.PeakList peaksA, out BasicTypes.PeakList peaksB) {
            peaksA = new BasicTypes.PeakList();
            peaksB = new BasicTypes.PeakList();
            m_pairedPeaks = SortPairs(m_pairedPeaks);
            foreach (MatchedPeaks pair in m_pairedPeaks) {
                peaksA.Add(pair.A);
                peaksB.Add(pair.B);
            }
        }

        /// <summary>
        /// Only pairs with both peaks are returned. The result is true when the monoisotopic
        /// synthetic peak is among them, compared by reference. Each list is sorted separately
        /// afterwards.
        /// </summary>
        public bool GetPairedPeaks(out BasicTypes.PeakList peaksA, out BasicTypes.PeakList peaksB) {
            peaksA = new BasicTypes.PeakList();
            peaksB = new BasicTypes.PeakList();
            bool foundMonoMatch = false;
            foreach (MatchedPeaks pair in m_pairedPeaks) {
                if (pair.A != null && pair.B != null) {
                    if (pair.A == m_monoPeak) {
                        foundMonoMatch = true;
                    }
                    peaksA.Add(pair.A);
                    peaksB.Add(pair.B);
                }
            }
            peaksA.Sort(BasicTypes.PeakList.SortingType.ByLocation);
            peaksB.Sort(BasicTypes.PeakList.SortingType.ByLocation);
            return foundMonoMatch;
        }

        /// <summary>
        /// Each pair's sort key is the mean of its two locations, or the location of its one
        /// present peak.
        /// </summary>
        private static IList<MatchedPeaks> SortPairs(IList<MatchedPeaks> pairs) {
            int n = pairs.Count;
            MatchedPeaks[] sortedPairs = new MatchedPeaks[n];
            double[] location = new double[n];
            for (int i = 0; i < n; ++i) {
                MatchedPeaks pair = pairs[i];
                sortedPairs[i] = pair;
                double mz = double.NaN;
                if (pair.A != null) {
                    mz = pair.A.Location;
                }
                if (pair.B != null) {
                    if (double.IsNaN(mz)) {
                        mz = pair.B.Location;
                    } else {
                        mz = 0.5 * (mz + pair.B.Location);
                    }
                }
                location[i] = mz;
            }
            Array.Sort(location, sortedPairs);
            return sortedPairs;
        }

        /// <summary>
        /// With alignByFirstPeak set, each list is shifted so its first peak sits at 0, which lets
        /// a constant m/z offset between the lists still pair.
        /// </summary>
        private static IList<MatchedPeaks> PairUpTwoList(BasicTypes.PeakList peaks1, BasicTypes.PeakList peaks2,
                double accuracy, bool alignByFirstPeak) {
            double mz1 = 0.0, mz2 = 0.0;
            if (alignByFirstPeak) {
                mz1 = ((BasicTypes.Peak)peaks1[0]).Location;
                mz2 = ((BasicTypes.Peak)peaks2[0]).Location;
            }
            int n1 = peaks1.Length;
            double[] locations1 = new double[n1];
            for (int i = 0; i < n1; ++i) {
                locations1[i] = ((BasicTypes.Peak)peaks1[i]).Location - mz1;
            }
            int n2 = peaks2.Length;
            double[] locations2 = new double[n2];
            for (int i = 0; i < n2; ++i) {
                locations2[i] = ((BasicTypes.Peak)peaks2[i]).Location - mz2;
            }
            List<MatchedPeaks> pairs = new List<MatchedPeaks>();
            PairUpTwoList(pairs, accuracy, peaks1, peaks2, locations1, locations2, 0, 0, n1 - 1, n2 - 1);
            return pairs;
        }

        /// <summary>
        /// When one range is empty, every peak left in the other range is added unmatched.
        /// </summary>
        private static void PairUpTwoList(List<MatchedPeaks> pairs, double accuracy, BasicTypes.PeakList peaks1,
                BasicTypes.PeakList peaks2, double[] locations1, double[] locations2, int start1, int start2,
                    int end1, int end2) {
            if (end1 < start1) {
                AddUnmatched(pairs, 'B', start2, end2, peaks2);
                return;
            }
            if (end2 < start2) {
                AddUnmatched(pairs, 'A', start1, end1, peaks1);
                return;
            }
            int closest1, closest2;

            // For example, offsets 0, 0.5 and 1.0 against 0, 0.502 and 1.3 with tolerance 0.02
            // pair (0,0) first and then (0.5,0.502). The pair 1.0 and 1.3 is 0.3 apart, too far,
            // so both peaks end up unmatched.
            double delta = FindClosestPair(locations1, locations2, start1, start2, end1, end2, out closest1, out closest2);
            if (delta <= accuracy) {
                MatchedPeaks matched = new MatchedPeaks();
                matched.A = (BasicTypes.Peak)peaks1[closest1];
                matched.B = (BasicTypes.Peak)peaks2[closest2];
                pairs.Add(matched);
                PairUpTwoList(pairs, accuracy, peaks1, peaks2, locations1, locations2, start1, start2, closest1 - 1, closest2 - 1);
                PairUpTwoList(pairs, accuracy, peaks1, peaks2, locations1, locations2, closest1 + 1, closest2 + 1, end1, end2);
                return;
            }
            // If even the closest pair is out of tolerance, no other pair in these ranges can
            // match, so all peaks in both ranges are unmatched.
            AddUnmatched(pairs, 'A', start1, end1, peaks1);
            AddUnmatched(pairs, 'B', start2, end2, peaks2);
        }

        /// <summary>
        /// Any listID other than 'A' or 'B' adds nothing.
        /// </summary>
        private static void AddUnmatched(List<MatchedPeaks> pairs, char listID, int start, int end, BasicTypes.PeakList peaks) {
            switch (listID) {
                case 'A':
                    for (int i = start; i <= end; ++i) {
                        MatchedPeaks p = new MatchedPeaks();
                        p.A = (BasicTypes.Peak)peaks[i];
                        pairs.Add(p);
                    }
                    return;
                case 'B':
                    for (int k = start; k <= end; ++k) {
                        MatchedPeaks p = new MatchedPeaks();
                        p.B = (BasicTypes.Peak)peaks[k];
                        pairs.Add(p);
                    }
                    return;
            }
        }

        /// <summary>
        /// Needs both ranges sorted ascending. For each location1 the scan finds the first
        /// location2 at or above it and compares it with its lower neighbour. Ties keep the earlier
        /// pair because only a strictly smaller distance replaces the current best.
        /// </summary>
        private static double FindClosestPair(double[] locations1, double[] locations2, int start1, int start2,
                int end1, int end2, out int i1, out int i2) {
            i1 = start1;
            i2 = start2;
            double delta = locations1[i1] - locations2[i2];
            delta = delta >= 0 ? delta : -delta;
            int begin2 = start2;
            for (int i = start1; i <= end1; ++i) {
                double x = locations1[i];
                int j = end2 + 1;
                for (int j2 = begin2; j2 <= end2; ++j2) {
                    if (locations2[j2] >= x) {
                        j = j2;
                        break;
                    }
                }
                double dx = 0.0;
                int min_j = 0;
                if (j == start2) {
                    dx = locations2[start2] - x;
                    min_j = start2;
                } else if (j > end2) {
                    dx = x - locations2[end2];
                    min_j = end2;
                } else {
                    double d1 = x - locations2[j - 1];
                    double d2 = locations2[j] - x;
                    if (d1 <= d2) {
                        dx = d1;
                        min_j = j - 1;
                    } else {
                        dx = d2;
                        min_j = j;
                    }
                }
                if (dx < delta) {
                    delta = dx;
                    i1 = i;
                    i2 = min_j;
                }
                // Since location1 only grows, the next search can start where this one stopped.
                // Once location2 is exhausted, every later location1 is farther from the last
                // location2, so the loop stops.
                begin2 = j;
                if (begin2 > end2) {
                    break;
                }
            }
            return delta;
        }
    }
}
