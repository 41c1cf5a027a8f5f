using System;
using System.Collections.Generic;
using BasicTypes;
using Mathematics;

namespace CommonAlgorithms
{
    /// <summary>
    /// Divides signals into m/z bins one resolution wide, then joins bins that appear to hold the
    /// same ion.
    /// </summary>
    public class XYCollectionLineBinner
    {
        /// <summary>
        /// Bins the XYCollectionLine data if needed (e.g, if the line is not binned)
        /// </summary>
        /// <param name="data"></param>
        public static void Run(XYCollectionLine data, float minMZ)
        {
            // Already binned data is left as it is.
            if (data.IsBinned == true)
                return;

            data.TheEICCollection = Run(data.GetAllSignal3D(), data.Metadata, minMZ);
        }

        /// <summary>
        /// Runs the algorithm to determine the bins to use and bins the data in those bins
        /// </summary>
        /// <param name="signals">Signals to generate the bins from</param>
        /// <param name="metaData">The meta data associated with the signals</param>
        /// <param name="minMZ">The minimum m/z value this bin based methodology is to start from; set to float.NaN or
        /// a value less than 0 to have the system determine the starting m/z at a tenth of a resolution smaller than the
        /// current spectrum starting m/z</param>
        /// <returns></returns>
        public static EICCollection Run(List<Signal3D> signals, ChromMetadata metaData, float minMZ)
        {
            //------------------------------------------------------------------------------------------------------
            // 1) First determine the bins to use
            float lastBinEnd = 0;
            List<EICCollection.SignalBin> bins = CalculateResolutionBins(signals, metaData, minMZ, out lastBinEnd);

            // Save the ending for become the last bin value
            int binCount = bins.Count;
            // One more boundary than bins, the last being the end of the final bin.
            float[] binBoundaries = new float[binCount + 1];

            for (int i = 0; i < binCount; ++i)
            {
                // Boundaries are taken before any merging, so they describe the full bin grid
                // rather than the merged bins.
                binBoundaries[i] = (float)bins[i].StartingLoc;
            }
            binBoundaries[binCount] = lastBinEnd;

            //------------------------------------------------------------------------------------------------------
            // 2) Merge contigous bins of empty signals - this saves memory, saves processing time, and makes multiple
            //    calls to this function fairly fast
            bins = MergeContigousEmptyBins(bins);

            //------------------------------------------------------------------------------------------------------
            // 3) Determine if there are bins that seem to be part of another bin that can be merged (e.g. MS instrument
            // mass resolution may goes from Resolution R to R/10, but data with resolution R is recorded)
            List<int> binToBeMergedWithLeft = DetermineMergingBins(bins, metaData.CurrentScanCount);

            //------------------------------------------------------------------------------------------------------
            // 4) Merge those bins that can be merged
            EICCollection.SignalBin[] mergedBins = Merge(bins, binToBeMergedWithLeft);

            //------------------------------------------------------------------------------------------------------
            // Done and save data
            EICCollection singlesContainer = new EICCollection();
            singlesContainer.SetBinningInfo(binBoundaries, mergedBins);

            return singlesContainer;
        }

