/*
 * Serializes and logs every call into one MsArcherDataWriterBase instance, which is created
 * together with this object and held in m_Wrapper. Each interface member follows the same path. It
 * reads its own method name by reflection, logs entry, takes m_lock, and forwards its arguments
 * unchanged, or with nulls where an overload lacks them. It then logs any exception message and
 * rethrows, and logs exit in a finally block. The wrapper adds no ordering checks, so any call
 * sequence the wrapped writer expects is passed straight through. Disposal closes the wrapped
 * writer, drops the reference and then runs the base cleanup.
 */
using System;
using System.Reflection;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.CyvaVik.Framework.Common.Diagnostics;
using Agilent.MassSpectrometry;

namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// Implements IBaseDataWriter and IMsDataWriterWrapper explicitly, so callers reach these
    /// members only through an interface reference. It inherits its dispose pattern from
    /// DisposableBase, and Cleanup below is the override hook for that pattern.
    /// </summary>
    class MsArcherDataWriterWrapper : DisposableBase, IMsDataWriterWrapper
    {
        #region constants

        /// <summary>
        /// Tag passed as the class name in every log call. It is kept as a literal, so the log text
        /// stays the same even if the type is renamed.
        /// </summary>
        private const string CLASSNAME = "MsArcherDataWriterWrapper";

        #endregion

        #region fields

        /// <summary>
        /// mArcher writer.
        /// </summary>
        private MsArcherDataWriterBase m_Wrapper = new MsArcherDataWriterBase();
        /// <summary>
        /// Guards m_Wrapper. Every forwarding method runs its call inside a lock on this object, so
        /// two threads never drive the wrapped writer at once through those paths. The property
        /// accessors and the Close call made from Cleanup are the exceptions. Monitor locks are
        /// reentrant, which lets CloseDataFile keep holding the lock while it calls Close.
        /// </summary>
        private object m_lock = new object();

        #endregion

        #region constructors
        /// <summary>
        /// Does nothing but log. m_Wrapper and m_lock are already set by their field initializers
        /// before this body runs, so the catch here can only see a logging failure, which it logs
        /// and rethrows.
        /// </summary>
        public MsArcherDataWriterWrapper()
        {
            // Every member takes its log name from reflection at run time instead of a string
            // literal.
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                // 'throw;' rethrows the original exception with its stack trace intact, while the
                // log line keeps only the message text. Every member below follows this same
                // pattern.
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }
        #endregion

        #region overrides

        /// <summary>
        /// Dispose hook that closes the wrapped writer and then releases the reference. Close is
        /// called here outside m_lock, unlike the CloseDataFile path, which takes the lock first.
        /// Once this has run, m_Wrapper is null, so no other member may be used on the object
        /// afterwards.
        /// </summary>
        protected override void Cleanup()
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                //ensure we close our datafile while we can
                this.Close();
                // The reference is cleared only after Close returns. If CloseWriter throws, the
                // reference stays set, the error is logged and rethrown, and base.Cleanup still
                // runs from the finally block.
                this.m_Wrapper = null;
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                // Runs in finally, so the base class cleanup happens whether or not closing the
                // data file succeeded, and before the exit log line is written.
                base.Cleanup();
                
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }

        /// <summary>
        /// Shared by Cleanup and CloseDataFile. It takes no lock itself, so serialization is left
        /// to the caller. It forwards to the wrapped writer's CloseWriter with its own entry, error
        /// and exit logging.
        /// </summary>
        protected void Close()
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                
                this.m_Wrapper.CloseWriter();
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }

        #endregion

        #region IBaseDataWriter Members

        /// <summary>
        /// Two-argument form for scans without actuals or runtime calibration. It forwards to the
        /// same four-argument WriteDataWrapper used by two other overloads and fills the missing
        /// scan actuals and calibration with null. For example, WriteData(files, scans) reaches the
        /// wrapped writer as WriteDataWrapper(files, scans, null, null).
        /// </summary>
        void IBaseDataWriter.WriteData(BinaryFileInfo[] fileData, ScanDetails[] scanRecord)
        {
            // The three IBaseDataWriter.WriteData overloads log under the same reflected name, so
            // the log alone does not show which overload ran.
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                // The lock covers only the forwarded call. The entry and exit log writes run
                // outside it, so log lines from concurrent callers can interleave even though the
                // writes themselves do not.
                lock (m_lock)
                {
                    this.m_Wrapper.WriteDataWrapper(fileData, scanRecord, null, null);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }

        /// <summary>
        /// Variant carrying MSScan_XSpecific arrays. It goes to a separate three-argument
        /// WriteDataWrapper overload, not the four-argument one that the other WriteData forms
        /// share.
        /// </summary>
        void IBaseDataWriter.WriteData(BinaryFileInfo[] fileData, ScanDetails[] scanRecords, ICoreList<MSScan_XSpecific[]> msscanXSpecificData)
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                lock (m_lock)
                {
                    this.m_Wrapper.WriteDataWrapper(fileData, scanRecords, msscanXSpecificData);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }

        /// <summary>
        /// Full four-argument form that passes scan actuals and runtime calibration coefficients
        /// through exactly as given. The two other overloads that reach this same WriteDataWrapper
        /// send null in one or both of these positions.
        /// </summary>
        void IBaseDataWriter.WriteData(BinaryFileInfo[] fileData, ScanDetails[] scanRecords, ICoreList<MSActualInfo[]> scanActuals, RunTimeCalibCoeff[] runtimeCalibration)
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);

                lock (m_lock)
                {
                    this.m_Wrapper.WriteDataWrapper(fileData, scanRecords, scanActuals, runtimeCalibration);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }

        /// <summary>
        /// Returns the wrapped writer's integer result unchanged. Returning from inside the lock
        /// still releases m_lock, and the finally block logs exit after the value has been
        /// computed.
        /// </summary>
        int IBaseDataWriter.WriteDefaultCalibration(ITofCal defaultCal)
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                lock (m_lock)
                {
                    return this.m_Wrapper.WriteDefaultCalibration(defaultCal);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }

        /// <summary>
        /// Forwards the contents description to the wrapped writer under the lock. This class keeps
        /// no state of its own, so a repeated or out-of-order call is accepted or rejected only by
        /// the wrapped writer.
        /// </summary>
        void IBaseDataWriter.BeginStoringData(Contents contentsInfo)
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                lock (m_lock)
                {
                    this.m_Wrapper.BeginStoringData(contentsInfo);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }

        /// <summary>
        /// One-argument form that takes only the device description. IMsDataWriterWrapper has a
        /// three-argument BeginWritingData that also passes a scan header and an IRM flag, and the
        /// two forms reach different overloads on the wrapped writer.
        /// </summary>
        void IBaseDataWriter.BeginWritingData(Device msdevices)
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                lock (m_lock)
                {
                    this.m_Wrapper.BeginWritingData(msdevices);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }

        /// <summary>
        /// Creates the data file with an extra schema file for MSScan_XSpecific data. bOverwrite is
        /// passed through untouched, so whether an existing file is replaced is decided by the
        /// wrapped writer.
        /// </summary>
        void IBaseDataWriter.CreateDataFile(string dataFileName, string schemaFile, string msscanXSpecificSchemaFileName, bool bOverwrite)
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                lock (m_lock)
                {
                    this.m_Wrapper.CreateDataFile(dataFileName, schemaFile, msscanXSpecificSchemaFileName, bOverwrite);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }

        /// <summary>
        /// Same as the four-argument CreateDataFile but without the extra schema file name. It
        /// forwards to the matching three-argument overload on the wrapped writer.
        /// </summary>
        void IBaseDataWriter.CreateDataFile(string dataFileName, string schemaFile, bool bOverwrite)
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                lock (m_lock)
                {
                    this.m_Wrapper.CreateDataFile(dataFileName, schemaFile, bOverwrite);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }

        /// <summary>
        /// Creates a data file without any schema arguments, forwarding only dataFileName and
        /// bOverwrite.
        /// </summary>
        void IBaseDataWriter.CreateDataFileForNonMSTranslation(string dataFileName, bool bOverwrite)
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                lock (m_lock)
                {
                    this.m_Wrapper.CreateDataFileForNonMSTranslation(dataFileName, bOverwrite);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }

        /// <summary>
        /// Paired by name with BeginStoringData. This wrapper does not check that a begin call came
        /// first.
        /// </summary>
        void IBaseDataWriter.EndStoringData()
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                lock (m_lock)
                {
                    this.m_Wrapper.EndStoringData();
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }

        /// <summary>
        /// Paired by name with both BeginWritingData forms. As with every member here, a failure is
        /// logged by message and rethrown, and the exit log line is still written.
        /// </summary>
        void IBaseDataWriter.EndWritingData()
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                lock (m_lock)
                {
                    this.m_Wrapper.EndWritingData();
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }


        /// <summary>
        /// Array form of WriteActualDefinitions. IBaseDataWriter also has a form that takes an XML
        /// file path, and IMsDataWriterWrapper has one that also returns periodic and scan actual
        /// IDs.
        /// </summary>
        void IBaseDataWriter.WriteActualDefinitions(MSActualDef[] actualDefintions)
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);

                lock (m_lock)
                {
                    this.m_Wrapper.WriteActualDefinitions(actualDefintions);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }

        /// <summary>
        /// File-path form. The path string is not checked here, so how an empty or unreadable path
        /// is treated is left to the wrapped writer.
        /// </summary>
        void IBaseDataWriter.WriteActualDefinitions(string actualDefintionsXmlFile)
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                lock (m_lock)
                {
                    this.m_Wrapper.WriteActualDefinitions(actualDefintionsXmlFile);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }


        /// <summary>
        /// Overload that takes DefaultCalibCoeff instead of ITofCal. Like the other overload, it
        /// returns the wrapped writer's integer result unchanged.
        /// </summary>
        int IBaseDataWriter.WriteDefaultCalibration(DefaultCalibCoeff calCoeff)
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                lock (m_lock)
                {
                    return m_Wrapper.WriteDefaultCalibration(calCoeff);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }

        /// <summary>
        /// Forwards MSActualInfo records. The IMsDataWriterWrapper form further down takes
        /// ActualInfo records plus a count of values to write.
        /// </summary>
        void IBaseDataWriter.WritePeriodicActuals(MSActualInfo[] actualDefintions)
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                lock (m_lock)
                {
                    this.m_Wrapper.WritePeriodicActuals(actualDefintions);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }

        /// <summary>
        /// WriteSample and AppendSample forward to separately named methods on the wrapped writer.
        /// The difference between writing and appending a sample is decided there, not in this
        /// class.
        /// </summary>
        void IBaseDataWriter.WriteSample(Sample sampleInfo)
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                lock (m_lock)
                {
                    this.m_Wrapper.WriteSample(sampleInfo);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }

        void IBaseDataWriter.AppendSample(Sample sampleInfo)
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                lock (m_lock)
                {
                    this.m_Wrapper.AppendSample(sampleInfo);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }


        /// <summary>
        /// Unlike the other forwarding members, this one logs only on failure: there is no entry or
        /// exit log line and the finally block is empty. The call still runs under m_lock.
        /// </summary>
        void IBaseDataWriter.RegenerateChecksum()
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                lock (m_lock)
                {
                    this.m_Wrapper.RegenerateChecksum();
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Forwards a single scan header. The three-argument BeginWritingData also hands a header
        /// to the wrapped writer as part of its arguments.
        /// </summary>
        void IBaseDataWriter.WriteScanHeader(ScanHeader scanheaderInfo)
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                lock (m_lock)
                {
                    this.m_Wrapper.WriteScanHeader(scanheaderInfo);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }

        /// <summary>
        /// Forwards an array of MSTS_XSpecific records in a single call under the lock.
        /// </summary>
        void IBaseDataWriter.WriteTimeSegmentXSpecificData(MSTS_XSpecific[] mstsXSpecificData)
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                lock (m_lock)
                {
                    this.m_Wrapper.WriteTimeSegmentXSpecificData(mstsXSpecificData);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }

        /// <summary>
        /// Writes a whole MSTimeSegments collection at once. AddTimeSegment, UpdateTimeSegment and
        /// EndTimeSegment further down work on one segment at a time.
        /// </summary>
        void IBaseDataWriter.WriteTimeSegments(MSTimeSegments msTimeSegments)
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                lock (m_lock)
                {
                    this.m_Wrapper.WriteTimeSegments(msTimeSegments);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }

        /// <summary>
        /// Getter reads the wrapped writer's GenerateChecksum flag directly, outside m_lock and
        /// without logging.
        /// </summary>
        bool IBaseDataWriter.GenerateChecksum
        {
            get
            {
                return this.m_Wrapper.GenerateChecksum;
            }
            set
            {
            }
        }

        /// <summary>
        /// Getter reads the wrapped writer's flag directly, the same way as GenerateChecksum.
        /// </summary>
        bool IBaseDataWriter.GenerateIconFile
        {
            get
            {
                return this.m_Wrapper.GenerateIconFile;
            }
            set
            {
            }
        }

        /// <summary>
        /// Returns whatever array the wrapped writer's property gives, with no copy made here and
        /// no lock taken.
        /// </summary>
        int[] IBaseDataWriter.PeriodicActualIDArray
        {
            get
            {
                return this.m_Wrapper.PeriodicActualIDArray;
            }
        }

        /// <summary>
        /// Both accessors pass straight through, so setting the value here changes the flag on the
        /// wrapped writer. Neither accessor takes m_lock or logs.
        /// </summary>
        bool IBaseDataWriter.ProfileDataWrittenByCaller
        {
            get
            {
                return m_Wrapper.ProfileDataWrittenByCaller;
            }
            set
            {
                m_Wrapper.ProfileDataWrittenByCaller = value;
            }
        }

        #endregion






        #region IMsDataWriterWrapper Members

        /// <summary>
        /// Creates a data file from a name and a schema only, with no overwrite flag. How an
        /// existing file is treated is left to the wrapped writer's CreateArcherDataFile.
        /// </summary>
        void IMsDataWriterWrapper.CreateArcherDataFile(string dataFileName, string schemaFile)
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                lock (m_lock)
                {
                    this.m_Wrapper.CreateArcherDataFile(dataFileName, schemaFile);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }

        /// <summary>
        /// Opens an existing data file through the wrapped writer, with the same lock and logging
        /// as the create calls.
        /// </summary>
        void IMsDataWriterWrapper.OpenDataFile(string dataFileName, string schemaFile)
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                lock (m_lock)
                {
                    this.m_Wrapper.OpenDataFile(dataFileName, schemaFile);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }

        /// <summary>
        /// Closes through the shared Close method while holding m_lock, so the close cannot overlap
        /// any locked forwarding call. Unlike Cleanup, this path leaves m_Wrapper set.
        /// </summary>
        void IMsDataWriterWrapper.CloseDataFile()
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                lock (m_lock)
                {
                    // Close logs as well, so this call produces nested lines: CloseDataFile start,
                    // Close start, Close end, CloseDataFile end.
                    Close();
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }

        /// <summary>
        /// Passes bIRMInfoPresent through untouched, together with the device and the scan header.
        /// </summary>
        void IMsDataWriterWrapper.BeginWritingData(Device msdevices, ScanHeader scanheaderInfo, bool bIRMInfoPresent)
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                lock (m_lock)
                {
                    this.m_Wrapper.BeginWritingData(msdevices, scanheaderInfo, bIRMInfoPresent);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }

        /// <summary>
        /// Writes scans with runtime calibration but no scan actuals, reusing the four-argument
        /// WriteDataWrapper with null in the actuals position.
        /// </summary>
        void IMsDataWriterWrapper.WriteData(BinaryFileInfo[] fileData, ScanDetails[] scanRecords, RunTimeCalibCoeff[] calibrationCoefficients)
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                lock (m_lock)
                {
                    // For example, WriteData(files, scans, coeffs) reaches the wrapped writer as
                    // WriteDataWrapper(files, scans, null, coeffs).
                    this.m_Wrapper.WriteDataWrapper(fileData, scanRecords, null, calibrationCoefficients);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }


        /// <summary>
        /// Passes the spectrum ID and coefficients through unchecked. Any limits on the ID are
        /// applied by the wrapped writer, not here.
        /// </summary>
        void IMsDataWriterWrapper.WriteDelayedRuntimeIRMCoefficients(int spectraID, DefaultCalibCoeff runtimeIRMCoeff)
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                lock (m_lock)
                {
                    this.m_Wrapper.WriteDelayedRuntimeIRMCoefficients(spectraID, runtimeIRMCoeff);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }

        /// <summary>
        /// Adds one Timesegment. The later Update and End calls refer to a segment by an integer
        /// ID, which this class neither assigns nor tracks.
        /// </summary>
        void IMsDataWriterWrapper.AddTimeSegment(Timesegment timesegment)
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                lock (m_lock)
                {
                    this.m_Wrapper.AddTimeSegment(timesegment);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }

        /// <summary>
        /// Takes the same four values as EndTimeSegment and forwards them unchanged. The difference
        /// between updating and ending a segment lies in the wrapped writer.
        /// </summary>
        void IMsDataWriterWrapper.UpdateTimeSegment(int timeSegmentID, int numberOfScans, double endtime, IRMStatus irmStatus)
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                lock (m_lock)
                {
                    this.m_Wrapper.UpdateTimeSegment(timeSegmentID, numberOfScans, endtime, irmStatus);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }

        void IMsDataWriterWrapper.EndTimeSegment(int timeSegmentID, int numberOfScans, double endtime, IRMStatus irmStatus)
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                lock (m_lock)
                {
                    this.m_Wrapper.EndTimeSegment(timeSegmentID, numberOfScans, endtime, irmStatus);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }

        /// <summary>
        /// Both out arrays are filled by the wrapped writer's call. If that call throws, the
        /// exception propagates and the caller receives no IDs.
        /// </summary>
        void IMsDataWriterWrapper.WriteActualDefinitions(string actualDefintionsXmlFile, out int[] lPeriodicActualIDs, out int[] lScanActualIDs)
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                lock (m_lock)
                {
                    this.m_Wrapper.WriteActualDefinitions(actualDefintionsXmlFile, out lPeriodicActualIDs, out lScanActualIDs);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }

        /// <summary>
        /// numberOfValuesToWrite is forwarded with the array without being compared to its length
        /// here. Any check of the count against actualsInfo.Length is the wrapped writer's job.
        /// </summary>
        void IMsDataWriterWrapper.WritePeriodicActuals(ActualInfo[] actualsInfo, int numberOfValuesToWrite)
        {
            string strMethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, strMethodName);
                lock (m_lock)
                {
                    this.m_Wrapper.WritePeriodicActuals(actualsInfo, numberOfValuesToWrite);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, strMethodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, strMethodName);
            }
        }

        #endregion
    }
}
