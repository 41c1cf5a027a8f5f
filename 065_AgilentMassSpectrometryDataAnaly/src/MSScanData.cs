/*
 * Loads a mass spectrometry scan file from an acquisition directory, turns it into an in-memory
 * list of scan records, and writes centroided copies of the scan and peak data beside the
 * originals. ReadFromFile drives the read path: it loads the whole scan file into a memory stream,
 * reads and checks the header, loads the mass calibration, then reads records until the stream is
 * used up. Spectrum readers are opened lazily and cached per storage mode, and they are shared by
 * the scan records while they load. Writing runs BeginWriteCentroidData, then
 * WriteCentroidSpectrum per record, then EndWriteCentroidData, with WriteRuntimeMassCal patching
 * the written scan file afterwards. The file also holds a record type for plain MS scans, an m/z
 * and intensity pair, and the fixed 24-byte layout of a point value format.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.MemoryMappedFiles;

using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Owns the readers and writers for one data directory and the scan records read from it;
	/// Dispose releases the readers, the schema, the records and the calibration.
	/// </summary>
	public class MSScanData : IDisposable
	{
        #region Public constant declarations
        /// <summary>
        /// Directory containing acquisition data.
        /// </summary>
        public const string ACQ_DATA_DIR = "AcqData";
        /// <summary>
        /// Name of the file containing acquisition data scan records.
        /// </summary>
        public const string SCAN_FILE = "AcqData/MSScan.bin";
        /// <summary>
        /// Name of the file containing acquisition-data centroid spectra.
        /// </summary>
        public const string PEAK_FILE = "AcqData/MSPeak.bin";
        /// <summary>
        /// Name of the file containing acquisition-data profile spectra.
        /// </summary>
        public const string PRO_FILE = "AcqData/MSProfile.bin";
        #endregion

        #region Private constant declarations
        /// <summary>
        /// Size of the checksum block that ReadMZHeader skips after the leading int of a spectrum
        /// file.
        /// </summary>
        private const int NUM_CHECKSUM_BYTES = 64;
        /// <summary>
        /// Threshold of 64 MiB (67,108,864 bytes): uncompressed spectrum files at or above it are
        /// memory mapped instead of being read fully into memory.
        /// </summary>
        private const int LARGE_FILE = 64 * 1024 * 1024;
        #endregion

        #region Private member
        /// <summary>
        /// Root directory of the sample; the constant relative paths are combined with it, so it
        /// must be set by ReadFromFile or DumpScanRecords before any file access.
        /// </summary>
        private string dataDirectory;
        private BinaryReader scanReader;
        private ISpectrumReader peakReader;
        private ISpectrumReader profileReader;
        private BinaryWriter scanWriter;
        private SpectrumWriteBuffer spectrumWriteBuffer;
        private bool canCycleSum;
        private ScanRecordSchema scanRecordSchema;
        private ScanHeader scanHeader;
		private System.Collections.Generic.List<ScanRecord> scanRecords;
        private AcquisitionMetaData acqMetaData;
        private SampleFileInfo fileInfo;
        private RangeCollection timeSegmentRangeCol;
        private DoubleRange mzOverallRange;
		/// <summary>
		/// Length of the in-memory scan file; -1 until a file has been read, and the bound that
		/// MoreScanRecordsToRead checks the read position against.
		/// </summary>
		private long scanFileSize;
        /// <summary>
        /// Set to null by LoadMassCal when no calibration could be read, which turns mass
        /// calibration off in both ApplyMassCal methods.
        /// </summary>
        private MassCalibration massCal;
        /// <summary>
        /// When true, ReadFromFile closes all readers once loading ends; when false, the readers
        /// stay open for later reads.
        /// </summary>
        private bool readSpectra;
        private bool massCalEnabled;
        private bool writable;
        #endregion

        #region Construction
        /// <summary>
        /// Mass calibration starts enabled; the calibration object is replaced or dropped when
        /// LoadMassCal runs.
        /// </summary>
        public MSScanData()
        {
            this.scanHeader = new ScanHeader();
            this.scanFileSize = -1;
            this.acqMetaData = new AcquisitionMetaData();
            this.massCal = new MassCalibration();
            this.massCalEnabled = true;
        }
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            // Finalization is suppressed first, and all cleanup then runs on the managed path with
            // disposing set to true.
            GC.SuppressFinalize(this);
            this.Dispose(true);
        }
        #endregion

        #region Private disposal members
        /// <summary>
        /// Only does work when disposing is true. Records are disposed one by one before the list
        /// is dropped, and collections are cleared so that references held elsewhere see no
        /// entries.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.CloseReaders();
                if (this.scanRecordSchema != null)
                {
                    this.scanRecordSchema.Dispose();
                }
                if (this.scanRecords != null)
                {
                    foreach (ScanRecord scanRecord in this.scanRecords)
                    {
                        scanRecord.Dispose();
                    }
                    this.scanRecords.Clear();
                    this.scanRecords = null;
                }
                if (this.massCal != null)
                {
                    this.massCal.Dispose();
                }
                if (this.timeSegmentRangeCol != null)
                {
                    this.timeSegmentRangeCol.Clear();
                    this.timeSegmentRangeCol = null;
                }
                if (this.acqMetaData != null)
                {
                    this.acqMetaData = null;
                }
            }
        }
        #endregion

        #region Public properties
        internal AcquisitionMetaData AcquisitionMetaData
        {
            get { return this.acqMetaData; }
        }
        internal string DataDirectory
        {
            get { return this.dataDirectory; }
        }
        /// <summary>
        /// Built lazily from the data directory on first access, so it must not be read before
        /// dataDirectory is set. CheckCycles and UpdateMassCalOffsetsInScanRecords use the field
        /// directly and so rely on this getter having already run.
        /// </summary>
        internal ScanRecordSchema ScanRecordSchema
        {
            get
            {
                if (this.scanRecordSchema == null)
                {
                    this.scanRecordSchema = new ScanRecordSchema(this.dataDirectory);
                }
                return this.scanRecordSchema;
            }
        }
        internal BinaryReader ScanReader
        {
            get { return this.scanReader; }
        }
        internal BinaryWriter ScanWriter
        {
            get { return this.scanWriter; }
        }
        internal ISpectrumReader PeakReader
        {
            get { return this.peakReader; }
        }
        internal SpectrumWriteBuffer SpectrumWriteBuffer
        {
            get { return this.spectrumWriteBuffer; }
        }
        internal ISpectrumReader ProfileReader
        {
            get { return this.profileReader; }
        }
        internal ScanHeader ScanHeader
        {
            get { return this.scanHeader; }
        }
		/// <summary>
		/// Returns 0 rather than failing when no file has been read yet.
		/// </summary>
		public int ScanRecordCount
		{
			get
			{
				if (this.scanRecords == null)
				{
					return 0;
				}
				return this.scanRecords.Count;
			}
		}
        internal List<ScanRecord> ScanRecords
        {
            get { return this.scanRecords; }
        }
        /// <summary>
        /// Checks the disk on each call, so the answer follows files created or deleted after
        /// loading.
        /// </summary>
        public bool HasProfileData
        {
            get { return File.Exists(Path.Combine(this.dataDirectory, PRO_FILE)); }
        }
        public bool HasCentroidData
        {
            get { return File.Exists(Path.Combine(this.dataDirectory, PEAK_FILE)); }
        }
        public ScanRecord this[int index]
        {
            get { return this.scanRecords[index]; }
        }
        #endregion //Public events and properties

        #region Public methods
        /// <summary>
        /// Computes the overall m/z range once and caches it in mzOverallRange. Spectrum headers
        /// are preferred and those with a maximum of 0 or less are skipped. Otherwise the first and
        /// last m/z of the loaded spectrum are used, on the assumption that the values are sorted
        /// ascending. Example: headers [100, 500] and [50, 300] give [50, 500]. If no record
        /// contributes, the cached result is (double.MaxValue, 0).
        /// </summary>
        public DoubleRange GetMzScanRange()
        {
            // An empty record list gives (0, 0) without filling the cache, so a later call after
            // records exist still computes the range.
            if (this.scanRecords.Count == 0)
            { return new DoubleRange(0, 0); }

            if (mzOverallRange == null)
            {
                double overallMin = double.MaxValue;
                double overallMax = 0;
                foreach (ScanRecord scanRec in this.scanRecords)
                {
                    if (scanRec.SpectrumHeaders != null)
                    {
                        foreach (MSSpectrumHeader mssh in scanRec.SpectrumHeaders)
                        {
                            if (mssh.MzRange.Max > 0)
                            {
                                if (mssh.MzRange.Min < overallMin)
                                    overallMin = mssh.MzRange.Min;
                                if (mssh.MzRange.Max > overallMax)
                                    overallMax = mssh.MzRange.Max;
                            }
                        }
                    }
                    else if (scanRec.SpectrumData != null && scanRec.SpectrumData.Count > 0)
                    {
                        double[] mzArray = scanRec.SpectrumData.MZValues;
                        overallMin = Math.Min(overallMin, mzArray[0]);
                        overallMax = Math.Max(overallMax, mzArray[scanRec.SpectrumData.Count - 1]);
                    }
                }
                this.mzOverallRange = new DoubleRange(overallMin, overallMax);
            }
            return this.mzOverallRange;
        }
        public bool MassCalEnabled
        {
            get { return this.massCalEnabled; }
            set { this.massCalEnabled = value; }
        }
        public bool IsWritable
        {
            get { return this.writable; }
            set { this.writable = value; }
        }
        #endregion //Public methods

        #region Internal properties
        /// <summary>
        /// Re-reads the time segments whenever the cached collection is null or empty, so an empty
        /// result from disk is fetched again on the next access.
        /// </summary>
        internal RangeCollection TimeSegmentRangeCol
        {
            get
            {
                if (this.timeSegmentRangeCol == null || this.timeSegmentRangeCol.Count == 0)
                {
                    this.timeSegmentRangeCol = ArcherUtil.ReadTimeSegments(this.dataDirectory);
                }
                return this.timeSegmentRangeCol;
            }
        }
        /// <summary>
        /// Created on first access, and its ScanFileInfo is initialised from this object before it
        /// is returned; ReadFromFile relies on this when it calls ReadDevicesAndSignals.
        /// </summary>
        internal SampleFileInfo FileInfo
        {
            get
            {
                if (this.fileInfo == null)
                {
                    this.fileInfo = new SampleFileInfo(this);
                    this.fileInfo.ScanFileInfo.Init(this);
                }
                return this.fileInfo;
            }
        }
        internal bool CanCycleSum
        {
            get { return this.canCycleSum; }
        }
        internal bool ReadSpectra
        {
            get { return this.readSpectra; }
        }
        #endregion

        #region Internal methods
		/// <summary>
		/// Returns the number of scan records read. The order is fixed: the scan file must be in
		/// memory and its header read before the file type check. The mass calibration must be
		/// loaded before any records so that loading records can use it. Devices and signals are
		/// read only after the records. Any failure inside record reading is wrapped in an
		/// ApplicationException that keeps the original as its inner exception.
		/// </summary>
		public int ReadFromFile(string dataDirectory, bool readSpectra)
        {
            int numScans = 0;
            try
            {
                this.dataDirectory = dataDirectory;
                this.readSpectra = readSpectra;
                string scanFilePath = Path.Combine(dataDirectory, SCAN_FILE);

                // The whole scan file is loaded into memory, so its length is the bound for the
                // record loop.
                this.scanReader = this.CreateBinaryReaderFromMemory(scanFilePath);
                this.scanFileSize = this.scanReader.BaseStream.Length;
                this.scanHeader.Read(this.scanReader, dataDirectory);
                // Only the MSScanBin file type is accepted; any other type stops the read before
                // calibration or records are touched.
                if( this.scanHeader.FileType != MSScanFileType.MSScanBin )
                {
                    throw new ApplicationException(string.Format(CultureInfo.CurrentUICulture, Properties.Resources.Msg_WrongScanFileType, 
                        this.scanHeader.FileType.ToString(), dataDirectory));
                }
                this.LoadMassCal();
                try
                {
                    numScans = this.ReadScanData();
                    this.FileInfo.ReadDevicesAndSignals();
                }
                catch(Exception ex)
                {
                    throw new ApplicationException(string.Format(CultureInfo.CurrentUICulture, Properties.Resources.Msg_ReadScanDataFailed, 
                        dataDirectory), ex);
                }
            }
            finally
            {
                if (this.readSpectra)
                {
                    this.CloseReaders();
                }
                this.CheckCycles();
            }
            return numScans;
        }
        /// <summary>
        /// Reads the whole file into a byte array and closes the file at once, so later reads never
        /// hold the file open. The length is cast to int, so the file must fit in one array.
        /// </summary>
        private BinaryReader CreateBinaryReaderFromMemory(string filePath)
        {
            BinaryReader binaryReader = new BinaryReader(new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read));
            byte[] scanFileBytes = binaryReader.ReadBytes((int)binaryReader.BaseStream.Length);
            binaryReader.Close();
            return new BinaryReader(new MemoryStream(scanFileBytes));
        }


        /// <summary>
        /// Moves the reader past the start of a spectrum file: one 4-byte int followed by the 64
        /// checksum bytes.
        /// </summary>
        private void ReadMZHeader(ISpectrumReader mzReader)
        {
            mzReader.ReadInt32();
            mzReader.ReadBytes(MSScanData.NUM_CHECKSUM_BYTES);
        }

        /// <summary>
        /// Returns the cached reader for the storage mode, creating it on first use. After that the
        /// spectrumFormat argument is ignored for that mode. Modes other than profile and peak
        /// throw.
        /// </summary>
        internal ISpectrumReader GetSpectrumReader(SpectrumFormat spectrumFormat)
        {
            ISpectrumReader reader = null;
            switch (spectrumFormat.MSStorageMode)
            {
                case MSStorageMode.ProfileSpectra:
                    if (this.profileReader == null)
                    {
                        string profileFilePath = Path.Combine(this.dataDirectory, PRO_FILE);
                        this.profileReader = this.CreateSpectrumReader(profileFilePath, spectrumFormat);
                    }
                    reader = this.profileReader;
                    break;
                case MSStorageMode.PeakSpectra:
                    if (this.peakReader == null)
                    {
                        string peakFilePath = Path.Combine(this.dataDirectory, PEAK_FILE);
                        this.peakReader = this.CreateSpectrumReader(peakFilePath, spectrumFormat);
                    }
                    reader = this.peakReader;
                    break;
                default:
                    throw new ApplicationException(string.Format(CultureInfo.CurrentUICulture, Properties.Resources.Msg_UnsupportedStorageMode, 
                        spectrumFormat.MSStorageMode));
            }
            return reader;
        }

        /// <summary>
        /// Chooses how a spectrum file is read from its compression scheme. Uncompressed files of
        /// 64 MiB or more are memory mapped and smaller ones are loaded fully. Centroid files are
        /// always loaded fully, and the three profile schemes use the compressed reader. Example: a
        /// 100 MiB uncompressed peak file gets a MappedSpectrumReader.
        /// </summary>
        private ISpectrumReader CreateSpectrumReader(string spectrumFilePath, SpectrumFormat spectrumFormat)
        {
            ISpectrumReader reader;
            switch (spectrumFormat.CompressionScheme)
            {
                case CompressionScheme.None:
                    if (new FileInfo(spectrumFilePath).Length >= LARGE_FILE)
                    {
                        reader = new MappedSpectrumReader(spectrumFilePath);
                    }
                    else
                    {
                        reader = this.CreateSpectrumReader(spectrumFilePath);
                    }
                    break;
                case CompressionScheme.Centroid:
                    reader = this.CreateSpectrumReader(spectrumFilePath);
                    break;
                case CompressionScheme.ProfileNormal:
                case CompressionScheme.ProfileUC1:
                case CompressionScheme.ProfileUC1UA:
                    reader = new CompressedSpectrumReader(spectrumFilePath, spectrumFormat.CompressionScheme);
                    break;
                default:
                    throw new ApplicationException(string.Format(CultureInfo.CurrentUICulture, Properties.Resources.Msg_UnsupportedCompressionScheme, 
                        spectrumFormat.CompressionScheme));
            }
            return reader;
        }

        /// <summary>
        /// Loads the whole spectrum file into a byte array and closes the file before building the
        /// reader.
        /// </summary>
        private ISpectrumReader CreateSpectrumReader(string spectrumFilePath)
        {
            byte[] spectrumFileBytes;
            using (BinaryReader binaryReader = new BinaryReader(new FileStream(spectrumFilePath, FileMode.Open, FileAccess.Read, FileShare.Read)))
            {
                //Read the original file into memory
                spectrumFileBytes = binaryReader.ReadBytes((int)binaryReader.BaseStream.Length);
                binaryReader.Close();
            }
            return new SpectrumReader(spectrumFileBytes);
        }

        /// <summary>
        /// Reads calibration from the AcqData subfolder. On failure the calibration object is
        /// dropped rather than kept half-loaded.
        /// </summary>
        private void LoadMassCal()
        {
            string acqDataDir = Path.Combine(this.dataDirectory, ACQ_DATA_DIR);
            if (!this.massCal.ReadMassCalibration(acqDataDir))
            {
                this.massCal = null;
            }
        }
        /// <summary>
        /// Does nothing when there is no calibration, calibration is disabled, or the record has no
        /// spectrum data. A MassCalOffset of 0 selects the default calibration, and any other
        /// offset selects the record's own entry. The conversion is then applied to the record's
        /// MZValues array.
        /// </summary>
        internal void ApplyMassCal(ScanRecord scanRecord)
        {
            if (massCal != null && massCalEnabled && scanRecord.SpectrumData != null)
            {
                ITimeToMassConversion timeToMassConversion = null;
                if (scanRecord.MassCalOffset == 0)
                {
                    timeToMassConversion = this.massCal.DefaultMassCal.GetTimeToMassConversion(scanRecord);
                }
                else
                {
                    timeToMassConversion = this.massCal.GetTimeToMassConversion(scanRecord);
                }
                timeToMassConversion.TimeToMass(scanRecord.SpectrumData.MZValues);
            }
        }

        /// <summary>
        /// Works like ApplyMassCal on a caller-supplied array, but does not check MassCalEnabled or
        /// the record's spectrum data; it is skipped only when no calibration is loaded.
        /// </summary>
        public void ApplyMassCalToXValues(ScanRecord scanRecord, double[] xValues)
        {
            if (massCal != null)
            {
                ITimeToMassConversion timeToMassConversion = null;
                if (scanRecord.MassCalOffset == 0)
                {
                    timeToMassConversion = this.massCal.DefaultMassCal.GetTimeToMassConversion(scanRecord);
                }
                else
                {
                    timeToMassConversion = this.massCal.GetTimeToMassConversion(scanRecord);
                }
                timeToMassConversion.TimeToMass(xValues);
            }
        }

        /// <summary>
        /// Each reader is disposed and its field nulled, so a second call does nothing and
        /// GetSpectrumReader will open a fresh reader afterwards.
        /// </summary>
        private void CloseReaders()
        {
            if (this.scanReader != null)
            {
                this.scanReader.Dispose();
                this.scanReader = null;
            }
            if (this.peakReader != null)
            {
                this.peakReader.Dispose();
                this.peakReader = null;
            }
            if (this.profileReader != null)
            {
                this.profileReader.Dispose();
                this.profileReader = null;
            }
        }
        /// <summary>
        /// Pre-sizes the list from the estimated record count and reads records until none remain.
        /// Acquisition metadata is then built from the completed list.
        /// </summary>
        private int ReadScanData()
        {
			int recordCount = 0;
            this.scanRecords = new List<ScanRecord>(this.EstimateRecordCount());
            while (this.ReadScanRecord() != null)
            {
                ++recordCount;
            }
            this.CollectAcquisitionMetaData();
			return recordCount;
        }
		/// <summary>
		/// Capacity hint only, never a limit. Example: a 100,000-byte file with records starting at
		/// byte 1,000, no padding and 2 spectra per scan gives 96 + 104 = 200 bytes per record and
		/// an estimate of 99,000 / 200 = 495. The Max with 1 keeps the capacity positive for short
		/// files.
		/// </summary>
		private int EstimateRecordCount()
		{
			long maxBytesForScanRecords = this.scanFileSize - this.scanHeader.ScanRecordOffset;
			int estimatedRecordSizeInBytes = 96 + this.scanHeader.ScanRecordPadding + (52 * this.scanHeader.NumSpectraPerScan);
			return Math.Max((int)(maxBytesForScanRecords / estimatedRecordSizeInBytes), 1);
		}
        /// <summary>
        /// Returns null once the stream is used up, which ends the loop in ReadScanData. The scan
        /// type is read first because it decides which record class loads the rest of the bytes.
        /// </summary>
        private ScanRecord ReadScanRecord()
        {
            ScanRecord scanRecord = null;
            if (this.MoreScanRecordsToRead())
            {
                int typeField = ScanRecord.ReadScanType(this.scanReader, this.ScanHeader.FileVersion);
                scanRecord = this.CreateScanRecord((MSScanType)typeField);
                scanRecord.Load(this);
				this.scanRecords.Add(scanRecord);
            }
            return scanRecord;
        }

        /// <summary>
        /// MS, SIM and HDMS records become MsScanRecord, and MS/MS and all OTF types become
        /// MsMsScanRecord. Any other type code throws, which stops reading.
        /// </summary>
        private ScanRecord CreateScanRecord(MSScanType scanType)
        {
            ScanRecord scanRecord;
            switch (scanType)
            {
                case MSScanType.MS_SCAN_RECORD:
                case MSScanType.SIM_SCAN_RECORD:
                case MSScanType.HDMS_SCAN_RECORD:
                    scanRecord = new MsScanRecord(this.ScanHeader.FileVersion);
                    break;
                case MSScanType.MSMS_SCAN_RECORD:
                case MSScanType.OTF_MS_SCAN_RECORD:
                case MSScanType.OTF_MSMS_SCAN_RECORD:
                case MSScanType.OTF_SIMPLE_SCAN_RECORD:
                case MSScanType.OTF_HDMS_SCAN_RECORD:
                    scanRecord = new MsMsScanRecord(this.ScanHeader.FileVersion);
                    break;
                default:
                    throw new ApplicationException(string.Format(CultureInfo.CurrentUICulture, Properties.Resources.Msg_UnsupportedScanType, 
                        scanType));
            }
            return scanRecord;
        }
        /// <summary>
        /// True while any byte remains between the current position and the end of the in-memory
        /// scan file.
        /// </summary>
        private bool MoreScanRecordsToRead()
        {
            return (this.scanFileSize - this.scanReader.BaseStream.Position) > 0;
        }
        /// <summary>
        /// Sets canCycleSum. This only happens when the schema has been created and records exist;
        /// otherwise the flag keeps its value.
        /// </summary>
        private void CheckCycles()
        {
            if (this.scanRecordSchema != null && this.scanRecords != null)
            {
                // With stored cycle numbers, cycle summing is allowed as soon as any record's
                // cycle differs from the first record's. Example: cycles 1, 1, 2 set it true, and
                // cycles 3, 3, 3 leave it false.
                if (this.scanRecordSchema.HasCycleNumber)
                {
                    this.canCycleSum = false;
                    bool first = true;
                    int lastCycle = 0;
                    int thisCycle = 0;
                    foreach (ScanRecord scanRecord in this.scanRecords)
                    {
                        thisCycle = scanRecord.CycleNumber;
                        if (first)
                        {
                            lastCycle = thisCycle;
                            first = false;
                        }
                        else 
                        {
                            if (lastCycle != thisCycle)
                            {
                                this.canCycleSum = true;
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // Archer data pre-dating OC 7.0 did not have the cycle number stored in the ScanRecord, 
                    // and there are Archer data acquired using this old software that will read this data, 
                    // so we have to try and add in the missing cycle information so cycle summing can work.
                    this.AddArcherCycleNumberHack();
                }
            }
        }
        /// <summary>
        /// Assigns cycle numbers by starting a new cycle whenever the scan method ID does not rise
        /// over the previous record's. The first record always starts cycle 1. Example: method IDs
        /// 1, 2, 3, 1, 2, 3 give cycles 1, 1, 1, 2, 2, 2.
        /// </summary>
        private void AddArcherCycleNumberHack()
        {
            bool first = true;
            int scanMethodId = 0;
            int lastScanMethodId = 0;
            int cycleNumber = 0;
            foreach (ScanRecord scanRecord in this.scanRecords)
            {
                scanMethodId = scanRecord.ScanMethodID;
                if (first)
                {
                    lastScanMethodId = scanMethodId;
                    first = false;
                }
                if (scanMethodId <= lastScanMethodId)
                {
                    ++cycleNumber;
                }
                scanRecord.SetCycleNumber(cycleNumber);
                lastScanMethodId = scanMethodId;
            }
            // Summing is possible only if some cycle holds more than one record. In the example
            // above 2 < 6 gives true; IDs 5, 5, 5 give cycles 1, 2, 3 and 3 < 3 gives false.
            this.canCycleSum = cycleNumber < this.scanRecords.Count;
        }

		/// <summary>
		/// Copies each record's scan time, in list order, into the metadata along with a duration
		/// array of the same length.
		/// </summary>
		private void CollectAcquisitionMetaData()
        {
			int timeCount = this.scanRecords.Count;
			double[] scanDuration = new double[timeCount];
			double[] times = new double[timeCount];
			int idx = 0;
			foreach (ScanRecord scanRecord in this.scanRecords)
			{
				times[idx] = scanRecord.ScanTime;
				++idx;
			}
			((IAcqMetaData)this.acqMetaData).SetData(times, scanDuration, timeCount);
        }
        /// <summary>
        /// Folds each record's polarity into a running value and stops at the first point where the
        /// result becomes Both. An empty list returns false.
        /// </summary>
        public bool AreMixedPolaritiesPresent()
        {
            IonPolarity assessedPolarity = IonPolarity.Null;
            foreach (ScanRecord scanRecord in this.scanRecords)
            {
                assessedPolarity = ScanFileInfo.CombinePolarity(assessedPolarity, (IonPolarity)scanRecord.IonPolarity);
                if (assessedPolarity == IonPolarity.Both)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Requires dataDirectory to be set. It creates empty .centroid files next to the scan and
        /// peak files and opens a writer on each. The centroid spectrum format must be added to the
        /// header before the header is written, so that the written header lists it.
        /// </summary>
        public void BeginWriteCentroidData()
        {
            string scanFilePath = this.PrepareCentroidDataFile(Path.Combine(this.dataDirectory, SCAN_FILE));
            this.scanWriter = new BinaryWriter(new FileStream(scanFilePath, FileMode.Create));

            string spectrumFilePath = this.PrepareCentroidDataFile(Path.Combine(this.dataDirectory, PEAK_FILE));
            this.spectrumWriteBuffer = new SpectrumWriteBuffer(spectrumFilePath);

            this.scanHeader.AddCentroidSpectrumFormat();
            this.scanHeader.Write(this.scanWriter);
        }
        /// <summary>
        /// Any old file at the path is deleted and an empty one created. Its handle is closed right
        /// away so the file can be opened again for writing.
        /// </summary>
        private string PrepareCentroidDataFile(string dataFilePath)
        {
            string centroidFilePath = dataFilePath + ".centroid";
            if (File.Exists(centroidFilePath))
            {
                File.Delete(centroidFilePath);
            }
            File.Create(centroidFilePath).Dispose();  // Open, then close!
            return centroidFilePath;
        }
        /// <summary>
        /// Requires BeginWriteCentroidData to have run. The spectrum is stored under the centroid
        /// format's spectrum ID, then the record's loaded spectrum data is cleared to free memory.
        /// </summary>
        public void WriteCentroidSpectrum(ScanRecord scanRecord, double[] mz, float[] abundance, int basePeakIndex)
        {
            this.spectrumWriteBuffer.AddSpectrum(this, scanRecord, this.ScanHeader.CentroidSpectrumFormat.SpectrumID, mz, 
                abundance, basePeakIndex);
            scanRecord.ClearSpectrumData();
        }
        /// <summary>
        /// The buffer is finished before it is disposed so that pending spectra reach the file.
        /// Fields are nulled, so calling this again does nothing.
        /// </summary>
        public void EndWriteCentroidData()
        {
            if (this.spectrumWriteBuffer != null)
            {
                this.spectrumWriteBuffer.EndWrite();
                this.spectrumWriteBuffer.Dispose();
                this.spectrumWriteBuffer = null;
            }
            if (this.scanWriter != null)
            {
                this.scanWriter.Dispose();
                this.scanWriter = null;
            }
        }

        /// <summary>
        /// Writes the runtime calibration beside the other centroid files. If none was loaded, a
        /// new calibration object is used. Each record then gets an offset into that file that
        /// starts at 76 and grows by 20 per record: records 0, 1 and 2 get 76, 96 and 116.
        /// </summary>
        public void WriteRuntimeMassCal(double[] aArray, double[] t0Array)
        {
            string massCalFilePath = Path.Combine(this.dataDirectory, ACQ_DATA_DIR, "MSMassCal.bin.centroid");
            MassCalibration runtimeCalOwner = this.massCal ?? new MassCalibration();
            runtimeCalOwner.RuntimeMassCal.Write(massCalFilePath, aArray, t0Array);
            int massCalOffset = 76;
            long[] massCalOffsets = new long[this.scanRecords.Count];
            for (int idx = 0; idx < massCalOffsets.Length; ++idx)
            {
                massCalOffsets[idx] = massCalOffset;
                massCalOffset += 20;
            }
            this.UpdateMassCalOffsetsInScanRecords(massCalOffsets);
        }
        /// <summary>
        /// Patches the centroid scan file in place through a memory-mapped view. One 8-byte long is
        /// written per record, the first at the record area start plus the schema's field offset,
        /// and each later one a full record size further on. The array must have at least as many
        /// entries as there are records.
        /// </summary>
        private void UpdateMassCalOffsetsInScanRecords(long[] massCalOffset)
        {
            string scanFilePath = Path.Combine(this.dataDirectory, @"AcqData/MSScan.bin.centroid");
            long fileSize = new FileInfo(scanFilePath).Length;
            using (MemoryMappedFile scanMmFile = MemoryMappedFile.CreateFromFile(scanFilePath, FileMode.Open, null, fileSize))
            {
                using (MemoryMappedViewAccessor scanMmfViewAccessor = scanMmFile.CreateViewAccessor(0, fileSize))
                {
                    int offsetToMassCalOffset = this.scanHeader.ScanRecordOffset + this.scanRecordSchema.MassCalOffsetOffset;
                    int scanRecordSize = this.scanRecordSchema.GetScanRecordSize(this.scanHeader.NumSpectraPerScan);
                    int offsetIdx = 0;
                    foreach (ScanRecord scanRecord in this.scanRecords)
                    {
                        scanMmfViewAccessor.Write(offsetToMassCalOffset, massCalOffset[offsetIdx++]);
                        offsetToMassCalOffset += scanRecordSize;
                    }
                }
            }
        }

        /// <summary>
        /// Writes a text dump of the scan file into the temp folder. The in-memory file is reused,
        /// rewound to the start, when the directory is unchanged and a reader is open; otherwise
        /// the file is reloaded. Example: a directory ending in Run1.d produces Run1.txt in the
        /// temp folder.
        /// </summary>
        public void DumpScanRecords(string sampleDataDirectory)
        {
            if (this.scanReader == null || sampleDataDirectory != this.dataDirectory)
            {
                this.dataDirectory = sampleDataDirectory;
                string scanFilePath = Path.Combine(this.dataDirectory, SCAN_FILE);
                if (this.scanReader != null)
                {
                    this.scanReader.Close();
                }
                this.scanReader = this.CreateBinaryReaderFromMemory(scanFilePath);
                this.scanFileSize = this.scanReader.BaseStream.Length;
            }
            else
            {
                this.scanReader.BaseStream.Seek(0, SeekOrigin.Begin);
            }

            this.scanHeader.Read(this.scanReader, this.dataDirectory);
            ScanRecordDump scanRecDump = new ScanRecordDump(this);
            string outFilePath = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(this.DataDirectory) + ".txt");
            using (StreamWriter sw = new StreamWriter(Path.Combine(@outFilePath)))
            {
                scanRecDump.WriteHeader(sw);
                // Each record is written from the current position. The header's padding is then
                // skipped so the next record starts at its own boundary.
                while (this.MoreScanRecordsToRead())
                {
                    scanRecDump.WriteScanRecord(sw);
                    if (this.scanHeader.ScanRecordPadding > 0)
                    {
                        this.scanReader.BaseStream.Seek(this.scanHeader.ScanRecordPadding, SeekOrigin.Current);
                    }
                }
            }
        }
        #endregion //Internal methods
	}

    /// <summary>
    /// Record class for MS, SIM and HDMS scans. It keeps fragmentor voltage and collision energy,
    /// always reports an m/z of interest of 0 and ignores attempts to set it.
    /// </summary>
    internal class MsScanRecord : ScanRecord
    {
        #region Private member declarations
        private double fragmentor;
        private double collisionEnergy;
        #endregion 

        #region Construction
        internal MsScanRecord(int versionNumber) : base(versionNumber)
        {
        }
        #endregion 

        #region Public Methods
        public override double FragmentorVoltage
        {
            get { return this.fragmentor; }
        }
        public override double CollisionEnergy
        {
            get { return this.collisionEnergy; }
        }
        public override double MzOfInterest
        {
            get { return 0; }
        }
        #endregion 

        #region Protected methods
        protected override void SetCollisionEnergy(double collisionEnergy)
        {
            this.collisionEnergy = collisionEnergy;
        }
        protected override void SetFragmentor(double fragmentor)
        {
            this.fragmentor = fragmentor;
        }
        protected override void SetMzOfInterest(double mzOfInterest)
        {
            // do nothing
        }
        #endregion 

        #region Internal functions
        /// <summary>
        /// Plain MS records pass every chromatogram and spectrum filter.
        /// </summary>
        internal override bool IsAcceptedBy(ChromatogramFilter filter)
        {
            return true;
        }
        internal override bool IsAcceptedBy(SpectrumFilter filter)
        {
            return true;
        }
        #endregion 
    }
    /// <summary>
    /// Immutable pairing of an m/z value with an intensity, fixed at construction.
    /// </summary>
    public class MZPoint
    {
        #region Member variable declarations
        private double mz;
        private double y;
        #endregion

        #region Construction
        /// <summary>
        /// Create an MZPoint using passed in m/z and y values. 
        /// </summary>
        public MZPoint(double mz, double y)
        {
            this.mz = mz;
            this.y = y;
        }
        /// <summary>
        /// Create an MZPoint using passed in m/z and y values. The y value is scaled by 
        /// the passed in scaleFactor.  This account for the fact the y (i.e. intensity)
        /// values are stored as integers and need to be converted to double values.
        /// </summary>
        public MZPoint(double mz, double y, double scaleFactor)
        {
            this.mz = mz;
            this.y = y * scaleFactor;
        }
        #endregion

        #region Public properties
        public double MZ
        {
            get { return this.mz; }
        }
        public double Y
        {
            get { return this.y; }
        }
        #endregion
    }
    /// <summary>
    /// Fixed binary layout describing how point values are stored. Read and Write use the same
    /// field order, which must stay in step with SIZE_IN_BYTES: 4 + 4 + 8 + 4 + 4 = 24 bytes.
    /// </summary>
    internal class PointValueFormat
    {
        #region Private constants
		// 1 x int (pointID) + 1 x int (pointValueType) + 1 x double (scaleFactor) + 1 x int (dataTypeCode)
		// + 1 x int (storageScheme)
        internal const int SIZE_IN_BYTES = 24;
        #endregion

        #region Private fields
        private int pointID;
        private int pointValueType;
        private double scaleFactor;
        private int dataTypeCode;
        private int storageScheme;
        private DataFileValueDataType dataType;
        private DataValueType dataValueType;
        #endregion

        #region Construction
        /// <summary>
        /// Leaves every field at zero until Read fills it.
        /// </summary>
        internal PointValueFormat()
        {
            // default ctor
        }
        /// <summary>
        /// Keeps the typed enum fields and their integer codes in step, so Write emits the same
        /// values the caller passed in.
        /// </summary>
        internal PointValueFormat(int pointId, DataValueType dataValueType, DataFileValueDataType dataTypeCode, 
            double scaleFactor, PointValueStorageScheme pointValueStorageScheme)
        {
            this.pointID = pointId;
            this.dataValueType = dataValueType;
            this.dataType = dataTypeCode;
            this.scaleFactor = scaleFactor;
            this.storageScheme = (int)pointValueStorageScheme;
            this.pointValueType = (int)this.dataValueType;
            this.dataTypeCode = (int)this.dataType;
        }
        #endregion

        #region Internal properties
        internal int PointID
        {
            get { return this.pointID; }
        }
        internal double ScaleFactor
        {
            get { return this.scaleFactor; }
        }
        internal int DataTypeCode
        {
            get { return this.dataTypeCode; }
        }
        internal DataFileValueDataType DataType
        {
            get { return this.dataType; }
        }
        internal DataValueType DataValueType
        {
            get { return this.dataValueType; }
        }
        internal int StorageScheme
        {
            get { return this.storageScheme; }
        }
        #endregion

        #region Internal methods
        /// <summary>
        /// Reads the five fields in written order, then rebuilds the enum fields from the integer
        /// codes.
        /// </summary>
        internal void Read(BinaryReader reader)
        {
            this.pointID = reader.ReadInt32();
            this.pointValueType = reader.ReadInt32();
            this.scaleFactor = reader.ReadDouble();
            this.dataTypeCode = reader.ReadInt32();
            this.storageScheme = reader.ReadInt32();
            this.InitDerivedFields();
        }
        internal void Write(BinaryWriter writer)
        {
            writer.Write(this.pointID);
            writer.Write(this.pointValueType);
            writer.Write(this.scaleFactor);
            writer.Write(this.dataTypeCode);
            writer.Write(this.storageScheme);            
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Casts the raw codes to their enums without checking them, so unknown codes become
        /// unnamed enum values.
        /// </summary>
        private void InitDerivedFields()
        {
            this.dataType = (DataFileValueDataType)this.dataTypeCode;
            this.dataValueType = (DataValueType)this.pointValueType;
        }
        #endregion
    }
}