        /// <summary>
        /// Merges specified bins with the bin to its left using in bins
        /// </summary>
        /// <param name="bins">bins to merge</param>
        /// <param name="binToBeMergedWithLeft">indexes of the bins whose signals go to the bin on their left (sorted here)</param>
        /// <returns></returns>
        private static EICCollection.SignalBin[] Merge(List<EICCollection.SignalBin> bins, List<int> binToBeMergedWithLeft)
        {
            // Each index listed has its signals moved into the bin just below it.
            int mergingCount = binToBeMergedWithLeft.Count;
            binToBeMergedWithLeft.Sort();
            // Going from the highest index down lets a chain i, i+1 fold into i-1, since i+1
            // empties into i before i empties into i-1.
            for (int i = mergingCount - 1; i >= 0; --i)  // process backwards in order to maintian index stability
            {
                int indexSmaller = binToBeMergedWithLeft[i];
                EICCollection.SignalBin lostData = bins[indexSmaller];
                List<Signal3D> gainedData = bins[indexSmaller - 1].NonZeroSignals;

                gainedData.AddRange(lostData.NonZeroSignals);
                bins[indexSmaller - 1].NonZeroSignals = gainedData;
                // A null list marks the bin as consumed so the copy step below drops it.
                lostData.NonZeroSignals = null; // free memory quickly since that may free a lot of memory
            }

            int size = bins.Count;
            // Assumes each listed index is distinct; a duplicate would shrink the array below the
            // bins kept.
            int newSize = size - mergingCount;
            EICCollection.SignalBin[] lastExpandedBins = new EICCollection.SignalBin[newSize];
            int iNewBin = 0;
            for (int i = 0; i < size; ++i)
            {
                EICCollection.SignalBin bin = bins[i];
                if (bin.NonZeroSignals != null)
                {
                    bin.NonZeroSignals.TrimExcess();
                    lastExpandedBins[iNewBin++] = bin;
                }
            }

            return lastExpandedBins;
        }

        /// <summary>
        /// Using the data in signals divide into a number of bins such that he total resolution at each signal
        /// is at least of the resolution mass specified in data.
        /// </summary>
        /// <param name="signals">Used to identify the bins (will be sorted)</param>
        /// <param name="data">Contains information about the raw data</param>
        /// <param name="firstBinStart">The starting m/z of the first bin</param>
        /// <param name="lastBinEnd">The ending m/z of the last bin</param>
        /// <returns></returns>
        private static List<EICCollection.SignalBin> CalculateResolutionBins(List<Signal3D> signals, ChromMetadata data, float firstBinStart, 
                                                                             out float lastBinEnd)
        {
            // The scan below relies on ascending m/z order to take each bin's signals in one
            // forward sweep.
            signals.Sort(new Signal3D.Comparer(Signal3D.Comparer.Type.ByM_z, true));

            RangeDouble mzRange = data.CurrentSpectralXRange;
            // The low-SNR error at mid range only sizes the list capacity; actual widths vary with
            // m/z.
            float resolutionStart = (float)data.MZErrorFunction.LowSNRCase(mzRange.Mid, 1);

            int maxNumberBins = (int)(mzRange.Span / resolutionStart);
            List<EICCollection.SignalBin> peaksInBins = new List<EICCollection.SignalBin>(maxNumberBins);

            // m_left and m_right denotes the start range the signals belong to
            float m_left;
            if (float.IsNaN(firstBinStart) || firstBinStart < 0)
            {
                // Starts a tenth of a resolution below the range so the first signals are not on
                // the bin edge.
                m_left = (float)mzRange.Min - 0.1f * (float)data.MZErrorFunction.LowSNRCase(mzRange.Min, 1f);
            }
            else
            {
                m_left = firstBinStart;
            }

            float m_right = (float)mzRange.Max;

            int iSignal = 0;
            int iMaximum = signals.Count;
            // m_right is recomputed as m_left plus the local error each step, so bins widen or
            // narrow with m/z.
            for (; m_left < (float)mzRange.Max; m_left = m_right)
            {
                m_right = m_left + (float) data.MZErrorFunction.LowSNRCase(m_left, 1);

                List<Signal3D> elements = new List<Signal3D>();

                int iEdge = iMaximum;
                for (int i = iSignal; i < iMaximum; ++i)
                {
                    Signal3D signal = signals[i];
                    // Signals at exactly m_right belong to the next bin, making bins half-open
                    // [left, right).
                    if (signal.MZ >= m_right)
                    {
                        iEdge = i;
                        break;
                    }
                    elements.Add(signal);
                }

                iSignal = iEdge;

                elements.TrimExcess();
                EICCollection.SignalBin bin = new EICCollection.SignalBin();
                bin.NonZeroSignals = elements;
                bin.StartingLoc = m_left;
                peaksInBins.Add(bin);

                // After the last signal an empty closing bin is added and the loop ends, so bins
                // stop at the last signal, not at the range end.
                if (iEdge >= iMaximum)
                {
                    bin = new EICCollection.SignalBin();
                    bin.NonZeroSignals = new List<Signal3D>();
                    bin.StartingLoc = m_right;
                    peaksInBins.Add(bin);
                    m_left = m_right;

                    break;
                }
            }

            // If the loop ends without a closing bin, m_left already equals the last m_right, so
            // both exits give the final edge.
            lastBinEnd = m_left;

            return peaksInBins;
        }

