/*
 * Turns chromatogram data read from an acquisition file into filled chromatogram objects, each
 * with a description, data units, time segments, processing history and device-delay adjustment.
 * ReadChromatogram is the entry point: it normalizes the request's scan range and delay, asks the
 * base data access for raw chromatogram data, and builds one object per returned item through
 * CreateFillChromatogramObject. That method chooses the object type with CreateChromObject, then
 * fills the description and spectral/MS details, and converts the result to application units.
 * Acquisition metadata, the cached time-segment collection and the current delay state are shared
 * fields, and Close resets all of them. The delay fields must be set, by UpdateCurrentMSDelay or
 * ConvertToStdUnitsAndZeroDelay, before objects are built.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using Agilent.MassSpectrometry.DataAnalysis.DataAccess;
using Agilent.MassSpectrometry.DataAnalysis.Database;

using CGC = Agilent.MassSpectrometry.DataAnalysis.CGC;
using BUF = Agilent.MassSpectrometry.DataAnalysis.DataAccess.BDADbgUtilityFunctions;
using Agilent.MassSpectrometry.DataAnalysis.DataAccess.SharedUtils;
using Agilent.MassSpectrometry.UnitManagement;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Holds references lent by the owning data access object and adds per-file state that Close
    /// resets. Cleanup drops the borrowed references.
    /// </summary>
    class ChromatogramInfo : DisposableBase
    {
        
        /// <summary>
        /// Owning data access object, used for its event sink, cancel flag and progress
        /// notifications; set to null in Cleanup.
        /// </summary>
        private DataAccess.DataAccess m_ParentRef;

        
        /// <summary>
        /// Low-level reader that supplies raw chromatogram data, the data file name and
        /// time-segment ranges.
        /// </summary>
        private IBDADataAccess m_BaseDataAccessRef;

        
        /// <summary>
        /// Converts between default and application units and supplies device delays and precision
        /// settings.
        /// </summary>
        private UnitConverterMgr m_UnitConverterMgrRef;

        
        /// <summary>
        /// Acquisition metadata attached to every chromatogram built here; set through
        /// AcquisitionMetaData and cleared by Close.
        /// </summary>
        private IAcqMetaData m_AcqMetaDataRef;

        
        /// <summary>
        /// Time segments in application units, read and converted on first use by an MS
        /// chromatogram and then reused until Close clears them.
        /// </summary>
        private RangeCollection m_TimeSegColl;

        
        /// <summary>
        /// Delay, in minutes, last fetched from the unit converter; applied to built chromatograms
        /// only when m_bDelayUsed is true.
        /// </summary>
        private double m_CurrentDelay;

        
        /// <summary>
        /// Whether the unit converter reported that a delay applies; it gates both the scan-range
        /// shift and AdjustToDelay.
        /// </summary>
        private Boolean m_bDelayUsed;

        
        /// <summary>
        /// Event sink taken from the parent at construction, used to set up progress tracking.
        /// </summary>
        private BDAEventSink m_BDAEventSinkRef;

        

        /// <summary>
        /// The parent must be non-null because its event sink is read here; the other references
        /// are stored as given.
        /// </summary>
        public ChromatogramInfo(DataAccess.DataAccess parent, IBDADataAccess baseDataAccess, UnitConverterMgr unitConverterMgrRef)
        {
            m_ParentRef = parent;
            m_BDAEventSinkRef = m_ParentRef.BDAEventSink;
            m_BaseDataAccessRef = baseDataAccess;
            m_UnitConverterMgrRef = unitConverterMgrRef;
        }

        
        /// <summary>
        /// Resets per-file state first, then drops the borrowed references before base cleanup. Any
        /// failure is traced and rethrown.
        /// </summary>
        protected override void Cleanup()
        {
            try
            {
                Close();

                m_ParentRef = null;
                m_BaseDataAccessRef = null;
                m_UnitConverterMgrRef = null;

                base.Cleanup();
            }
            catch ( Exception ex )
            {
                BUF.DumpTrace(ex);
                throw;
            }
        }

        
        /// <summary>
        /// Clears per-file state only. The object stays usable, and the time segments are read
        /// again on the next MS chromatogram.
        /// </summary>
        public void Close()
        {
            m_AcqMetaDataRef = null;
            m_TimeSegColl = null;
            m_CurrentDelay = 0.0;
            m_bDelayUsed = false;
        }

        
        /// <summary>
        /// Builds one chromatogram from one raw data item: type selection, data units, X/Y arrays,
        /// description, MS details, processing history, unit conversion and delay shift, in that
        /// order. Unit conversion runs after the history is recorded, and the delay shift runs
        /// last, on values already in application units. For ICP data the shared ion-abundance unit
        /// may be changed while the object is built, and the finally block puts it back.
        /// </summary>
        private IChromatogram CreateFillChromatogramObject(IPSetExtractChrom paramSet, IBDAChromData chromData, IPSetExcludeMass excludeParamSet)
        {
            Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);
            IChromatogram chromObjectRef = null;
            bool isICPDataFile = false;

            // The unit parameter set is shared with the converter, so the original abundance unit
            // is saved here and restored in finally.
            IPSetUnits psetDataUnits = m_UnitConverterMgrRef.PSetDataUnits;

            DataUnit prevIonUnit = psetDataUnits.IonAbundanceUnitType;

            bool bakYValueInCounts;
            ChromType chromType;
            IBDAChromFilter paramChromFilter;
            ChromSubType chromSubType;
            BDAChromData baseChromData;
            MSOverallScanRecordInfo overallScanRecInfo;
            IChromDescription newChromDescRef;
            Boolean suppressNegativeYValues;
            FXDataBase cgramObj;
            IDataUnits newDataUnits;
            DataUnit chromXUnit= default(DataUnit);
            DataValueType chromXType= default(DataValueType);
            String chromYDescLbl = default(String);

            try
            {
                bakYValueInCounts = false;
                chromType = 0;

                // The parameter set must be a PSetExtractChromLw, or this cast throws; both
                // callers wrap their filters in one.
                paramChromFilter = ((PSetExtractChromLw)paramSet).BDAChromFilter;

                bakYValueInCounts = paramChromFilter.YValueInCounts;

                chromType = paramChromFilter.ChromatogramType;
                
				chromSubType = 0;
                chromSubType = paramChromFilter.ChromatogramSubType;

                baseChromData = chromData as BDAChromData;
                // This cast assumes chromData is a BDAChromData; a null here would fail on this
                // line.
                overallScanRecInfo = baseChromData.MSOverallScanRecordInformation;


                // Override the P/Set params only if it is ICP data
                isICPDataFile = baseChromData.IsICPData;

                /// Only if it is MassHunter ICP-MS data and counts flag is false,
                /// we need to override. Otherwise the IUnitsAndPrecision data will be incorrect
                if (isICPDataFile && !bakYValueInCounts)
                {
                    // Forces counts as the abundance unit for the rest of this build, so the units
                    // and precision data match ICP raw values.
                    psetDataUnits.IonAbundanceUnitType = DataUnit.Counts;
                }

                newChromDescRef = null;
                chromObjectRef = CreateChromObject(isICPDataFile, chromType,
                                                                           out newChromDescRef, out suppressNegativeYValues);

                cgramObj = chromObjectRef as FXDataBase;

                // Add IDataUnits to new Chromatogram object
                // Defaults for data units set in Chromatogram Constructor
                newDataUnits = new DataUnits();
                // Defaults of minutes and double, replaced only when the data reports both a known
                // X unit and a known X type.
                newDataUnits.XUnit = DataUnit.Minutes;
                newDataUnits.XValueType = DataValueType.Double;

                baseChromData.GetXAxisInfo(ref chromXUnit, ref chromXType);
                if (chromXUnit != DataUnit.Unknown && chromXType != DataValueType.Unknown)
                {
                    newDataUnits.XUnit = chromXUnit;
                    newDataUnits.XValueType = chromXType;
                }

                // The same two locals are reused to receive the Y unit and type, together with the
                // Y label.
                baseChromData.GetYAxisInfo(ref chromXUnit, ref chromXType, ref chromYDescLbl);
                newDataUnits.YUnit = chromXUnit;
                newDataUnits.YValueType = chromXType;
                chromObjectRef.DataUnits = newDataUnits;
                cgramObj.SubYValueLabel = chromYDescLbl;

                // Create request ChromObj and fill data unit info ///////////

                // Create ChromatogramDataStore and Fill arrays
                IFXArrayStore tempArrayStore = chromObjectRef.XYStore as IFXArrayStore;

                double[] xArray = chromData.XArray;
                float[] yArray = chromData.YArray;
                // Empty arrays are passed for non-ICP data, so FillRawDataInfo always gets
                // non-null auxiliary arrays.
                float[] accTimeArray = new float[0];
                float[] aggGainCorrectArray = new float[0];
                IonDetectorMode[] detectorModeArray = new IonDetectorMode[0];

                if (isICPDataFile)
                {
                    XSpecificData xdata = baseChromData.XSpecificData;
                    // When ICP data has no XSpecificData, the auxiliary arrays stay empty; when it
                    // exists, both arrays are required.
                    if (xdata != null)
                    {
                        accTimeArray = xdata.AccumulationTimeArrayInfo;
                        if(accTimeArray == null)
                        {
                            throw new ArgumentNullException(Resources.Accumulation_Time_Array);
                        }
                        detectorModeArray = xdata.DetectorModeArrayInfo;
                        if(detectorModeArray == null)
                        {
                            throw new ArgumentNullException(Resources.Detector_Mode_Array);
                        }
                    }
                }

                // Copies the X/Y values and, for ICP data, the accumulation-time and detector-mode
                // arrays into the chromatogram's XY store.
                DataObjectsUtility.FillRawDataInfo(isICPDataFile, ref tempArrayStore,
                            xArray, yArray, accTimeArray, aggGainCorrectArray, detectorModeArray);

                cgramObj.AcquisitionMetaData = m_AcqMetaDataRef;

                int totalDataPoints = 0;

                // A null X array gives a zero point count, which later counts as an empty
                // chromatogram in the MS description fill.
                if (xArray != null)
                {
                    totalDataPoints = xArray.Length;
                }

                Boolean isSpectrumBasedChrom = BaseUtilities.IsSpectrumBasedChromType(chromData.ChromatogramType);
                // Spectrum-based chromatograms are marked as sampled by time, and all other types
                // as regularly sampled.
                if (isSpectrumBasedChrom)
                {
                    chromObjectRef.XYStore.XSamplingType = XSamplingType.ByTime;
                }
                else
                {
                    chromObjectRef.XYStore.XSamplingType = XSamplingType.Regular;
                }

                // The limits are sized to the number of data points, so capacity and count both
                // match the X array length.
                chromObjectRef.Limits.Capacity = totalDataPoints;
                chromObjectRef.Limits.Count = totalDataPoints;

                DrawingMode newMode = DrawingMode.Points;
                chromObjectRef.DefaultDrawingMode = newMode;
                // True for ICP and MS chromatograms, false for non-MS and spectral ones, as
                // decided in CreateChromObject.
                chromObjectRef.DefaultSuppressNegativeYValues = suppressNegativeYValues;

                // Set up ChromDescription
                FillChromatogramDescription(chromData, ref newChromDescRef);

                newChromDescRef.ChromSubType = chromSubType;
                // set the MSInformation
                FillSpectralChromInformation(paramSet, chromData, totalDataPoints,
                    overallScanRecInfo,
                    ref chromObjectRef, ref newChromDescRef);

                // Create and fill Processing history info
                IPSetExtractChrom newParamSet = paramSet;

                // The label joins the type name and the word directly, so a type named X gives
                // "Extract XChromatogram"; both parameter sets are stored as the algorithm's
                // parameters.
                IAlgorithmInfo algoInfo = DataObjectsUtility.CreateAlgorithmInfo("ExtractChrom", "Extract " +
                    chromType.ToString() + "Chromatogram", new object[] { newParamSet, excludeParamSet });

                XYProcessingHistory.CreateAndFillProcessingHistory(algoInfo, newChromDescRef, chromObjectRef);

                // See if smoothing algorithm was applied and add info only entry to processing
                // history
                if (baseChromData != null && baseChromData.ChromFilter != null)
                {
                    BDAChromFilter chromFilter = baseChromData.ChromFilter as BDAChromFilter;

                    if (chromFilter != null && chromFilter.Smoothed)
                    {
                        // Add a "info only" version of Smooth
                        IAlgorithmInfo smI = new AlgorithmInfo("Smooth", "InfoOnly", "1.0.0.0",
                            "Agilent Technologies, Inc.", new List<IParameterSet>());

                        UpdateProcessingHistoryInfoOnly(chromObjectRef, smI);
                    }
                }

                // Convert from default units to app (user) units
                IUnitsAndPrecisionAware uaraware = chromObjectRef;
                // Converts the finished object from default units to application units in place.
                m_UnitConverterMgrRef.ConvertExtractedObjectToAppUnits(uaraware);

                // Shifts the chromatogram by the current delay of this data item's device type and
                // ordinal; the delay value comes from the last delay lookup.
                if(m_bDelayUsed)
                {
                    PSetDeviceDelayInfo chromDelay =
                        new PSetDeviceDelayInfo(chromData.DeviceType,
                        chromData.OrdinalNumber, m_CurrentDelay);
                            
                    ((FXDataBase)chromObjectRef).AdjustToDelay(chromDelay);
                }

                return chromObjectRef;
            }
            catch (Exception ex)
            {
                BUF.DumpTrace(ex);
                chromObjectRef = null;
                // The exception is rethrown after tracing, so callers never receive a half-built
                // object.
                throw;
            }
            finally
            {
                Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);

                // Restores the saved abundance unit for ICP data whether or not it was overridden,
                // leaving the shared parameter set as it was found.
                if (isICPDataFile)
                {
                    psetDataUnits.IonAbundanceUnitType = prevIonUnit;
                }
            }
        }

        
        /// <summary>
        /// Picks the chromatogram and description classes: ICP data always gets an ICP-MS
        /// chromatogram with an MS description. Otherwise the type flags choose between MS, non-MS
        /// and spectral, in that order of precedence. Negative Y suppression stays true only for
        /// ICP and MS chromatograms. A chromatogram type matching no flag throws
        /// ArgumentNullException.
        /// </summary>
        private IChromatogram CreateChromObject(bool isICPDataFile, ChromType chromType,
                                                out IChromDescription chromDesc,
                                                out Boolean suppressNegativeYValues)
        {
            IChromatogram chromObjectRef = null;
            chromDesc = null;
            suppressNegativeYValues = true;

            if (isICPDataFile)
            {
                chromObjectRef = new IcpMsChromatogram();
                chromDesc = new MSChromDescription();
                return chromObjectRef;
            }

            Boolean isMSChrom = false;
            Boolean isNonMSChrom = false;
            Boolean isSpectralChrom = false;
            // Sets the three flags from the chromatogram type; the if/else chain below uses the
            // first flag that is true.
            BaseUtilities.GetChromTypeFlags(chromType, ref isMSChrom,
                                            ref isNonMSChrom, ref isSpectralChrom);

            if (isMSChrom)
            {
                chromObjectRef = new MSChromatogram();
                chromDesc = new MSChromDescription();
            }
            else if (isNonMSChrom)
            {
                chromObjectRef = new Chromatogram();
                chromDesc = new ChromDescription();
                suppressNegativeYValues = false;
            }
            else if (isSpectralChrom)
            {
                chromObjectRef = new SpectralChromatogram();
                chromDesc = new SpectralChromDescription();
                suppressNegativeYValues = false;
            }

            if (chromObjectRef == null || chromDesc == null)
            {
                throw new ArgumentNullException(Resources.Chrom_Desc);
            }

            return chromObjectRef;
        }

        
        /// <summary>
        /// Fills the common description fields: the chromatogram type, an acquisition-file data
        /// source with the data file name and device identity, the signal name and description, and
        /// the cycle-summed flag. chromDesc must already exist; CreateChromObject supplies it.
        /// </summary>
        private void FillChromatogramDescription(IBDAChromData chromData, ref IChromDescription chromDesc)
        {
            Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);

            try
            {
                BDAChromData baseChromData = chromData as BDAChromData;
                chromDesc.ChromType = chromData.ChromatogramType;

                chromDesc.DataSource = new AcqDataSource();

                chromDesc.DataSource.SourcePath = m_BaseDataAccessRef.DataFileName;
                chromDesc.DataSource.DataSourceType = DataSourceType.AcqFile;

                if (chromDesc.DataSource.DataSourceType == DataSourceType.AcqFile)
                {
                    IAcqDataSource acqDataSource = chromDesc.DataSource as IAcqDataSource;

                    // The device id comes from the concrete BDAChromData, so chromData is expected
                    // to be that type.
                    acqDataSource.DeviceId = baseChromData.DeviceIDInfo;
                    acqDataSource.DeviceType = chromData.DeviceType;
                    acqDataSource.DeviceName = chromData.DeviceName;
                    acqDataSource.DeviceNumber = chromData.OrdinalNumber;

                }

                chromDesc.SignalName = chromData.SignalName;
                chromDesc.SignalDescription = chromData.SignalDescription;
                chromDesc.IsCycleSummed = chromData.IsCycleSummed;
            }
            catch (Exception ex)
            {
                BUF.DumpTrace(ex);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }

            return;
        }

        
        /// <summary>
        /// Adds spectral details only to objects that implement ISpectralChromatogram; all others
        /// return without change. MS chromatograms also get a private copy of the file's time
        /// segments. The time segments are read once per open file and converted to minutes/double
        /// in application units.
        /// </summary>
        private void FillSpectralChromInformation(IPSetExtractChrom paramSet, IBDAChromData chromData,
                                                  int totalDataPoints,
                                                  MSOverallScanRecordInfo overallScanRecInfo,
                                                  ref IChromatogram chromObjectRef,
                                                  ref IChromDescription desc)
        {
            ISpectralChromatogram specChromObjRef = chromObjectRef as ISpectralChromatogram;

            if (specChromObjRef == null)
            {
                return;
            }

            IMSChromatogram msObjRef = chromObjectRef as IMSChromatogram;

            if (msObjRef != null)
            {
                if (m_TimeSegColl == null)
                {
                    IRange[] tsArray = m_BaseDataAccessRef.GetTimeSegmentRanges();
                    m_TimeSegColl = BaseConverter.ConvertArrayToRangeCollectionNoClone(tsArray);

                    // Converts the cached collection in place, so every later clone is already in
                    // application units.
                    m_UnitConverterMgrRef.SetUnitsPrecisionAndType(ref m_TimeSegColl,
                                                                   DataUnit.Minutes, DataValueType.Double);
                }

                // Clone because the new values are in app units
                msObjRef.TimeSegments = m_TimeSegColl.Clone();
            }

            // The description fill runs for both MS and non-MS spectral chromatograms.
            FillSpectralChromDescription(paramSet, chromData, totalDataPoints,
                                         overallScanRecInfo, ref desc);
        }

        
        /// <summary>
        /// Fills the spectral description from the extraction filter and the raw data.
        /// Wavelength-range chromatograms get the filter's signal wavelength range. All other types
        /// get the measured mass ranges in Thomsons/centroid with the converter's precision. Only
        /// an exact MSChromDescription then also receives MS details and segment/range data.
        /// </summary>
        private void FillSpectralChromDescription(IPSetExtractChrom paramSet,
                                                  IBDAChromData chromData,
                                                  int totalDataPoints,
                                                  MSOverallScanRecordInfo overallScanRecInfo,
                                                  ref IChromDescription descRef)
        {
            Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);

            ChromType chromType = ChromType.UnKnown;
            Boolean extractOneChromPerScanSeg = false;
            IonPolarity ionPolarity = IonPolarity.NotDefined;
            MSLevel msLevel = MSLevel.MS;
            MSScanType msScanType = MSScanType.Any;
            RangeCollection mzRangeCollection = null;
            IRange refWaveRange = null;
            IRange scanSegRange = null;
            IRange scanRange = null;
            Boolean useReference = false;
            IRange sigWaveRange = null;

            try
            {
                // The filter values are copied or cloned up front so the description does not
                // share range objects with the filter.
                IBDAChromFilter paramChromFilter = ((PSetExtractChromLw)paramSet).BDAChromFilter;

                chromType = paramChromFilter.ChromatogramType;
                extractOneChromPerScanSeg = paramChromFilter.ExtractOneChromatogramPerScanSegment;
                ionPolarity = paramChromFilter.IonPolarityFilter;
                msLevel = paramChromFilter.MSLevelFilter;
                msScanType = paramChromFilter.MSScanTypeFilter;
                mzRangeCollection = MzRangeCollection(paramChromFilter.MzOfInterestFilter);
                refWaveRange = paramChromFilter.ReferenceWavelength.Clone();
                scanSegRange = paramChromFilter.ScanSegmentNumber.Clone();
                scanRange = paramChromFilter.ScanRange.Clone();
                sigWaveRange = paramChromFilter.SignalWavelength.Clone();
                useReference = paramChromFilter.UseReference;

                ISpectralChromDescription specDescRef = descRef as ISpectralChromDescription;

                // The description passed in must be spectral; a plain ChromDescription here throws
                // InvalidOperationException.
                if (specDescRef == null)
                {
                    throw new InvalidOperationException(Resources.Fill_Spectral_Chrom_Description);
                }

                BDAChromData baseChromData = chromData as BDAChromData;

                if (chromData.ChromatogramType == ChromType.WavelengthRange)
                {
                    RangeCollection sigRanges = new RangeCollection();
                    sigRanges.InitializeUnitsAndPrecision(sigWaveRange.DataUnit,
                                                          sigWaveRange.DataValueType,
                                                          sigWaveRange.PrecisionType,
                                                          sigWaveRange.PrecisionDigits);

                    // The collection takes its units and precision from the single signal range it
                    // holds.
                    sigRanges.Add(sigWaveRange);

                    // Only one sig range supported for now
                    specDescRef.SignalRanges = sigRanges;

                    // With reference enabled, the filter's reference range is used; otherwise the
                    // existing reference range keeps its values and only takes the signal units
                    // and value type.
                    if (useReference == true)
                    {
                        specDescRef.ReferenceRange = refWaveRange;
                    }
                    else
                    {
                        // Sync up the Reference range with the sigRange
                        specDescRef.ReferenceRange.DataUnit = sigRanges.DataUnit;
                        specDescRef.ReferenceRange.DataValueType = sigRanges.DataValueType;
                    }
                }
                else
                {
                    BDARangeCollection cgmMeasMassRanges = baseChromData.MeasuredMassRangeInfo;

                    // Fill the MeasMassRange in specDesc to the defaultUnits
                    DataUnit reqDataUnit =  DataUnit.Thomsons;       
                    DataValueType reqDataType = DataValueType.PeakCentroid;
                
                    DisplayPrecisionType precisionType;

                    int precisionDigits = 0;

                    // Looks up the application's precision for m/z centroid values, so the ranges
                    // converted below display like other m/z data.
                    m_UnitConverterMgrRef.GetUnitsPrecisionAndType(reqDataUnit, reqDataType,
                                                                   out precisionDigits, out precisionType);

                    RangeCollection sigRanges = null;
                    sigRanges = BaseConverter.ConvertBaseRangeCollectionWithClone(
                        cgmMeasMassRanges, reqDataUnit, reqDataType,
                        precisionDigits,precisionType);

                    specDescRef.SignalRanges = sigRanges;

                    // No reference range support for this chrom type, only sync up its units
                    IRange refRange = specDescRef.ReferenceRange;
                    refRange.DataUnit = reqDataUnit;
                    refRange.DataValueType = reqDataType;
                    refRange.PrecisionDigits = precisionDigits;
                    refRange.PrecisionType = precisionType;
                }

                // The exact type check excludes subclasses of MSChromDescription; this branch runs
                // for MS and ICP-MS chromatograms, which both get an MSChromDescription.
                if (specDescRef.GetType() == typeof(MSChromDescription))
                {    // The specDescRef object is an MSChromatogram
                    IMSChromDescription msDescRef = specDescRef as IMSChromDescription;

                    if (msDescRef == null)
                    {
                        throw new InvalidOperationException(Resources.Fill_Spectral_Chrom_Description_MSDetails);
                    }

                    msDescRef.MzRegionsWereExcluded = chromData.MzRegionsWereExcluded;

                    IMSDetails msDetails = msDescRef.MSDetails;

                    // Fills the MS details from the overall scan record and its storage mode; the
                    // record must be non-null here.
                    DataObjectsUtility.SetChromMSDetails(m_UnitConverterMgrRef, overallScanRecInfo,
                                                         overallScanRecInfo.MSStorageModeInfo, ref msDetails);

                    // Per-segment extraction takes its number from the filter for scan-segment
                    // chromatograms, and from the scan record's method number for all others.
                    // Time-segment chromatograms also get the scan record's time-segment id. Each
                    // such number is stored as a zero-width range.
                    if (extractOneChromPerScanSeg == true)
                    {

                        if (chromType == ChromType.ScanSegment)
                        {
                            msDescRef.ScanSegmentNumber = scanSegRange;
                        }
                        else if (chromType == ChromType.TimeSegment)
                        {
                            msDescRef.ScanSegmentNumber = new CenterWidthRange(overallScanRecInfo.MethodNumber, 0);
                            msDescRef.TimeSegmentNumber = new CenterWidthRange(overallScanRecInfo.TimeSegmentID, 0);
                        }
                        else
                        {
                            msDescRef.ScanSegmentNumber = new CenterWidthRange(overallScanRecInfo.MethodNumber, 0);
                        }
                    }
                    else
                    {
                        msDescRef.ScanSegmentNumber = scanSegRange;
                    }

                    msDescRef.ScanRange = scanRange;

                    // With no data points, the scan record cannot describe the chromatogram, so
                    // the requested filter values fill the MS details instead.
                    if (totalDataPoints == 0)
                    {   // empty chrom
                        msDetails.MSStage = (int)msLevel;
                        msDetails.MSScanType = msScanType;
                        msDetails.IonPolarity = ionPolarity;
                        msDetails.MZOfInterest = mzRangeCollection;
                    }
                }

                return;
            }
            catch (Exception ex)
            {
                BUF.DumpTrace(ex);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }
        }

        
        /// <summary>
        /// Returns a new collection of cloned ranges, each forced to Thomsons/centroid; the
        /// caller's ranges are not modified. A null array gives an empty collection that still has
        /// those units.
        /// </summary>
        private RangeCollection MzRangeCollection(IRange[] mzRangeArray)
        {
            RangeCollection rc = new RangeCollection();
            rc.DataValueType = DataValueType.PeakCentroid;
            rc.DataUnit = DataUnit.Thomsons;

            if (mzRangeArray != null)
            {
                foreach (IRange r in mzRangeArray)
                {
                    IRange rClone = r.Clone();
                    rClone.DataValueType = DataValueType.PeakCentroid;
                    rClone.DataUnit = DataUnit.Thomsons;
                    rc.Add(rClone);
                }
            }

            return rc;
        }

        
        /// <summary>
        /// Loads the MS device delay into the shared delay fields; CreateFillChromatogramObject
        /// then uses it when it builds chromatograms.
        /// </summary>
        internal void UpdateCurrentMSDelay()
        {
            m_CurrentDelay = 0.0;
            m_bDelayUsed = false;
            //Since we are sure first param is true, no device name is required
            m_CurrentDelay = m_UnitConverterMgrRef.GetDelay(true, string.Empty, out m_bDelayUsed);
         }

        /// <summary>
        /// Prepares a request for the base reader: it fetches the device delay and, when needed, a
        /// clone whose scan range is in minutes with the delay taken out. PSetExtractChromLw inputs
        /// are returned unchanged, and the delay fields then keep their earlier values. Null input
        /// gives null.
        /// </summary>
        private IPSetExtractChrom ConvertToStdUnitsAndZeroDelay(IPSetExtractChrom extractParamSet)
        {
            if (extractParamSet == null)
            {
                return null;
            }

            if (extractParamSet is PSetExtractChromLw)
            {
                return extractParamSet;
            }
            IPSetExtractChrom inPSet = extractParamSet;

            Boolean isMSChrom = false;
            String devNameOrd = string.Empty;

            if (BaseUtilities.IsMSChromType(inPSet.ChromatogramType))
            {
                isMSChrom = true;
            }
            else
            {
                // Non-MS delays are looked up by device name followed directly by the ordinal, so
                // a device named X with ordinal 2 gives the key "X2".
                devNameOrd = inPSet.DeviceName + inPSet.OrdinalNumber.ToString();
            }

            m_CurrentDelay = 0.0;
            m_bDelayUsed = false;
            m_CurrentDelay = m_UnitConverterMgrRef.GetDelay(isMSChrom, devNameOrd, out m_bDelayUsed);

            IPSetExtractChrom currPSet = inPSet;
            IRange scanRange = currPSet.ScanRange;

            DataUnit sUnit = scanRange.DataUnit;

            // Clones only when the range must change: either a nonzero delay applies or the scan
            // range is not in minutes. Otherwise the caller's own parameter set is returned.
            if (((m_bDelayUsed == true) && (m_CurrentDelay != 0.0)) || (sUnit != DataUnit.Minutes))
            {
                currPSet = currPSet.Clone();
                scanRange = scanRange.Clone();

                // Converts the cloned range to the default chromatogram units, passing the current
                // delay.
                m_UnitConverterMgrRef.ConvertToDefChromUnits(m_CurrentDelay, ref scanRange);

                if (m_bDelayUsed == true)
                {
                    // Adjusts the range from the current delay to 0.0, in minutes, so the reader
                    // gets times without the delay.
                    DelayCalculator.Adjust(m_CurrentDelay, 0.0, DataUnit.Minutes, scanRange);
                }

                currPSet.ScanRange = scanRange;
            }

            return currPSet;
        }

        
        /// <summary>
        /// Records an extra history entry with the chromatogram as both the source and the target,
        /// then marks the history info-only. Any null input throws before the history is changed.
        /// </summary>
        private void UpdateProcessingHistoryInfoOnly(IChromatogram cgram,
                                                     IAlgorithmInfo algorithmInfo)
        {
            if (cgram == null ||
                cgram.Description == null ||
                algorithmInfo == null)
            {
                throw new ArgumentNullException("Input parameter null reference.");
            }

            IDescription cgramDesc = cgram.Description;

            List<IFXData> origDataCol = new List<IFXData>();
            origDataCol.Add(cgram);

            XYProcessingHistory.CreateAndFillProcessingHistory(algorithmInfo,
                                                               cgramDesc,
                                                               origDataCol,
                                                               cgram);

            cgram.XYProcessingHistory.InfoOnly = true;
        }


        
        /// <summary>
        /// Reads every chromatogram that matches the request and returns them in the order the
        /// reader gives them. A cancel before reading, or null reader output, gives an empty array.
        /// The completed notification is always sent, including on early return and on failure.
        /// </summary>
        public IChromatogram [] ReadChromatogram(IPSetExtractChrom extractParamSet, IPSetExcludeMass excludeParamSet)
        {
            Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);
            //Create an array to return the chromatogramn in
            IChromatogram[] chromArray = new IChromatogram[0];

            int currProgress = 0;

            try
            {
                // Progress tracking is set up over 1 to 90 before anything is read.
                m_BDAEventSinkRef.InitializeTrackingProgress(1, 90, ref currProgress);
                if (m_ParentRef.CancelIndicator.Cancel)
                {
                    return chromArray;
                }

                currProgress = 0;

                m_ParentRef.NotifyFunctionProgress(ProgressStage.Start, Resources.Starting, currProgress);

                // Normalizes the request and refreshes the delay fields, which every chromatogram
                // built below relies on.
                IPSetExtractChrom currPSet = ConvertToStdUnitsAndZeroDelay(extractParamSet);

                IBDAChromFilter chromFilterParams = BaseConverter.ConvertPSetChromatogram(currPSet);

                IRange[] excRanges = null;
                // Exclusion ranges are passed only when the exclude set is present and its flag is
                // on; otherwise the reader gets null.
                if (excludeParamSet != null && excludeParamSet.ExcludeMasses == true)
                {

                    excRanges = BaseConverter.ConvertRangeCollectionToArrayNoClone(excludeParamSet.ExcludeMassRanges);
                }

                currProgress = 1;
                m_ParentRef.NotifyFunctionProgress(ProgressStage.InProgress, Resources.Reading_Chromatogram_Information, currProgress);
            
                IBDAChromData[] chromDataArray = null;

                chromDataArray = m_BaseDataAccessRef.GetChromatogram(chromFilterParams, excRanges);

                if (chromDataArray != null)
                {
                    currProgress = 89;

                    int totalChroms = chromDataArray.Length;

                    
                    chromArray = new IChromatogram[totalChroms];

                    // Populate the cgram with the data
                    IChromatogram chromObj = null;

                    BDAChromData baseChromData = null;
                    IBDAChromData iFileChromData = null;

                    for (int i = 0; i < totalChroms; i++)
                    {
                        // Building the objects fills the last ten percent, rounded to the nearest
                        // step. For example, with 4 chromatograms, i = 1 gives 92.5, shown as 93;
                        // a notice is sent only when the value rises.
                        double currPercent = 90 + (((double)i / totalChroms) * 10);
                        int dispProgress = (int)(currPercent + 0.5);

                        if (dispProgress > currProgress)
                        {
                            currProgress = dispProgress;
                            m_ParentRef.NotifyFunctionProgress(ProgressStage.InProgress,
                                                        Resources.Adding_Description_Information, currProgress);
                        }

                        baseChromData = chromDataArray[i] as BDAChromData;

                        iFileChromData = baseChromData;

                        IPSetExtractChrom chromFilter = null;
                        // Each item's own filter is preferred, so its description reflects what
                        // was actually extracted. The request filter is the fallback.
                        if (baseChromData != null && baseChromData.ChromFilter != null)
                        {
                            chromFilter = new PSetExtractChromLw(baseChromData.ChromFilter);
                        }
                        else
                        {
                            chromFilter = new PSetExtractChromLw(chromFilterParams);
                        }

                        chromObj = CreateFillChromatogramObject(chromFilter, baseChromData, excludeParamSet);

                        chromArray[i] = chromObj;

                        // Cancellation is checked only after an item is built and only for batches
                        // over ten; after a break, the slots not reached stay null in the returned
                        // array.
                        if ( m_ParentRef.CancelIndicator.Cancel == true && totalChroms > 10)
                        {
                            // Only stop and free if there are more than 10 chroms to read
                            break;
                        }
                    }
                }

                // Return an array of chromatogram objects to GetChromatogram
                return chromArray;
            }
            catch (Exception ex)
            {
                // The exception is traced with its stack and rethrown; the finally block still
                // reports completion.
                chromArray = null;
                BUF.DumpTraceWithStack(ex);
                throw;
            }
            finally
            {
                currProgress = 100;
                m_ParentRef.NotifyFunctionProgress(ProgressStage.Completed, Resources.Done_Preparing_Chromatograms, currProgress);
                Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }
        }
        
        /// <summary>
        /// A PSetExtractChromLw yields its own filter object, not a copy; any other parameter set
        /// is first normalized, which also refreshes the delay fields.
        /// </summary>
        public IBDAChromFilter ConvertToBdaChromFilter(IPSetExtractChrom psetChrom)
        {
            if (psetChrom is PSetExtractChromLw)
            {
                return (psetChrom as PSetExtractChromLw).BDAChromFilter;
            }
            IPSetExtractChrom stdAppUnitChrom = ConvertToStdUnitsAndZeroDelay(psetChrom);
            return BaseConverter.ConvertPSetChromatogram(stdAppUnitChrom);
        }
        
        /// <summary>
        /// Builds a chromatogram from raw data obtained elsewhere, with no exclude-mass set.
        /// chromData must be a BDAChromData with a non-null filter. The filter is cloned so the
        /// source data's filter keeps its mass ranges when a measured-mass-range chromatogram
        /// overwrites them.
        /// </summary>
        public IChromatogram ConvertFromBdaChromData(IBDAChromData chromData)
        {
            IPSetExcludeMass excludeMassParamSet = null;

            // Clone to prevent changing values in parent
            IPSetExtractChrom bdaPSetChrom = null;
            IBDAChromFilter newFilter = (chromData as BDAChromData).ChromFilter.Clone();
            bdaPSetChrom = new PSetExtractChromLw(newFilter);

            if (chromData.ChromatogramType == ChromType.MeasuredMassRange)
            {
                newFilter.IncludeMassRanges = chromData.MeasuredMassRange;
            }

            IChromatogram newChromObj = CreateFillChromatogramObject(bdaPSetChrom, chromData, 
                                                                              excludeMassParamSet);
            return newChromObj;
        }

        /// <summary>
        /// Must be set before chromatograms are built for them to carry metadata; Close clears it
        /// to null.
        /// </summary>
        public IAcqMetaData AcquisitionMetaData
        {
            get
            {
                return m_AcqMetaDataRef;
            }
            set
            {
                m_AcqMetaDataRef = value;
            }
        }
    }
}
