/*
 * Detects peaks scan by scan over a retention-time range, in StepCount (30) slices so a caller can
 * report progress between calls. Initialize, reached from the constructor or SetData, resolves the
 * scan range; for profile data it also builds an RT taper and a buffered reader, and for
 * peak-detected data it keeps the accessor and reads stored peaks. StepIt must be called with
 * stepIndex 0 through 29 in order, because m_startScanForThisLoop carries where the previous slice
 * ended. Each call replaces PeakLists with just that slice's results, so they must be read before
 * the next call. Profile scans run through ParallelMachine in batches of at most 128 scans, one
 * PeakPickingEngine per scan.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using BasicTypes;
using Mathematics;
using Mfe;

namespace CommonAlgorithms
{
    public class PeakFinderParallelizer
    {
        #region members
        /// <summary>
        /// Scans covering the requested RT range, as resolved by the metadata.
        /// </summary>
        private RangeInt m_scanRange;
        /// <summary>
        /// Results of the latest StepIt only, indexed by scan minus that slice's first scan.
        /// </summary>
        private PeakList[] m_peakLists;
        private RangeDouble m_requestedMZRange;
        private SpectraType m_type;
        /// <summary>
        /// For profile data this is the ProfileSpectraReaderBuffered wrapper; for peak-detected
        /// data it is the accessor passed in.
        /// </summary>
        private IRawSpectrumAccessor m_spectrumAccessor;
        private Taper m_taper;
        private IFunction m_peakWidthFunction;
        /// <summary>
        /// Multiplier on the RT peak width that sets the taper span.
        /// </summary>
        private float m_halfTaperSpan;
        private SpectralPeakFinderParameters m_parameters;
        #endregion

        #region properties
        public int StepCount { get { return 30; } }
        /// <summary>
        /// Exposes the array itself; it is null after a step whose slice turned out empty.
        /// </summary>
        public IList<PeakList> PeakLists { get { return m_peakLists; } }
        #endregion

        #region constructors
        public PeakFinderParallelizer(IRawSpectrumAccessor spectrumAccessor, RangeDouble rtRange, RangeDouble mzRange,
                                ChromMetadata metadata, float rtHalfTaperSpan, float aproriRTPeakWidth,
                                SpectralPeakFinderParameters parameters)
        {
            Initialize(spectrumAccessor, rtRange, mzRange, metadata, rtHalfTaperSpan, aproriRTPeakWidth, parameters);
        }

        /// <summary>
        /// With this constructor, SetData must be called before StepIt.
        /// </summary>
        public PeakFinderParallelizer()
        {}

        public void SetData(IRawSpectrumAccessor spectrumAccessor, RangeDouble rtRange, RangeDouble mzRange,
                                    ChromMetadata metadata, float rtHalfTaperSpan, float aproriRTPeakWidth, SpectralPeakFinderParameters parameters)
        {
            Initialize(spectrumAccessor, rtRange, mzRange, metadata, rtHalfTaperSpan, aproriRTPeakWidth, parameters);
        }
        #endregion

        private void Initialize(IRawSpectrumAccessor spectrumAccessor, RangeDouble rtRange, RangeDouble mzRange,
                                            ChromMetadata metadata, float rtHalfTaperSpan, float aproriRTPeakWidth, SpectralPeakFinderParameters parameters)
        {
            m_parameters = parameters;
            m_scanRange = metadata.GetScanRange(rtRange);
            m_halfTaperSpan = rtHalfTaperSpan;
            m_peakWidthFunction = metadata.MZPeakWidthFunction;
            m_requestedMZRange = mzRange;
            // Resets the slice cursor so the first StepIt starts at the first scan of the range.
            m_startScanForThisLoop = m_scanRange.Min;

            m_type = spectrumAccessor.SpectraType;
            // Any other spectra type leaves the taper and accessor as they were.
            switch (m_type)
            {
                case SpectraType.Profile:
                    InitializedSmoothingTaperAndBufferedReader(spectrumAccessor, rtRange, mzRange, aproriRTPeakWidth);
                    break;
                case SpectraType.PeakDected:
                    m_spectrumAccessor = spectrumAccessor;
                    break;
            }
        }

        private int m_startScanForThisLoop = -1;
        public void StepIt(int stepIndex)
        {
            int startScan = m_scanRange.Min;
            int start = m_startScanForThisLoop;
            // Integer division spreads the range over 30 slices, and the last step always ends at
            // Min + Span - 1. With Min 0 and Span 61, step 0 covers scans 0..2 and step 1 covers
            // 3..4. With Span 11, step 0 gives end 0 and step 1 gives 20/30 = 0, which is below
            // start 1, so that step yields null.
            int end = startScan + (m_scanRange.Span - 1) * (stepIndex + 1) / StepCount;
            if (end < start)
            {// preventive
                m_peakLists = null;
                return;
            }
            // The next step resumes right after this slice.
            m_startScanForThisLoop = end + 1;
            m_peakLists = new PeakList[end - start + 1];
            switch (m_type)
            {
                case SpectraType.Profile:
                    BufferRawDataAndDetectPeaks(start, end);
                    break;
                case SpectraType.PeakDected:
                    LoadPeaks(start, end);
                    break;
            }
        }

        /// <summary>
        /// This avoids extreme memory intensive use when calling parallel machine
        /// to WaitAll of every scan at once.
        /// </summary>
        /// <param name="startScan"></param>
        /// <param name="endScan"></param>
        private void BufferRawDataAndDetectPeaks(int startScan, int endScan)
        {
            // Splits the slice into the fewest batches of at most 128 scans, then balances their
            // sizes. For 257 scans: batchCount = 2 + 1 = 3, average 85, remainder 2, so the
            // batches hold 86, 86 and 85 scans. For 300 scans there are three batches of 100.
            int len = endScan - startScan + 1;
            const int parallelLength = 128;
            int batchCount = len / parallelLength;
            if (len % parallelLength > 0) batchCount++;
            int averageBatchLength = len / batchCount;
            int batchesWithOneMoreScan = len % batchCount;
            int first = startScan;
            for (int b = 0; b < batchCount; b++)
            {
                int last = first + averageBatchLength - 1;
                if (b < batchesWithOneMoreScan)
                    last++;
                IList<PeakList> peakLists = RunBatch(first, last);
                // Forces a collection after each batch so the finished batch's profiles and
                // engines are reclaimed before the next batch is built.
                GC.Collect();
                // Places the i-th batch result at scan first + i relative to the slice start.
                peakLists.CopyTo(m_peakLists, first - startScan);
                first = last + 1;
            }
        }

        /// <summary>
        /// Builds one MSProfile and one PeakPickingEngine per scan in [startScan, endScan], then
        /// lets ParallelMachine run them all and collect one PeakList per task.
        /// </summary>
        private IList<PeakList> RunBatch(int startScan, int endScan)
        {
            int count = endScan - startScan + 1;
            PeakPickingEngine[] pickers = new PeakPickingEngine[count];
            for (int i = startScan; i <= endScan; i++)
            {
                int startIndex;
                // The taper gives the weights for neighbouring scans and the index they start at;
                // both go to MSProfile along with the scan number.
                float[] taper = m_taper.GetTaper(i, out startIndex);
                MSProfile spectra = new MSProfile(m_spectrumAccessor, i, taper, startIndex, m_requestedMZRange);
                pickers[i - startScan] = new PeakPickingEngine(spectra, m_parameters,
                                                            m_peakWidthFunction, m_spectrumAccessor.Metadata.MZBinWidthInNS);
            }
            return ParallelMachine<PeakList>.CalculateResult(pickers);
        }

        #region Member for peak-detected low-resol spectra
        /// <summary>
        /// Reads one stored peak list for a scan. If UpdateScan throws, it returns an empty list
        /// that still carries the calibration. If any output array is null, it returns an empty
        /// list without calibration. A peak is dropped when its m/z lies within ±NoninterestingMZ
        /// or its intensity is below heightThreshold. A peak gets tag bit 1 when it exceeds
        /// saturationThreshold times the full saturation level: with 0.9 and 1000, fullSat is 900,
        /// so 950 is flagged.
        /// </summary>
        private static PeakList PackPeaks(IRawSpectrumAccessor spectrumAccessor, int scan, RangeDouble mzRange, float heightThreshold, float saturationThreshold)
        {
            try
            {
                spectrumAccessor.UpdateScan(scan, mzRange.Min, mzRange.Max);
            }
            catch (Exception)
            {
                PeakList empty = new PeakList();
                empty.Calib = TOFCalib.ReadCalib(spectrumAccessor);
                return empty;
            }
            double[] mzs;
            float[] ints;
            byte[] tags;
            spectrumAccessor.GetPeakList(out mzs, out ints, out tags);
            if (mzs == null || ints == null || tags == null)
                return new PeakList();

            int peakCount = mzs.Length;
            float fullSat = saturationThreshold * spectrumAccessor.FullSaturationLevel;
            PeakList list = new PeakList();
            for (int i = 0; i < peakCount; ++i)
            {
                double p = mzs[i];
                if (p <= PeakFinder.NoninterestingMZ && p >= -PeakFinder.NoninterestingMZ)
                    continue;
                float intensity = ints[i];
                if (intensity < heightThreshold) continue;
                byte t = tags[i];
                Peak.Tag tag = (Peak.Tag)t;
                if (intensity > fullSat)
                    tag |= (Peak.Tag)1;
                // m/z is passed as both location arguments of Peak2D.
                Peak2D peak = new Peak2D(p, p, intensity, tag);
                list.Add(peak);
            }
            list.Calib = TOFCalib.ReadCalib(spectrumAccessor);
            return list;
        }

        /// <summary>
        /// A negative MinHeightForPeakDetectedData means the general height threshold is used
        /// instead. An S/N-type threshold is rejected on this path with an exception.
        /// </summary>
        private void LoadPeaks(int startScan, int endScan)
        {
            float heightThreshold = m_parameters.MinHeightForPeakDetectedData;
            if (heightThreshold < 0)
            {
                if (m_parameters.HeightThresholdType == SpectralPeakThresholdType.SNRatio)
                    throw new Exception("Cannot apply s/n threshold to peak-detected data");
                heightThreshold = m_parameters.HeightThresholdValue;
            }
            for (int scan = startScan; scan <= endScan; scan++)
            {
                PeakList list = PackPeaks(m_spectrumAccessor, scan, m_requestedMZRange, heightThreshold, m_parameters.SaturationThreshold);
                // Each list is sorted by location, matching the order the profile path produces.
                list.Sort(PeakList.SortingType.ByLocation);
                m_peakLists[scan - startScan] = list;
            }
        }
        #endregion

        #region Membres for profile data
        /// <summary>
        /// We always need a taper function even for TOF data
        /// </summary>
        /// <param name="spectrumAccessor"></param>
        /// <param name="rtRange"></param>
        /// <param name="mzRange"></param>
        /// <param name="aproriRTPeakWidth"></param>
        private void InitializedSmoothingTaperAndBufferedReader(IRawSpectrumAccessor spectrumAccessor,
                                                        RangeDouble rtRange, RangeDouble mzRange, float aproriRTPeakWidth)
        {
            // Uses the a priori RT peak width when it is positive; otherwise the width is measured
            // from the data.
            float rtPeakWidth = -1;
            if (aproriRTPeakWidth > 0)
            {
                rtPeakWidth = aproriRTPeakWidth;
            }
            else
            {
                rtPeakWidth = RtPeakWidthEstimator.MeasurePeakWidth(spectrumAccessor);
            }
            float[] rts = spectrumAccessor.ScanRetentionTimes;
            int scanCount = rts.Length;
            float[] timesec = new float[scanCount];
            for (int i = 0; i < scanCount; i++)
            {
                // Retention times are scaled by 60 into timesec before building the taper.
                timesec[i] = rts[i] * 60;
            }
            // The taper span is the RT peak width times the half-span multiplier.
            m_taper = new Taper (timesec, rtPeakWidth * m_halfTaperSpan);
            int maxTaperLength = m_taper.MaxTaperLength;
            // The buffered reader starts half a taper before the first scan, clamped at 0, and
            // holds maxTaperLength spectra in the m/z range. With Min 10 and taper length 7 it
            // starts at 7; with Min 2 it starts at 0.
            int start = m_scanRange.Min - (maxTaperLength - 1) / 2;
            start = start >= 0 ? start : 0;
            m_spectrumAccessor = new ProfileSpectraReaderBuffered(spectrumAccessor, start, maxTaperLength,
                                                                    mzRange.Min, mzRange.Max);
        }

        /// <summary>
        /// One task per scan: it finds peaks in one tapered profile, sorts them by location and
        /// attaches a copy of the calibration.
        /// </summary>
        private class PeakPickingEngine : ParallelMachine<PeakList>.ITask
        {
            /// <summary>
            /// ThreadStatic gives each worker thread its own finder. The finder is created lazily
            /// by the first task run on that thread, with that task's parameters, and reused by
            /// later tasks on the same thread.
            /// </summary>
            [ThreadStatic]
            private static PeakFinder m_peakFinder = null;
            #region members
            private SpectralPeakFinderParameters m_parameters;
            private IFunction m_peakWidthFunction;
            private float m_binWidth;
            private MSProfile m_spectra;
            #endregion

            public PeakPickingEngine(MSProfile spectra, SpectralPeakFinderParameters parameters, IFunction peakWidthFunction, float binWidth)
            {
                m_spectra = spectra;
                m_parameters = parameters;
                m_peakWidthFunction = peakWidthFunction;
                m_binWidth = binWidth;
            }

            #region ParallelMachine<PeakList>.ITask Members
            public PeakList Run()
            {
                if (m_peakFinder == null)
                {
                    m_peakFinder = new PeakFinder(m_parameters, m_peakWidthFunction, m_binWidth);
                }
                PeakList pkList = m_peakFinder.FindPeaks(m_spectra);
                pkList.Sort(PeakList.SortingType.ByLocation);
                // Cloning gives each PeakList its own calibration object, separate from the
                // profile's.
                if (m_spectra.Calib != null)
                {
                    pkList.Calib = m_spectra.Calib.Clone();
                }
                else
                {
                    pkList.Calib = null;
                }
                return pkList;
            }
            #endregion
        }

        #endregion
    }
}