        /// <summary>
        /// Calcultes whether it is necessary to merge a bin with its left neighbor.
        /// </summary>
        /// <param name="bins">Given bins</param>
        /// <param name="scanCount">Number of scans</param>
        /// <returns>Lists of bins that are to be merged with left neighbors</returns>
        private static List<int> DetermineMergingBins(List<EICCollection.SignalBin> bins, int scanCount)
        {
            // Picks bin pairs to join, working from the most intense bin down.
            int binCount = bins.Count;

            float[] sortedIntensities = new float[binCount];
            float[] originalIntensities = new float[binCount];
            for (int i = 0; i < binCount; ++i)
            {
                double binInt = 0;
                EICCollection.SignalBin bin = bins[i];
                foreach (Signal3D signal in bin.NonZeroSignals)
                {
                    binInt += signal.Height;
                }

                sortedIntensities[i] = (float)binInt;
                originalIntensities[i] = (float)binInt;
            }

            int[] sortedIndex = new int[binCount];
            for (int i = 0; i < binCount; ++i)
            {
                sortedIndex[i] = i;
            }

            // Sorting the intensities carries the indices along, giving bin order by summed
            // height.
            Array.Sort(sortedIntensities, sortedIndex);

            bool[] done = new bool[binCount];
            List<int> mergingBins = new List<int>();

            for (int i = binCount - 1; i >= 0; --i) // start with highest intensities first
            {
                // Zero-intensity bins come last in descending order, so the loop can stop at the
                // first one.
                if (sortedIntensities[i] == 0.0)
                {
                    break;
                }

                int binIndex = sortedIndex[i];
                if (done[binIndex] == true)
                {
                    continue;
                }
                // A bin is claimed once; a neighbour merged into it cannot later start its own
                // merge.
                done[binIndex] = true;

                // a neighbor is blocked when it is missing, already handled or empty
                bool leftNeighborBlocked = true;
                if (binIndex > 0)
                {
                    leftNeighborBlocked = done[binIndex - 1] || originalIntensities[binIndex - 1] == 0.0;
                }

                bool rightNeighborBlocked = true;
                if (binIndex < binCount - 1)
                {
                    rightNeighborBlocked = done[binIndex + 1] || originalIntensities[binIndex + 1] == 0.0;
                }

                if (leftNeighborBlocked == true && rightNeighborBlocked == true)
                {
                    continue;
                }

                EICCollection.SignalBin binRef = bins[binIndex];
                float mergingScoreLeft = 0.0f;
                if (leftNeighborBlocked == false)
                {
                    EICCollection.SignalBin binToBeMergedLeft = bins[binIndex - 1];
                    mergingScoreLeft = MergerScore(binRef, binToBeMergedLeft, scanCount);
                }

                float mergingScoreRight = 0.0f;
                if (rightNeighborBlocked == false)
                {
                    EICCollection.SignalBin reightBinToBeMerged = bins[binIndex + 1];
                    mergingScoreRight = MergerScore(binRef, reightBinToBeMerged, scanCount);
                }

                // 0.98 means the bins almost never share a scan, as when one ion's signal splits
                // between adjacent bins.
                if (mergingScoreLeft > 0.98f && mergingScoreRight > 0.98f)
                {
                    // it seems as if both bins can be merged to this reference
                    EICCollection.SignalBin left = bins[binIndex - 1];
                    EICCollection.SignalBin right = bins[binIndex + 1];
                    if (MergerScore(left, right, scanCount) > 0.98f)
                    {
                        // all three bins overlap
                        done[binIndex - 1] = true;
                        done[binIndex + 1] = true;
                        // Adding both indices merges right into centre and centre into left, so
                        // all three end up in the left bin.
                        mergingBins.Add(binIndex);
                        mergingBins.Add(binIndex + 1);
                    }
                    else if (mergingScoreLeft > mergingScoreRight)
                    {
                        // the provided bin overlaps mre on the left
                        done[binIndex - 1] = true;
                        mergingBins.Add(binIndex);
                    }
                    else
                    {
                        // the provided bin overlaps mre on the right
                        done[binIndex + 1] = true;
                        mergingBins.Add(binIndex + 1);
                    }
                }
                else if (mergingScoreLeft > 0.98f)
                {
                    // it seems as if this reference bins can be merged to the bin to its left
                    done[binIndex - 1] = true;
                    mergingBins.Add(binIndex);
                }
                else if (mergingScoreRight > 0.98f)
                {
                    // it seems as if this reference bins can be merged to the bin to its right
                    done[binIndex + 1] = true;
                    mergingBins.Add(binIndex + 1);
                }
            }

            return mergingBins;
        }

