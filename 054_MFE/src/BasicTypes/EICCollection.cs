/*
 * Groups mass spectral signals into consecutive m/z bins and answers range, noise, background and
 * segmentation queries over them. Signals either sit in memory in each SignalBin's NonZeroSignals,
 * or stay on disk: the file constructor reads only bin headers and per-bin offsets, and later
 * GetSignals calls read a bin's records on demand. SetBinningInfo is where the bin array and the
 * boundary array are fixed, and the boundary array has one more entry than there are bins.
 * FindMZSegments splits the bins at wide m/z gaps, then recursively cuts segments above one
 * million signals at boundaries where BoundaryIsQualified finds no RT and m/z coupling across the
 * cut. The shared file reader stays open until ClearStorage closes it and deletes the file.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using Mathematics;
using System.IO;

namespace BasicTypes
{
    public class EICCollection
    {
        /// <summary>
        /// Ascending resolution bin starts, searched with BinarySearch; the last entry also becomes
        /// the upper edge of the last signal bin in SetBinningInfo.
        /// </summary>
        private float[] _resolutionBinStarts;

        /// <summary>
        /// Bins in ascending m/z order; null until a binning constructor or SetBinningInfo runs,
        /// which IsBinned reports.
        /// </summary>
        private SignalBin[] _signalBins;

        /// <summary>
        /// Entry i is the start of bin i and entry i+1 its end, so the length is bin count + 1.
        /// </summary>
        private float[] _signalBinBoundaries;

        /// <summary>
        /// When non-null, GetSignals reads from this file instead of NonZeroSignals, and
        /// ClearStorage deletes it.
        /// </summary>
        string m_storageFile;
        /// <summary>
        /// Opened by the first LoadSignals call and reused by every later one.
        /// </summary>
        BinaryReader m_reader;
        /// <summary>
        /// Minimum height for a stored record to be loaded; LoadBatch counts with the same value,
        /// so SignalCount matches what LoadSignals returns.
        /// </summary>
        float m_threshold;

        public EICCollection()
        {
        }

        /// <summary>
        /// Uses the template's boundary arrays by reference and bins the new signals into them;
        /// FillSignalBins sorts the passed list in place.
        /// </summary>
        public EICCollection(EICCollection template, List<Signal3D> signals)
        {
            _resolutionBinStarts = template._resolutionBinStarts;
            _signalBinBoundaries = template._signalBinBoundaries;

            _signalBins = FillSignalBins(signals, _signalBinBoundaries);
        }

        /// <summary>
        /// signalBinBoundaries must hold one more entry than the bins wanted, since FillSignalBins
        /// makes Length - 1 bins.
        /// </summary>
        public EICCollection(float[] resolutionBinStarts, float[] signalBinBoundaries, List<Signal3D> signals)
        {
            _resolutionBinStarts = resolutionBinStarts;
            _signalBinBoundaries = signalBinBoundaries;

            _signalBins = FillSignalBins(signals, _signalBinBoundaries);
        }


        /// <summary>
        /// The bins must already be sorted by m/z, because boundaries are taken from their
        /// StartingLoc in list order.
        /// </summary>
        public EICCollection(IList<float> resolutionBinStarts, IList<SignalBin> mzSortedBins)
        {
            SetBinningInfo(resolutionBinStarts, mzSortedBins);
        }

        /// <summary>
        /// Copies both lists into arrays and defers to the array overload, which derives boundaries
        /// and centroids.
        /// </summary>
        void SetBinningInfo(IList<float> resolutionBinStarts, IList<SignalBin> mzSortedBins)
        {
            int n0 = resolutionBinStarts.Count;
            float[] a0 = new float[n0];
            resolutionBinStarts.CopyTo(a0, 0);
            int n1 = mzSortedBins.Count;
            SignalBin[] a1 = new SignalBin[n1];
            mzSortedBins.CopyTo(a1, 0);
            SetBinningInfo(a0, a1);
        }

        #region Data_storage

        /// <summary>
        /// Path and threshold are stored before LoadEicSkelton runs, because SetBinningInfo checks
        /// m_storageFile to keep the centroids read from the file.
        /// </summary>
        public EICCollection(string filePath, int batchCount, float threshold)
        {
            m_storageFile = filePath;
            m_threshold = threshold;
            LoadEicSkelton(filePath, batchCount, threshold);
        }

        private IList<Signal3D> LoadSignals(int binIndex)
        {
            return LoadSignals(new RangeInt(binIndex, binIndex));
        }

        /// <summary>
        /// Each bin's block is an int32 record count followed by records of byte tag, uint16 scan
        /// index, float RT, double m/z and float height. The array is sized from SignalCount, which
        /// LoadBatch set to the number of records at or above the same threshold, so the qualified
        /// records fill it exactly.
        /// </summary>
        private Signal3D[] LoadSignals(RangeInt binRange)
        {
            if (m_reader == null)
            {
                FileStream file = new FileStream(m_storageFile, FileMode.Open);
                m_reader = new BinaryReader(file);
            }

            int n = 0;
            for (int i = binRange.Min; i <= binRange.Max; ++i)
            {
                n += _signalBins[i].SignalCount;
            }
            Signal3D[] signals = new Signal3D[n];

            int j = 0;
            for (int i = binRange.Min; i <= binRange.Max; ++i)
            {
                var bin = _signalBins[i];
                // StorageOffset is the position of the record count, saved in LoadBatch before
                // that count was read.
                m_reader.BaseStream.Seek(bin.StorageOffset, SeekOrigin.Begin);
                int m  = m_reader.ReadInt32();
                for (int k = 0; k < m; ++k)
                {
                    byte tag = m_reader.ReadByte();
                    ushort scanIndex = m_reader.ReadUInt16();
                    float rt = m_reader.ReadSingle();
                    double mz = m_reader.ReadDouble();
                    float height = m_reader.ReadSingle();
                    // Records below the threshold are still read so the stream moves to the next
                    // record.
                    if (height >= m_threshold)
                    {
                        Peak.Tag _tag = (Peak.Tag)tag;
                        // A Forbiden tag is loaded as StatisticsOnConstituentNeeded.
                        if (_tag == Peak.Tag.Forbiden)
                        {
                            _tag = Peak.Tag.StatisticsOnConstituentNeeded;
                        }
                        signals[j++] = new Signal3D(height, mz, rt, scanIndex, _tag);
                    }
                }
            }
            return signals;
        }

        /// <summary>
        /// The file holds batchCount batches in sequence, each with its own border list and bins.
        /// Neighbouring batches share an edge, so every batch after the first drops its first
        /// border: borders [100, 200, 300] then [300, 400] give [100, 200, 300, 400]. The joined
        /// borders become the resolution bin starts and bins are appended in file order.
        /// </summary>
        private void LoadEicSkelton(string filePath, int batchCount, float threshold)
        {
            FileStream file = new FileStream(filePath, FileMode.Open);
            BinaryReader reader = new BinaryReader(file);

            List<float> binBorders = new List<float>();
            List<SignalBin> bins = new List<SignalBin>();
            int totalSignalCount = 0;
            for (int i = 0; i < batchCount; ++i)
            {
                IList<float> borders;
                IList<SignalBin> batchBins;
                totalSignalCount += LoadBatch(reader, threshold, out borders, out batchBins);
                bins.AddRange(batchBins);
                if (i == 0)
                {
                    binBorders.AddRange(borders);
                }
                else
                {
                    int n = borders.Count;
                    for (int j = 1; j < n; ++j)
                    {
                        binBorders.Add(borders[j]);
                    }
                }
            }

            // Only this header reader is closed here; LoadSignals opens its own reader later.
            reader.Close();
            bins.TrimExcess();
            SetBinningInfo(binBorders, bins);
        }

        public void ClearStorage()
        {
            // Does nothing for collections built in memory.
            if (m_storageFile != null)
            {
                if (m_reader != null)
                {
                    m_reader.Close();
                }

                File.Delete(m_storageFile);
            }
        }

        /// <summary>
        /// Reads one batch: int32 border count and float borders, int32 bin count, then per bin
        /// float start, float background, double centroid, int32 noise length n2 and, when n2 is
        /// not zero, int32 c2 plus n2 doubles. The signal block is only scanned to count qualifying
        /// records, and the reader ends at the next batch.
        /// </summary>
        private static int LoadBatch(BinaryReader reader, float threshold, out IList<float> boundaries, out IList<SignalBin> bins)
        {
            int n = reader.ReadInt32();
            boundaries = new float[n];
            for (int i = 0; i < n; ++i)
            {
                boundaries[i] = reader.ReadSingle();
            }
            int n1 = reader.ReadInt32();
            int totalSignalQualifiedCount = 0;
            bins = new SignalBin[n1];
            for (int i = 0; i < n1; ++i)
            {
                var bin = new SignalBin();
                bin.StartingLoc = reader.ReadSingle();
                bin.BackgroundLevel = reader.ReadSingle();
                bin.Centroid = reader.ReadDouble();
                int n2 = reader.ReadInt32();
                if (n2 == 0)
                {
                    bin.NoiseLevel = null;
                }
                else
                {
                    int c2 = reader.ReadInt32();
                    Vector noise = new Vector(n2, c2);
                    for (int j = 0; j < n2; ++j)
                    {
                        // Values go to indices c2 through c2 + n2 - 1 of the vector.
                        noise[j + c2] = reader.ReadDouble();
                    }
                    bin.NoiseLevel = noise;
                }
                // Saved before the count is read, so LoadSignals can seek straight to it.
                long p = reader.BaseStream.Position;
                int n3 = reader.ReadInt32();
                int count3 = 0;
                for (int j = 0; j < n3; ++j)
                {
                    // Tag, scan index, RT and m/z are read only to skip them and reach the height.
                    reader.ReadByte();
                    reader.ReadUInt16();
                    reader.ReadSingle();
                    reader.ReadDouble();
                    float height = reader.ReadSingle();
                    if (height >= threshold)
                    {
                        ++count3;
                    }
                }
                bin.SetSignalInfo(p, count3);
                bins[i] = bin;
            }
            return totalSignalQualifiedCount;
        }

        #endregion

        /// <summary>
        /// Gap-split segments holding more than 1,000,000 signals go to SplitSegment, which returns
        /// a segment whole when no qualified boundary exists, so the result can still hold
        /// oversized segments.
        /// </summary>
        public IList<RangeInt> FindMZSegments(IFunction mzGapNeeded, IFunction rtCouplingLength)
        {
            List<RangeInt> segmentRanges;
            List<int> segmentSizes;
            FindMZSegments(mzGapNeeded, out segmentRanges, out segmentSizes);

            int count = segmentRanges.Count;
            List<RangeInt> satisfied = new List<RangeInt>(count);
            for (int i = 0; i < count; ++i) 
            {
                if (segmentSizes[i] <= 1000000)
                {
                    satisfied.Add(segmentRanges[i]);
                }
                else
                {
                    satisfied.AddRange(SplitSegment(segmentRanges[i], 1000000, mzGapNeeded, rtCouplingLength));
                }
            }

            return satisfied;
        }

        /// <summary>
        /// Cuts between bin boundaryInTheMiddle and the next one, recounts each half and splits it
        /// again while it holds more than maxSegmentSize signals. The halves are returned lower
        /// first, so the output stays in bin order.
        /// </summary>
        private IList<RangeInt> SplitSegment(RangeInt segment, int maxSegmentSize, IFunction mzGapNeeded, IFunction rtCouplingLength)
        {
            int boundaryInTheMiddle = FindQualifiedGapInTheMiddle(segment, mzGapNeeded, rtCouplingLength);
            List<RangeInt> satisfied = new List<RangeInt>();
            if (boundaryInTheMiddle < 0)
            {
                satisfied.Add(segment);
                return satisfied;
            }

            RangeInt segmentLower = new RangeInt(segment.Min, boundaryInTheMiddle);
            int count = 0;
            for (int i = segment.Min; i <= boundaryInTheMiddle; ++i)
            {
                count += _signalBins[i].SignalCount;
            }
            if (count <= maxSegmentSize)
            {
                satisfied.Add(segmentLower);
            }
            else
            {
                satisfied.AddRange(SplitSegment(segmentLower, maxSegmentSize, mzGapNeeded, rtCouplingLength));
            }

            RangeInt segmentHigher = new RangeInt(boundaryInTheMiddle + 1, segment.Max);
            count = 0;
            for (int i = boundaryInTheMiddle + 1; i <= segment.Max; ++i)
            {
                count += _signalBins[i].SignalCount;
            }
            if (count <= maxSegmentSize)
            {
                satisfied.Add(segmentHigher);
            }
            else
            {
                satisfied.AddRange(SplitSegment(segmentHigher, maxSegmentSize, mzGapNeeded, rtCouplingLength));
            }

            return satisfied;
        }

        /// <summary>
        /// Boundary b means a cut between bins b and b + 1. Candidates are tried outward from the
        /// middle one, m, in the order m, m + 1, m - 1, m + 2, m - 2, and the search ends once a
        /// downward candidate falls below segment.Min; -1 means none qualified. The two lists are
        /// created once and reused by each BoundaryIsQualified call.
        /// </summary>
        private int FindQualifiedGapInTheMiddle(RangeInt segment, IFunction mzGapNeeded, IFunction rtCouplingLength)
        {
            int boundaryInMiddle = segment.Min + segment.Span / 2 - 1; // e.g 5,5 segment, try 5. In fact, 5, 6.
            List<Signal3D> antiGCBugMemory1 = new List<Signal3D>(1000);
            List<Signal3D> antiGCBugMemory2 = new List<Signal3D>(1000);
            if (BoundaryIsQualified(boundaryInMiddle, mzGapNeeded, rtCouplingLength, antiGCBugMemory1, antiGCBugMemory2))
            {
                return boundaryInMiddle;
            }

            int a = segment.Span / 2;
            if (segment.Span % 2 == 0)
            {
                a -= 1; // e.g. 5, 5, do not try the last bin
            }
            for (int i = 1; i <= a; ++i)
            {
                int b = boundaryInMiddle + i;
                if (BoundaryIsQualified(b, mzGapNeeded, rtCouplingLength,antiGCBugMemory1, antiGCBugMemory2))
                {
                    return b;
                }
                b = boundaryInMiddle - i;
                if (b < segment.Min)
                {
                    break;
                }
                if (BoundaryIsQualified(b, mzGapNeeded, rtCouplingLength, antiGCBugMemory1, antiGCBugMemory2))
                {
                    return b;
                }
            }
            return -1;
        }

        /// <summary>
        /// t1 starts with bin boundary's signals and mzLower is their largest m/z (0 if empty); t2
        /// starts with bin boundary + 1 and mzHigher is its smallest m/z (Double.MaxValue if
        /// empty). temp is the required gap at their midpoint, and lower bins join t1 while all
        /// their signals lie within temp below mzHigher. For example, mzLower 500.0, mzHigher 500.3
        /// and a gap of 0.5 give mzLowerQualifiedMin 499.8.
        /// </summary>
        private bool BoundaryIsQualified(int boundary, IFunction mzGapNeeded, IFunction rtCouplingLength, List<Signal3D> antiGCBugMemory1, List<Signal3D> antiGCBugMemory2)
        {
            List<Signal3D> t1 = antiGCBugMemory1;
            t1.Clear();
            t1.AddRange(GetSignals(boundary));
            double mzLower = 0;
            foreach (Signal3D signal in t1)
            {
                double mz = signal.MZ;
                mzLower = (mzLower >= mz ? mzLower : mz);
            }

            List<Signal3D> t2 = antiGCBugMemory2;
            t2.Clear();
            t2.AddRange(GetSignals(boundary + 1));
            double mzHigher = Double.MaxValue;
            foreach (Signal3D signal in t2)
            {
                double mz = signal.MZ;
                mzHigher = (mzHigher <= mz ? mzHigher : mz);
            }

            double temp = mzGapNeeded.Y(0.5 * (mzHigher + mzLower));
            double mzLowerQualifiedMin = mzHigher - temp;

            for (int i = boundary - 1; i >= 0; --i)
            {
                IList<Signal3D> fromAboveQualifiedBin = GetSignals(i);
                if (fromAboveQualifiedBin.Count == 0)
                {
                    continue;
                }
                bool qualified = true;
                foreach (Signal3D signal in fromAboveQualifiedBin)
                {
                    if (signal.MZ < mzLowerQualifiedMin)
                    {
                        qualified = false;
                        continue;
                    }
                    else
                    {
                        // In-reach signals are kept even from the bin that ends the scan, since
                        // the break comes after the loop.
                        t1.Add(signal);
                    }
                }
                if (!qualified)
                {
                    break;
                }
            }

            // Both lists must be sorted by RT for the window scan below.
            t1.Sort(RtComparer);

            int count0 = t1.Count;
            int count1 = _signalBins.Length;
            // first check to see if even if only overlapping check could ensure the two sides separation, then return false
            {
                double mzLowerHigher = mzLower + temp;
                // Upper bins join t2 while all their signals lie at or below mzLower + temp,
                // mirroring the downward scan.
                for (int i = boundary + 2; i < count1; i++)
                {
                    IList<Signal3D> fromBelowQualifiedBin = GetSignals(i);
                    if (fromBelowQualifiedBin.Count == 0)
                    {
                        continue;
                    }
                    bool noOverlappingCouldSeparate = true;
                    foreach (Signal3D signal in fromBelowQualifiedBin)
                    {
                        if (signal.MZ > mzLowerHigher)
                        {
                            noOverlappingCouldSeparate = false;
                            continue;
                        }
                        else
                        {
                            t2.Add(signal);
                        }
                    }
                    if (!noOverlappingCouldSeparate)
                    {
                        break;
                    }
                }
                t2.Sort(RtComparer);
            }
            bool hasOverlapping = false;
            {
                // st remembers the last t2 index found below an RT window, so the next t1 signal
                // starts scanning there instead of at 0.
                int roomWidth = count0;
                int width = t2.Count;
                int st = 0;
                for (int i = 0; i < roomWidth; i++)
                {
                    float rt = t1[i].RT;
                    float delta = (float)rtCouplingLength.Y(rt);
                    float rtL = rt - delta;
                    float rtH = rt + delta;
                    double mz = t1[i].MZ;
                    {
                        for (int j = st; j < width; j++)
                        {
                            float rtInList2 = t2[j].RT;
                            if (rtInList2 > rtH)
                            {
                                break;
                            }
                            if ((rtInList2 < rtL))
                            {
                                st = j;
                            }
                            // A pair is coupled when the t2 signal is inside the RT window of the
                            // t1 signal and lies less than temp above its m/z; one such pair
                            // rejects the boundary.
                            if ((rtInList2 >= rtL) && (rtInList2 <= rtH) && (t2[j].MZ < mz + temp))
                            {
                                hasOverlapping = true;
                                break;
                            }
                        }
                    }
                    if (hasOverlapping)
                    {
                        break;
                    }
                }
            }
            return !hasOverlapping;
        }

        /// <summary>
        /// Walks bins that have signals. The gap runs from the end of the current segment's last
        /// bin to the start of bin i: if the segment ends at 300.10 and the next bin with signals
        /// starts at 300.60, the gap is 0.5, and a gap function giving 0.4 there starts a new
        /// segment. Empty bins are skipped and never end a segment themselves.
        /// </summary>
        private void FindMZSegments(IFunction mzGapNeeded, out List<RangeInt> segmentRanges, out List<int> segmentSizes)
        {
            // Only bin 0 is checked for emptiness; when it is empty the walk starts at bin 1.
            int firstBinWithSignals = (_signalBins[0].SignalCount == 0) ? 1 : 0;
            int currentLowBound = firstBinWithSignals;
            int currentHighBound = currentLowBound;
            segmentRanges = new List<RangeInt>();
            segmentSizes = new List<int>();
            int currentSegmentSize = _signalBins[currentLowBound].SignalCount; //currentLowBound == currentHighBound
            for (int i = firstBinWithSignals + 1, n = _signalBins.Length; i < n; ++i)
            {
                int count = _signalBins[i].SignalCount;
                if (count == 0)
                {
                    continue;
                }
                double mz = _signalBinBoundaries[i];
                double gap = mz - _signalBinBoundaries[currentHighBound + 1];
                
                if (gap > mzGapNeeded.Y(mz))
                {
                    segmentRanges.Add(new RangeInt(currentLowBound, currentHighBound));
                    segmentSizes.Add(currentSegmentSize);
                    currentHighBound = currentLowBound = i;
                    currentSegmentSize = count;
                }
                else
                {
                    currentSegmentSize += count;
                    currentHighBound = i;
                    continue;
                }
            }
            segmentRanges.Add(new RangeInt(currentLowBound, currentHighBound));
            segmentSizes.Add(currentSegmentSize);
        }

        #region Accessor to _resolutionBinStarts

        /// <summary>
        /// Returns the internal array, not a copy.
        /// </summary>
        internal float[] ResolutionBinStarts
        {
            get
            {
                return _resolutionBinStarts;
            }
        }

        #endregion

        #region Working on _signalBins

        /// <summary>
        /// Returns the internal array; changes to its bins change this collection.
        /// </summary>
        public SignalBin[] SignalBins
        {
            get
            {
                return _signalBins;
            }
        }

        /// <summary>
        /// Assigns by index from bin 0; bins past the list's end keep their level, and a list
        /// longer than the bin array throws.
        /// </summary>
        public void SetNoiseLevels(List<Vector> noiseLevels)
        {
            int n = noiseLevels.Count;
            for (int i = 0; i < n; ++i)
            {
                _signalBins[i].NoiseLevel = noiseLevels[i];
            }
        }

        /// <summary>
        /// Same index mapping as SetNoiseLevels.
        /// </summary>
        public void SetBackgroundLevels(IList<float> backgroundLevels)
        {
            int n = backgroundLevels.Count;
            for (int i = 0; i < n; ++i)
            {
                _signalBins[i].BackgroundLevel = backgroundLevels[i];
            }
        }

        /// <summary>
        /// the mz range actually covered by the bin
        /// </summary>
        public RangeDouble GetMZRange(int binIndex)
        {
            // binIndex + 1 is valid for every bin because of the extra top boundary.
            return new RangeDouble(_signalBinBoundaries[binIndex], _signalBinBoundaries[binIndex + 1]);
        }
        public RangeDouble GetMZRange(RangeInt binRange)
        {
            return new RangeDouble( _signalBinBoundaries[binRange.Min], _signalBinBoundaries[binRange.Max + 1]);
        }


        /// <summary>
        /// With a storage file the bins are read from disk; otherwise each bin's signals are copied
        /// in bin order into one array.
        /// </summary>
        public Signal3D[] GetSignals(RangeInt binRange)
        {
            if (m_storageFile != null)
            {
                return LoadSignals(binRange);
            }

            int n = 0;
            for (int i = binRange.Min; i <= binRange.Max; ++i)
            {
                n += _signalBins[i].SignalCount;
            }
            Signal3D[] signals = new Signal3D[n];

            int j = 0;
            for (int i = binRange.Min; i <= binRange.Max; ++i)
            {
                foreach (Signal3D signal in _signalBins[i].NonZeroSignals)
                {
                    signals[j++] = signal;
                }
            }
            return signals;
        }

        /// <summary>
        /// For in-memory bins this returns the bin's own list, which BoundaryIsQualified only
        /// reads.
        /// </summary>
        private IList<Signal3D> GetSignals(int binIndex)
        {
            if (m_storageFile != null)
            {
                return LoadSignals(binIndex);
            }
            return _signalBins[binIndex].NonZeroSignals;
        }


        /// <summary>
        /// In-memory bins then report a SignalCount of 0; stored bins keep the count set from the
        /// file.
        /// </summary>
        public void ClearSegment(RangeInt binRange)
        {
            for (int i = binRange.Min; i <= binRange.Max; ++i)
            {
                _signalBins[i].NonZeroSignals = new List<Signal3D>(1);
            }
        }

        /// <summary>
        /// The last resolution bin takes the top signal boundary as its upper edge.
        /// </summary>
        public double GetBinCenter(int bin)
        {
            if (bin < _resolutionBinStarts.Length - 1)
            {
                return 0.5f * (_resolutionBinStarts[bin] + _resolutionBinStarts[bin + 1]);
            }
            else
            {
                return 0.5f * (_resolutionBinStarts[_resolutionBinStarts.Length - 1] + _signalBinBoundaries[_signalBinBoundaries.Length - 1]);
            }
        }

        #endregion

        /// <summary>
        /// Counts resolution bins, which may differ from the number of signal bins.
        /// </summary>
        public int BinCount
        {
            get
            {
                return _resolutionBinStarts.Length;
            }
        }

        /// <summary>
        /// Given the range is in the resolutionBins of the EICs, return the covered EIC signalBin range
        /// Only call after EICs are set.
        /// </summary>
        public RangeDouble RoundupRange(RangeDouble mzRange, XYCollection.EICBinChoice binChoice)
        {
            // Other than NoFilter, min becomes the last bin starting at or below mzRange.Min and
            // max the last bin starting at or below mzRange.Max. FillWhenCentroidCovered then
            // drops an edge bin whose centroid lies outside the range: boundaries 100, 101, 102,
            // 103 with centroids at midpoints and a range of 100.7 to 102.2 give min 0 and max 2,
            // then min 1 and max 1, so [101, 102]. max < min yields an empty range.
            if (binChoice == XYCollection.EICBinChoice.NoFilter)
            {
                return mzRange;
            }

            if (_signalBins == null)
            {
                throw new System.Exception();
            }
            int n = _signalBins.Length;
            int min = 0;
            int max = 0;
            for (int i = 1; i < n; ++i)
            {
                if (_signalBinBoundaries[i] <= mzRange.Min)
                    min = i;
                if (_signalBinBoundaries[i] > mzRange.Max)
                    break;
                max = i;
            }
            if (binChoice == XYCollection.EICBinChoice.FillWhenCentroidCovered)
            {
                if (mzRange.Min > _signalBins[min].Centroid)
                {
                    min += 1;
                }
                if (mzRange.Max < _signalBins[max].Centroid)
                {
                    max -= 1;
                }
            }
            if (max < min)
            {
                return new RangeDouble();
            }
            else
            {
                double lowerBins = _signalBinBoundaries[min];
                double upperBins = _signalBinBoundaries[max + 1];
                return new RangeDouble(lowerBins, upperBins);
            }
        }

        /// <summary>
        /// Returns the first bin whose upper boundary exceeds mz; an mz below the first boundary
        /// gives bin 0, and one at or above the last bin's start gives the last bin.
        /// </summary>
        public RangeDouble GetBinRange(float mz)
        {
            if (_signalBins == null)
            {
                throw new System.Exception();
            }
            int n = _signalBins.Length, index = n - 1;
            for (int i = 0; i < n - 1; ++i)
            {
                if (_signalBinBoundaries[i + 1] > mz)
                {
                    index = i;
                    break;
                }
            }
            double lowerBins = _signalBinBoundaries[index];
            double upperBins = _signalBinBoundaries[index + 1];
            return new RangeDouble(lowerBins, upperBins);
        }

        /// <summary>
        /// Boundaries come from each bin's StartingLoc, with the last resolution start as the top
        /// edge.
        /// </summary>
        public void SetBinningInfo(float[] resulotionBinStarts, SignalBin[] signalBins)
        {
            _resolutionBinStarts = resulotionBinStarts;
            _signalBins = signalBins;

            int n = _signalBins.Length;
            _signalBinBoundaries = new float[n + 1];
            for (int i = 0; i < n; ++i)
            {
                _signalBinBoundaries[i] = _signalBins[i].StartingLoc;
            }
            _signalBinBoundaries[n] = resulotionBinStarts[resulotionBinStarts.Length - 1];

            // For stored data NonZeroSignals is empty, so the centroids read from the file are
            // kept as they are.
            if (m_storageFile == null)
            {
                CalculateBinStatistics(_signalBins, _signalBinBoundaries);
            }
        }

        /// <summary>
        /// max is one above the index returned for spectralXRange.Max.
        /// </summary>
        public RangeInt FindResolutionBinRange(RangeDouble spectralXRange)
        {
            int min = BinarySearch.GetIndexLeftOf(_resolutionBinStarts, spectralXRange.Min);
            int max = BinarySearch.GetIndexLeftOf(_resolutionBinStarts, spectralXRange.Max) + 1;
            return new RangeInt(min, max);
        }

        /// <summary>
        /// Each centroid is the height-weighted mean m/z, and empty bins get the midpoint of their
        /// boundaries: heights 1 and 3 at m/z 100 and 101 give 403 / 4 = 100.75.
        /// </summary>
        static void CalculateBinStatistics(SignalBin[] bins, float[] binBoundaries)
        {
            for (int i = 0, j = bins.Length; i < j; ++i)
            {
                SignalBin bin = bins[i];
                if (bin.NonZeroSignals.Count == 0)
                {
                    bin.Centroid = 0.5f * (binBoundaries[i] + binBoundaries[i + 1]);
                    continue;
                }
                double s1 = 0;
                double s2 = 0;
                foreach (var signal in bin.NonZeroSignals)
                {
                    float h = signal.Height;
                    s1 += h;
                    s2 += h * signal.MZ;
                }
                bin.Centroid = (float)(s2 / s1);
            }
        }

        /// <summary>
        /// Builds one empty bin per boundary interval, assigns the signals and computes centroids.
        /// Signals below the first boundary stay in bin 0 because the cursor starts there.
        /// </summary>
        static SignalBin[] FillSignalBins(List<Signal3D> allSignals, float[] binBoundaries)
        {
            int n = binBoundaries.Length - 1;
            SignalBin[] bins = new SignalBin[n];
            for (int i = 0; i < n; ++i)
            {
                SignalBin bin = new SignalBin();
                bin.StartingLoc = binBoundaries[i];
                bin.Centroid = 0.5f * (binBoundaries[i] + binBoundaries[i + 1]);
                bin.NonZeroSignals = new List<Signal3D>();
                bins[i] = bin;
            }

            // Sorting by ascending m/z lets a single forward cursor assign every signal to its
            // bin. Signals at or above the last boundary go into the last bin.
            allSignals.Sort(new Signal3D.Comparer(Signal3D.Comparer.Type.ByM_z, true));
            int b = 0;
            foreach (Signal3D signal in allSignals)
            {
                while (b < n - 1 && signal.MZ >= binBoundaries[b + 1])
                {
                    ++b;
                }
                bins[b].NonZeroSignals.Add(signal);
            }
            foreach (SignalBin bin in bins)
            {
                bin.NonZeroSignals.TrimExcess();
            }
            CalculateBinStatistics(bins, binBoundaries);

            return bins;
        }

        public bool IsBinned 
        {
            get
            {
                return _signalBins != null;
            }
        }

        /// <summary>
        /// m/z is cast to float to match the boundary array.
        /// </summary>
        public int FindBin(double mz) 
        {
            return BinarySearch.GetIndexLeftOf(_signalBinBoundaries, (float)mz);
        }

        public int FindResolutionBin(double mz)
        {
            return BinarySearch.GetIndexLeftOf(_resolutionBinStarts, (float)mz);
        }

        public float GetResolutionBinUpperBoundary(double mz)
        {
            int i = FindResolutionBin(mz);
            return _resolutionBinStarts[i + 1];
        }

        #region Distributed computing segmenting

        /// <summary>
        /// Evaluates the noise vector as a polynomial in the scan index: coefficients [2, 0.5] and
        /// scan 10 give 2 + 0.5 × 10 = 7. A bin with no noise vector gives 0.
        /// </summary>
        public float GetNoiseLevel(int bin, int scan)
        {
            Vector coefficients = _signalBins[bin].NoiseLevel;
            if (coefficients == null)
            {
                return 0;
            }
            int n = coefficients.Size;
            double s = 0;
            double q = 1;
            for (int i = 0; i < n; ++i)
            {
                s += coefficients[i] * q;
                q *= scan;
            }
            return (float)s;
        }
        public float GetBackgroundLevel(int bin)
        {
            return _signalBins[bin].BackgroundLevel;

        }
        #endregion

        /// <summary>
        /// Ascending-RT comparer shared by every BoundaryIsQualified call.
        /// </summary>
        private static Signal3D.Comparer RtComparer = new Signal3D.Comparer(Signal3D.Comparer.Type.ByRT, true);


        /// <summary>
        /// One m/z bin holding its signals, or for stored data the file offset and qualifying
        /// count, plus centroid, noise and background values.
        /// </summary>
        public class SignalBin
        {
            /// <summary>
            /// Stream position of this bin's record count in the storage file.
            /// </summary>
            public long StorageOffset;

            /// <summary>
            /// Once set to a value of 0 or more, the stored count replaces the live NonZeroSignals
            /// count.
            /// </summary>
            public int SignalCount
            {
                get
                {
                    if (m_signalCountInStorage >= 0)
                    {
                        return m_signalCountInStorage;
                    }
                    return NonZeroSignals.Count;
                }
                set
                {
                    m_signalCountInStorage = value;
                }
            }

            public void SetSignalInfo(long storageOffset, int qualifiedSignalCount)
            {
                StorageOffset = storageOffset;
                SignalCount = qualifiedSignalCount;
            }

            /// <summary>
            /// Sums heights per scan index from in-memory signals only; scanCount must exceed every
            /// ScanIndex.
            /// </summary>
            public float[] EIC(int scanCount)
            {
                float[] data = new float[scanCount];
                foreach (Signal3D signal in NonZeroSignals)
                {
                    data[signal.ScanIndex] += signal.Height;
                }
                return data;
            }

            public List<Signal3D> NonZeroSignals = new List<Signal3D>();
            public float StartingLoc;
            public double Centroid;
            public Vector NoiseLevel;
            public float BackgroundLevel;
            /// <summary>
            /// -1 means no stored count, so SignalCount uses NonZeroSignals.
            /// </summary>
            int m_signalCountInStorage = -1;
        }
    }
}
