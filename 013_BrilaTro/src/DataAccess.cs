/*
 * Opens a mass-spectrometry data file through the vendor data-access library and reads scan times,
 * single or averaged spectra, and FID, total-ion and extracted-ion chromatograms from it. Open
 * must be called first, because it creates the library handle, stores the file name used as the
 * time-cache key and picks the scan-type filter that later spectrum and chromatogram queries use.
 * Scan times are cached per file name in a static dictionary shared by all instances. The nearest,
 * next and previous lookups all work on that cached time array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;

namespace BrilaTro
{
    public class DataAccess
    {
        private IDataAccess _dataAccess;
        /// <summary>
        /// Static, so it is shared by every instance and keyed only by the file name given to Open;
        /// after the first GetTimePoints call for a name, later calls for that name return the same
        /// array without reading the scans again.
        /// </summary>
        private static Dictionary<string, double[]> _times = new Dictionary<string, double[]>();
        public MSScanType MsScanType;
        /// <summary>
        /// Set only by Open, and left false when the file reports no MS scan information;
        /// GetExtractedIon returns null while it is false.
        /// </summary>
        public bool HasMsData;
        /// <summary>
        /// Scan-type filter used by GetAverageSpectrum, GetExtractedIon and
        /// GetTotalIonChromatogram; it starts as Scan and only Open switches it to SelectedIon.
        /// </summary>
        private MSScanType _preferredMsScanType = MSScanType.Scan;
        private string _dataFileName;

        public IDataAccess Access
        {
            get { return _dataAccess; }
        }

        /// <summary>
        /// Must run before any other member, since every other member reads the handle or the file
        /// name set here.
        /// </summary>
        public void Open(string dataFileName)
        {
            _dataFileName = dataFileName;
            _dataAccess = new global::Agilent.MassSpectrometry.DataAnalysis.DataAccess(false);
            Access.OpenDataFile(dataFileName, true);
            // Without MS scan information this returns early, leaving HasMsData false and the
            // preferred scan type at its current value.
            if (Access.FileInformation.MSScanFileInformation == null) return;
            HasMsData = true;
            MsScanType = Access.FileInformation.MSScanFileInformation.ScanTypes;
            // Exact equality holds only when selected-ion is the sole scan type in the file.
            if (MsScanType == MSScanType.SelectedIon)
            {
                _preferredMsScanType = MSScanType.SelectedIon;
                return;
            }

            // ScanTypes is a flag combination, so this tests whether selected-ion is one of
            // several types; with mixed flags, a file named "run_SIM.D" (case-insensitive) prefers
            // selected-ion, while "run.D" keeps Scan.
            if ((MsScanType & MSScanType.SelectedIon) == MSScanType.SelectedIon &&
                dataFileName.EndsWith("_SIM.D", StringComparison.OrdinalIgnoreCase))
            {
                _preferredMsScanType = MSScanType.SelectedIon;
            }
        }

        /// <summary>
        /// Builds one time per Scan-type record by reading each record's ScanTime, and stores the
        /// array under the current file name so later calls skip the reads.
        /// </summary>
        public double[] GetTimePoints()
        {
            double[] times;
            if (_times.TryGetValue(_dataFileName, out times)) return times;

            IBdaMsScanRecordCollection scanInfo =
                Access.BaseDataAccess.GetScanRecordsInfo(MSScanType.Scan);
            times = new double[scanInfo.Count];
            for (int i = 0; i < scanInfo.Count; i++)
                times[i] = Access.BaseDataAccess.GetScanRecord(i).ScanTime;
            _times[_dataFileName] = times;
            return times;
        }

        /// <summary>
        /// The index goes straight to ReadSpectrum, and the peak count kept is capped by the
        /// method's MaxSpectrumPeakCount setting.
        /// </summary>
        public SpectrumPoints GetSpectrum(int index)
        {
            var result = Access.BaseDataAccess.ReadSpectrum(index, true);
            return new SpectrumPoints(result.XArray, result.YArray,
                AppSettings.Instance.CurrentMethod.SpectrumExtraction.MaxSpectrumPeakCount);
        }

        /// <summary>
        /// Times here come from the start of each spectrum's first acquired time range, not from
        /// the scan record's ScanTime as in GetTimePoints, and nothing is cached.
        /// </summary>
        public void GetAllSpectra(out double[] times, out SpectrumPoints[] points)
        {
            IBdaMsScanRecordCollection scanInfo =
                Access.BaseDataAccess.GetScanRecordsInfo(MSScanType.Scan);
            points = new SpectrumPoints[scanInfo.Count];
            times = new double[scanInfo.Count];
            for (int i = 0; i < scanInfo.Count; i++)
            {
                IBDASpecData result = Access.BaseDataAccess.ReadSpectrum(i, true);
                times[i] = result.AcquiredTimeRange.First().Start;
                points[i] = new SpectrumPoints(result.XArray, result.YArray, 
                    AppSettings.Instance.CurrentMethod.SpectrumExtraction.MaxSpectrumPeakCount);
            }
        }

        /// <summary>
        /// Averages all positive-polarity MS-level spectra of the preferred scan type whose scans
        /// fall in dataRange, and uses only the first spectrum the library returns.
        /// </summary>
        public SpectrumPoints GetAverageSpectrum(DataRange dataRange)
        {
            IPSetExtractSpectrum pset = new PSetExtractSpectrum();
            pset.SpectrumType = SpecType.MassSpectrum;
            pset.MSScanTypeFilter = _preferredMsScanType;
            pset.MSLevelFilter = MSLevel.MS;
            pset.IonPolarityFilter = IonPolarity.Positive;
            var dr = new MinMaxRange(dataRange.Min, dataRange.Max);
            pset.ScanRange.Add(dr);
            pset.OrdinalNumber = 1;
            pset.AverageSpectrum = true;
            var result = ((IFXData) Access.ReadSpectrum(pset).FirstOrDefault())
                .XYStore as IFXArrayStore;
            return new SpectrumPoints(result.GetXArray(), result.GetYArray(), 
                AppSettings.Instance.CurrentMethod.SpectrumExtraction.MaxSpectrumPeakCount);
        }

        public ChromatogramPoints GetChromatogram(ChromatogramType chromatogramType)
        {
            switch (chromatogramType)
            {
                // Tries the FID signals in order 1A, 1B, then 2B, and moves on whenever a try
                // yields null or a chromatogram without data.
                case ChromatogramType.CHROMATOGRAM_FID:
                    var chrom = GetOtherChromatogram("FID");
                    if (chrom == null || !chrom.HasData())
                    {
                        chrom = GetOtherChromatogram("FID", 1, "B");
                    }
                    
                    if (chrom == null || !chrom.HasData())
                    {
                        chrom = GetOtherChromatogram("FID", 2, "B");
                    }

                    // Only a null result ends here; a chromatogram without data from the 2B
                    // attempt is still reduced and returned.
                    if (chrom == null) return null;

                    if (AppSettings.Instance.CurrentMethod.FidExtractChromatogramParameters.ReducePointsEnabled)
                    {
                        chrom.ReduceDataRate(AppSettings.Instance.CurrentMethod.FidExtractChromatogramParameters.DesiredDataRate);
                    }

                    // Keeps the text before the first space, so a description of "FID1A Front
                    // Signal" becomes "FID1A".
                    chrom.Description = chrom.Description.Split(' ').FirstOrDefault();

                    return chrom;
                case ChromatogramType.CHROMATOGRAM_MS:
                    var tic = GetTotalIonChromatogram();
                    tic.Description = "Peak TIC";
                    return tic;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns null when the file has no MS data; otherwise it returns one chromatogram per
        /// result from the library, which may merge all masses into one when singleChromatogram is
        /// true.
        /// </summary>
        public List<ChromatogramPoints> GetExtractedIon(double startTime, double endTime, List<ushort> massList,
            bool singleChromatogram)
        {
            if (!HasMsData) return null;
            IPSetExtractChrom pset = new PSetExtractChrom();
            pset.ChromatogramType = ChromType.ExtractedIon;
            pset.MSLevelFilter = MSLevel.MS;
            pset.MSScanTypeFilter = _preferredMsScanType;
            pset.IonPolarityFilter = IonPolarity.Positive;
            pset.OrdinalNumber = 1;
            pset.DoCycleSum = true;
            // Each mass gets a window 0.3 below and 0.7 above it, so mass 57 covers 56.7 to 57.7
            // m/z.
            pset.AsymmetricMzWidthLow = 0.3;
            pset.AsymmetricMzWidthHigh = 0.7;
            pset.SingleChromatogram = singleChromatogram;
            foreach (ushort mass in massList)
            {
                IRange singleMz = new AsymmetricRange(mass, 0.3, 0.7);
                singleMz.DataUnit = DataUnit.Mass_in_m_z;
                singleMz.DataValueType = DataValueType.DiscreteValue;
                pset.IncludeMassRanges.Add(singleMz);
            }

            var timeRange = new MinMaxRange(startTime, endTime);
            timeRange.DataUnit = DataUnit.Time_in_Minutes;
            timeRange.DataValueType = DataValueType.ContinuousValue;
            pset.ScanRange = timeRange;

            // Each result's title becomes its description with every ".00000" removed, so a mass
            // written as 57.00000 shows as 57.
            return Access.ReadChromatogram(pset)
                .Select(c => new
                {
                    Chrom = ((IFXData) c).XYStore as IFXArrayStore, Description = ((IXYData) c).Title
                })
                .Select(c => new ChromatogramPoints(c.Chrom.GetXArray(), c.Chrom.GetYArray(),
                    c.Description.Replace(".00000", ""))).ToList();
        }

        /// <summary>
        /// The description is device, ordinal and signal name run together, then a space and the
        /// signal description, for example "FID1A" followed by the text; GetChromatogram later
        /// keeps only the first part.
        /// </summary>
        private ChromatogramPoints GetOtherChromatogram(string deviceName, int ordinal = 1, string signalName = "A")
        {
            IBDAChromFilter filter = new BDAChromFilter();
            filter.ChromatogramType = ChromType.Signal;
            filter.DeviceName = deviceName;
            filter.OrdinalNumber = ordinal;
            filter.SignalName = signalName;
            var channel = Access.BaseDataAccess.GetChromatogram(filter).FirstOrDefault();
            // Returns null when no signal matches the device, ordinal and signal name.
            if (channel == null) return null;
            return new ChromatogramPoints(channel.XArray, channel.YArray,
                $"{deviceName}{ordinal}{signalName} {channel.SignalDescription}");
        }

        private ChromatogramPoints GetTotalIonChromatogram()
        {
            IPSetExtractChrom pset = new PSetExtractChrom();
            pset.ChromatogramType = ChromType.TotalIon;
            pset.MSLevelFilter = MSLevel.MS;
            pset.MSScanTypeFilter = _preferredMsScanType;
            pset.IonPolarityFilter = IonPolarity.Positive;
            pset.OrdinalNumber = 1;
            pset.DoCycleSum = true;
            var result = (Access.ReadChromatogram(pset).FirstOrDefault() as IFXData).XYStore as IFXArrayStore;
            var desc = pset.Description;
            return new ChromatogramPoints(result.GetXArray(), result.GetYArray(), desc);
        }

        /// <summary>
        /// Sorts by absolute distance from time, and the sort is stable, so on a tie the earlier
        /// scan wins: with times 1.0, 2.0 and 3.0, time 1.5 gives (1.0, 0).
        /// </summary>
        public (double timeResult, int index) GetNearestSpectrumIndex(double time)
        {
            return GetTimePoints().Select((d, i) => (d, i)).OrderBy(x => Math.Abs(x.d - time)).First();
        }

        /// <summary>
        /// Finds the first time strictly after the given one and falls back to the last scan: with
        /// times 1.0, 2.0 and 3.0, time 2.0 gives (3.0, 2) and time 5.0 also gives (3.0, 2).
        /// </summary>
        public (double timeResult, int index) GetNextSpectrumIndex(double time)
        {
            var times = GetTimePoints();
            var index = Array.FindIndex(times, t => t > time);
            if (index < 0) index = times.Length - 1;
            return (times[index], index);
        }

        /// <summary>
        /// Finds the last time at or before the given one and falls back to the first scan: with
        /// times 1.0, 2.0 and 3.0, time 2.0 gives (2.0, 1) and time 0.5 gives (1.0, 0).
        /// </summary>
        public (double timeResult, int index) GetPreviousSpectrumIndex(double time)
        {
            var times = GetTimePoints();
            var index = Array.FindLastIndex(times, t => t <= time);
            if (index < 0) index = 0;
            return (times[index], index);
        }
    }
}
