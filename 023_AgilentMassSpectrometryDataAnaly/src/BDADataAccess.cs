/*
 * One QuantDataAccess reader is created by OpenDataFile and held behind the Reader property, which
 * throws until a file is open; every member that reads goes through it. GetChromatogram and
 * ReadSpectrum each turn the caller's filter into the reader's extraction parameter set and read.
 * They then copy the X and Y arrays into result records whose unit, device and ordinal fields are
 * set here rather than read from the file. A missing scan range becomes the whole run, from 0 to
 * double.MaxValue. ScanRecordInfo fills the polarity and scan type from the file wherever the
 * request leaves them open.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// The raw-data reader the data-access layer reads a .d folder with. It hands on to the managed .d
    /// reader (QuantDataAccess): MS chromatograms (total ion, extracted ion) and MS spectra over a time
    /// range, given back as the reader's records (BDAChromData, BDASpecData) at zero device delay.
    /// What that reader does not read (other chromatogram types, UV spectra, excluded masses, single scan rows,
    /// user calibrations) is refused with NotSupportedException.
    /// </summary>
    public class BDADataAccess : IBDADataAccess
    {
        /// <summary>
        /// Null until OpenDataFile succeeds. It is read only through Reader, which turns the null
        /// into InvalidOperationException.
        /// </summary>
        private QuantDataAccess m_Reader;

        public bool UseInstrumentDependentMinPointSpacing { get; set; }

        public string DataFileName { get; private set; }

        /// <summary>
        /// Each call makes a new reader. If the reader's OpenDataFile throws, the exception passes
        /// out and m_Reader and DataFileName keep their earlier values. On success the earlier
        /// reader is replaced. The method returns true whenever it returns at all.
        /// </summary>
        public bool OpenDataFile(string dataFileName)
        {
            QuantDataAccess reader = new QuantDataAccess(new NoCustomFormats());
            reader.OpenDataFile(dataFileName);
            m_Reader = reader;
            DataFileName = dataFileName;
            return true;
        }

        public IBDAFileInformation FileInformation { get { return Reader.FileInformation; } }

        /// <summary>The scan times of the file.</summary>
        public IAcqMetaData AcquisitionMetaData { get { return Reader.AcquisitionMetaData; } }

        public IRange[] GetTimeSegmentRanges()
        {
            return BaseConverter.ConvertRangeCollectionToArrayNoClone(Reader.GetTimeSegmentRanges());
        }

        public IBDAChromData[] GetChromatogram(IBDAChromFilter chromFilter)
        {
            // Passing null as the exclusion list means no exclusion, so this overload always gets
            // past the exclusion check.
            return GetChromatogram(chromFilter, null);
        }

        public IBDAChromData[] GetChromatogram(IBDAChromFilter chromFilter, IRange[] excludeMassRanges)
        {
            if (chromFilter == null)
                throw new ArgumentNullException("chromFilter");
            // An empty exclusion array passes like null. Only a non-empty list is refused, and it
            // is refused before the reader is touched.
            if (excludeMassRanges != null && excludeMassRanges.Length > 0)
                throw new NotSupportedException("Excluded mass ranges are not read.");
            ChromType type = chromFilter.ChromatogramType;
            // Any chromatogram type other than these three throws here, before any read.
            if (type != ChromType.TotalIon && type != ChromType.ExtractedIon && type != ChromType.EIC_SIC)
                throw new NotSupportedException(type + " chromatograms are not read.");

            PSetExtractChrom request = new PSetExtractChrom();
            request.ChromatogramType = chromFilter.ChromatogramType;
            // Both a null and an empty scan range ask for the whole run: WholeRunIfEmpty returns
            // the range 0 to double.MaxValue.
            request.ScanRange = WholeRunIfEmpty(chromFilter.ScanRange);
            request.IonPolarityFilter = chromFilter.IonPolarityFilter;
            request.MSScanTypeFilter = chromFilter.MSScanTypeFilter;
            request.MSLevelFilter = chromFilter.MSLevelFilter;
            request.IncludeMassRanges = BaseConverter.ConvertArrayToRangeCollectionNoClone(chromFilter.IncludeMassRanges);
            request.MzOfInterestFilter = BaseConverter.ConvertArrayToRangeCollectionNoClone(chromFilter.MzOfInterestFilter);

            // A null result from the reader counts as no chromatograms, so the call returns an
            // empty array.
            IChromatogram[] chromatograms = Reader.ReadChromatogram(request) ?? new IChromatogram[0];
            IBDAMSScanFileInformation msInfo = Reader.FileInformation.MSScanFileInformation;
            List<IBDAChromData> result = new List<IBDAChromData>();
            foreach (IChromatogram chromatogram in chromatograms)
            {
                // The cast requires the reader's XY store to implement IFXArrayStore, or it throws
                // InvalidCastException. Null arrays are swapped for empty ones, so each record
                // holds arrays.
                IFXArrayStore store = (IFXArrayStore)chromatogram.XYStore;
                BDAChromData data = new BDAChromData(store.XArray ?? new double[0], store.YArray ?? new float[0]);
                // These fields come from the request, not from the file. Every chromatogram
                // returned by one call therefore carries the same type, filter and mass ranges.
                data.ChromatogramType = chromFilter.ChromatogramType;
                data.ChromFilter = chromFilter;
                data.DeviceType = msInfo.DeviceType;
                data.DeviceName = "MS";
                data.OrdinalNumber = 1;
                data.XUnit = DataUnit.Minutes;
                data.XValueType = DataValueType.Time;
                data.YUnit = DataUnit.Counts;
                data.YValueType = DataValueType.Abundance;
                data.MeasuredMassRange = chromFilter.IncludeMassRanges;
                data.MeasuredMassRangeInfo = Ranges(chromFilter.IncludeMassRanges);
                data.MSOverallScanRecordInformation = ScanRecordInfo(chromFilter.IonPolarityFilter, chromFilter.MSScanTypeFilter, chromFilter.MSLevelFilter, chromFilter.MzOfInterestFilter);
                result.Add(data);
            }
            return result.ToArray();
        }

        public IBDASpecData[] ReadSpectrum(IBDASpecFilter specFilter)
        {
            if (specFilter == null)
                throw new ArgumentNullException("specFilter");
            // Only mass spectra pass this check. The request built below asks the reader for an
            // m/z profile.
            if (specFilter.SpectrumType != SpecType.Mass)
                throw new NotSupportedException(specFilter.SpectrumType + " spectra are not read.");

            IRange[] timeRanges = specFilter.ScanRange;
            // With no time range, one spectrum over the whole run is read. Otherwise one spectrum
            // is read per range, in the order given; for example, two ranges give an array of two
            // records.
            if (timeRanges == null || timeRanges.Length == 0)
                timeRanges = new IRange[] { WholeRunIfEmpty(null) };

            List<IBDASpecData> result = new List<IBDASpecData>();
            foreach (IRange timeRange in timeRanges)
            {
                PSetExtractSpectrum request = new PSetExtractSpectrum();
                request.SpectrumType = SpecType.MZ_PROFILE;
                request.ScanRange.Add(timeRange);
                request.IonPolarityFilter = specFilter.IonPolarityFilter;
                request.MSScanTypeFilter = specFilter.MSScanTypeFilter;
                request.MSLevelFilter = specFilter.MSLevelFilter;
                request.MzOfInterestFilter = BaseConverter.ConvertArrayToRangeCollectionNoClone(specFilter.MzOfInterestFilter);

                // Only the first spectrum the reader returns for the range is kept. An empty or
                // null result throws at the index.
                ISpectrum spectrum = Reader.ReadSpectrum(request)[0];
                IFXArrayStore store = (IFXArrayStore)spectrum.XYStore;
                IBDAMSScanFileInformation msInfo = Reader.FileInformation.MSScanFileInformation;
                BDASpecData data = new BDASpecData();
                data.XArray = store.XArray ?? new double[0];
                data.YArray = store.YArray ?? new float[0];
                data.SpecFilter = specFilter;
                data.SpectrumTypeInfo = SpecType.Mass;
                data.DeviceType = msInfo.DeviceType;
                data.DeviceName = "MS";
                data.OrdinalNumber = 1;
                data.IsNullMSSpectrumFormat = false;
                data.StorageMode = MSStorageMode.ProfileSpectrum;
                data.FileXSamplingType = XSamplingType.Edge;
                data.XUnit = DataUnit.Thomsons;
                data.XValueType = DataValueType.PeakCentroid;
                data.YUnit = DataUnit.Counts;
                data.YValueType = DataValueType.Abundance;
                data.AcquiredTimeRange = new IRange[] { timeRange };
                data.AcquiredTimeRangesInfo = Ranges(data.AcquiredTimeRange);
                data.OverallAcqTimeRangeInfo = timeRange.Clone();
                // Counting scans takes a second read (ScanCount), made only when the spectrum has
                // points. For an empty spectrum the count is 0.
                data.FilteredScanCountInfo = data.YArray.Length == 0 ? 0 : ScanCount(timeRange);
                // The mass range runs from the first to the last m/z. For example, X values from
                // 50.0 to 650.0 give 50–650. An empty spectrum leaves the range unset.
                if (data.XArray.Length > 0)
                    data.MeasuredMassRangeInfo = new MinMaxRange(data.XArray[0], data.XArray[data.XArray.Length - 1]);
                data.MSOverallScanRecordInformation = ScanRecordInfo(specFilter.IonPolarityFilter, specFilter.MSScanTypeFilter, specFilter.MSLevelFilter, specFilter.MzOfInterestFilter);
                result.Add(data);
            }
            return result.ToArray();
        }

        /// <summary>
        /// These overloads throw NotSupportedException without touching the reader, so they throw
        /// it even when no file is open.
        /// </summary>
        public IBDASpecData[] ReadSpectrum(IBDASpecFilter specFilter, IBDAPeakSpecFilter peakSpecFilter) { throw new NotSupportedException(); }
        public IBDASpecData[] ReadSpectrum(IBDASpecFilter specFilter, IRange startTimeRange, IRange endTimeRange) { throw new NotSupportedException(); }
        public IBDASpecData ReadSpectrum(int rowIndex, bool massUnits, DesiredMSStorageType desiredStorageMode) { throw new NotSupportedException(); }
        public IBDASpecData ReadSpectrum(int rowIndex, bool massUnits) { throw new NotSupportedException(); }
        /// <summary>
        /// Unlike the overloads around it, this call goes to the reader, so it needs an open file.
        /// </summary>
        public IBdaMsScanRecordCollection GetScanRecordsInfo(MSScanType scanType) { return Reader.GetScanRecordsInfo(scanType); }
        public IMSScanRecord GetScanRecord(int rowIndex) { throw new NotSupportedException(); }
        public void SaveUserCalibration(Agilent.MassSpectrometry.ITofCal calibration, IBDASpecFilter[] specFilters) { throw new NotSupportedException(); }
        public void SaveUserCalibration(Agilent.MassSpectrometry.ITofCal calibration, IonPolarity ionPolarity) { throw new NotSupportedException(); }

        private QuantDataAccess Reader
        {
            get
            {
                if (m_Reader == null)
                    throw new InvalidOperationException("No data file is open.");
                return m_Reader;
            }
        }

        private static IRange WholeRunIfEmpty(IRange range)
        {
            // For example, an empty range taken from a filter becomes 0 to double.MaxValue, which
            // spans every scan time the file can hold.
            return (range == null || range.IsEmpty()) ? new MinMaxRange(0.0, double.MaxValue) : range;
        }

        /// <summary>The number formats of the reader's titles: no column has a custom format.</summary>
        private class NoCustomFormats : INumericFormat
        {
            public bool Contains(string columnName) { return false; }
            public INumericCustomFormat GetFormat(string columnName) { return null; }
        }

        private static BDARangeCollection Ranges(IRange[] ranges)
        {
            // A null array gives an empty collection, so the record fields filled from this method
            // are not null.
            return ranges == null ? new BDARangeCollection() : new BDARangeCollection(ranges);
        }

        /// <summary>The number of scans whose times lie in the range.</summary>
        private int ScanCount(IRange timeRange)
        {
            // The count comes from a total ion chromatogram with Mixed polarity and All scan
            // types, not from the spectrum's filter. Scans that the filter excluded are therefore
            // counted too.
            PSetExtractChrom tic = new PSetExtractChrom();
            tic.ChromatogramType = ChromType.TotalIon;
            tic.ScanRange = timeRange;
            tic.IonPolarityFilter = IonPolarity.Mixed;
            tic.MSScanTypeFilter = MSScanType.All;
            IChromatogram[] read = Reader.ReadChromatogram(tic);
            // A null or empty read counts 0. Otherwise each point of the chromatogram is one scan
            // in the range.
            return read == null || read.Length == 0 ? 0 : read[0].Count;
        }

        /// <summary>What the file's scans behind a read have in common, as far as the request and the file tell.</summary>
        private MSOverallScanRecordInfo ScanRecordInfo(IonPolarity polarity, MSScanType scanType, MSLevel level, IRange[] mzOfInterest)
        {
            IBDAMSScanFileInformation msInfo = Reader.FileInformation.MSScanFileInformation;
            MSOverallScanRecordInfo info = new MSOverallScanRecordInfo();
            // Mixed or Both in the request means no single polarity was chosen, so the file's
            // polarity is reported instead. A single polarity in the request is kept as given.
            info.IonPolarity = (polarity == IonPolarity.Mixed || polarity == IonPolarity.Both) ? msInfo.IonPolarity : polarity;
            // All is likewise replaced by the scan types the file holds.
            info.MSScanType = scanType == MSScanType.All ? msInfo.ScanTypes : scanType;
            // The MS level is copied from the request without a lookup in the file. The storage
            // mode always comes from the file.
            info.MSLevel = level;
            info.MSStorageModeInfo = msInfo.SpectraFormat;
            info.MzOfInterestRanges = Ranges(mzOfInterest);
            return info;
        }
    }
}
