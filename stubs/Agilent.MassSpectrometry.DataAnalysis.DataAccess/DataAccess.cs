// Stands in for the data-system raw-data reader class DataAccess: the repo's own .d reader (065
// QuantDataAccess, scan data of AcqData) under the name and constructor the sample analysis calls.
// A .d folder that holds a DATA.MS (and no AcqData) is read through 059's MSDChemDataMSFile: its
// total ion chromatogram, the mean spectrum of a time range and, as its base reader, the scans (times
// and spectra); its file information is the .d with MS data and no other devices' data; it reports
// no MS scan information, so extracted ions are not offered.
// The sample information is the .d's AcqData/sample_info.xml (one row per field: InternalName,
// DisplayName, DataValue; times in their display form), and the spectra by scan are 065's
// single-scan spectra.
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.MSDChem;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class DataAccess : QuantDataAccess, IDataAccess, IReadChromatogram, ISample
    {
        private MSDChemDataMSFile _dataMs;
        private string _dataMsDir;

        /// <summary>The reader takes no number formats, so spectrum titles use the plain number format.</summary>
        private class PlainNumberFormat : INumericFormat
        {
            public bool Contains(string columnName) { return false; }
            public INumericCustomFormat GetFormat(string columnName) { return null; }
        }

        /// <param name="optimizeFileHandling">Kept for the callers; the reader has one mode.</param>
        public DataAccess(bool optimizeFileHandling) : base(new PlainNumberFormat())
        {
        }

        public new bool OpenDataFile(string dataDir, bool bOptimizeFileHandling)
        {
            string dataMs = Directory.Exists(dataDir) && !Directory.Exists(Path.Combine(dataDir, "AcqData"))
                ? Directory.GetFiles(dataDir).FirstOrDefault(f => Path.GetFileName(f).ToLowerInvariant() == "data.ms")
                : null;
            if (dataMs == null) return base.OpenDataFile(dataDir, bOptimizeFileHandling);
            _dataMs = new MSDChemDataMSFile();
            _dataMsDir = dataDir;
            return _dataMs.OpenRead(dataMs);
        }

        public new bool OpenDataFile(string dataDir) => OpenDataFile(dataDir, true);

        public new IBDADataAccess BaseDataAccess => _dataMs != null ? new DataMsScans(_dataMs, _dataMsDir) : base.BaseDataAccess;

        public new IBDAFileInformation FileInformation =>
            _dataMs != null ? new DeviceConfigInfo(_dataMsDir, true) : base.FileInformation;

        public new IChromatogram[] ReadChromatogram(IPSetExtractChrom extractParamSet)
        {
            if (_dataMs == null) return base.ReadChromatogram(extractParamSet);
            if (extractParamSet.ChromatogramType != ChromType.TotalIon) return new IChromatogram[0];
            _dataMs.GetTotalIonByTime(0, 0, out var times, out var intensities);
            var store = new FXArrayStore { XArray = times.ToArray(), YArray = intensities.Select(y => (float) y).ToArray() };
            return new IChromatogram[] { new MSChromatogram { XYStore = store } };
        }

        /// <summary>
        /// One spectrum: the mean of the DATA.MS scans inside the requested time ranges (the nearest scan
        /// where a range holds none, as a range of one time), by nominal mass.
        /// </summary>
        public new ISpectrum[] ReadSpectrum(IPSetExtractSpectrum spectrumRequest)
        {
            if (_dataMs == null) return base.ReadSpectrum(spectrumRequest);
            List<double> times;
            lock (_dataMs) // peaks are extracted in parallel through one reader
                _dataMs.GetTotalIonByTime(0, 0, out times, out _);
            var rows = new List<int>();
            foreach (IRange range in spectrumRequest.ScanRange)
            {
                var inside = Enumerable.Range(0, times.Count).Where(i => times[i] >= range.Start && times[i] <= range.End).ToList();
                if (inside.Count == 0 && times.Count > 0)
                    inside.Add(Enumerable.Range(0, times.Count).OrderBy(i => System.Math.Abs(times[i] - (range.Start + range.End) / 2)).First());
                rows.AddRange(inside);
            }
            var sums = new SortedDictionary<int, double>();
            var scans = new DataMsScans(_dataMs, _dataMsDir);
            foreach (var row in rows.Distinct())
            {
                var scan = scans.ReadSpectrum(row, true);
                for (var i = 0; i < scan.XArray.Length; i++)
                {
                    var mass = (int) System.Math.Round(scan.XArray[i]);
                    sums[mass] = (sums.TryGetValue(mass, out var sum) ? sum : 0) + scan.YArray[i];
                }
            }
            var spectrum = new MassSpectrum();
            ((FXArrayStore) spectrum.XYStore).SetData(sums.Keys.Select(m => (double) m).ToArray(),
                sums.Values.Select(y => (float) (y / System.Math.Max(rows.Distinct().Count(), 1))).ToArray(), -1, null);
            return new ISpectrum[] { spectrum };
        }

        public new IChromatogram[] ReadChromatogram(IPSetExtractChrom extractParamSet, IPSetExcludeMass excludeParamSet) =>
            _dataMs == null ? base.ReadChromatogram(extractParamSet, excludeParamSet) : ReadChromatogram(extractParamSet);

        /// <summary>The fields of the open .d's sample information (every category: the file has no categories).</summary>
        public new DataSet GetSampleData(SampleCategory category)
        {
            DataTable table = new DataTable("SampleInfo");
            table.Columns.Add("InternalName");
            table.Columns.Add("DisplayName");
            table.Columns.Add("DataValue");
            string file = _dataMs == null ? Path.Combine(DataFileName, "AcqData", "sample_info.xml") : null;
            if (file != null && File.Exists(file))
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(file);
                foreach (System.Xml.XmlNode field in doc.SelectNodes("/SampleInfo/Field"))
                {
                    // A time stored as a round-trip date is handed out in its display form (15-Jul-2008 07:42:56 PM).
                    string value = field["Value"]?.InnerText.Trim();
                    System.DateTimeOffset time;
                    if (value != null && value.Length > 19 && System.DateTimeOffset.TryParseExact(value, "o", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out time))
                        value = time.DateTime.ToString("dd-MMM-yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
                    table.Rows.Add(field["Name"]?.InnerText.Trim(), field["DisplayName"]?.InnerText.Trim(), value);
                }
            }
            DataSet data = new DataSet("SampleInfo");
            data.Tables.Add(table);
            return data;
        }

        /// <summary>One spectrum per MS scan of the open .d (all scans when scanIDArray is null), each read at its scan time.</summary>
        public new ISpectrum[] ReadSpectrum(SpecType specType, int[] scanIDArray)
        {
            var spectra = new System.Collections.Generic.List<ISpectrum>();
            for (int i = 0; i < ScanData.ScanRecordCount; i++)
            {
                ScanRecord scan = ScanData[i];
                if (scanIDArray != null && !scanIDArray.Contains(scan.ScanID)) continue;
                var request = new PSetExtractSpectrum { SpectrumType = SpecType.MZ_PROFILE, MSScanTypeFilter = MSScanType.All, IonPolarityFilter = IonPolarity.Mixed };
                request.ScanRange.Add(new MinMaxRange(scan.ScanTime, scan.ScanTime));
                spectra.Add(ReadSpectrum(request)[0]);
            }
            return spectra.ToArray();
        }
    }

    /// <summary>The scans of a DATA.MS as the base reader hands them out (row index 0-based).</summary>
    internal class DataMsScans : IBDADataAccess, IBdaMsScanRecordCollection
    {
        private readonly MSDChemDataMSFile _file;
        private readonly string _dataDir;

        public DataMsScans(MSDChemDataMSFile file, string dataDir) { _file = file; _dataDir = dataDir; }

        public int Count => _file.NumberOfSpectra;
        public string DataFileName => _dataDir;
        public IBDAFileInformation FileInformation => new DeviceConfigInfo(_dataDir, true);
        public IBdaMsScanRecordCollection GetScanRecordsInfo(MSScanType scanType) => this;
        public IMSScanRecord GetScanRecord(int rowIndex) => (Scan) ReadSpectrum(rowIndex, true);

        public IBDASpecData ReadSpectrum(int rowIndex, bool massUnits)
        {
            double rt;
            double[] mzs, abundances;
            lock (_file)
                _file.GetSpectrumByIndex1Based(rowIndex + 1, out rt, out _, out mzs, out abundances);
            return new Scan
            {
                ScanTime = rt, XArray = mzs, YArray = abundances.Select(a => (float) a).ToArray(),
                AcquiredTimeRange = new IRange[] { new MinMaxRange(rt, rt) }
            };
        }

        public IBDASpecData ReadSpectrum(int rowIndex, bool massUnits, DesiredMSStorageType desiredStorageMode) => ReadSpectrum(rowIndex, massUnits);
        public IBDAChromData[] GetChromatogram(IBDAChromFilter chromFilter) => new IBDAChromData[0];
        public IBDAChromData[] GetChromatogram(IBDAChromFilter chromFilter, IRange[] excludeMassRanges) => new IBDAChromData[0];
        public IRange[] GetTimeSegmentRanges() => throw new System.NotSupportedException();
        public IBDASpecData[] ReadSpectrum(IBDASpecFilter specFilter) => throw new System.NotSupportedException();
        public IBDASpecData[] ReadSpectrum(IBDASpecFilter specFilter, IBDAPeakSpecFilter peakSpecFilter) => throw new System.NotSupportedException();
        public IBDASpecData[] ReadSpectrum(IBDASpecFilter specFilter, IRange startTimeRange, IRange endTimeRange) => throw new System.NotSupportedException();
        public void SaveUserCalibration(Agilent.MassSpectrometry.ITofCal calibration, IBDASpecFilter[] specFilters) => throw new System.NotSupportedException();
        public void SaveUserCalibration(Agilent.MassSpectrometry.ITofCal calibration, IonPolarity ionPolarity) => throw new System.NotSupportedException();

        private class Scan : BDASpecData, IMSScanRecord
        {
            public double ScanTime { get; set; }
        }
    }
}