        /// <summary>
        /// Describes how well two bins complement each other over the scans. The score tends towards 1 when the bins
        /// rarely have signal in the same scan and is 0 when all scans of the sparser bin are shared with the other.
        /// A score of -1 is returned when either bin has no signal.
        /// </summary>
        /// <param name="binRef">Bin used as reference in order determine the merger score</param>
        /// <param name="binToBeMerged">Another bin that may be merged with the reference (in the order along M/z scale).
        ///  </param>
        /// <param name="scanCount">Total number of scans</param>
        /// <returns>The merger score</returns>
        private static float MergerScore(EICCollection.SignalBin binRef, EICCollection.SignalBin binToBeMerged, int scanCount)
        {
            // The first scan (index 0) is skipped by the loop below.
            float[] regRef = binRef.EIC(scanCount);
            float[] regToMerge = binToBeMerged.EIC(scanCount);

            if (regRef == null || regToMerge == null)
            {
                return -1;
            }

            int length = regRef.Length;
            int countRef = 0;
            int countToMerge = 0;
            int countCommon = 0;
            for (int i = 1; i < length; ++i)
            {
                if (regRef[i] > 1.0001e-06f)
                    ++countRef;
                if (regToMerge[i] > 1.0001e-06f)
                    ++countToMerge;
                // Counts scans where either bin has signal, so commonEnds below is the count of
                // scans both share.
                if (regRef[i] > 0f || regToMerge[i] > 1.0001e-06f)
                    ++countCommon;
            }


            if (countRef == 0 || countToMerge == 0)
                return -1;

            int commonEnds = countRef + countToMerge - countCommon;
            // E.g. 10 and 8 scans with 2 shared gives 1 - 2/8 = 0.75.
            return  1.0f - (float)commonEnds / Math.Min(countRef, countToMerge);
        }
        /// <summary>
        /// Merges bins that contain no signals into a single contigous bin
        /// </summary>
        /// <param name="bins">The list of bins to do the merging on</param>
        /// <returns></returns>
        private static List<EICCollection.SignalBin> MergeContigousEmptyBins(List<EICCollection.SignalBin> bins)
        {
            // Capacity of one eighth is only a guess; the list grows as needed.
            int count = bins.Count;
            int newSize = count / 8;

            List<EICCollection.SignalBin> mergedBins = new List<EICCollection.SignalBin>(newSize);

            // The first bin is always kept; an empty list of bins would throw here.
            mergedBins.Add(bins[0]);
            for (int i = 1; i < count; ++i)
            {
                // An empty bin is kept only after a non-empty one, so each empty run shrinks to
                // its first bin, which stands for the whole run.
                if (bins[i].NonZeroSignals.Count != 0 || bins[i - 1].NonZeroSignals.Count != 0)
                    mergedBins.Add(bins[i]);
            }

            return mergedBins;
        }
    }
}
