/*
 * Archives mass spectra into a data file, holding scan records back when runtime IRM coefficients
 * are expected and writing them once coefficients arrive. A caller creates or opens a file, calls
 * BeginWritingData, adds time segments, pushes spectra through WriteData or WriteDataWrapper,
 * supplies coefficients with WriteDelayedRuntimeIRMCoefficients, closes each segment with
 * EndTimeSegment and finally calls CloseWriter. The overridden WriteScanRecord is the gate: while
 * both the IRM flag and the writing-in-progress flag are set, it parks clones of records in a
 * sorted list rather than handing them to the base class. Time segment changes rewrite every
 * stored segment while Contents.xml is held open exclusively.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Agilent.MassSpectrometry.DataAnalysis;
using System.IO;

namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// Perform archival of mass spectra
    /// </summary>
    internal class MsArcherDataWriterBase : BaseDataWriter
    {
        #region Member Variables

        /// <summary>
        /// Class name passed to every LogWriter call made by this class.
        /// </summary>
        private const string CLASSNAME = "MsArcherDataWriterBase";
        private String m_DataFile = null;
        /// <summary>
        /// Set by BeginWritingData; when true, WriteScanRecord may hold records back until runtime
        /// IRM coefficients are delivered.
        /// </summary>
        private Boolean m_bIRMPresent = false; //True valid IRM coefficients
        /// <summary>
        /// Segments keyed by TimeSegmentID; UpdateTimeSegment and EndTimeSegment rewrite the whole
        /// set each time.
        /// </summary>
        private Dictionary<Int32, Timesegment> m_TimeSegmentList =
            new Dictionary<Int32, Timesegment>();
        /// <summary>
        /// Held scan records keyed by ScanID; because the dictionary is sorted, both flush paths
        /// write them in ascending ScanID order.
        /// </summary>
        private SortedDictionary<Int32, ScanDetails> m_ScanRecordList =
            new SortedDictionary<Int32, ScanDetails>();
        /// <summary>
        /// Set to true only while a WriteDataWrapper call runs, and also cleared by the flush paths
        /// before each record is written.
        /// </summary>
        private bool m_bWritingDataCurrently = false;
        /// <summary>
        /// Scan records actually written since the last AddTimeSegment; EndTimeSegment stores this
        /// as the segment's scan count.
        /// </summary>
        private Int32 m_ScanCountPerPeriod = 0;
        /// <summary>
        /// Coefficient buffer filled by WriteDelayedRuntimeIRMCoefficients and allocated on first
        /// use.
        /// </summary>
        private double[] m_TempIRMCoeffArray = null;
        /// <summary>
        /// Copy of the last delivered coefficients, used by FlushIRMScanRecords for records still
        /// held when a segment ends.
        /// </summary>
        private double[] m_PrevIRMCoeffArray = null;
        /// <summary>
        /// Writer for MSPeriodicActuals.bin, created by the first WritePeriodicActuals call that
        /// has values to write.
        /// </summary>
        private ArcherBinaryWriter m_PeriodicActualBinaryWriter = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Does no setup beyond logging; all per-file state is prepared by CreateArcherDataFile or
        /// OpenDataFile.
        /// </summary>
        public MsArcherDataWriterBase()
        {
            // Every method here follows the same pattern: it reads its own name by reflection for
            // LogWriter, logs start and end, and on any exception logs the message and rethrows
            // it.
            String strFunctionName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strFunctionName);

            }
            catch (System.Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strFunctionName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strFunctionName);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Resets all per-file state to what a fresh object has, closes the periodic actuals file
        /// if it was opened, drops the Contents.xml lock, and then lets the base class close the
        /// file. CreateArcherDataFile and OpenDataFile call this when a file is already active.
        /// </summary>
        public void CloseWriter()
        {
            String strFunctionName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strFunctionName);

                m_DataFile = null; //Enough to ensure that this object will not
                //consider data to be present and would require creating
                m_bIRMPresent = false;
                m_TimeSegmentList.Clear();
                m_ScanRecordList.Clear();
                m_bWritingDataCurrently = false;
                m_ScanCountPerPeriod = 0;
                m_TempIRMCoeffArray = null;
                m_PrevIRMCoeffArray = null;

                // WritePeriodicActuals creates this writer lazily, so it may not exist; nulling it
                // lets the next file start a new MSPeriodicActuals.bin.
                if (m_PeriodicActualBinaryWriter != null)
                {
                    m_PeriodicActualBinaryWriter.Close();
                    m_PeriodicActualBinaryWriter = null;
                }

                // The lock is released while m_ContentsFileName still names the file, and then the
                // name is cleared. A later AcquireLock then fails on the null name instead of
                // locking the old Contents.xml.
                ReleaseLock();
                m_ContentsFileName = null;

                // The base class closes last, after all state owned by this class has been
                // dropped.
                base.Close();
            }
            catch (System.Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strFunctionName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strFunctionName);
            }
        }

        /// <summary>
        /// Creates an Archer data file with data file name passed.
        /// DataFileName can contain .d in it.
        /// </summary>
        /// <param name="dataFileName"></param>
        /// <param name="schemaFile"></param>
        public void CreateArcherDataFile(String dataFileName, String schemaFile)
        {
            String strFunctionName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strFunctionName);

                // If a file is already active (m_DataFile non-null), it is closed first.
                // CloseWriter nulls m_DataFile, so the repeated check below finds nothing left to
                // close.
                if (m_DataFile != null)
                    CloseWriter();

                if (m_DataFile != null)
                    CloseWriter();

                //Create method data
                base.CreateDataFile(dataFileName, schemaFile, true);
                // The step is C_DATA_FILE_CREATED for a new file, or C_WRITING_NON_MS_DATA when
                // m_OnlyNONMS is set.
                if (!m_OnlyNONMS)
                    m_CurrentStep = C_DATA_FILE_CREATED;
                else
                    m_CurrentStep = C_WRITING_NON_MS_DATA;
                // m_DataFile is set only after base.CreateDataFile succeeds, so a failed creation
                // leaves this object looking closed. The remaining assignments repeat the reset
                // done by CloseWriter.
                m_DataFile = dataFileName;
                m_bIRMPresent = false;
                m_TimeSegmentList.Clear();
                m_ScanRecordList.Clear();
                m_bWritingDataCurrently = false;
                m_ScanCountPerPeriod = 0;
                m_TempIRMCoeffArray = null;
                m_PrevIRMCoeffArray = null;
                // Contents.xml sits under m_AcqDataPath, which is read here after the base call.
                // AcquireLock and ReleaseLock use this name.
                m_ContentsFileName = m_AcqDataPath + "Contents.xml";
            }
            catch (System.Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strFunctionName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strFunctionName);
            }
        }

        /// <summary>
        /// Opens an existing archer data file
        /// </summary>
        /// <param name="dataFileName"></param>
        /// <param name="schemaFile"></param>
        public void OpenDataFile(String dataFileName, String schemaFile)
        {
            String strFunctionName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strFunctionName);

                if (m_DataFile != null)
                    CloseWriter();

                base.CreateDataFile(dataFileName, schemaFile, true);
                // Follows the same sequence as CreateArcherDataFile, including the
                // base.CreateDataFile call. The difference is that the step starts at
                // C_BEGIN_STORING_DATA unless m_OnlyNONMS is set.
                if (!m_OnlyNONMS)
                    m_CurrentStep = C_BEGIN_STORING_DATA;
                else
                    m_CurrentStep = C_WRITING_NON_MS_DATA;
                m_DataFile = dataFileName;
                m_bIRMPresent = false;
                m_TimeSegmentList.Clear();
                m_ScanRecordList.Clear();
                m_bWritingDataCurrently = false;
                m_ScanCountPerPeriod = 0;
                m_TempIRMCoeffArray = null;
                m_PrevIRMCoeffArray = null;
                m_ContentsFileName = m_AcqDataPath + "Contents.xml";
            }
            catch (System.Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strFunctionName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strFunctionName);
            }
        }

        /// <summary>
        /// Begin the process of writing data
        /// </summary>
        /// <param name="msdevices">Container for data read from Acaqdevice
        /// files</param>
        /// <param name="scanheaderInfo"></param>
        /// <param name="bIRMInfoPresent">If true, IRM coefficients will be
        /// available before writing spectra. So, spectra are not written 
        /// immediately. Waits till runtime coefficients are available, 
        /// applies them and then writes the spectra</param>
        public void BeginWritingData(Device msdevices, ScanHeader scanheaderInfo, 
            Boolean bIRMInfoPresent)
        {
            String strFunctionName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strFunctionName);

                //Data files are required to be not compressed.
                //Scan Header is also written by this method

                base.WriteScanHeader(scanheaderInfo);

                base.BeginWritingData(msdevices);

                // The flag is stored only after both base calls succeed. WriteScanRecord reads it
                // to decide whether records are held back, and it stays set until CloseWriter or
                // the next create or open clears it.
                m_bIRMPresent = bIRMInfoPresent;
            }
            catch (System.Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strFunctionName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strFunctionName);
            }
        }

        /// <summary>
        /// Writes one time segment.
        /// FID files are not written.
        /// </summary>
        /// <param name="fileData">Binary file data
        /// Deprecated. Not used anymore</param>
        /// <param name="scanRecord">Scan record</param>
        public void WriteData(BinaryFileInfo fileData, ScanDetails scanRecord)
        {
            String strFunctionName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strFunctionName);

                // Wraps the single file entry and scan record into one-element arrays, so the
                // array-based WriteDataWrapper handles the write, including the hold-back flag.
                BinaryFileInfo[] fileDataArray = new BinaryFileInfo[1];
                fileDataArray[0] = fileData;

                ScanDetails[] scanRecordArray = new ScanDetails[1];
                scanRecordArray[0] = scanRecord;

                // No scan actuals and no runtime calibration array are supplied on this path.
                this.WriteDataWrapper(fileDataArray, scanRecordArray, null, null);
            }
            catch (System.Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strFunctionName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strFunctionName);
            }
        }

        /// <summary>
        /// A wrapper to WriteData 
        /// This method takes care of writing data when IRM is present
        /// </summary>
        /// <param name="fileDataArray">Binary data file information</param>
        /// <param name="scanRecordArray">Scanrecords</param>
        /// <param name="scanActuals">MS actuals</param>
        /// <param name="runtimeCalibArray">Runtime calibration coefficients</param>
        public void WriteDataWrapper(BinaryFileInfo[] fileDataArray,
            ScanDetails[] scanRecordArray, ICoreList<MSActualInfo[]> scanActuals,
            RunTimeCalibCoeff[] runtimeCalibArray)
        {
            String strFunctionName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            // The caller's priority is saved so the finally block can restore it whether or not
            // the write throws.
            System.Threading.ThreadPriority CurrPriority = System.Threading.Thread.CurrentThread.Priority;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strFunctionName);

                // The thread runs at AboveNormal only for the duration of the base write.
                System.Threading.Thread.CurrentThread.Priority = 
                    System.Threading.ThreadPriority.AboveNormal;

                // While this flag is true and IRM is present, WriteScanRecord holds records in
                // m_ScanRecordList instead of writing them. The finally block clears the flag even
                // on failure.
                m_bWritingDataCurrently = true;
                base.WriteData(fileDataArray, scanRecordArray, scanActuals,
                    runtimeCalibArray);
            }
            catch (System.Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strFunctionName, ex.Message);
                throw;
            }
            finally
            {
                m_bWritingDataCurrently = false;
                System.Threading.Thread.CurrentThread.Priority = CurrPriority;
                LogWriter.WriteFuncEnd(CLASSNAME, strFunctionName);
            }
        }

        /// <summary>
        /// A wrapper to WriteData 
        /// </summary>
        /// <param name="fileData">Spectrum data</param>
        /// <param name="scanRecords">Contextual information</param>
        /// <param name="msscanXSpecificData"></param>
        public void WriteDataWrapper(BinaryFileInfo[] fileData,
            ScanDetails[] scanRecords, ICoreList<MSScan_XSpecific[]> msscanXSpecificData)
        {
            // Uses the same priority boost and hold-back flag handling as the other overload. Only
            // the data passed to base.WriteData differs: per-scan MSScan_XSpecific arrays, with no
            // runtime calibration.
            String strFunctionName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            System.Threading.ThreadPriority CurrPriority = System.Threading.Thread.CurrentThread.Priority;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strFunctionName);

                System.Threading.Thread.CurrentThread.Priority = 
                    System.Threading.ThreadPriority.AboveNormal;

                m_bWritingDataCurrently = true;
                base.WriteData(fileData, scanRecords, msscanXSpecificData);
            }
            catch (System.Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strFunctionName, ex.Message);
                throw;
            }
            finally
            {
                m_bWritingDataCurrently = false;
                System.Threading.Thread.CurrentThread.Priority = CurrPriority;
                LogWriter.WriteFuncEnd(CLASSNAME, strFunctionName);
            }
        }

        /// <summary>
        /// Writes runtime coefficients. Should be called only if IRM is present.
        /// </summary>
        /// <param name="spectraID">Spectra ID. Runtime IRM coefficients are applied
        /// starting from this spectra.</param>
        /// <param name="runtimeIRMCoeff">Runtime IRM coefficients</param>
        public void WriteDelayedRuntimeIRMCoefficients(Int32 spectraID,
            DefaultCalibCoeff runtimeIRMCoeff)
        {
            String strFunctionName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strFunctionName);

                ScanDetails record;
                // The spectrum must still be held in m_ScanRecordList. A spectrum that was already
                // written, or never held because IRM was off, makes this throw
                // InvalidOperationException.
                if (!m_ScanRecordList.TryGetValue(spectraID, out record))
                    throw new InvalidOperationException("Spectra id not found in the list. Invalid spectrum");

                double[] curPolynomialCoeff = runtimeIRMCoeff.PolynomialCoeff;
                // A null polynomial array is rejected before any state changes, so the held
                // records stay untouched.
                if (curPolynomialCoeff == null)
                    throw new System.IO.InvalidDataException("Runtime polynomial coefficients are null");

                int curLen = curPolynomialCoeff.Length;
                // The layout is A, To, MinFlightTime, MaxFlightTime, then the polynomial terms.
                // For example, three polynomial terms give 3 + 4 = 7 slots, with the terms at
                // indexes 4 to 6.
                int coeffLen = curLen + 4; //A, t0, minflighttime and maxflighttime
                // The buffer is allocated on the first call only and reused afterwards, so its
                // length is fixed by the first coefficient set.
                if (m_TempIRMCoeffArray == null)
                    m_TempIRMCoeffArray = new double[coeffLen];

                m_TempIRMCoeffArray[0] = runtimeIRMCoeff.A;
                m_TempIRMCoeffArray[1] = runtimeIRMCoeff.To;
                m_TempIRMCoeffArray[2] = runtimeIRMCoeff.MinFlightTime;
                m_TempIRMCoeffArray[3] = runtimeIRMCoeff.MaxFlightTime;
                for (int i = 0; i < curLen; i++)
                    m_TempIRMCoeffArray[4 + i] = curPolynomialCoeff[i];

                RunTimeCalibCoeff runtimeIRM = new RunTimeCalibCoeff();
                runtimeIRM.CalibCoeff = m_TempIRMCoeffArray;

                // Held records with ScanIDs lower than spectraID are written first with these new
                // coefficients, in ascending ScanID order, before the target record itself.
                this.FlushIRMScanRecordsTillCurrentScanRecord(spectraID, runtimeIRM);

                // The target record receives the coefficients through the ref call. The flag is
                // then cleared so the WriteScanRecord call below passes the record to the base
                // writer and counts it, rather than holding it again.
                base.WriteRunTimeCalibCoeff(runtimeIRM, ref record);
                m_bWritingDataCurrently = false;

                //Write current scan record
                WriteScanRecord(record);

                //Delete the scan record
                if (!m_ScanRecordList.Remove(spectraID))
                    throw new InvalidOperationException("spectra was not removed");

                //Update the previous runtime IRM coefficients
                if (null == m_PrevIRMCoeffArray)
                    m_PrevIRMCoeffArray = new double[m_TempIRMCoeffArray.Length];
                // The coefficients are copied into a separate array. EndTimeSegment, through
                // FlushIRMScanRecords, can then apply the last delivered set to any records still
                // held when the segment ends.
                m_TempIRMCoeffArray.CopyTo(m_PrevIRMCoeffArray, 0);
            }
            catch (System.Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strFunctionName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strFunctionName);
            }
        }

        /// <summary>
        /// Adds a time segment. Should be done before writing ScanRecords.
        /// </summary>
        /// <param name="timesegment"></param>
        public void AddTimeSegment(Timesegment timesegment)
        {
            String strFunctionName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strFunctionName);

                // Only the five listed fields are copied into a new Timesegment, so the stored
                // entry carries just these values.
                Timesegment currTimeSegment = new Timesegment();
                currTimeSegment.TimeSegmentID = timesegment.TimeSegmentID;
                currTimeSegment.Starttime = timesegment.Starttime;
                currTimeSegment.Endtime = timesegment.Endtime;
                currTimeSegment.FixedCycleLength = timesegment.FixedCycleLength;
                currTimeSegment.NumberOfScans = timesegment.NumberOfScans;
                
                // Adding an ID that is already present throws ArgumentException from
                // Dictionary.Add; the error is logged and rethrown.
                m_TimeSegmentList.Add(timesegment.TimeSegmentID, currTimeSegment);

                // Starting a segment resets the per-segment scan counter that EndTimeSegment later
                // stores as the segment's scan count.
                m_ScanCountPerPeriod = 0;
            }
            catch (System.Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strFunctionName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strFunctionName);
            }
        }

        /// <summary>
        /// Updates a time segment
        /// </summary>
        /// <param name="timeSegmentID">Time segment ID</param>
        /// <param name="numberOfScans">Number of scans. </param>
        /// <param name="endtime"></param>
        /// <param name="irmStatus"></param>
        public void UpdateTimeSegment(Int32 timeSegmentID, Int32 numberOfScans,
            double endtime, IRMStatus irmStatus)
        {
            String strFunctionName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strFunctionName);

                Timesegment curTimeSegment;
                // An unknown timeSegmentID throws KeyNotFoundException from the else branch
                // without writing anything.
                if (m_TimeSegmentList.TryGetValue(timeSegmentID, out curTimeSegment))
                {
                    curTimeSegment.NumberOfScans = numberOfScans;
                    curTimeSegment.Endtime = endtime;

                    // All stored segments, not only the updated one, are copied into an array, and
                    // the complete set is handed to WriteTimeSegments.
                    Timesegment[] arrayTimeSegment = new Timesegment[m_TimeSegmentList.Count];
                    Dictionary<Int32, Timesegment>.ValueCollection timesegValues = m_TimeSegmentList.Values;
                    timesegValues.CopyTo(arrayTimeSegment, 0);

                    try
                    {
                        // Contents.xml is opened exclusively around the write. The finally block
                        // releases it even if WriteTimeSegments throws.
                        AcquireLock();
                        MSTimeSegments timesegmentToWrite = new MSTimeSegments();
                        timesegmentToWrite.TimeSegments = arrayTimeSegment;
                        timesegmentToWrite.StatusForIRM = irmStatus;
                        base.WriteTimeSegments(timesegmentToWrite);
                    }
                    finally
                    {
                        ReleaseLock();
                    }
                }
                else
                    throw new KeyNotFoundException("Time segment id is not present");
            }
            catch (System.Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strFunctionName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strFunctionName);
            }
        }

        /// <summary>
        /// Ends a time segment and commits all the remaining data to the file, if any.
        /// </summary>
        /// <param name="timeSegmentID">Time segment ID</param>
        /// <param name="numberOfScans">Number of scans.
        /// Deprecated. Instead the scan count kept internally is used</param>
        /// <param name="endtime">End time of the time segment</param>
        /// <param name="irmStatus">IRM status provides information like
        /// if the procedure finished successfully</param>
        public void EndTimeSegment(Int32 timeSegmentID, Int32 numberOfScans,
            double endtime, IRMStatus irmStatus)
        {
            String strFunctionName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strFunctionName);

                Timesegment curTimeSegment;
                if (m_TimeSegmentList.TryGetValue(timeSegmentID, out curTimeSegment))
                {
                    // A mismatch with the caller's count, or any record still held, triggers a
                    // flush of held records with the last delivered coefficients. Flushed records
                    // pass through WriteScanRecord and raise m_ScanCountPerPeriod, so the stored
                    // count always ends equal to the internal counter. Example: counter 8, two
                    // records held, caller passes 10. Both records are flushed, the counter
                    // becomes 10, and 10 is stored.
                    if ((m_ScanCountPerPeriod != numberOfScans) || (m_ScanRecordList.Count != 0))
                    {
                        // If records are held but no coefficients were ever delivered,
                        // FlushIRMScanRecords throws InvalidDataException and the segment is not
                        // written.
                        this.FlushIRMScanRecords();
                        numberOfScans = m_ScanCountPerPeriod;
                    }

                    //The spectra written has been applied the prev runtime
                    //coefficients

                    curTimeSegment.NumberOfScans = numberOfScans;
                    curTimeSegment.Endtime = endtime;

                    // As in UpdateTimeSegment, the full set of segments is written while the
                    // Contents.xml lock is held.
                    Timesegment[] arrayTimeSegment = new Timesegment[m_TimeSegmentList.Count];
                    Dictionary<Int32, Timesegment>.ValueCollection timesegValues = m_TimeSegmentList.Values;
                    timesegValues.CopyTo(arrayTimeSegment, 0);

                    try
                    {
                        AcquireLock();
                        MSTimeSegments timesegmentToWrite = new MSTimeSegments();
                        timesegmentToWrite.TimeSegments = arrayTimeSegment;
                        timesegmentToWrite.StatusForIRM = irmStatus;
                        base.WriteTimeSegments(timesegmentToWrite);
                    }
                    finally
                    {
                        ReleaseLock();
                    }
                }
                else
                    throw new KeyNotFoundException("Time segment id is not present");
            }
            catch (System.Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strFunctionName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strFunctionName);
            }
        }

        /// <summary>
        /// Writes actual definitions
        /// </summary>
        /// <param name="actualDefintionsXmlFile">Xml file containing actual definitions</param>
        /// <param name="lPeriodicActualIDs">Periodic actuals. 1 means sample of period</param>
        /// <param name="lScanActualIDs">Actual in Scan. 1 means scan</param>
        public void WriteActualDefinitions(String actualDefintionsXmlFile,
            out Int32[] lPeriodicActualIDs, out Int32[] lScanActualIDs)
        {
            String strFunctionName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strFunctionName);

                base.WriteActualDefinitions(actualDefintionsXmlFile);

                // The ID lists read here are the base class's m_PeriodicActualIDList and
                // m_ScanActualIDList as they stand after base.WriteActualDefinitions. Each is
                // copied into a new array of exactly its size.
                lPeriodicActualIDs = new Int32[m_PeriodicActualIDList.Count];
                m_PeriodicActualIDList.CopyTo(lPeriodicActualIDs);

                lScanActualIDs = new Int32[m_ScanActualIDList.Count];
                m_ScanActualIDList.CopyTo(lScanActualIDs);
            }
            catch (System.Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strFunctionName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strFunctionName);
            }
        }

        /// <summary>
        /// Writes periodic actuals
        /// </summary>
        /// <param name="actualsInfo"></param>
        /// <param name="numberOfValuesToWrite"></param>
        public void WritePeriodicActuals(ActualInfo[] actualsInfo, Int32 numberOfValuesToWrite)
        {
            String strFunctionName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strFunctionName);

                // An empty array or a non-positive count returns before the periodic actuals file
                // is created, so nothing is written. A null array throws NullReferenceException
                // here.
                if (actualsInfo.Length <= 0)
                    return;
                if (numberOfValuesToWrite <= 0)
                    return;

                // MSPeriodicActuals.bin is created on the first call that has values and stays
                // open across calls until CloseWriter. FileMode.Create replaces any existing file
                // of that name.
                if (null == m_PeriodicActualBinaryWriter)
                {
                    String periodicActualsFileName = m_AcqDataPath + "MSPeriodicActuals.bin";
                    FileStream fileStream = new FileStream(periodicActualsFileName, FileMode.Create);

                    m_PeriodicActualBinaryWriter = new ArcherBinaryWriter(ref fileStream, FileType.PeriodicActual, 1);
                }

                //Actuals (ActualId, Time, Value)
                for (Int32 i = 0; i < numberOfValuesToWrite; i++)
                {
                    // Entries 0 to numberOfValuesToWrite - 1 are read, so the count must not
                    // exceed actualsInfo.Length. Otherwise an IndexOutOfRangeException is raised
                    // part-way, after earlier entries were already passed to the writer. Validate
                    // throws InvalidDataException when an entry's Value was never set.
                    actualsInfo[i].Validate();

                    Int32 actualID = actualsInfo[i].ActualId;
                    // Each ID must appear in m_PeriodicActualIDList; an unlisted ID throws
                    // KeyNotFoundException before anything is written for that entry.
                    if (!m_PeriodicActualIDList.Contains(actualID))
                        throw new KeyNotFoundException("Actual id is not defined");
                    m_PeriodicActualBinaryWriter.Write(actualID);
                    m_PeriodicActualBinaryWriter.Write(actualsInfo[i].Time);

                    // Every value occupies a fixed 8-byte slot: the BitConverter bytes fill the
                    // start and the rest stays zero. For example, an Int32 fills 4 bytes followed
                    // by 4 zero bytes, a Boolean fills 1 byte, and a Char or Int16 fills 2. Byte
                    // order follows BitConverter.IsLittleEndian on the machine.
                    byte[] curValue = new byte[8];
                    Object val = actualsInfo[i].Value;
                    Type valueType = val.GetType();
                    byte[] valArray = null;
                    // The type is matched by its simple name, so only these seven types are
                    // accepted. Any other boxed type, such as String or Decimal, throws
                    // NotSupportedException.
                    switch (valueType.Name)
                    {
                        case "Int16":
                            Int16 vInt16 = (Int16)val;
                            valArray = BitConverter.GetBytes(vInt16);
                            break;

                        case "Int32":
                            Int32 vInt32 = (Int32)val;
                            valArray = BitConverter.GetBytes(vInt32);
                            break;

                        case "Int64":
                            Int64 vInt64 = (Int64)val;
                            valArray = BitConverter.GetBytes(vInt64);
                            break;

                        case "Single":
                            Single vS = (Single)val;
                            valArray = BitConverter.GetBytes(vS);
                            break;

                        case "Double":
                            Double vD = (Double)val;
                            valArray = BitConverter.GetBytes(vD);
                            break;

                        case "Char":
                            Char vC = (Char)val;
                            valArray = BitConverter.GetBytes(vC);
                            break;

                        case "Boolean":
                            Boolean vB = (Boolean)val;
                            valArray = BitConverter.GetBytes(vB);
                            break;

                        default:
                            throw new NotSupportedException(valueType.ToString());
                    }

                    // Copies only as many bytes as the value produced, leaving the remainder of
                    // the slot at zero.
                    Array.Copy(valArray, curValue, valArray.Length);
                    m_PeriodicActualBinaryWriter.Write(curValue);
                }
                // The writer is flushed once per call, after every entry in the batch has been
                // written.
                m_PeriodicActualBinaryWriter.Flush();
            }
            catch (System.Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strFunctionName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strFunctionName);
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Overrides the one in base class.
        /// If IRM coefficients are not present, just calls the base class
        /// implementation.
        /// Else, holds spectra till IRM coefficients are known
        /// </summary>
        /// <param name="scanRecord"></param>
        protected override void WriteScanRecord(ScanDetails scanRecord)
        {
            String strFunctionName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strFunctionName);

                // A null record is only logged and skipped: no exception reaches the caller and
                // the counter does not change.
                if (null == scanRecord)
                {
                    LogWriter.WriteError(CLASSNAME, strFunctionName, "ScanRecord passed is null");
                    return;
                }

                // Records are held only while both m_bIRMPresent and m_bWritingDataCurrently are
                // true, which in this class happens only inside the WriteDataWrapper methods. A
                // clone keyed by ScanID is stored, and held records are not counted until they are
                // written. A repeated ScanID throws ArgumentException from SortedDictionary.Add.
                if (m_bIRMPresent)
                {
                    if (m_bWritingDataCurrently)
                    {
                        //Store ScanRecords until we know runtime IRM coefficients
                        m_ScanRecordList.Add(scanRecord.ScanID, scanRecord.Clone());
                        return;
                    }
                }
                // Direct writes, including those from the flush paths (which clear the flag
                // first), go to the base writer and increase the per-segment counter.
                base.WriteScanRecord(scanRecord);
                m_ScanCountPerPeriod++;
            }
            catch (System.Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strFunctionName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strFunctionName);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Lock to the contents.xml file
        /// </summary>
        /// <returns></returns>
        private bool AcquireLock()
        {
            String strFunctionName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strFunctionName);

                // Up to five attempts are made, with a 100 ms pause after each one that fails with
                // IOException. A file held elsewhere therefore delays this call by about half a
                // second before it returns false.
                bool lockSucceeded = false;
                int maxTryCounter = 5;
                int counter = 0;
                const int SLEEP_TIME = 100;
                while ((false == lockSucceeded) && (counter < maxTryCounter))
                {
                    try
                    {
                        // Any stream still held from an earlier lock is closed first, so at most
                        // one handle is open.
                        if (null != m_ContentsFileStream)
                            this.ReleaseLock();

                        // FileShare.None makes the open exclusive: while this stream exists, other
                        // opens of Contents.xml fail. Read access is enough to hold the lock.
                        m_ContentsFileStream = new System.IO.FileStream(m_ContentsFileName,
                            System.IO.FileMode.Open, System.IO.FileAccess.Read,
                            System.IO.FileShare.None);
                        lockSucceeded = true;
                        break;
                    }
                    catch (System.IO.IOException)
                    {
                        //Ignore as some other file process may have lock on to the file.
                        //Check after some time.
                    }
                    catch (System.Exception ex)
                    {
                        // Errors other than IOException, such as a null file name after
                        // CloseWriter, release any stream and propagate immediately without
                        // further attempts.
                        LogWriter.WriteError(CLASSNAME, strFunctionName, ex.Message);
                        lockSucceeded = false;
                        ReleaseLock();
                        throw;
                    }
                    // This is reached only after an IOException. A missing Contents.xml raises
                    // FileNotFoundException, which derives from IOException, so it is retried the
                    // same way as a file locked elsewhere.
                    System.Threading.Thread.Sleep(SLEEP_TIME);
                    counter++;
                }
                // True only when the exclusive stream is open and kept in m_ContentsFileStream;
                // callers release it with ReleaseLock.
                return lockSucceeded;
            }
            catch (System.Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strFunctionName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strFunctionName);
            }
        }

        /// <summary>
        /// Release lock on to the contents.xml file
        /// </summary>
        private void ReleaseLock()
        {
            String strFunctionName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strFunctionName);

                // Calling this with no lock held does nothing, so CloseWriter and the finally
                // blocks can call it unconditionally.
                if (null != m_ContentsFileStream)
                {
                    m_ContentsFileStream.Close();
                    m_ContentsFileStream = null;
                }
            }
            catch (System.Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strFunctionName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strFunctionName);
            }
        }

        /// <summary>
        /// Flushes scan records, which are currently being held back
        /// for runtime IRM and since all runtime IRM coefficients are known
        /// </summary>
        private void FlushIRMScanRecords()
        {
            String strFunctionName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strFunctionName);

                // One RunTimeCalibCoeff wrapping m_PrevIRMCoeffArray is built lazily and shared by
                // every held record, so all of them receive the last delivered coefficients.
                RunTimeCalibCoeff lastRuntIRM = null;
                foreach (KeyValuePair<Int32, ScanDetails> record in m_ScanRecordList)
                {
                    ScanDetails curRecord = record.Value;
                    // The check sits inside the loop, so an empty hold list never needs earlier
                    // coefficients. Any held record without them makes the flush throw
                    // InvalidDataException.
                    if (null == m_PrevIRMCoeffArray)
                        throw new System.IO.InvalidDataException("m_PrevIRMCoeffArray is null");

                    if (null == lastRuntIRM)
                    {
                        lastRuntIRM = new RunTimeCalibCoeff();
                        lastRuntIRM.CalibCoeff = m_PrevIRMCoeffArray;
                    }
                    // Clearing the flag before each WriteScanRecord call makes the override write
                    // and count the record. Otherwise it would add the record back into
                    // m_ScanRecordList, which is being enumerated here.
                    base.WriteRunTimeCalibCoeff(lastRuntIRM, ref curRecord);
                    m_bWritingDataCurrently = false;

                    //Write the scan record which contains actuals
                    WriteScanRecord(curRecord);
                }

                // The list is cleared only after the loop completes; an exception part-way leaves
                // it unchanged.
                m_ScanRecordList.Clear();

                lastRuntIRM = null;
            }
            catch (System.Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strFunctionName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strFunctionName);
            }
        }

        /// <summary>
        /// Flushes scan records, which are currently being held back for
        /// runtime IRM and applies IRM coefficients till the current spectrum
        /// is present.
        /// </summary>
        /// <param name="spectraID">Current spectrum ID</param>
        /// <param name="runtimeCalib">new runtime coefficients</param>
        private void FlushIRMScanRecordsTillCurrentScanRecord(
            Int32 spectraID, RunTimeCalibCoeff runtimeCalib)
        {
            String strFunctionName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strFunctionName);

                // Enumerates a snapshot copy of the sorted list, so entries can be removed from
                // m_ScanRecordList inside the loop. The order is ascending ScanID.
                foreach (KeyValuePair<Int32, ScanDetails> record in
                    new List<KeyValuePair<Int32, ScanDetails>>(m_ScanRecordList))
                {
                    ScanDetails curRecord = record.Value;

                    // Stops at the target spectrum, so only records with smaller ScanIDs are
                    // written here. Example: with 10, 11, 12 and 13 held and spectraID 12, records
                    // 10 and 11 are written, 12 is left for the caller, and 13 stays held.
                    if (record.Key == spectraID)
                        break;

                    base.WriteRunTimeCalibCoeff(runtimeCalib, ref curRecord);
                    // As in FlushIRMScanRecords, the flag is cleared so WriteScanRecord writes and
                    // counts the record rather than holding it again.
                    m_bWritingDataCurrently = false;

                    //Write the scan record which contains actuals
                    WriteScanRecord(curRecord);

                    // Each record is removed right after it is written, so a failure part-way
                    // leaves only unwritten records in the list.
                    if (!m_ScanRecordList.Remove(record.Key))
                        throw new InvalidOperationException("spectra was not removed");
                }
            }
            catch (System.Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strFunctionName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strFunctionName);
            }
        }

        #endregion

        #region ContentsFile

        /// <summary>
        /// Path of Contents.xml for the active data file; set by create or open and cleared by
        /// CloseWriter.
        /// </summary>
        private string m_ContentsFileName = null;
        /// <summary>
        /// Exclusive handle on Contents.xml while the lock is held; null otherwise.
        /// </summary>
        private FileStream m_ContentsFileStream = null;

        #endregion
    }
}
