using System;
using System.Text;
using System.Diagnostics;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.FindPeaks;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.IndexedData;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.MethodSetup;

using Agilent.MassSpectrometry.DataAnalysis.Archer;

using Agilent.MassSpectrometry.DataAnalysis.FeatureDataAccess;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// The wrapper of Archer Data Access (MassSpecDataReader and FeatureDataAccess)
    /// to acquire chromatogram and spectrum for specific compound.
    /// </summary>
    public class MSDataAccess :
        IMSDataAccess
    {
        // Constant strings for tracing specific to this class
        private const string CatBase = "MSDataAccess";
        private const string CatError = "[ERROR] " + CatBase;
		private const string CatInfo = "[INFO] " + CatBase;
		private const string CatVerbose = "[VERBOSE] " + CatBase;

        private IQuantDataSet dataSet;
        private IDataAccess dataAccess;
        private bool isOpen;
        private bool isIndexedData;
        private bool useFeatureData;
        private DateTime lastAccessTime;
        /// <summary>
        /// These static parameter objects are shared by all instances and are filled per request.
        /// </summary>
        static private IPSetExtractChrom sParamSet = new PSetExtractChrom();
        static private IPSetExtractSpectrum sRequest = new PSetExtractSpectrum();
        static private readonly Signal MS_SIGNAL = new Signal();
        /// <summary>
        /// The configuration values are read once at type load. Changes need a restart.
        /// </summary>
        static private readonly long sMaxQuantMemoryBytes = DataAccessConfig.MaxQuantMemoryBytes;
        static private readonly bool sUseOldDataAccess = DataAccessConfig.UseOldDataAccess;
        static private readonly bool sUseIndexedDataAccess = DataAccessConfig.UseIndexedDataAccess;
        static private readonly bool sUseFeatureDataAccess = DataAccessConfig.UseFeatureDataAccess;
        static private readonly short sMinDataCountForMsMsIntegrator = MethodSetupConfig.MinDataCountForMsMsIntegrator;
        static private readonly short sMinDataCountForMsIntegrator = MethodSetupConfig.MinDataCountForMsIntegrator;

        private bool accurateMass;
        private ChromatographyType chromatographyType;
        
        #region Cache mechanism
        // Cache mechanism
        // Since Archer data access doesn't support multi threads, the data access for each
        // sample data path is kept in a cache and reused when the same sample is accessed again.
        // When the memory limit is exceeded, all cached data access objects are closed.

        static private Dictionary<string, IMSDataAccess> daCache = new Dictionary<string, IMSDataAccess>();
        /// <summary>
        /// Band information is present only for TOF data opened with feature access. QRAI steps
        /// check it for null.
        /// </summary>
        private QRAI_BandInfo _bbi;

        public static IMSDataAccess OpenSampleData(QuantitationDataSet dataSet, short batchId, short sampleId, string sampleDataPath)
        {
            bool newlyOpened;
            return OpenSampleData(dataSet, batchId, sampleId, sampleDataPath, out newlyOpened);
        }

        /// <summary>
        /// Opens the sample data, reusing the cached data access instance for the sample data path when possible.
        /// </summary>
        /// <summary>
        /// The form the application logic (014 DataItemNavigator) calls. These readers open the sample folder by
        /// path, so the sample's stream provider is not needed; needScanIndex is true when the data was opened anew.
        /// </summary>
        public static IMSDataAccess OpenSampleData(QuantitationDataSet dataSet, ISampleStreamProvider sampleStreamProvider, short batchId, short sampleId, string sampleDataPath, out bool needScanIndex)
        {
            return OpenSampleData(dataSet, batchId, sampleId, sampleDataPath, out needScanIndex);
        }

        public static IMSDataAccess OpenSampleData(QuantitationDataSet dataSet, short batchId, short sampleId, string sampleDataPath, out bool newlyOpened)
        {
            IMSDataAccess instanceOpened = null;
            // The whole lookup, close and create sequence runs under the cache lock, so two
            // threads cannot open the same path at once.
            lock (daCache)
            {
                newlyOpened = true;

                // check to see if the data access instance exists in the cache
                bool useFeatureData = UseFeatureDataAccess(dataSet);
                bool mustRecreate = false;
                string key = GetDAKey(sampleDataPath, batchId, sampleId);
                if (daCache.ContainsKey(key))
                {
                    if (ArcherUtil.IsTofData(sampleDataPath) && ArcherUtil.IsProfileDataPresent(sampleDataPath))
                    {
                        if (useFeatureData && (daCache[key].CoreDataAccess is TofFeatureDataAccess))
                        {
                            mustRecreate = true;
                        }
                        else if (!useFeatureData && !(daCache[key].CoreDataAccess is TofFeatureDataAccess))
                        {
                            mustRecreate = true;
                        }
                    }
                    else
                    {
                        mustRecreate = true;
                    }
                    if (!mustRecreate)
                    {
                        daCache[key].CloseSampleData();
                        daCache.Remove(key);
                    }
                }

                // if it does, then return that instance
                if (mustRecreate)
                {
                    instanceOpened = daCache[key];
                    ((MSDataAccess)instanceOpened).lastAccessTime = System.DateTime.Now;
                    newlyOpened = false;
                }
                else
                {
                    // The memory check happens before the new reader is created, and may close
                    // every cached sample including other users' readers.
                    StayWithinMemoryLimits();
                    
                    // create and cache a new one for use
                    MSDataAccess newDataAccess = new MSDataAccess(dataSet, batchId, sampleId, sampleDataPath);
                    UpdateCache(newDataAccess, key);
                    instanceOpened = newDataAccess;
                }
            }
            return instanceOpened;
        }

        /// <summary>
        /// If consumed memory exceeds our limit then unload all data access objects.
        /// </summary>
        private static void StayWithinMemoryLimits()
        {
            // check how much memory is in use and if its exceeding our limits then unload data access objects
            if (GC.GetTotalMemory(false) > sMaxQuantMemoryBytes)
            {
				// free up memory by closing all samples we know about
                CloseAllSamples();
            }
        }

        private static void UpdateCache(MSDataAccess da, string key)
        {
            // Add throws on an existing key. The caller must have removed or checked the entry
            // first.
            daCache.Add(key, (IMSDataAccess)da);
        }

        /// <summary>
        /// Clears all data from cache.
        /// Likely needs to be called when loading a new sample set,
        /// since data from previous sample set will be incorrect.
        /// </summary>
        public static void ClearChromRangeCache()
        {
            // clear cache on new sample set
            lock (chromTimeRangeCache)
            {
                chromTimeRangeCache.Clear();
            }
        }

        /// <summary>
        /// Removes from cache the data associated with the
        /// provided compoundRow.
        /// If compoundRow is null, nothing happens.
        /// If data is not in cache for compoundRow, nothing happens.
        /// If data for other compounds are present, they are in the
        /// cache, unaffected by this call.
        /// This should be called whenever the method/integrator
        /// parameters are changing for a compound.
        /// </summary>
        /// <param name="compoundRow"></param>
        public static void ClearChromRangeCache(ITargetCompoundRow compoundRow)
        {
            lock (chromTimeRangeCache)
            {
                // A null row or an ID not in the cache leaves the cache unchanged.
                if (null != compoundRow && chromTimeRangeCache.ContainsKey(compoundRow.CompoundID))
                {
                    chromTimeRangeCache.Remove(compoundRow.CompoundID);
                }
            }
        }

        private static void UpdateChromRangeCache(ITargetCompoundRow compoundRow,
            IRange scanRange)
        {
            // A null row has no compound ID to key on, so nothing is cached for it.
            if (null != compoundRow)
            {
                // The cache stores the width of the extraction window, End minus Start, in the
                // range's time unit. The position of the window is not stored.
                double seconds = scanRange.End - scanRange.Start;
                lock (chromTimeRangeCache)
                {
                    // replace in cache if key exists, else add to cache
                    if (chromTimeRangeCache.ContainsKey(compoundRow.CompoundID))
                    {
                        chromTimeRangeCache[compoundRow.CompoundID] = seconds;
                    }
                    else
                    {
                        chromTimeRangeCache.Add(compoundRow.CompoundID, seconds);
                    }
                }
            }
        }

        /// <summary>
        /// Close all Data Access objects in the saved cache.
        /// </summary>
        public static void CloseAllSamples()
        {
            lock (daCache)
            {
                foreach (MSDataAccess da in daCache.Values)
                {
                    // Each object's own lock is taken inside the cache lock. CloseSampleData takes
                    // them in the same order.
                    lock (da.lockObj)
                    {
                        ((IDisposable)da.dataAccess).Dispose();
                        da.isOpen = false;
                    }
                }
                daCache.Clear();
            }
            // Cached widths are cleared with the readers, so later extractions start from method
            // ranges again.
            ClearChromRangeCache();

            // A forced collection follows, so the memory check sees the freed readers.
            GC.Collect();

        }

        /// <summary>
        /// This maps compound ID to the extraction window width that was last needed to get enough
        /// points. It is shared by all samples and cleared when all samples are closed.
        /// </summary>
        static private Dictionary<short, double> chromTimeRangeCache = new Dictionary<short, double>();
        #endregion

        /// <summary>
        /// This per-instance lock serialises reads on one data file.
        /// </summary>
        private object lockObj = new object();
        private short batchId = -1;
        private short sampleId = -1;

        private MSDataAccess(IQuantDataSet dataSet, short batchId, short sampleId, string sampleDataPath)
        {
            ts.Enter("Constructor", CatInfo);

            this.dataSet = dataSet;
            this.batchId = batchId;
            this.sampleId = sampleId;
            this.chromatographyType = ChromatographyType.Unknown;
            IBatchRow sampleRow = dataSet.FindBatchRow(batchId, sampleId);
            // A sample is accepted only if its batch row exists, a path is given, and the path
            // ends with the row's data file name when one is recorded. This check is
            // culture-sensitive.
            if ((null == sampleRow) ||
                (null == sampleDataPath) ||
                (!sampleRow.IsDataFileNameNull() && !sampleDataPath.EndsWith(sampleRow.DataFileName, StringComparison.CurrentCulture)))
            {
                Trace.WriteLineIf(ts.TraceError, "Sample not found; data path = " + sampleDataPath, CatError);
                throw new ApplicationException(Properties.Resources.SampleNotFound + sampleDataPath);
            }

            // TOF data with feature detection turned on uses the feature reader and loads band
            // info from the sample. Only this path sets band info, which all QRAI steps depend on.
            accurateMass = ArcherUtil.IsTofData(sampleDataPath);
            useFeatureData = UseFeatureDataAccess(dataSet);
            if (accurateMass && useFeatureData)
            {
                dataAccess = TofFeatureDataAccess.GetInstance(sampleDataPath, dataSet.NumberFormat);
                isIndexedData = true;
                _bbi = QRAI_BandInfo.Read(sampleDataPath);
            }
            else if (UseQuantDataAccess(sampleDataPath, sampleRow))
            {
                dataAccess = new QuantDataAccess(dataSet.NumberFormat);
            }
            else if (UseIndexedDataAccess(sampleDataPath, sampleRow, accurateMass))
            {
                dataAccess = new IndexedDataAccess(sampleDataPath, accurateMass, dataSet.NumberFormat);
                isIndexedData = true;
            }
            else
            {
                dataAccess = new DataAccess();
            }
            try
            {
                OpenSampleDataImpl(sampleDataPath);
            }
            catch (Exception e)
            {
                // Only a non-feature indexed reader falls back to a plain reader. Failures of
                // other readers are rethrown as is.
                if (isIndexedData && !useFeatureData)
                {
                    Trace.WriteLineIf(ts.TraceError, "Indexed Data Access failed to open data path = " + sampleDataPath + ": " + e.Message, CatError);
                    RetryWithArcher(sampleDataPath);
                }
                else
                {
                    // "throw e" resets the stack trace to this line.
                    throw e;
                }
            }

            ts.Finish("Constructor", CatInfo);
        }

        private void RetryWithArcher(string sampleDataPath)
        {
            // The indexed flag is cleared before reopening, so segment caching and parameter types
            // follow the plain reader path.
            isIndexedData = false;
            dataAccess = new DataAccess();
            OpenSampleDataImpl(sampleDataPath);
        }

        private static bool UseFeatureDataAccess(IQuantDataSet dataSet)
        {
            object featureDetection = dataSet.BatchProperties["FeatureDetection"];
            // The property must be a boxed bool when present. Any other type makes the cast throw.
            return featureDetection != null && (bool)featureDetection;
        }

        private bool UseQuantDataAccess(string sampleDataPath, IBatchRow sampleRow)
        {
            // change to true for old Archer data access
            if (sUseOldDataAccess)
            {
                return false;
            }
            // if this is origin data, and Quant data access is not turn off, use quant data access.
            bool useQuantDataAccess = true;
            Trace.WriteLineIf(ts.TraceInfo, "Instrument Type = " +
                                (sampleRow.IsInstrumentTypeNull() ? "null" : sampleRow.InstrumentType), CatInfo);
            Trace.WriteLineIf(ts.TraceInfo, "useQuantDataAccess = " + useQuantDataAccess.ToString(), CatInfo);

            return useQuantDataAccess;
        }

        private void TraceBreakEvenPoint(int numChromatograms, long profileSize, double breakEvenPoint)
        {
            StringBuilder sb = new StringBuilder(256);
            sb.Append("NumChromatograms = ");
            sb.Append(numChromatograms);
            sb.Append(", ProfileSize = ");
            sb.Append(profileSize);
            sb.Append(", BreakEvenPoint = ");
            sb.Append(breakEvenPoint);
            System.Diagnostics.Trace.WriteLine(sb.ToString(), CatInfo);
        }

        private bool UseIndexedDataAccess(string sampleDataPath, IBatchRow sampleRow, bool tof)
        {
            bool useIndexedDataAccess = false;
            if (sUseIndexedDataAccess)
            {
                if (IndexedDataAccess.GotIndexedData(sampleDataPath, tof))
                {
                    useIndexedDataAccess = true;
                    // Requesting profile data turns indexed access off even when indexed files
                    // exist.
                    if (UseProfileData(sampleRow))
                    {
                        useIndexedDataAccess = false;
                    }
                }
            }
            return useIndexedDataAccess;
        }
        public static bool UseProfileData(IBatchRow sampleRow)
        {
            object useProfileData = sampleRow.QuantDataSet.BatchProperties["UseProfileData"];
            if (useProfileData != null && (bool)useProfileData == true)
            {
                return true;
            }
            return false;
        }
        private bool OpenSampleDataImpl(string sampleDataPath)
        {
            lock (lockObj)
            {
                try
                {
                    // Time segments are cached only after a successful open, indexed from this
                    // reader, otherwise from the path. A false open leaves isOpen false without
                    // throwing.
                    bool open = dataAccess.OpenDataFile(sampleDataPath);
                    if (open)
                    {
                        if (isIndexedData)
                        {
                            PeakUtil.CacheTimeSegments(GetTimeSegmentRanges());
                        }
                        else
                        {
                            PeakUtil.CacheTimeSegments(sampleDataPath);
                        }
                        isOpen = true;
                        this.lastAccessTime = DateTime.Now;
                    }
                    return open;
                }
                catch (Exception e)
                {
                    Trace.WriteLineIf(ts.TraceError, "Data access failed for data path = " + sampleDataPath + "; " + e.Message, CatError);
                    // Every open failure is rethrown as an ApplicationException carrying the path
                    // and message.
                    throw new ApplicationException(String.Format(CultureInfo.CurrentUICulture, Properties.Resources.DataAccessFailed, sampleDataPath, e.Message));
                }
            }
        }
        #region Public Methods and Properties

        public IQuantDataSet DataSet
        {
            get
            {
                return dataSet;
            }
        }

        public short BatchID
        {
            get
            {
                return batchId;
            }
        }

        public short SampleID
        {
            get
            {
                return sampleId;
            }
        }

        public ChromatographyType ChromatographyType
        {
            get
            {
                // The chromatography type is looked up once and then kept. An Unknown result is
                // looked up again on each call.
                if (this.chromatographyType == ChromatographyType.Unknown)
                {
                    chromatographyType = GetChromatographyType();
                }
                return chromatographyType;
            }
        }

        public IDataAccess CoreDataAccess
        {
            get { return dataAccess; }
        }

        protected object LockObject
        {
            get { return lockObj; }
        }

        public string SampleDataPath
        {
            get
            {
                lock (lockObj)
                {
                    return dataAccess.DataFileName;
                }
            }
        }

        public bool IsOpen
        {
            get { return isOpen; }
        }

        public bool IsIndexedData
        {
            get { return isIndexedData; }
        }

        public bool IsAccurateMass
        {
            get { return accurateMass; }
        }

        public DateTime LastAccessTime
        {
            get { return lastAccessTime; }
        }

        public IBDAFileInformation FileInformation
        {
            get { return dataAccess.FileInformation; }
        }

        /// <summary>
        /// Closes the sample data and removes this data access object from the cache.
        /// </summary>
        public void CloseSampleData()
        {
            lock (daCache)
            lock (lockObj)
            {
                // Closing removes the path's cache entry first, then closes the file. The key is
                // the current file name, so it must match the path used at open.
                if (this.IsOpen && dataAccess != null)
                {
                    if (daCache.Count > 0)
                    {
                        string key = GetDAKey(this.SampleDataPath, this.batchId, this.sampleId);
                        lock (daCache)
                        {
                            if (daCache.ContainsKey(key))
                            {
                                daCache.Remove(key);
                            }
                        }
                    }
                    dataAccess.CloseDataFile();
                    isOpen = false;
                }
            }
        }

        /// <summary>
        /// Get the Total Ion Current (TIC) chromatogram for the specified compound
        /// </summary>
        /// <param name="compoundRow">The specified target compound row in the Quant DataSet</param>
        /// <returns>the Total Ion Current or null</returns>
        public IChromatogram GetCompoundTIC(ITargetCompoundRow compoundRow)
        {
            MinMaxRange timeRange = ParamSetBuilder.GetRetentionTimeRange(compoundRow);
            MSScanType scanType = Enums.ToMSScanType(Enums.ParseScanType(compoundRow.ScanType));
            return GetTotalSignalChromatogram(MSScanTypeToMsLevel(scanType), scanType, timeRange.Min, timeRange.Max, MS_SIGNAL);
        }

        /// <summary>
        /// Given an MSScanType, determine the corresponding MSLevel
        /// </summary>
        /// <param name="scanType">The MSScanType to convert to MSLevel</param>
        /// <returns>The MSLevel corresponding to the given MSScanType</returns>
        private static MSLevel MSScanTypeToMsLevel(MSScanType scanType)
        {
            // A scan type whose bits all lie within AllMS maps to MS, one within AllMSN maps to
            // MSMS, and a mix of both maps to All.
            if ((scanType & MSScanType.AllMS) == scanType)
            {
                return MSLevel.MS;
            }
            if ((scanType & MSScanType.AllMSN) == scanType)
            {
                return MSLevel.MSMS;
            }
            return MSLevel.All;
        }

        /// <summary>
        /// Get the Total Ion Current (TIC) chromatogram of the whole data file.
        /// </summary>
        /// <returns>The Total Ion Current Chromatogram</returns>
        public IChromatogram GetTIC()
        {
            // 0 to Double.MaxValue requests the whole run.
            return GetTotalSignalChromatogram(0, Double.MaxValue, MS_SIGNAL);
        }

        /// <summary>
        /// Get the Total Ion Current (TIC) chromatogram for the specified time range
        /// </summary>
        /// <param name="rtMin">start time of the time range in minutes</param>
        /// <param name="rtMax">end time of the time range in minutes</param>
        /// <returns>the Total Ion Current or null</returns>
        public IChromatogram GetTIC(double rtMin, double rtMax)
        {
            return GetTotalSignalChromatogram(rtMin, rtMax, MS_SIGNAL);
        }

        /// <summary>
        /// Get the Total Ion Current (TIC) chromatogram for the specified time range
        /// </summary>
        /// <param name="rtMin">start time of the time range in minutes; if either bound is not given, the whole time range is used</param>
        /// <param name="rtMax">end time of the time range in minutes; if either bound is not given, the whole time range is used</param>
        /// <returns>the Total Ion Current or null</returns>
        public IChromatogram GetTIC(MSLevel msLevel, MSScanType scanType, double? rtMin, double? rtMax)
        {
            // Both bounds must be present. A single bound is ignored and the full run is read.
            if (rtMin.HasValue && rtMax.HasValue)
            {
                return GetTotalSignalChromatogram(msLevel, scanType, rtMin.Value, rtMax.Value, MS_SIGNAL);
            }
            else
            {
                return GetTotalSignalChromatogram(msLevel, scanType, 0, Double.MaxValue, MS_SIGNAL);
            }
        }
        /// <summary>
        /// Gets the Total Signal Chromatogram in the specified RT range for the specified signal.
        /// </summary>
        /// <param name="rtMin">The start of the RT range</param>
        /// <param name="rtMax">The end of the RT range</param>
        /// <param name="signal">The signal to sum</param>
        /// <returns>The Total Signal Chromatogram.</returns>
        public IChromatogram GetTotalSignalChromatogram(double rtMin, double rtMax, Signal signal)
        {
            IPSetExtractChrom param = GetPSetForTIC(MSLevel.All, MSScanType.All, rtMin, rtMax, signal);
            lock (lockObj)
            {
                return GetChromatogramImpl(param);
            }
        }

        /// <summary>
        /// Gets the Total Ion Current Chromatogram in the specified RT range for the specified scan type
        /// and MS level.
        /// </summary>
        /// <param name="msLevel">The Ms level.</param>
        /// <param name="scanType">Type of the scan.</param>
        /// <param name="rtMin">The minimum bound of the RT range.</param>
        /// <param name="rtMax">The maximum bound of the RT range.</param>
        /// <returns>The TIC (or BPC) matching the specified parameters.</returns>
        public IChromatogram GetTotalSignalChromatogram(MSLevel msLevel, MSScanType scanType, double rtMin, double rtMax, Signal signal)
        {
            IPSetExtractChrom param = GetPSetForTIC(msLevel, scanType, rtMin, rtMax, signal);
            lock (lockObj)
            {
                return GetChromatogramImpl(param);
            }
        }

        /// <summary>
        /// Gets the full-spectrum spectrum in the specified RT range.
        /// </summary>
        /// <param name="rtStart">The start of the range (time).</param>
        /// <param name="rtEnd">The end of the range (time).</param>
        /// <returns>The spectrum.</returns>
        public ISpectrum GetSpectrum(double rtStart, double rtEnd)
        {
            // A new spectrum request is built on each call.
            IPSetExtractSpectrum param = new PSetExtractSpectrum();
            param.MSLevelFilter = MSLevel.All;
            // use MSScanType.All to extract all MS scans because scan type can't be guarenteed by enhanced data analysis method
            param.MSScanTypeFilter = MSScanType.All;
            param.IonPolarityFilter = IonPolarity.Mixed;
            IRange scanRange = ParamSetBuilder.CreateRTRange(rtStart, rtEnd);
            RangeCollection scanRanges = new RangeCollection();
            scanRanges.DataUnit = scanRange.DataUnit;
            scanRanges.DataValueType = scanRange.DataValueType;
            scanRanges.Add(scanRange);
            param.ScanRange = scanRanges;

            // use the full mass range
            param.MassRange = ParamSetBuilder.CreateMZRange(0, Double.MaxValue);
            return GetSpectrumImpl(param);
        }

        /// <summary>
        /// Gets the time ranges of all the individual acquisition segments.
        /// For continuous (and certain specific multi-segment) acquisitions,
        /// the returned collection will have only one item, corresponding
        /// the single acquisition segment.
        /// </summary>
        /// <returns></returns>
        public RangeCollection GetTimeSegmentRanges()
        {
            try
            {
                return dataAccess.GetTimeSegmentRanges();
            }
            catch (Exception)
            {
                // assume non-segmented data
                return new RangeCollection();
            }
        }

        /// <summary>
        /// Gets the EXTREME start and end times of the sample (if multi-segment, this is start and end times of first and last segment) 
        /// </summary>
        /// <returns>Start and end time of sample</returns>
        public IRange GetChromatographicRange()
        {
            // This depends on GetTimeSegmentRanges, so segment read failures reach the utility as
            // an empty collection.
            return ArcherUtil.GetFullChromatographicRange(this.GetTimeSegmentRanges());
        }

        /// <summary>
        /// Get the chromatogram for the specified compound
        /// </summary>
        /// <param name="compoundId">The ID for the compound row in the Quantitation DataSet</param>
        /// <returns>the chromatogram matching the criteria or null</returns>
        public IChromatogram GetCompoundChromatogram(short compoundId)
        {
            ITargetCompoundRow compoundRow = this.GetTargetCompoundRow(compoundId);

            return GetCompoundChromatogram(compoundRow);
        }

        /// <summary>
        /// Get the chromatogram for the specified compound in the retention time range
        /// </summary>
        /// <param name="compoundId">The ID for the compound row in the Quantitation DataSet</param>
        /// <param name="rtStart">start time of the time range in minutes</param>
        /// <param name="rtEnd">end time of the time range in minutes</param>
        /// <returns>the chromatogram matching the criteria or null</returns>
        public IChromatogram GetCompoundChromatogram(short compoundId, double rtStart, double rtEnd)
        {
            ITargetCompoundRow compoundRow = this.GetTargetCompoundRow(compoundId);

            return GetCompoundChromatogram(compoundRow, rtStart, rtEnd, true);
        }

        /// <summary>
        /// Get the chromatogram for the specified compound row
        /// </summary>
        /// <param name="compoundRow">The specified target compound row in the Quant DataSet</param>
        /// <returns>the chromatogram matching the criteria or null</returns>
        public IChromatogram GetCompoundChromatogram(ITargetCompoundRow compoundRow)
        {
            return GetCompoundChromatogram(compoundRow, true);
        }

        /// <summary>
        /// Get the chromatogram for the specified compound row
        /// </summary>
        /// <param name="compoundRow">The specified target compound row in the Quant DataSet</param>
        /// <returns>the chromatogram matching the criteria or null</returns>
        public IChromatogram GetCompoundChromatogram(ITargetCompoundRow compoundRow, bool needTitle)
        {
            IChromatogram compoundChrom = null;
            try
            {
                // An MS signal with m/z exactly 0 is taken as a TIC request, so no EIC is built.
                if (!compoundRow.IsSignalTypeNull() &&
                    MS_SIGNAL.ToString() == compoundRow.SignalType &&
                    !compoundRow.IsMZNull() &&
                    0 == compoundRow.MZ)
                {
                    // get TIC instead of EIC
                    compoundChrom = this.GetCompoundTIC(compoundRow);
                }
                else
                {
                    IPSetExtractChrom paramSet = ParamSetBuilderFactory.
                        GetInstance(compoundRow).GetTargetCompoundChromatogramParameters(
                            compoundRow, this.isIndexedData);
                    SetQuantSpecificParameters(paramSet, compoundRow, needTitle);
                    SetRequestedSignal(paramSet, compoundRow);
                    // Apply QRAI information to chrom extraction if it is tof ms data and the QRAI binary exists.
                    this.ApplyQRAI(compoundRow, paramSet);

                    compoundChrom = GetOptimizedChrom(compoundRow, paramSet);
                }
            }
            catch (Exception e)
            {
                String compoundName = compoundRow.GetCompoundName();
                Trace.WriteLineIf(ts.TraceError, "Failed to get compound chromatogram for " + compoundName + ": " + e.Message);
                throw new ApplicationException(
                    String.Format(CultureInfo.CurrentUICulture, Properties.Resources.CantGetCompoundChrom, compoundName, e.Message), e);
            }

            return compoundChrom;
        }
        /// <summary>
        /// Gets a compound chromatogram for a compound row in a specific rt range.
        /// </summary>
        /// <param name="compoundRow">The compound row.</param>
        /// <param name="rtStart">The start rt.</param>
        /// <param name="rtEnd">The end rt.</param>
        /// <param name="needTitle">if set to <c>true</c> [need title].</param>
        /// <returns>The compound chromatogram.</returns>
        public IChromatogram GetCompoundChromatogram(ITargetCompoundRow compoundRow, double rtStart, double rtEnd, bool needTitle)
        {
            IChromatogram compoundChrom = null;
            try
            {
                {
                    IPSetExtractChrom paramSet = ParamSetBuilderFactory.
                        GetInstance(compoundRow).GetTargetCompoundChromatogramParameters(
                            compoundRow, this.isIndexedData);
                    SetQuantSpecificParameters(paramSet, compoundRow, needTitle);
                    SetRequestedSignal(paramSet, compoundRow);
                    // The explicit time range replaces the scan range from the builder, before
                    // QRAI is applied.
                    paramSet.ScanRange = ParamSetBuilder.CreateRTRange(rtStart, rtEnd);
                    this.ApplyQRAI(compoundRow, paramSet);

                    compoundChrom = GetOptimizedChrom(compoundRow, paramSet);
                }
            }
            catch (Exception e)
            {
                string compoundName = compoundRow.GetCompoundName();
                Trace.WriteLineIf(ts.TraceError, "Failed to get compound chromatogram for " + compoundName + ": " + e.Message);
                throw new ApplicationException(
                    string.Format(CultureInfo.CurrentUICulture, Properties.Resources.CantGetCompoundChrom, compoundName, e.Message), e);
            }

            return compoundChrom;
        }

        /// <summary>
        /// Get the chromatogram for the specified qualifier
        /// </summary>
        /// <param name="compoundId">The ID for the char row in the Quantitation DataSet</param>
        /// <param name="qualifierId">The ID for qualifier in the Quantitation DataSet</param>
        /// <returns>the chromatogram matching the criteria or null</returns>
        public IChromatogram GetQualifierChromatogram(short compoundId, short qualifierId)
        {
            // Get the qualifier row
            ITargetQualifierRow qualifierRow = this.GetTargetQualifierRow(compoundId, qualifierId);

            return GetQualifierChromatogram(qualifierRow);
        }

        /// <summary>
        /// Get the chromatogram for the specified qualifier in the retention time range
        /// </summary>
        /// <param name="compoundId">The ID for the char row in the Quantitation DataSet</param>
        /// <param name="qualifierId">The ID for qualifier in the Quantitation DataSet</param>
        /// <param name="rtStart">start time of the time range in minutes</param>
        /// <param name="rtEnd">end time of the time range in minutes</param>
        /// <returns>the chromatogram matching the criteria or null</returns>
        public IChromatogram GetQualifierChromatogram(short compoundId, short qualifierId, double rtStart, double rtEnd)
        {
            // Get the qualifier row
            ITargetQualifierRow qualifierRow = this.GetTargetQualifierRow(compoundId, qualifierId);

            return GetQualifierChromatogram(qualifierRow, rtStart, rtEnd, true);
        }

        /// <summary>
        /// Get the chromatogram for the specified qualifier row
        /// </summary>
        /// <param name="qualifierRow">The specified qualifier row in the Quantitation DataSet</param>
        /// <returns>the chromatogram matching the criteria or null</returns>
        public IChromatogram GetQualifierChromatogram(ITargetQualifierRow qualifierRow)
        {
            return GetQualifierChromatogram(qualifierRow, true);
        }

        /// <summary>
        /// Get the chromatogram for the specified qualifier row
        /// </summary>
        /// <param name="qualifierRow">The specified qualifier row in the Quantitation DataSet</param>
        /// <returns>the chromatogram matching the criteria or null</returns>
        public IChromatogram GetQualifierChromatogram(ITargetQualifierRow qualifierRow, bool needTitle)
        {
            IChromatogram qualifierChrom = null;

            ITargetCompoundRow compoundRow = qualifierRow.GetTargetCompoundRowParent();
            try
            {
                {
                    IPSetExtractChrom paramSet =
                        ParamSetBuilderFactory.GetInstance(qualifierRow).
                        GetTargetQualifierChromatogramParameters(qualifierRow, this.isIndexedData);
                    SetQuantSpecificParameters(paramSet, compoundRow, needTitle);
                    SetRequestedSignal(paramSet, compoundRow);
                    this.ApplyQRAI(qualifierRow, paramSet);

                    qualifierChrom = GetOptimizedChrom(compoundRow, paramSet);
                }
            }
            catch (Exception e)
            {
                string compoundName = compoundRow.GetCompoundName();
                Trace.WriteLineIf(ts.TraceError, "Failed to get qualifier chromatogram for " + compoundName + ": " + e.Message);
                throw new ApplicationException(
                    String.Format(CultureInfo.CurrentUICulture, Properties.Resources.CantGetQualifierChrom, compoundName, e.Message));
            }

            return qualifierChrom;
        }

        /// <summary>
        /// Get the chromatogram for the specified qualifier row
        /// </summary>
        /// <param name="qualifierRow">The specified qualifier row in the Quantitation DataSet</param>
        /// <returns>the chromatogram matching the criteria or null</returns>
        public IChromatogram GetQualifierChromatogram(ITargetQualifierRow qualifierRow, double rtStart, double rtEnd, bool needTitle)
        {
            IChromatogram qualifierChrom = null;

            ITargetCompoundRow compoundRow = qualifierRow.GetTargetCompoundRowParent();
            try
            {
                {
                    IPSetExtractChrom paramSet =
                        ParamSetBuilderFactory.GetInstance(qualifierRow).
                        GetTargetQualifierChromatogramParameters(qualifierRow, this.isIndexedData);
                    SetQuantSpecificParameters(paramSet, compoundRow, needTitle);
                    SetRequestedSignal(paramSet, compoundRow);
                    // No QRAI band is applied on this qualifier path, unlike the overload without
                    // a time range.
                    paramSet.ScanRange = ParamSetBuilder.CreateRTRange(rtStart, rtEnd);

                    qualifierChrom = GetOptimizedChrom(compoundRow, paramSet);
                }
            }
            catch (Exception e)
            {
                string compoundName = compoundRow.GetCompoundName();
                Trace.WriteLineIf(ts.TraceError, "Failed to get qualifier chromatogram for " + compoundName + ": " + e.Message);
                throw new ApplicationException(
                    string.Format(CultureInfo.CurrentUICulture, Properties.Resources.CantGetQualifierChrom, compoundName, e.Message));
            }

            return qualifierChrom;
        }

        /// <summary>
        /// Get the area correction chromatogram for the specified compound row
        /// </summary>
        /// <param name="compoundRow">The specified target compound row in the Quant DataSet</param>
        /// <returns>the chromatogram matching the criteria or null</returns>
        public IChromatogram GetAreaCorrectionChromatogram(ITargetCompoundRow compoundRow)
        {
            IChromatogram areaCorrectionChrom = null;
            try
            {
                IPSetExtractChrom paramSet = ParamSetBuilderFactory.
                        GetInstance(compoundRow).GetAreaCorrectionChromatogramParameters(compoundRow, this.isIndexedData);
                SetQuantSpecificParameters(paramSet, compoundRow, false);

                areaCorrectionChrom = GetOptimizedChrom(compoundRow, paramSet);
            }
            catch (Exception e)
            {
                string compoundName = compoundRow.GetCompoundName();
                Trace.WriteLineIf(ts.TraceError, "Failed to get area correction chromatogram for " + compoundName + ": " + e.Message);
                throw new ApplicationException(
                    string.Format(CultureInfo.CurrentUICulture, Properties.Resources.CantGetAreaCorrectionChrom, compoundName, e.Message));
            }

            return areaCorrectionChrom;
        }

        /// <summary>
        /// Get the spectrum for the specified compound
        /// </summary>
        /// <param name="compoundId">The ID for the compound row in the Quantitation DataSet</param>
        /// <param name="needTitle"></param>
        /// <returns>the spectrum matching the criteria or null</returns>
        public ISpectrum GetCompoundSpectrum(short compoundId, bool needTitle)
        {
            ITargetCompoundRow compoundRow = this.GetTargetCompoundRow(compoundId);

            return GetCompoundSpectrum(compoundRow, needTitle);
        }

        /// <summary>
        /// Get the spectrum for the specified compound
        /// </summary>
        /// <param name="compoundRow">The specified target compound row in the Quant DataSet</param>
        /// <param name="needTitle"></param>
        /// <returns>the spectrum matching the criteria or null</returns>
        public ISpectrum GetCompoundSpectrum(ITargetCompoundRow compoundRow, bool needTitle)
        {
            ISpectrum compoundSpectrum = null;
            try
            {
                IPSetExtractSpectrum paramSet = ParamSetBuilderFactory.
                    GetInstance(compoundRow).GetTargetCompoundSpectrumParameters(
                        compoundRow, this.isIndexedData);

                if (accurateMass && _bbi != null)
                {
                    ApplyQRAIMassRange(paramSet, compoundRow);
                }
                SetNeedTitle(paramSet, needTitle);
                SetNoiseThreshold(paramSet, compoundRow);

                AdjustSpectrumExtractionRange(paramSet, compoundRow);

                compoundSpectrum = GetSpectrum(paramSet, compoundRow);

            }
            catch (Exception e)
            {
                string compoundName = compoundRow.GetCompoundName();
                Trace.WriteLineIf(ts.TraceError, "Failed to get compound spectrum for " + compoundName + ": " + e.Message);
                throw new ApplicationException(
                    String.Format(CultureInfo.CurrentUICulture, Properties.Resources.CantGetCompoundSpectrum, compoundName, e.Message));
            }

            return compoundSpectrum;
        }

        /// <summary>
        /// Get the spectrum for the specified compound by the selected peak
        /// </summary>
        /// <param name="compoundId">The ID for the compound row in the Quantitation DataSet</param>
        /// <param name="selectedPeak">The selected peak whoes spectrum is queried</param>
        /// <returns>the spectrum matching the criterias or null</returns>
        /// 
        public ISpectrum GetCompoundSpectrum(short compoundId, IChromPeak selectedPeak, bool needTitle)
        {
            ITargetCompoundRow compoundRow = this.GetTargetCompoundRow(compoundId);

            return GetCompoundSpectrum(compoundRow, selectedPeak, needTitle);
        }

        public ISpectrum GetCompoundSpectrum(ITargetCompoundRow compoundRow, IChromPeak selectedPeak, bool needTitle)
        {
            ISpectrum compoundSpectrum = null;
            
            try
            {
                IPSetExtractSpectrum paramSet = ParamSetBuilderFactory.
                    GetInstance(compoundRow).GetTargetCompoundSpectrumParameters(
                        compoundRow, selectedPeak, this.isIndexedData);

                if (accurateMass && _bbi != null)
                {
                    ApplyQRAIMassRange(paramSet, compoundRow);
                }

                SetNeedTitle(paramSet, needTitle);
                SetNoiseThreshold(paramSet, compoundRow);

                AdjustSpectrumExtractionRange(paramSet, compoundRow);

                compoundSpectrum = GetSpectrum(paramSet, compoundRow);


            }
            catch (Exception e)
            {
                string compoundName = compoundRow.GetCompoundName();
                Trace.WriteLineIf(ts.TraceError, "Failed to get compound spectrum for " + compoundName + ": " + e.Message);
                throw new ApplicationException(
                    String.Format(CultureInfo.CurrentUICulture, Properties.Resources.CantGetCompoundSpectrum, compoundName, e.Message));
            }

            return compoundSpectrum;
        }

        /// <summary>
        /// Gets the compound spectrum averaged across the RT range.
        /// </summary>
        /// <param name="compoundId">The compound id.</param>
        /// <param name="saturationTrackingMzRanges">The saturation tracking mz ranges.</param>
        /// <param name="extractionMzRanges">The extraction mz ranges.</param>
        /// <param name="startRT">The start RT.</param>
        /// <param name="endRT">The end RT.</param>
        /// <returns>The compound spectrum.</returns>
        public ISpectrum GetCompoundSpectrum(short compoundId, List<DoubleRange> saturationTrackingMzRanges, List<DoubleRange> extractionMzRanges, double startRT, double endRT)
        {
            ITargetCompoundRow compoundRow = this.GetTargetCompoundRow(compoundId);
            return GetCompoundSpectrum(compoundRow, saturationTrackingMzRanges, extractionMzRanges, startRT, endRT);
        }

        /// <summary>
        /// Gets the compound spectrum averaged across the RT range.
        /// </summary>
        /// <param name="compoundId">The compound id.</param>
        /// <param name="saturationTrackingMzRanges">The saturation tracking mz ranges.</param>
        /// <param name="extractionMzRanges">The extraction mz ranges.</param>
        /// <param name="startRT">The start RT.</param>
        /// <param name="endRT">The end RT.</param>
        /// <param name="useSpectrumExtractionOverride">If true, apply spectrum extraction override settings, if any, to the extraction; if false, override settings have no effect.</param>
        /// <returns>The compound spectrum.</returns>
        public ISpectrum GetCompoundSpectrum(short compoundId,
            List<DoubleRange> saturationTrackingMzRanges, 
            List<DoubleRange> extractionMzRanges, 
            double startRT,
            double endRT,
            bool useSpectrumExtractionOverride)
        {
            ITargetCompoundRow compoundRow = this.GetTargetCompoundRow(compoundId);

            SpectrumExtractionOverride spectrumExtractionOverride = SpectrumExtractionOverride.None;

            if (useSpectrumExtractionOverride && !compoundRow.IsSpectrumExtractionOverrideNull())
            {
                try
                {
                    // A value that does not parse as an override falls back to None instead of
                    // failing the spectrum request.
                    spectrumExtractionOverride = (SpectrumExtractionOverride)Enum.Parse(typeof(SpectrumExtractionOverride), compoundRow.SpectrumExtractionOverride);
                }
                catch (Exception)
                {
                    spectrumExtractionOverride = SpectrumExtractionOverride.None;
                }
            }

            return GetCompoundSpectrum(compoundRow, saturationTrackingMzRanges, extractionMzRanges, startRT, endRT, spectrumExtractionOverride);
        }


        /// <summary>
        /// Gets the compound spectrum averaged across the RT range.
        /// </summary>
        /// <param name="compoundRow">The compound row.</param>
        /// <param name="saturationTrackingMzRanges">The saturation tracking mz ranges.</param>
        /// <param name="extractionMzRanges">The extraction mz ranges.</param>
        /// <param name="startRT">The start RT.</param>
        /// <param name="endRT">The end RT.</param>
        /// <returns>The compound spectrum.</returns>
        public ISpectrum GetCompoundSpectrum(ITargetCompoundRow compoundRow, List<DoubleRange> saturationTrackingMzRanges, List<DoubleRange> extractionMzRanges, double startRT, double endRT)
        {
            return GetCompoundSpectrum(compoundRow, saturationTrackingMzRanges, extractionMzRanges, startRT, endRT, true);
        }

        /// <summary>
        /// Gets the compound spectrum averaged across the RT range.
        /// </summary>
        /// <param name="compoundRow">The compound row.</param>
        /// <param name="saturationTrackingMzRanges">The saturation tracking mz ranges.</param>
        /// <param name="extractionMzRanges">The extraction mz ranges.</param>
        /// <param name="startRT">The start RT.</param>
        /// <param name="endRT">The end RT.</param>
        /// <param name="spectrumExtractionOverride">The spectrum extraction override that specifies whether the compoundRow's original extraction settings should be modified for this extraction.</param>
        /// <returns>The compound spectrum.</returns>
        public ISpectrum GetCompoundSpectrum(ITargetCompoundRow compoundRow, List<DoubleRange> saturationTrackingMzRanges, List<DoubleRange> extractionMzRanges, double startRT, double endRT, SpectrumExtractionOverride spectrumExtractionOverride)
        {
            return GetCompoundSpectrum(compoundRow, saturationTrackingMzRanges, extractionMzRanges, startRT, endRT, true, spectrumExtractionOverride);
        }

        /// <summary>
        /// Gets the compound spectrum averaged across the RT range.
        /// </summary>
        /// <param name="compoundRow">The compound row.</param>
        /// <param name="saturationTrackingMzRanges">The saturation tracking mz ranges.</param>
        /// <param name="extractionMzRanges">The extraction mz ranges.</param>
        /// <param name="startRT">The start RT.</param>
        /// <param name="endRT">The end RT.</param>
        /// <param name="needTitle">if set to <c>true</c> [need title].</param>
        /// <returns>The compound spectrum.</returns>
        public ISpectrum GetCompoundSpectrum(ITargetCompoundRow compoundRow, List<DoubleRange> saturationTrackingMzRanges, List<DoubleRange> extractionMzRanges, double startRT, double endRT, bool needTitle)
        {
            return GetCompoundSpectrum(compoundRow, saturationTrackingMzRanges, extractionMzRanges, startRT, endRT, needTitle, SpectrumExtractionOverride.None);
        }


        /// <summary>
        /// Gets the compound spectrum averaged across the RT range.
        /// </summary>
        /// <param name="compoundRow">The compound row.</param>
        /// <param name="saturationTrackingMzRanges">The saturation tracking mz ranges.</param>
        /// <param name="extractionMzRanges">The extraction mz ranges.</param>
        /// <param name="startRT">The start RT.</param>
        /// <param name="endRT">The end RT.</param>
        /// <param name="needTitle">if set to <c>true</c> [need title].</param>
        /// <param name="spectrumExtractionOverride">The spectrum extraction override that specifies whether the compoundRow's original extraction settings should be modified for this extraction.</param>
        /// <returns>The compound spectrum.</returns>
        public ISpectrum GetCompoundSpectrum(ITargetCompoundRow compoundRow, List<DoubleRange> saturationTrackingMzRanges, List<DoubleRange> extractionMzRanges, double startRT, double endRT, bool needTitle, SpectrumExtractionOverride spectrumExtractionOverride)
        {
            ISpectrum compoundSpectrum = null;
            
            try
            {
                IPSetExtractSpectrum paramSet = GetTargetCompoundSpectrumParameters(compoundRow, startRT, endRT, spectrumExtractionOverride);
                QuantPSetExtractSpectrum quantPSet = paramSet as QuantPSetExtractSpectrum;
                if (null != quantPSet)
                {
                    // The saturation threshold is applied only when scans are averaged, which is
                    // also the case when inclusion is unset.
                    if (compoundRow.IsSpectrumScanInclusionNull() || 
                        compoundRow.SpectrumScanInclusion == Enums.SpectrumScanInclusion_Average)
                    {
                        if (!compoundRow.IsSpectrumPercentSaturationThresholdNull())
                        {
                            // The row holds a percentage, while the parameter set takes a
                            // fraction. For example, 80 percent is stored as 0.8f.
                            quantPSet.SaturationThreshold = (float)compoundRow.SpectrumPercentSaturationThreshold / 100f;
                            quantPSet.SaturationTrackingMzRanges = saturationTrackingMzRanges;
                        }

                    }
                    if (!compoundRow.IsSpectrumBaselineThresholdNull())
                    {
                        quantPSet.NoiseThreshold = (float)compoundRow.SpectrumBaselineThreshold;
                    }

                    if (accurateMass && _bbi != null)
                    {
                        ApplyQRAIMassRange(paramSet, compoundRow);
                    }

                    if (needTitle)
                    {
                        quantPSet.NeedTitle = true;
                    }
                    else
                    {
                        quantPSet.NeedTitle = false;
                    }

                    SetMzRangesFilter(quantPSet, extractionMzRanges);
                }

                AdjustSpectrumExtractionRange(paramSet, compoundRow);

                compoundSpectrum = GetSpectrum(paramSet, compoundRow);

                // Empty spectra are retried with looser saturation settings. A spectrum is never
                // returned null from this path, because GetSpectrumImpl throws on no data, unless
                // the signal has no spectrum defined.
                if (0 == compoundSpectrum.Count &&
                     null != saturationTrackingMzRanges &&
                     0 != saturationTrackingMzRanges.Count &&
                     quantPSet != null)
                {
                    // Steps the saturation threshold up until a non-empty spectrum comes back or
                    // the threshold reaches 1.0. Below 0.5 it rises by 0.1 per pass, then it jumps
                    // to 0.75, then to 1.0. For example, 0.3 becomes 0.4, then 0.5, then 0.75,
                    // then 1.0, so there are at most a few extra reads. The loop only starts when
                    // saturation tracking ranges were supplied and the parameter set is a quant
                    // one.
                    while (0 == compoundSpectrum.Count && quantPSet.SaturationThreshold < 1.0f)
                    {
                        // The threshold is widened to double so the 0.1 steps and comparisons are
                        // done in double before being stored back as float.
                        double threshold = quantPSet.SaturationThreshold;
                        if (threshold < 0.5)
                            threshold += 0.1;
                        else if (threshold < 0.75)
                            threshold = 0.75;
                        else if (threshold < 1.0)
                            threshold = 1.0;
                        quantPSet.SaturationThreshold = (float)threshold;

                        compoundSpectrum = GetSpectrum(paramSet, compoundRow);
                    }
                }
            }
            catch (Exception e)
            {
                string compoundName = compoundRow.GetCompoundName();
                Trace.WriteLineIf(ts.TraceError, "Failed to get compound spectrum for " + compoundName + ": " + e.Message);
                throw new ApplicationException(
                    String.Format(CultureInfo.CurrentUICulture, Properties.Resources.CantGetAveragedPeakSpectrum, compoundName, e.Message));
            }

            return compoundSpectrum;
        }

        /// <summary>
        ///  Applies the QRAI mass range band. If a band contains the compound information (as determined by the band's 
        ///  item-timeSegment as a matching-criteria, compound mz as another matching criteria) 
        /// then apply the band's m/z range to the spectrum extraction. 
        /// </summary>
        /// <param name="paramSet">The spectrum PSet.</param>
        /// <param name="compoundRow">The compound row.</param>
        private void ApplyQRAIMassRange(IPSetExtractSpectrum paramSet, ITargetCompoundRow compoundRow)
        {
            // Same band lookup as for chromatograms, but here only the m/z-of-interest filter is
            // replaced. No time segment or m/z null checks are made before the lookup.
            bool useCE = !compoundRow.IsCollisionEnergyNull();
            QRAI_Band band = null;
            if (useCE)
            {
                band = _bbi.GetNearestContainingBand(compoundRow.TimeSegment, compoundRow.SelectedMZ, compoundRow.CollisionEnergy);
            }
            else
            {
                band = _bbi.GetNearestContainingBand(compoundRow.TimeSegment, compoundRow.SelectedMZ);
            }


            if (null != band)
            {
                RangeCollection mzRanges = new RangeCollection();

                IRange mzRange = ParamSetBuilder.CreateMZRange(band.MzRange.Min, band.MzRange.Max);

                mzRanges.DataUnit = mzRange.DataUnit;
                mzRanges.DataValueType = mzRange.DataValueType;
                mzRanges.Add(mzRange);

                paramSet.MzOfInterestFilter = mzRanges;
            }
        }

        private IPSetExtractSpectrum GetTargetCompoundSpectrumParameters(
            ITargetCompoundRow compoundRow, double startRT, double endRT,
            SpectrumExtractionOverride spectrumExtractionOverride)
        {
            // if spectrumExtractionOverride is DIAProduct, translates an MS2 extraction to an MS1 scan extraction
            // if spectrumExtractionOverride is FullScanForMs2, extracts the MS2 spectrum as a product ion spectrum

            // compoundRow is a shared one. We're modifying its values for a spectrum delivery and before we exit we set them back
            double origCompoundRowEIC = compoundRow.SelectedMZ;
            string origCompoundRowBaseScanType = compoundRow.ScanType;

            bool fsForMs2 = false;
            bool diatToFs = false;

            // An override passed by the caller takes effect only if the row itself also carries an
            // override value. Otherwise the row's own settings are used unchanged.
            if (!compoundRow.IsSpectrumExtractionOverrideNull() && spectrumExtractionOverride != SpectrumExtractionOverride.None)
            {
                switch (spectrumExtractionOverride)
                {
                    case SpectrumExtractionOverride.FullScanForMs2:
                        fsForMs2 = true;
                        break;
                    case SpectrumExtractionOverride.DIAProduct:
                        diatToFs = true;
                        break;
                    default:
                        break;
                }
            }

            if (fsForMs2)
            {
                // For the full-scan-for-MS2 override, the precursor m/z and a product ion scan
                // type are used for the extraction.
                compoundRow.SelectedMZ = compoundRow.MZ;
                compoundRow.ScanType = Enums.ScanType_ProductIon;
            }

            else if (diatToFs)
            {
                // The DIA override turns the extraction into an MS1 scan extraction. Only ScanType
                // has to be restored.
                compoundRow.ScanType = Enums.ScanType_Ms1Scan;
            }

            IPSetExtractSpectrum paramSet = ParamSetBuilderFactory.GetInstance(compoundRow).GetTargetCompoundSpectrumParameters(compoundRow, startRT, endRT, this.isIndexedData);


            if (fsForMs2)
            {
                compoundRow.SelectedMZ = origCompoundRowEIC;
                compoundRow.ScanType = origCompoundRowBaseScanType;
                return paramSet;
            }
            else if (diatToFs)
            {
                compoundRow.ScanType = origCompoundRowBaseScanType;
            }


            return paramSet;
        }

        private void SetMzRangesFilter(Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes.QuantPSetExtractSpectrum quantPSet, List<DoubleRange> mzRanges)
        {
            if (null != quantPSet)
            {
                quantPSet.MzRanges = mzRanges;
            }
        }
        /// <summary>
        /// Get the spectrum for the specified qualifier from the spectrum extracted for this qualifier's parent - the compound
        /// So this method is for the spectrum of continous data
        /// </summary>
        /// <param name="compoundId">The ID for the char row in the Quantitation DataSet</param>
        /// <param name="qualifierId">The ID for qualifier in the Quantitation DataSet</param>
        /// <returns>the spectrum matching the criteria or null</returns>
        public ISpectrum GetQualifierSpectrum(short compoundId, short qualifierId)
        {
            // Get the qualifier row
            ITargetQualifierRow qualifierRow = this.GetTargetQualifierRow(compoundId, qualifierId);

            return GetQualifierSpectrum(qualifierRow);
        }

        /// <summary>
        /// Get the spectrum for the specified qualifier from the spectrum extracted for this qualifier's parent - the compound
        /// So this method is for the spectrum of continous data
        /// </summary>
        /// <param name="qualifierRow">The specified qualifier row in the Quantitation DataSet</param>
        /// <returns>the spectrum matching the criteria or null</returns>
        public ISpectrum GetQualifierSpectrum(ITargetQualifierRow qualifierRow)
        {
            ISpectrum qSpectrum = null;
            try
            {
                IPSetExtractSpectrum paramSet = ParamSetBuilderFactory.
                    GetInstance(qualifierRow).GetTargetQualifierSpectrumParameters(
                        qualifierRow, this.isIndexedData);

                // The title flag is set only when band info applies. Without band info the
                // builder's title setting stays.
                if (accurateMass && _bbi != null)
                {
                    ApplyQRAIMassRange(paramSet, qualifierRow);
                    SetNeedTitle(paramSet, true);
                }
                ITargetCompoundRow compoundRow = qualifierRow.GetTargetCompoundRowParent();

                AdjustSpectrumExtractionRange(paramSet, compoundRow);

                qSpectrum = GetSpectrum(paramSet, compoundRow);
            }
            catch (Exception e)
            {
                // The parent is fetched again here because the earlier local is out of scope in
                // the handler.
                string compoundName = qualifierRow.GetTargetCompoundRowParent().GetCompoundName();
                Trace.WriteLineIf(ts.TraceError, "Failed to get qualifier spectrum for " + compoundName + ": " + e.Message);
                throw new ApplicationException(
                    String.Format(CultureInfo.CurrentUICulture, Properties.Resources.CantGetQualifierSpectrum, compoundName, e.Message));
            }

            return qSpectrum;
        }

        /// <summary>
        ///  Applies the QRAI mass range band. If a band contains the qualifier information (as determined by the band's 
        ///  item-timeSegment as a matching-criteria, qualifier mz as another matching criteria) 
        /// then apply the band's m/z range to the spectrum extraction. 
        /// </summary>
        /// <param name="paramSet">The spectrum PSet.</param>
        /// <param name="qualifierRow">The qualifier row.</param>
        private void ApplyQRAIMassRange(IPSetExtractSpectrum paramSet, ITargetQualifierRow qualifierRow)
        {
            ITargetCompoundRow compoundRow = qualifierRow.GetTargetCompoundRowParent();
            bool useCE = !qualifierRow.IsCollisionEnergyNull();
            QRAI_Band band = null;
            if (useCE)
            {
                band = _bbi.GetNearestContainingBand(compoundRow.TimeSegment, qualifierRow.SelectedMZ, qualifierRow.CollisionEnergy);
            }
            else
            {
                band = _bbi.GetNearestContainingBand(compoundRow.TimeSegment, qualifierRow.SelectedMZ);
            }
            if (null != band)
            {
                RangeCollection mzRanges = new RangeCollection();

                IRange mzRange = ParamSetBuilder.CreateMZRange(band.MzRange.Min, band.MzRange.Max);
                mzRanges.DataUnit = mzRange.DataUnit;
                mzRanges.DataValueType = mzRange.DataValueType;
                mzRanges.Add(mzRange);

                paramSet.MzOfInterestFilter = mzRanges;
            }
        }

        /// <summary>
        /// Get the spectra for the specified compound and all its qualifiers
        /// </summary>
        /// <param name="compoundId">The specified compound ID in the Quantitation DataSet</param>
        /// <param name="needTitle"></param>
        /// <returns>the array of spectra for the compound and its qualifiers or null</returns>
        public ISpectrum[] GetCompoundAndQualifierSpectrum(short compoundId, bool needTitle)
        {
            ITargetCompoundRow compoundRow = this.GetTargetCompoundRow(compoundId);

            return GetCompoundAndQualifierSpectrum(compoundRow, needTitle);
        }

        /// <summary>
        /// Get the spectra for the specified compound and all its qualifiers
        /// </summary>
        /// <param name="compoundRow">The specified target compound row in the Quanrt DataSet</param>
        /// <param name="needTitle"></param>
        /// <returns>the array of spectra for the compound and its qualifiers or null</returns>
        public ISpectrum[] GetCompoundAndQualifierSpectrum(ITargetCompoundRow compoundRow, bool needTitle)
        {
            List<ISpectrum> spectra = new List<ISpectrum>();

            try
            {
                IParamSetBuilder paramSetBuilder = ParamSetBuilderFactory.GetInstance(compoundRow);
                IPSetExtractSpectrum cParamSet =
                    paramSetBuilder.GetTargetCompoundSpectrumParameters(
                        compoundRow, this.isIndexedData);
                AdjustSpectrumExtractionRange(cParamSet, compoundRow);
                SetNeedTitle(cParamSet, needTitle);
                SetNoiseThreshold(cParamSet, compoundRow);

                // The compound spectrum always comes first in the returned array, followed by
                // qualifier spectra in row order.
                spectra.Add(GetSpectrum(cParamSet, compoundRow));

                foreach (ITargetQualifierRow qRow in compoundRow.GetQualifierRows())
                {
                    IPSetExtractSpectrum qParamSet = paramSetBuilder.GetTargetQualifierSpectrumParameters(
                        qRow, this.isIndexedData);
                    // Qualifier ranges are adjusted with the parent compound's triggered
                    // transitions, not the qualifier's own.
                    AdjustSpectrumExtractionRange(qParamSet, compoundRow);
                    SetNeedTitle(qParamSet, needTitle);
                    SetNoiseThreshold(qParamSet, compoundRow);

                    // A qualifier whose extraction would match the compound's is skipped, so the
                    // array may hold only the compound spectrum, and no duplicates.
                    if (!this.IsQualifierParamsSameAsTarget(cParamSet, qParamSet))
                    {
                        spectra.Add(GetSpectrum(qParamSet, compoundRow));
                    }
                }
            }
            catch (Exception e)
            {
                String compoundName = compoundRow.GetCompoundName();
                Trace.WriteLineIf(ts.TraceError, "Failed to get compound-qualifier spectra for " + compoundName + ": " + e.Message);
                throw new ApplicationException(
                    String.Format(CultureInfo.CurrentUICulture, Properties.Resources.CantGetCompoundSpectrum, compoundName, e.Message));
            }

            return spectra.ToArray();
        }

        /// <summary>
        /// Compares the compound PSet with the qualifier PSet (which may be null).  If they're
        /// the same, return True.  Otherwise, return False.
        /// </summary>
        /// <param name="compoundParamSet"></param>
        /// <param name="qualifierParamSet"></param>
        /// <returns>true if they're the same, false otherwise</returns>
        private bool IsQualifierParamsSameAsTarget(IPSetExtractSpectrum compoundParamSet, IPSetExtractSpectrum qualifierParamSet)
        {
            bool result = false;
            // MassRange and MzOfInterestFilter are dereferenced without null checks, so both
            // parameter sets must have them. Collision energy and fragmentor voltage count as
            // equal only when all four are null, or all four are present and pairwise equal. A
            // single missing value on one side makes the sets differ.
            if (compoundParamSet.MassRange.Equals(qualifierParamSet.MassRange) &&
                compoundParamSet.MzOfInterestFilter.Equals(qualifierParamSet.MzOfInterestFilter))
            {
                if ((null == compoundParamSet.CollisionEnergy &&
                     null == qualifierParamSet.CollisionEnergy &&
                     null == compoundParamSet.FragmentorVoltage &&
                     null == qualifierParamSet.FragmentorVoltage) ||
                   ((null != compoundParamSet.CollisionEnergy &&
                     null != qualifierParamSet.CollisionEnergy &&
                     compoundParamSet.CollisionEnergy.Equals(qualifierParamSet.CollisionEnergy) &&
                     null != compoundParamSet.FragmentorVoltage &&
                     null != qualifierParamSet.FragmentorVoltage &&
                     compoundParamSet.FragmentorVoltage.Equals(qualifierParamSet.FragmentorVoltage))))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Get the chromatogram matching the criteria provided
        /// </summary>
        /// <param name="rtStart">The start of the RT range</param>
        /// <param name="rtEnd">The end of the RT range</param>
        /// <param name="precursorIon">The precursor mass for the daughter scan (or to filter on)</param>
        /// <param name="productIons">An array of the daughter masses or the masses to filter on</param>
        /// <param name="ionPolarity">negative, positive or both scan modes</param>
        /// <param name="compoundRow">The specified target compound row in the Quant DataSet</param>
        /// <returns>the chromatogram matching the criteria or null</returns>
        public IChromatogram GetChromatogram(double rtStart, double rtEnd, double precursorIon, double[] productIons, IonPolarity ionPolarity, ITargetCompoundRow compoundRow)
        {
            IChromatogram chromatogram = null;
            try
            {
                IParamSetBuilder paramSetBuilder = null;
                // If there's only one production ion, and the production is equal to the precursor then this
                // is an EIC or MS chromatogram.
                bool isSingleProductionIonEIC = (1 == productIons.Length && productIons[0] == precursorIon);
                if (isSingleProductionIonEIC)
                {
                    paramSetBuilder = ParamSetBuilderFactory.GetInstance(CommonScanTypes.MS);
                }
                else
                {
                    paramSetBuilder = ParamSetBuilderFactory.GetInstance(CommonScanTypes.MSMS);
                }
                IPSetExtractChrom paramSet = paramSetBuilder.GetChromatogramParameters(
                        rtStart, rtEnd,
                        precursorIon, productIons, ionPolarity, compoundRow, this.isIndexedData);
				paramSet.MSScanTypeFilter = isSingleProductionIonEIC ? MSScanType.SelectedIon : MSScanType.MultipleReaction;
                
                chromatogram = GetChromatogramImpl(paramSet);
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, "Failed to get chromatogram for the specified range: " + e.Message);
                throw new ApplicationException(
                    String.Format(CultureInfo.CurrentUICulture, Properties.Resources.CantGetSpecifiedChrom, e.Message));
            }
            return chromatogram;
        }

        public IChromatogram GetChromatogram(double rtStart, double rtEnd, double precursorIon, double[] productIons, MSScanType scanMode, IonPolarity ionPolarity, ITargetCompoundRow compoundRow)
        {
            IChromatogram chromatogram = null;
            try
            {
                IParamSetBuilder paramSetBuilder = null;

                // the builder is chosen from the requested scan mode rather than from the product ions
                if (scanMode == MSScanType.SelectedIon)
                {
                    paramSetBuilder = ParamSetBuilderFactory.GetInstance(CommonScanTypes.MS);
                }
                else
                {
                    paramSetBuilder = ParamSetBuilderFactory.GetInstance(CommonScanTypes.MSMS);
                }
                IPSetExtractChrom paramSet = paramSetBuilder.GetChromatogramParameters(
                        rtStart, rtEnd,
                        precursorIon, productIons, ionPolarity, compoundRow, this.isIndexedData);

				paramSet.MSScanTypeFilter = (scanMode == MSScanType.SelectedIon) ? MSScanType.SelectedIon : MSScanType.MultipleReaction;

                chromatogram = GetChromatogramImpl(paramSet);
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, "Failed to get chromatogram for the specified range: " + e.Message);
                throw new ApplicationException(
                    String.Format(CultureInfo.CurrentUICulture, Properties.Resources.CantGetSpecifiedChrom, e.Message));
            }
            return chromatogram;
        }
        /// <summary>
        /// Gets the chromatogram matching the criteria provided.
        /// </summary>
        /// <param name="paramSet">The param set (DA request for extraction parameters).</param>
        /// <returns></returns>
        public IChromatogram GetChromatogram(IPSetExtractChrom paramSet)
        {
            IChromatogram chromatogram = null;
            try
            {
                // The band is applied before reading, so the caller's parameter set is changed in
                // place.
                this.ApplyQRAI(paramSet);
                chromatogram = GetChromatogramImpl(paramSet);
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, "Failed to get chromatogram for the specified pset: " + e.Message);
                throw new ApplicationException(
                    String.Format(CultureInfo.CurrentUICulture, Properties.Resources.CantGetChromForPSet, e.Message));
            }
            return chromatogram;
        }

        /// <summary>
        /// Gets the spectrum matching the criteria provided.
        /// </summary>
        /// <param name="paramSet">The param set (DA request for extraction parameters).</param>
        /// <returns></returns>
        public ISpectrum GetSpectrum(IPSetExtractSpectrum paramSet)
        {
            ISpectrum spectrum = null;
            try
            {
                spectrum = GetSpectrumImpl(paramSet);
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, "Failed to get spectrum for the specified pset: " + e.Message);
                throw new ApplicationException(
                    String.Format(CultureInfo.CurrentUICulture, Properties.Resources.CantGetSpectrumForPSet, e.Message));
            }
            return spectrum;
        }

        private ISpectrum GetSpectrum(IPSetExtractSpectrum paramSet, ITargetCompoundRow compoundRow)
        {
            string deviceName = this.SetRequestedSignal(paramSet, compoundRow);

            // for MRM and SIM extractions, pass the compound name along
            QuantPSetExtractSpectrum quantPSet = paramSet as QuantPSetExtractSpectrum;
            if (null != quantPSet)
            {
                // The compound name is passed along for MRM and SIM extractions only, and only
                // when configuration enables it.
                if (MSScanType.MultipleReaction == paramSet.MSScanTypeFilter ||
                    MSScanType.SelectedIon == paramSet.MSScanTypeFilter)
                {
                    if (DataAccessConfig.UseCompoundNamesForSpectrumExtraction)
                    {
                        quantPSet.CompoundName = compoundRow.CompoundName;
                    }
                }
            }

            // Only MS and DAD signals have spectra. Other signals return null without reading the
            // file.
            return IsSpectrumDefinedForSignal(deviceName) ? GetSpectrumImpl(paramSet) : null;
        }

        /// <summary>
        /// Queries the sample and returns the signals that have been acquired.
        /// </summary>
        /// <returns>The array of signal objects</returns>
        public Signal[] GetAcquiredSignals()
        {
            List<Signal> signals = new List<Signal>();
            IBDAFileInformation fileInfo = this.dataAccess.FileInformation;
            // MS is listed first whenever MS data is present, followed by non-MS device signals.
            if (fileInfo.IsMSDataPresent())
            {
                // TIC is always present for Ion Counts, so create Signal with default constructor
                signals.Add(MS_SIGNAL);
            }

            if (fileInfo.IsNonMSDataPresent())
            {
                if (this.isIndexedData)
                {
                    List<NonMSDataPoint> nonMSDataPoints = null;
                    IndexedDataAccess indexedDA = this.dataAccess as IndexedDataAccess;
                    if (null != indexedDA)
                    {
                        nonMSDataPoints = indexedDA.GetDeviceSignalInfo();
                    }
                    else
                    {
                        // Non-MS indexed data here is assumed to come from the feature reader when
                        // it is not an indexed reader.
                        nonMSDataPoints = (this.dataAccess as TofFeatureDataAccess).GetDeviceSignalInfo();
                    }
                    foreach (var nonMSDataPoint in nonMSDataPoints)
                    {
                        Signal signal = new Signal(nonMSDataPoint.DeviceName, nonMSDataPoint.OrdinalNumber, nonMSDataPoint.SignalName);
                        signals.Add(signal);
                    }
                }
                else
                {
                    this.GetSignalsFromArcherFileInfo(fileInfo, signals);
                }

            }
            return signals.ToArray();
        }

        private void GetSignalsFromArcherFileInfo(IBDAFileInformation fileInfo, List<Signal> signals)
        {
            foreach (DataRow deviceRow in fileInfo.GetDeviceTable(StoredDataType.InstrumentCurves).Rows)
            {
                DeviceType deviceType = (DeviceType)deviceRow["Type"];
                int deviceTypeValue = (int)deviceType;
                if ((deviceTypeValue >= 10 && deviceTypeValue <= 19) ||
                    deviceTypeValue == 43 || deviceTypeValue == 50 ||
                    (deviceTypeValue >= 97 && deviceTypeValue <= 99))
                {
                    // Name is used for the Signal, while DisplayName is the key into the signal
                    // table.
                    string deviceName = (string)deviceRow["Name"];
                    string archerDeviceName = (string)deviceRow["DisplayName"];
                    int ordinalNumber = (int)deviceRow["OrdinalNumber"];
                    foreach (DataRow signalRow in fileInfo.GetSignalTable(archerDeviceName, StoredDataType.InstrumentCurves).Rows)
                    {
                        string signalName = (string)signalRow["SignalName"];
                        Signal signal = new Signal(deviceName, ordinalNumber, signalName);
                        signals.Add(signal);	
                    }
                }
            }
        }

        public void DynamicBackgroundSubtract()
        {
            // Background subtraction runs only for indexed readers. The cast yields null for the
            // feature reader.
            if (isIndexedData)
            {
                IndexedDataAccess indexedDA = this.dataAccess as IndexedDataAccess;
                IFindPeaks findPeaksMS = new QuantFindPeaksMS();
                IFindPeaks findPeaksBPC = new TicIntegrator();
                if (null != indexedDA)
                {
                    indexedDA.SubtractBackground(findPeaksMS, findPeaksBPC);
                }
            }
        }
        #endregion

        #region Implementation Details

        /**************************************************************************
        ** Chromatogram optimization methods
        */
        private IChromatogram GetOptimizedChrom(ITargetCompoundRow compoundRow, IPSetExtractChrom paramSet)
        {
            // When the cached width has already been applied, the point-count check is skipped, so
            // a compound is widened from the cache or by measurement, never both in one call.
            bool rangeOptimized = OptimizeChromTimeRange(compoundRow, paramSet);
            IChromatogram chrom = GetChromatogramImpl(paramSet);
            if (!rangeOptimized)
            {
                // This may issue a second extraction over a wider window and record the new width
                // for the compound in the cache.
                chrom = EnsureChromHasEnoughPoints(compoundRow, paramSet, chrom);
            }
            // Smoothing runs last, on whichever chromatogram was finally kept.
            Smoothing.SmoothChromatogramIfNeeded(compoundRow, chrom);
            return chrom;
        }

        private void ApplyQRAI(ITargetCompoundRow compoundRow, IPSetExtractChrom paramSet)
        {
            if (!accurateMass || _bbi == null)
            {
                return;
            }


            // only applies to product ion extractions
            if (MSScanType.ProductIon != paramSet.MSScanTypeFilter)
            {
                return;
            }
            // The band lookup needs both the time segment and the selected m/z, so rows without
            // either are left as built.
            if (compoundRow.IsTimeSegmentNull() || compoundRow.IsSelectedMZNull())
            {
                return;
            }

            // find the matching time segment and selected mz with the desired chromatography
            bool useCE = !compoundRow.IsCollisionEnergyNull();
            QRAI_Band band = null;
            if (useCE)
            {
                band = _bbi.GetNearestContainingBand(compoundRow.TimeSegment, compoundRow.SelectedMZ, compoundRow.CollisionEnergy);
            }
            else
            {
                band = _bbi.GetNearestContainingBand(compoundRow.TimeSegment, compoundRow.SelectedMZ);
            }

            // if the band lookup was successfull apply the QRAI band info to the pSet
            if (null != band)
            {
                ApplyBandToChromExtraction(band, paramSet, useCE);
            }


        }

        private void ApplyQRAI(ITargetQualifierRow qualifierRow, IPSetExtractChrom paramSet)
        {
            if (!accurateMass || _bbi == null)
            {
                return;
            }

            // only applies to product ion extractions
            if (MSScanType.ProductIon != paramSet.MSScanTypeFilter)
            {
                return;
            }

            ITargetCompoundRow compoundRow = qualifierRow.GetTargetCompoundRowParent();
            // The guard checks the parent's MZ, but the lookup below uses the qualifier's
            // SelectedMZ and the parent's time segment.
            if (compoundRow.IsTimeSegmentNull() || compoundRow.IsMZNull())
            {
                return;
            }
            // find the matching time segment and selected mz with the desired chromatography
            bool useCE = !qualifierRow.IsCollisionEnergyNull();
            QRAI_Band band = null;
            if (useCE)
            {
                band = _bbi.GetNearestContainingBand(compoundRow.TimeSegment, qualifierRow.SelectedMZ, qualifierRow.CollisionEnergy);
            }
            else
            {
                band = _bbi.GetNearestContainingBand(compoundRow.TimeSegment, qualifierRow.SelectedMZ);
            }

            // if the band lookup was successfull apply the QRAI band info to the pSet
            if (null != band)
            {
                ApplyBandToChromExtraction(band, paramSet, useCE);
            }
        }

        private void ApplyQRAI(IPSetExtractChrom paramSet)
        {

            if (!accurateMass || _bbi == null)
            {
                return;
            }


            // only applies to product ion extractions
            if (MSScanType.ProductIon != paramSet.MSScanTypeFilter)
            {
                return;
            }

            // find the matching time segment and selected mz with the desired chromatography
            bool useCE = (null != paramSet.CollisionEnergy);
            QRAI_Band band = null;
            if (useCE)
            {
                // The time segment is fixed at 1 here because a bare parameter set carries no
                // compound row. The lookup uses the midpoint of the first m/z-of-interest range
                // and of the collision energy range. For example, m/z 100.0 to 100.2 gives 100.1.
                // The filter must hold at least one range.
                band = _bbi.GetNearestContainingBand(1, (paramSet.MzOfInterestFilter[0].Start + paramSet.MzOfInterestFilter[0].End) / 2,
                (paramSet.CollisionEnergy.Start + paramSet.CollisionEnergy.End) / 2);
            }
            else
            {
                band = _bbi.GetNearestContainingBand(1, (paramSet.MzOfInterestFilter[0].Start + paramSet.MzOfInterestFilter[0].End) / 2);
            }


            if (null != band)
            {
                ApplyBandToChromExtraction(band, paramSet, useCE);
            }
        }
        private void ApplyBandToChromExtraction(QRAI_Band band, IPSetExtractChrom paramSet, bool useCE)
        {
            RangeCollection mzRanges = new RangeCollection();

            IRange mzRange = ParamSetBuilder.CreateMZRange(band.MzRange.Min, band.MzRange.Max);
            mzRanges.DataUnit = mzRange.DataUnit;
            mzRanges.DataValueType = mzRange.DataValueType;
            mzRanges.Add(mzRange);

            // The m/z-of-interest filter is replaced by the band's full m/z range, not intersected
            // with it.
            paramSet.MzOfInterestFilter = mzRanges;

            if (useCE)
            {
                // The collision energy filter is set to a window of plus or minus 0.1 around the
                // band's value, so only scans at that energy match. For example, a band at 20
                // gives 19.9 to 20.1.
                paramSet.CollisionEnergy = new MinMaxRange(band.CollisionEnergy - 0.1, band.CollisionEnergy + 0.1);
            }
        }

        /// <summary>
        /// Likely need to widen time range of chrom extraction to pick up
        /// MS/MS scans derived from "precursor ion found in" types
        /// of minor peaks.
        /// In such cases there will be only one or a few MS/MS scans,
        /// close together in time. Widen the extraction so that there are
        /// more data points for the integrator.
        /// </summary>
        private bool OptimizeChromTimeRange(ITargetCompoundRow compoundRow, IPSetExtractChrom paramSet)
        {
            bool rangeOptimized = false;
            if (null != compoundRow && chromTimeRangeCache.ContainsKey(compoundRow.CompoundID))
            {
                double seconds = chromTimeRangeCache[compoundRow.CompoundID];
                double initialWindow = paramSet.ScanRange.End - paramSet.ScanRange.Start;
                // This widens only when the cached window, recorded after an earlier widening for
                // this compound, is larger than the one requested now. The ratio is then cached
                // width over current width. For example, 0.6 over 0.2 gives 3.
                if (initialWindow < seconds)
                {
                    WidenChromTimeRange(paramSet, seconds / initialWindow);
                    rangeOptimized = true;
                }
            }

            return rangeOptimized;
        }

        /// <summary>
        /// Default time range of chrom extraction is tricky for some small
        /// compounds where there is only one MS/MS scan near the RT;
        /// the MS/MS scan is missed and the integrator considers the chrom
        /// to be "empty". Fix by widening the time range around RT, which
        /// will pick up more MS/MS scans and hence allow a good peak to be
        /// detected at the specified RT.
        /// </summary>
        /// <param name="chrom"></param>
        private IChromatogram EnsureChromHasEnoughPoints(ITargetCompoundRow compoundRow,
            IPSetExtractChrom paramSet, IChromatogram chrom)
        {
            IChromatogram newChrom = chrom;
            if (NeedWiderChromRange(compoundRow, chrom))
            {
                WidenChromTimeRange(paramSet, chrom);

                try
                {
                    newChrom = GetChromatogramImpl(paramSet);
                    // The width is cached only after the wider extraction succeeds. Later requests
                    // for this compound then start wide through OptimizeChromTimeRange.
                    UpdateChromRangeCache(compoundRow, paramSet.ScanRange);
                }
                catch (Exception)
                {
                    Trace.WriteLineIf(ts.TraceError, "Failed to extract chrom with wider range: " +
                        paramSet.ScanRange.Start + ", " + paramSet.ScanRange.End, CatError);
                    // If the wider read fails, the original chromatogram is kept, so the caller
                    // still gets data. The widened scan range stays on the parameter set.
                    newChrom = chrom;
                }
            }
            return newChrom;
        }

        private bool NeedWiderChromRange(ITargetCompoundRow compoundRow, IChromatogram chrom)
        {
            bool wider = false;
            // A null compound row is held to the MS/MS minimum. Rows with no integrator, or one
            // that is neither MS nor MS/MS, are never widened.
            if (null == compoundRow ||
                (!compoundRow.IsIntegratorNull() &&
                 Enums.IsMsMsIntegrator(compoundRow.Integrator)))
            {
                // Count is compared with a short configuration minimum, so a chromatogram with
                // exactly the minimum number of points is enough.
                wider = chrom.Count < sMinDataCountForMsMsIntegrator;
            }
            else if (!compoundRow.IsIntegratorNull() && Enums.IsMsIntegrator(compoundRow.Integrator))
            {
                wider = chrom.Count < sMinDataCountForMsIntegrator;
            }
            return wider;
        }

        private void WidenChromTimeRange(IPSetExtractChrom paramSet, IChromatogram chrom)
        {
            // The ratio of the MS/MS minimum point count to the points actually returned is the
            // factor by which the time window is widened. For example, a minimum of 10 with 4
            // points returned widens the window 2.5 times. This is called only after
            // NeedWiderChromRange found too few points, and a zero count is taken as one point.
            double ratio = (double)sMinDataCountForMsMsIntegrator / Math.Max(chrom.Count, 1);
            WidenChromTimeRange(paramSet, ratio);
        }

        /// <summary>
        /// Widen the chrom time range by the given ratio, within the
        /// chromatographic range of the sample.
        /// </summary>
        /// <param name="paramSet"></param>
        /// <param name="ratio"></param>
        private void WidenChromTimeRange(IPSetExtractChrom paramSet, double ratio)
        {
            // Skip if it isn't a real widening
            if (ratio <= 1.0d)
            {
                return;
            }

            IRange originalRange = paramSet.ScanRange;
            double span = originalRange.End - originalRange.Start;
            // Half of the extra width goes on each side, so the window stays centred before
            // clamping. For example, a span of 0.2 min with ratio 3 gives an increment of (0.6 -
            // 0.2) / 2 = 0.2, so 1.0 to 1.2 becomes 0.8 to 1.4.
            double increment = (span * ratio - span) / 2d;
            double newStart = originalRange.Start - increment;
            double newEnd = originalRange.End + increment;

            // available chromatographic range
            IRange chromatographicRange = this.GetChromatographicRange();
            // The window is shifted instead of trimmed, so its widened span is kept. Only one end
            // is corrected. A window wider than the whole run can still end up outside the start
            // after a shift down.
            if (newEnd > chromatographicRange.End)
            {
                // too wide at high end of RT; shift down to fit within available range
                double shift = newEnd - chromatographicRange.End;
                newEnd -= shift;
                newStart -= shift;
            }
            else if (newStart < chromatographicRange.Start)
            {
                // too wide at low end of RT; shift up to fit within available range
                double shift = chromatographicRange.Start - newStart;
                newEnd += shift;
                newStart += shift;
            }

            paramSet.ScanRange = ParamSetBuilder.CreateRTRange(newStart, newEnd);
        }


        private ChromatographyType GetChromatographyType()
        {
            return ArcherUtil.GetChromatographyType(this.SampleDataPath);
        }

        private void SetRequestedSignal(IPSetExtractChrom paramSet, ITargetCompoundRow compoundRow)
        {
            // MS or unset signal types keep the MS extraction from the builder.
            if (!compoundRow.IsSignalTypeNull() &&
                "MS" != compoundRow.SignalType)
            {
                SetRequestedSignal(paramSet, new Signal(compoundRow));
                if ("DAD" == compoundRow.SignalType &&
                    !compoundRow.IsWavelengthExtractionRangeHighNull() &&
                    !compoundRow.IsWavelengthExtractionRangeLowNull())
                {
                    // Forcing DAD to use Range to extract chromatograms
                    // until Archer extraction issue gets resolved
                    if (compoundRow.IsSignalNameNull() ||
                        compoundRow.IsSignalInstanceNull())
                    {
                        paramSet.ChromatogramType = ChromType.ExtractedWavelength;
                        paramSet.SignalWavelength = 
                            ParamSetBuilder.CreateWavelengthRange(
                                compoundRow.WavelengthExtractionRangeLow,
                                compoundRow.WavelengthExtractionRangeHigh);
                        if (!compoundRow.IsWavelengthReferenceRangeHighNull() &&
                            !compoundRow.IsWavelengthReferenceRangeLowNull())
                        {
                            paramSet.ReferenceWavelength = ParamSetBuilder.
                                CreateWavelengthRange(
                                    compoundRow.WavelengthReferenceRangeLow,
                                    compoundRow.WavelengthReferenceRangeHigh);
                        }
                    }
                }

            }
        }

        private void SetRequestedSignal(IPSetExtractChrom paramSet, Signal signal)
        {
            if (!signal.IsMS)
            {
                paramSet.ChromatogramType = ChromType.Signal;
                // File information is only passed to non-indexed readers.
                if (!this.isIndexedData)
                {
                    paramSet.FileInformation = this.dataAccess.FileInformation;
                }
                paramSet.OrdinalNumber = signal.OrdinalNumber;
                paramSet.DeviceName = signal.DeviceName;
                // An empty signal name means the first channel of the device. Indexed data takes
                // the first name it reports, or keeps "A" if it reports none. Archer data takes
                // the first row of the device's signal table.
                if (String.Empty != signal.SignalName)
                {
                    paramSet.SignalName = signal.SignalName;
                }
                else
                {
                    paramSet.SignalName = "A";  // first channel of MWD = "A"
                    if (this.dataAccess is IndexedDataAccess)
                    {
                        List<string> signalNames = (this.dataAccess as IndexedDataAccess).GetSignals(signal.DeviceName);
                        if (signalNames.Count > 0)
                        {
                            paramSet.SignalName = signalNames[0];
                        }
                        return;
                    }

                    IBDAFileInformation fileInfo = this.dataAccess.FileInformation;
                    foreach (DataRow deviceRow in fileInfo.GetDeviceTable(StoredDataType.InstrumentCurves).Rows)
                    {
                        String deviceName = (String)deviceRow["Name"];
                        if (deviceName == signal.DeviceName)
                        {
                            DataTable signalTable = fileInfo.GetSignalTable(signal.GetDeviceNameOrdinalNumberString(), StoredDataType.InstrumentCurves);
                            if (signalTable.Rows.Count > 0)
                            {
                                paramSet.SignalName = (String)signalTable.Rows[0]["SignalName"];
                            }
                            else
                            {
                                // A device present with no signal rows cannot yield a channel, so
                                // the extraction fails here. A device name not found at all leaves
                                // "A".
                                throw new ArgumentException();
                            }
                            break;
                        }
                    }


                }
            }
        }

        private string SetRequestedSignal(IPSetExtractSpectrum paramSet, ITargetCompoundRow compoundRow)
        {
            // The default is MS when the row has no signal type, so callers treat it as a mass
            // spectrum.
            string deviceName = "MS";
            if (!compoundRow.IsSignalTypeNull() &&
                "MS" != compoundRow.SignalType)
            {
                Signal signal = new Signal(compoundRow);
                SetRequestedSignal(paramSet, signal);
                deviceName = signal.DeviceName;
            }
            return deviceName;
        }

        private void SetRequestedSignal(IPSetExtractSpectrum paramSet, Signal signal)
        {
            // for spectrum, currently MS and DAD are supported, so here "MS" device name is not possible
            // Archer QuantDataAccess has some limitation for spectrum, it can not accept devicename for
            // UVVIS. So let's set uv device name and specType for DAD.
            if (signal.DeviceName == "DAD")
            {
                paramSet.UVDeviceName = signal.DeviceName;
                paramSet.OrdinalNumber = signal.OrdinalNumber;
                paramSet.SpectrumType = SpecType.UVSpectrum;
            }
        }

        private bool IsSpectrumDefinedForSignal(string signalType)
        {
            return signalType == "MS" || signalType == "DAD";
        }

        private void SetQuantSpecificParameters(IPSetExtractChrom paramSet, ITargetCompoundRow compoundRow, bool needTitle)
        {
            // Quant-specific fields exist only on the indexed parameter type. For other readers
            // the parameter set is left untouched.
            if (this.isIndexedData)
            {
                QuantPSetExtractChrom quantParams = paramSet as QuantPSetExtractChrom;
                if (!needTitle)
                {
                    quantParams.NeedTitle = false;
                }
                else
                {
                    quantParams.NeedTitle = true;
                    // Smoothing is flagged only when a title is requested and the row's smoothing
                    // type is set and not None.
                    quantParams.Smoothing = !compoundRow.IsSmoothingNull() &&
                        compoundRow.Smoothing != Enums.SmoothingType_None;
                }
                quantParams.CompoundName = compoundRow.CompoundName;
                quantParams.IntegratorName = compoundRow.Integrator;
                quantParams.NoiseType = compoundRow.NoiseAlgorithmType;
                if (!compoundRow.IsNoiseStandardDeviationMultiplierNull())
                {
                    quantParams.NoiseMultiplier = compoundRow.NoiseStandardDeviationMultiplier;
                }
            }
        }

        private void SetNeedTitle(IPSetExtractSpectrum paramSet, bool needTitle)
        {
            // The cast requires indexed data to produce quant spectrum parameter sets. Other
            // readers skip it.
            if (this.isIndexedData)
            {
                ((QuantPSetExtractSpectrum)paramSet).NeedTitle = needTitle;
            }
        }

        private void SetNoiseThreshold(IPSetExtractSpectrum paramSet, ITargetCompoundRow compoundRow)
        {
            if (this.isIndexedData)
            {
                ((QuantPSetExtractSpectrum)paramSet).NoiseThreshold =
                    compoundRow.IsSpectrumBaselineThresholdNull() ? 0.0f : (float)compoundRow.SpectrumBaselineThreshold;
            }
        }

        /// <summary>
        /// Gets the pSet to query the TIC according to whether the batch has been acquired
        /// by an Archer device or an MS Device.
        /// </summary>
        /// <param name="msLevel">The MSLevel</param>
        /// <param name="scanType">The scan type</param>
        /// <param name="rtMin">start RT of the requested range</param>
        /// <param name="rtMax">end RT of the requested range</param>
        /// <param name="signal"></param>
        /// <returns></returns>
        private IPSetExtractChrom GetPSetForTIC(MSLevel msLevel, MSScanType scanType, double rtMin, double rtMax, Signal signal)
        {
            // Indexed data gets a fresh quant parameter set. Other readers get a fresh plain one.
            IPSetExtractChrom param = null;
            if (isIndexedData)
            {
                param = new QuantPSetExtractChrom();
            }
            else if (signal.IsMS)
            {
                param = new PSetExtractChrom();
            }
            else
            {
                param = new PSetExtractChrom();
            }

            if (signal.IsMS)
            {
                param.ChromatogramType = ChromType.TotalIon;
            }
            else
            {
                param.ChromatogramType = ChromType.Signal;
            }

            // Use the requested range
            param.DoCycleSum = true;
            IRange scanRange = new MinMaxRange(rtMin, rtMax);
            scanRange.DataUnit = DataUnit.Minutes;
            scanRange.DataValueType = DataValueType.AcqTime;
            param.ScanRange = scanRange;
            param.MSLevelFilter = msLevel;
            param.MSScanTypeFilter = scanType;

            SetRequestedSignal(param, signal);

            // this filter seems to work for both TOF and Single Quad signals
            if (signal.IsMS && dataAccess.FileInformation.MSScanFileInformation != null)
            {
                param.IonPolarityFilter = dataAccess.FileInformation.MSScanFileInformation.IonPolarity;
            }

            return param;
        }

        private IChromatogram GetChromatogramImpl(IPSetExtractChrom paramSet)
        {
            lock (lockObj)
            {
                // Exactly one chromatogram is requested, and only element 0 is returned.
                paramSet.SingleChromatogram = true;
                IChromatogram[] chromatogram = dataAccess.ReadChromatogram(paramSet);
                // An empty result is turned into an exception, so callers never see null from
                // here.
                if ((null == chromatogram) || (0 == chromatogram.Length))
                {
                    Trace.WriteLineIf(ts.TraceError, "No chromatogram by Data Access", CatError);
                    throw new ApplicationException(Properties.Resources.NoChromatogram);
                }

                return chromatogram[0];
            }
        }

        private ISpectrum GetSpectrumImpl(IPSetExtractSpectrum request)
        {
            lock (lockObj)
            {
                ISpectrum[] spectra = dataAccess.ReadSpectrum(request);

                // Only the first spectrum is returned, and none at all throws.
                if ((null == spectra) || (0 == spectra.Length))
                {
                    Trace.WriteLineIf(ts.TraceError, "No spectrum by Data Access", CatError);
                    throw new ApplicationException(Properties.Resources.NoSpectrum);
                }
                return spectra[0];
            }
        }

        private void AdjustSpectrumExtractionRange(IPSetExtractSpectrum pSet, ITargetCompoundRow compoundRow)
        {
            // Adjust the range to extract ONLY when triggered transitions exist
            if (!compoundRow.IsTriggeredTransitionsNull())
            {
                // Only the first scan range is read. After adjustment the collection is replaced
                // by that single narrowed range, so any further ranges are dropped.
                IRange scanRange = pSet.ScanRange[0] as MinMaxRange;

                IRange range = GetRangeOfTriggeredData(compoundRow, scanRange.Start, scanRange.End);
                // The new range copies unit and value type from the original, so the data access
                // reads it in the same time units.
                range.DataUnit = ((MinMaxRange)scanRange).DataUnit;
                range.DataValueType = ((MinMaxRange)scanRange).DataValueType; ;
                pSet.ScanRange.Clear();
                pSet.ScanRange.Add(range);
            }
        }

        private MinMaxRange GetRangeOfTriggeredData(ITargetCompoundRow compoundRow, double rtStart, double rtEnd)
        {
            double start = rtStart;
            double end = rtEnd;
            List<Transition> triggeredTransitions = TriggeredTransitions.ParseTriggeredTransitions(compoundRow.TriggeredTransitions);
            ParamSetBuilder builder = ParamSetBuilderFactory.GetInstance(compoundRow) as ParamSetBuilder;

            foreach (Transition trans in triggeredTransitions)
            {
                IPSetExtractChrom pSet = builder.GetTMRMChromatogramParameters(compoundRow,
                    rtStart, rtEnd, trans, this.isIndexedData);
                IChromatogram chrom = GetChromatogram(pSet);
                // An empty transition chromatogram leaves the range unchanged. If every intensity
                // is zero, both loops fall through and the requested bounds are kept.
                if (chrom.Count > 0)
                {
                    IFXStore chromXY = chrom.XYStore;

                    // get the start RT value
                    double c_start = rtStart;
                    for (int i = 0; i < chrom.Count; i++)
                    {
                        if (chromXY.GetY(i) > 0)
                        {
                            // The start moves back one point before the first non-zero intensity,
                            // so the rising edge is kept. At index 0 there is no earlier point, so
                            // that point itself is used.
                            c_start = i > 0 ? chromXY.GetX(i - 1) : chromXY.GetX(i); ;
                            break;
                        }
                    }
                    // Across all triggered transitions the range only narrows. The result is the
                    // intersection of each transition's non-zero span with the requested range.
                    start = Math.Max(start, c_start);

                    // get the end RT value
                    double c_end = rtEnd;
                    for (int i = chrom.Count - 1; i >= 0; i--)
                    {
                        if (chromXY.GetY(i) > 0)
                        {
                            // The end moves forward one point after the last non-zero intensity,
                            // or stays at the last point when that is the final index.
                            c_end = i < chrom.Count - 1 ? chromXY.GetX(i + 1) : chromXY.GetX(i);
                            break;
                        }
                    }
                    end = Math.Min(end, c_end);
                }
            }
            // If the transitions' spans do not overlap, start can end up greater than end.
            return new MinMaxRange(start, end);
        }



        private ITargetCompoundRow GetTargetCompoundRow(short compoundId)
        {
            return dataSet.FindTargetCompoundRow(batchId, sampleId, compoundId);
        }

        private ITargetQualifierRow GetTargetQualifierRow(short compoundId, short qualifierId)
        {
            return dataSet.FindTargetQualifierRow(batchId, sampleId, compoundId, qualifierId);
        }
        #endregion  // Implementation Details

        private static string GetDAKey(string sampleDataPath, int batchId, int sampleId)
        {
            // The cache key is the data path alone. Batch and sample IDs do not change it, so one
            // reader is shared per path.
            return sampleDataPath;
        }

    }
}
