/*
 * Writes mass-spectrometry acquisition data into an OPC package and into four binary streams
 * supplied by the caller. CreateMsData must run first: it loads and validates the MSScan.xsd
 * schema, adds the schema and default calibration parts, and opens the time-segment table.
 * WriteMsScanBinHeader then stores the scan header, and WriteData relies on it for the spectrum
 * count, formats and padding of each scan record. AddTimeSegment and UpdateTimeSegment keep copies
 * of the segments and rewrite MSTS.xml from them, and CloseWriter rewrites Contents.xml with a
 * completed status. Each internal method takes the same lock, logs its start, end and any error,
 * and rethrows the error unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Reflection;
using System.Xml;

using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// Dispose releases the helper writers and the schema reader that this class creates. It does
    /// not close the four streams or the package passed to the constructor.
    /// </summary>
    internal class MsExcaliburDataWriterUtil : IDisposable
    {
		#region Constants

		private const string CLASSNAME = "MsExcaliburDataWriterUtil";

        /// <summary>
        /// Ids that WriteGcStreamsData uses to pick entries out of the MassSpecScanData array
        /// through MsDataWriter.GetMsDataStream. An id with no matching entry is skipped.
        /// </summary>
        private const int MS_SCAN_STREAM_ID = 11;
        private const int MS_PEAK_STREAM_ID = 12;
        private const int MS_PROFILE_STREAM_ID = 13;
        private const int MS_MASSCAL_STREAM_ID = 14;
        private const int IRM_STATUS_STREAM_ID = 15;

		#endregion
        
        #region Variables
        
        /// <summary>
        /// Every internal method locks on this object. Some locked methods call other locked
        /// methods: CloseWriter calls CreateContentsPart, and UpdateTimeSegment calls
        /// CreateMsTsPart. C# locks are re-entrant on the same thread, so these nested calls do not
        /// block.
        /// </summary>
        private readonly object m_Lock = new object();
        private Package m_DxPackage;
        private readonly string m_MsScanXsdString;
        private string m_MsDefaultMassCalXml;
        private Stream m_MsScanBinStream;
        private Stream m_MsPeakBinStream;
        private Stream m_MsProfileBinStream;
        private Stream m_MsMassCalBinStream;
        /// <summary>
        /// Starts true, so the first CreateMsData call does its work. A second call made while the
        /// writer is open returns at once, and CloseWriter sets the flag back to true.
        /// </summary>
        private bool m_IsClosed = true;
        /// <summary>
        /// Stays null until CreateMsData runs, so AddTimeSegment, UpdateTimeSegment and CloseWriter
        /// must be called after it. Keys are segment ids, and values are copies of the caller's
        /// segments.
        /// </summary>
        private Dictionary<int, Timesegment> m_TimeSegmentDict;
        private MsPeakProfileBinWriter m_MsPeakProfileWriter = null;
        /// <summary>
        /// Created only by WriteMsScanBinHeader, and only when a scan stream exists. WriteData
        /// writes every scan record header through it.
        /// </summary>
        private MsScanBinWriter m_MsScanBinWriter = null;
        private MsMassCalBinWriter m_MsMassCalBinWriter = null;
        /// <summary>
        /// Holds the schema read in CreateMsScanXsdPart. Its SchemaVersion is checked against each
        /// scan header, and the reader is handed to the scan bin writer. It is set to null when
        /// schema validation fails.
        /// </summary>
        private MsSchemaReader m_MsSchemaReader = null;
        /// <summary>
        /// Set by WriteMsScanBinHeader. WriteData reads the spectra count, record padding and
        /// spectrum formats from it, so the header must be written before any data.
        /// </summary>
        private ScanHeader m_ScanHeader;

        /// <summary>
        /// The last contents written by CreateContentsPart. CloseWriter writes it again with
        /// AcqStatus.Completed, so CreateContentsPart must have succeeded at least once before the
        /// writer is closed.
        /// </summary>
        private Contents m_Contents;

        #endregion /* variables */

        #region Constructor

        /// <summary>
        /// Stores the streams and the package by reference and builds the peak/profile and
        /// mass-calibration writers at once. The scan bin writer is built later, when the header
        /// arrives. No argument is checked here.
        /// </summary>
        internal MsExcaliburDataWriterUtil(Stream msScanBinStream, Stream msPeakBinStream,
           Stream msProfileBinStream, Stream msMassCalBinStream, string msScanXsdString,
            string msDefaultMassCalValue, Package dxPackage)
        {
            m_MsScanBinStream = msScanBinStream;
            m_MsPeakBinStream = msPeakBinStream;
            m_MsProfileBinStream = msProfileBinStream;
            m_MsMassCalBinStream = msMassCalBinStream;
            m_MsScanXsdString = msScanXsdString;
            m_MsDefaultMassCalXml = msDefaultMassCalValue;
            m_DxPackage = dxPackage;
            m_MsPeakProfileWriter = new MsPeakProfileBinWriter(m_MsPeakBinStream, m_MsProfileBinStream);
            m_MsMassCalBinWriter = new MsMassCalBinWriter(m_MsMassCalBinStream);
            m_MsSchemaReader = new MsSchemaReader();
        }

        #endregion /* Constructor */

        internal void CreateMsData()
        {
            string methodName = MethodInfo.GetCurrentMethod().Name;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, methodName);

                lock (m_Lock)
                {
                    // When the writer is already open, neither part is created again and the
                    // existing time-segment table is kept.
                    if (m_IsClosed == false)
                        return;
                    // The schema part comes first because it loads and validates the XSD. An
                    // invalid schema throws here, before the writer is marked open.
                    CreateMsScanXsdPart();
                    if (!String.IsNullOrEmpty(m_MsDefaultMassCalXml))
                    {
                        CreateDefaultMassCalXmlPart();                        
                    }
                    
                    // The writer is marked open and given a fresh, empty segment table only after
                    // both parts succeed, so a failure above leaves it closed and CreateMsData can
                    // be retried.
                    m_IsClosed = false;
                    m_TimeSegmentDict = new Dictionary<int, Timesegment>();
                }                
            }
            catch (Exception exc)
            {
                LogWriter.WriteError(CLASSNAME, methodName, exc.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, methodName);
            }
        }

        /// <summary>
        /// Can be called more than once. The first call creates Contents.xml and its package
        /// relationship, and later calls reuse that part and write the contents into it again.
        /// </summary>
        internal void CreateContentsPart(Contents contentsInfo, AcqStatus acqStatus)
        {
            string methodName = MethodInfo.GetCurrentMethod().Name;
            Uri partUri;
            PackagePart packagePart;
            Stream partStream;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, methodName);

                lock (m_Lock)
                {
                    // Validation runs before the package is touched, so invalid contents throw
                    // without changing the part.
                    contentsInfo.Validate();
                    partUri = PackUriHelper.CreatePartUri(new Uri("/MSData/Contents.xml", UriKind.Relative));
                    packagePart = null;
                    if (m_DxPackage.PartExists(partUri))
                    {
                        packagePart = m_DxPackage.GetPart(partUri);
                    }
                    else
                    {
                        packagePart = m_DxPackage.CreatePart(partUri, "Agilent.CyvaVik.Rawdata/MSContentsXml",
                                CompressionOption.NotCompressed);
                        // The relationship is added only when the part is new, so repeated calls
                        // do not add duplicate relationships.
                        m_DxPackage.CreateRelationship(partUri, TargetMode.Internal, "urn:schemas-agilent-com:xml");
                    }

                    if (packagePart != null)
                    {
                        partStream = packagePart.GetStream(FileMode.OpenOrCreate, FileAccess.ReadWrite);
                        MsContentsWriter.WriteContents(partStream, contentsInfo, acqStatus, false);
                        partStream.Close();
                        // The contents are stored only after a successful write, so CloseWriter
                        // reuses the last contents that were actually written.
                        m_Contents = contentsInfo;
                        m_DxPackage.Flush();
                    }
                }
            }
            catch (Exception exc)
            {
                LogWriter.WriteError(CLASSNAME, methodName, exc.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, methodName);
            }
        }

        /// <summary>
        /// Writes the single device into Devices.xml once. A later call logs a warning and returns,
        /// and the first device stays in the package.
        /// </summary>
        internal void CreateDevicesPart(Device device)
        {
            string methodName = MethodInfo.GetCurrentMethod().Name;
            Uri partUri;
            PackagePart packagePart;
            Stream partStream;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, methodName);

                lock (m_Lock)
                {
                    device.Validate();
                    partUri = PackUriHelper.CreatePartUri(new Uri("/MSData/Devices.xml", UriKind.Relative));                    
                    if (m_DxPackage.PartExists(partUri))
                    {
                        //Only one Device.xml part in the package
                        LogWriter.WriteWarning(CLASSNAME, methodName, "Devices.xml part already exists in given package");
                        return;
                    }

                    packagePart = m_DxPackage.CreatePart(partUri, "Agilent.CyvaVik.Rawdata/MSDevicesXml",
                        CompressionOption.NotCompressed);

                    if (packagePart != null)
                    {
                        partStream = packagePart.GetStream(FileMode.OpenOrCreate, FileAccess.ReadWrite);
                        // The device writer takes an array, so the single device is wrapped in a
                        // one-element array.
                        Device[] devices = new Device[] { device };
                        MsDeviceWriter.WriteDevices(partStream, devices);

                        partStream.Close();
                        // Unlike Contents.xml, the relationship here is added only after the
                        // part's content has been written and its stream closed.
                        m_DxPackage.CreateRelationship(partUri, TargetMode.Internal, "urn:schemas-agilent-com:xml");
                        m_DxPackage.Flush();
                    }
                }
            }
            catch (Exception exc)
            {
                LogWriter.WriteError(CLASSNAME, methodName, exc.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, methodName);
            }
        }

        internal void WriteMsScanBinHeader(ScanHeader scanHeader)
        {
            string methodName = MethodInfo.GetCurrentMethod().Name;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, methodName);

                lock (m_Lock)
                {
                    scanHeader.ValidateHeaderInfo();

                    // Without a scan stream, nothing is written and m_ScanHeader is not set.
                    // WriteData then has no header to read.
                    if (m_MsScanBinStream != null)
                    {
                        // The header must carry the same version as the schema loaded by
                        // CreateMsData, so this call must come after CreateMsData. Example: header
                        // version 3 and schema version 2 throw InvalidDataException before
                        // anything is written.
                        if (scanHeader.FileVersion != m_MsSchemaReader.SchemaVersion)
                        {
                            throw new InvalidDataException(string.Format(CultureInfo.CurrentCulture,
                                    "MSScan.bin header file version ({0}) does not match MSScan.xsd version ({1}).",
                                    scanHeader.FileVersion, m_MsSchemaReader.SchemaVersion));
                        }

                        // Each call builds a new writer over the same scan stream, writes the
                        // header through it, and keeps the header for WriteData.
                        m_MsScanBinWriter = new MsScanBinWriter(m_MsScanBinStream, m_MsSchemaReader);
                        m_MsScanBinWriter.WriteMsScanBinHeader(scanHeader);
                        m_ScanHeader = scanHeader;
                    }
                }
            }
            catch (Exception exc)
            {
                LogWriter.WriteError(CLASSNAME, methodName, exc.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, methodName);
            }
        }
                
        /// <summary>
        /// Stores a copy of the segment, built from its BdaTimeSegment, so later changes to the
        /// caller's object do not reach the table. Nothing is written to the package until
        /// UpdateTimeSegment runs.
        /// </summary>
        internal void AddTimeSegment(Timesegment timeSegment)
        {
            string methodName = MethodInfo.GetCurrentMethod().Name;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, methodName);

                lock (m_Lock)
                {                    
                    //make copy of the time segment parameter object
                    Timesegment ts = new Timesegment(timeSegment.BdaTimeSegment);
                    // Dictionary.Add throws ArgumentException for an id that is already present.
                    // The error is logged and rethrown, and the existing entry stays unchanged.
                    m_TimeSegmentDict.Add(ts.TimeSegmentID, ts);                    
                }
            }
            catch (Exception exc)
            {
                LogWriter.WriteError(CLASSNAME, methodName, exc.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, methodName);
            }
        }

        /// <summary>
        /// Sets the scan count and end time on the stored copy, then rewrites MSTS.xml from every
        /// segment in the table. The XML therefore always reflects the whole table, not just the
        /// segment that changed.
        /// </summary>
        internal void UpdateTimeSegment(int tsId, int numberOfScans, double endtime, IRMStatus irmStatus)
        {
            string methodName = MethodInfo.GetCurrentMethod().Name;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, methodName);

                lock (m_Lock)
                {
                    Timesegment ts;
                    //if the time segment id doesn't exist, an exception is thrown
                    if (m_TimeSegmentDict.TryGetValue(tsId, out ts))
                    {
                        ts.NumberOfScans = numberOfScans;
                        ts.Endtime = endtime;

                        // The segments are copied in the dictionary's enumeration order. No
                        // sorting by id is done here.
                        Timesegment[] tsArray = new Timesegment[m_TimeSegmentDict.Count];
                        m_TimeSegmentDict.Values.CopyTo(tsArray, 0);

                        MSTimeSegments msTimeSegments = new MSTimeSegments();
                        msTimeSegments.TimeSegments = tsArray;
                        // The IRM status is set on the wrapper and again on the collection it
                        // returns. Only that collection is passed on to CreateMsTsPart.
                        msTimeSegments.StatusForIRM = irmStatus;
                        IBdaTimeSegmentCollection bdaTs = msTimeSegments.BdaTimeSegments;
                        bdaTs.IrmStatus = irmStatus;

                        CreateMsTsPart(bdaTs);
                    }
                    else
                    {
                        throw new KeyNotFoundException("Time segment id is not present: " + tsId);
                    }
                }
            }
            catch (Exception exc)
            {
                LogWriter.WriteError(CLASSNAME, methodName, exc.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, methodName);
            }
        }

        /// <summary>
        /// Pairs fileData[i] with scanRecords[i]. For each scan it writes every spectrum's data,
        /// fills that spectrum's offset and counts, may write calibration coefficients, and then
        /// writes the scan record header. Example: 3 scans with 2 spectra each make 6 spectrum
        /// writes and 3 header writes.
        /// </summary>
        internal void WriteData(BinaryFileInfo[] fileData, ScanDetails[] scanRecords,
            int massCalCoeffCount, Byte[] massCalCoeffValues)
        {
            string methodName = MethodInfo.GetCurrentMethod().Name;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, methodName);
                lock (m_Lock)
                { 
                    // Empty arrays, or arrays of different lengths, are rejected before anything
                    // is written. Example: 3 file entries with 2 scan records throw
                    // ArgumentException.
                    if ((fileData.Length <= 0) || (fileData.Length != scanRecords.Length))
                    {
                        throw new ArgumentException("Invalid input to WriteData");
                    }

                    BinaryFileInfo binFileInfo = null;
                    // Both values come from the stored header, so WriteMsScanBinHeader must have
                    // run before this call.
                    int numOfSpecPerScan = m_ScanHeader.NumOfSpectraPerScan;
                    int scanPaddingSize = m_ScanHeader.ScanRecordPadding;

                    for (int i = 0; i < scanRecords.Length; i++)
                    {
                        binFileInfo = fileData[i];
                        // Scans are validated one at a time, so a failure on scan i leaves scans 0
                        // to i-1 already written to the streams.
                        binFileInfo.Validate();
                        //Write spectrum details
                        long defaultWritePtr = 0;
                        // get the default values, if any of the formats return the value then we used it;
                        int defaultByteCountWritten = 0;
                        int defaultPointCountWritten = 0;
                        int defaultUncompressedByteCount = 0;
                        ScanDetails scanRecordDetails = scanRecords[i];
                        // Each scan must carry exactly the number of spectra the header declares.
                        // Example: a header with 2 spectra per scan rejects a scan that has 1 or
                        // 3.
                        if (scanRecordDetails.GetSpectrumParamCount() != numOfSpecPerScan)
                        {
                            throw new InvalidDataException(
                                BaseUtilities.GetResourceString("Invalid_SpectrumParamCount", true));
                        }

                        for (int j = 0; j < numOfSpecPerScan; j++)
                        {
                            SpectrumParams specParams = scanRecordDetails.GetElementByIndex(j);
                            int formatId = specParams.SpectrumFmtId;
                            // Format ids must be positive. An id of 0 or less means the format is
                            // undefined.
                            if (!(formatId > 0))
                            {
                                throw new InvalidDataException(
                                    BaseUtilities.GetResourceString("UndefinedSpectrumFormat", true));
                            }

                            // The id is looked up among the header's formats. An id the header
                            // does not define returns null and is rejected.
                            SpectrumFormat specFormat = m_ScanHeader.GetElement(formatId);
                            if (specFormat == null)
                            {
                                throw new InvalidDataException(
                                    BaseUtilities.GetResourceString("InvalidSpectrumFormat", true));
                            }

                            MSStorageMode storageMode = specFormat.MSStorageMode;
                            // Only peak-only and profile-only storage are written. Any other
                            // storage mode throws an MSDAApplicationException carrying the
                            // SpectrumFormatNotSupported message.
                            if (storageMode == MSStorageMode.PeakOnly || storageMode == MSStorageMode.ProfileOnly)
                            {
                                defaultWritePtr = WritePeakProfileScanData(binFileInfo, specFormat, numOfSpecPerScan,
                                    out defaultByteCountWritten, out defaultPointCountWritten,
                                    out defaultUncompressedByteCount, (storageMode == MSStorageMode.PeakOnly));
                            }
                            else
                            {
                                IUserMessage msg = new UserMessage(0, String.Empty, ProgramModule.BaseDataWriter,
                                        BaseDataWriterMessages.SpectrumFormatNotSupported);
                                MSDAApplicationException msdaExc = new MSDAApplicationException(msg);
                                throw msdaExc;
                            }

                            // A returned position of 0 or less leaves the spectrum parameters
                            // unchanged. For example, a dummy spectrum returns -1 in a scan with
                            // several spectra.
                            if (defaultWritePtr > 0)
                            {
                                specParams.SpectrumOffset = defaultWritePtr;
                                specParams.ByteCount = defaultByteCountWritten;
                                specParams.PointCount = defaultPointCountWritten;
                                specParams.UncompressedByteCount = defaultUncompressedByteCount;
                            }
                        }
                        // The offset is reset to 0 for every scan, so 0 marks a scan for which no
                        // calibration coefficients were written.
                        scanRecords[i].MassCalOffset = 0;

                        // Only a non-null coefficient buffer together with a positive count
                        // triggers a calibration write; otherwise it is skipped.
                        if (massCalCoeffValues != null && massCalCoeffCount > 0)
                        {
                            // The same coefficient buffer is written once for each scan. The
                            // offset the writer returns is stored in that scan's record.
                            scanRecords[i].MassCalOffset = m_MsMassCalBinWriter.WriteMassCalibCoefficients(
                                    massCalCoeffValues, massCalCoeffCount);
                        }

                        // No actuals are written here, so both fields are zeroed before the record
                        // header goes out.
                        scanRecords[i].NumOfActuals = 0;
                        scanRecords[i].ActualsOffset = 0;

                        // With a non-zero padding size in the header, every record must carry
                        // exactly that many padding bytes. Example: a padding size of 4 rejects
                        // null padding or 3 bytes. A padding size of 0 skips the check.
                        if (scanPaddingSize != 0)
                        {
                            if ((scanRecords[i].PaddingBytes == null) ||
                                (scanRecords[i].PaddingBytes.Length != m_ScanHeader.ScanRecordPadding))
                            {
                                throw new InvalidDataException(
                                    BaseUtilities.GetResourceString("PaddingBytesMismatch", true));
                            }
                        }
                        // The header is written last so it carries the spectrum offsets and the
                        // calibration offset filled in above.
                        m_MsScanBinWriter.WriteScanRecordHeader(scanRecords[i]);
                    }
                }                
            }
            catch (Exception exc)
            {
                LogWriter.WriteError(CLASSNAME, methodName, exc.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, methodName);
            }
        }

        /// <summary>
        /// Copies raw stream data straight into the matching binary streams, picked by the stream
        /// ids above. The peak, profile and calibration streams get their file header first when
        /// they are still empty, while the scan stream gets none here. IRM status XML, when
        /// present, replaces MSTS.xml.
        /// </summary>
        internal void WriteGcStreamsData(MassSpecScanData[] msScanStreams)
        {
            string methodName = MethodInfo.GetCurrentMethod().Name;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, methodName);

                lock (m_Lock)
                {
                    MassSpecScanData scanStream = MsDataWriter.GetMsDataStream(
                            MS_SCAN_STREAM_ID, msScanStreams);
                    
                    if ((scanStream != null) && (scanStream.Data != null))
                    {
                        MsDataWriter.WriteBinaryDataToStream(scanStream, m_MsScanBinStream);
                    }

                    scanStream = MsDataWriter.GetMsDataStream(MS_PEAK_STREAM_ID, msScanStreams);
                    if ((scanStream != null) && (scanStream.Data != null))
                    {
                        // The file header is written only while the stream is still empty, so it
                        // goes in once, ahead of the first data block. Reading Length requires a
                        // stream that supports it.
                        if (m_MsPeakBinStream.Length == 0)
                        {
                            //create the peak file header
                            MsDataWriter.WriteMsPeakProfileMassCalBinHeader(m_MsPeakBinStream, FileType.MassSpecPeakBin);
                        }

                        MsDataWriter.WriteBinaryDataToStream(scanStream, m_MsPeakBinStream);
                    }

                    scanStream = MsDataWriter.GetMsDataStream(MS_PROFILE_STREAM_ID, msScanStreams);
                    
                    if ((scanStream != null) && (scanStream.Data != null))
                    {
                        if (m_MsProfileBinStream.Length == 0)
                        {
                            //create the profile file header
                            MsDataWriter.WriteMsPeakProfileMassCalBinHeader(m_MsProfileBinStream, FileType.MassSpecProfileBin);
                        }

                        MsDataWriter.WriteBinaryDataToStream(scanStream, m_MsProfileBinStream);
                    }
                    scanStream = MsDataWriter.GetMsDataStream(MS_MASSCAL_STREAM_ID, msScanStreams);

                    if ((scanStream != null) && (scanStream.Data != null))
                    {
                        if (m_MsMassCalBinStream.Length == 0)
                        {
                            //create the calibration file header
                            MsDataWriter.WriteMsPeakProfileMassCalBinHeader(m_MsMassCalBinStream, FileType.MassSpecCalibrationBin);
                        }

                        MsDataWriter.WriteBinaryDataToStream(scanStream, m_MsMassCalBinStream);
                    }

                    //ADD IRM status data
                    MassSpecScanData irmStatusData = MsDataWriter.GetMsDataStream(
                        IRM_STATUS_STREAM_ID, msScanStreams);

                    // The IRM status text replaces the whole MSTS.xml part, including any content
                    // UpdateTimeSegment wrote before. A null or empty text leaves the part as it
                    // is.
                    if (irmStatusData != null && !String.IsNullOrEmpty(irmStatusData.DataInfo))
                    {
                        CreateMsTsPart(irmStatusData.DataInfo);
                    }
                }
            }
            catch (Exception exc)
            {
                LogWriter.WriteError(CLASSNAME, methodName, exc.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, methodName);
            }
        }
        
        /// <summary>
        /// Finishes an acquisition: rewrites Contents.xml as completed, empties the segment table
        /// and marks the writer closed, so CreateMsData can start a new one. Streams and writers
        /// stay open until Dispose.
        /// </summary>
        internal void CloseWriter()
        {
            string methodName = MethodInfo.GetCurrentMethod().Name;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, methodName);

                lock (m_Lock)
                {                    
                    // This runs before the table is cleared and the flag is set. If writing the
                    // contents throws, the writer stays open and keeps its segments.
                    CreateContentsPart(m_Contents, AcqStatus.Completed);
                    //clear time segment
                    m_TimeSegmentDict.Clear();
                    m_IsClosed = true;                    
                }
            }
            catch (Exception exc)
            {
                LogWriter.WriteError(CLASSNAME, methodName, exc.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, methodName);
            }
        }

        #region Dispose methods

        /// <summary>
        /// Each helper is disposed and then set to null, so a second call does nothing. This method
        /// does not take the lock.
        /// </summary>
        public void Dispose()
        {
            if (m_MsPeakProfileWriter != null)
            {                                
                m_MsPeakProfileWriter.Dispose();
                m_MsPeakProfileWriter = null;
            }

            if (m_MsSchemaReader != null)
            {
                m_MsSchemaReader.Dispose();
                m_MsSchemaReader = null;
            }

            if (m_MsScanBinWriter != null)
            {                                
                m_MsScanBinWriter.Dispose();
                m_MsScanBinWriter = null;
            }

            if (m_MsMassCalBinWriter != null)
            {
                m_MsMassCalBinWriter.Dispose();
                m_MsMassCalBinWriter = null;
            }
        }

        #endregion

        #region Private helper methods
        
        /// <summary>
        /// Loads the XSD into the schema reader, validates it, and stores its text as MSScan.xsd.
        /// With no package, it returns before reading the schema, so the reader stays unloaded.
        /// </summary>
        private void CreateMsScanXsdPart()
        {
            string methodName = MethodInfo.GetCurrentMethod().Name;
            if (m_DxPackage == null)
                return;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, methodName);
                
                //Read XSD string into schema reader object

                m_MsSchemaReader.ReadSchema(m_MsScanXsdString);
                string message;
                if (! m_MsSchemaReader.ValidateSchema(out message))
                {
                    // On a failed validation the reader is cleared and dropped before the
                    // exception is thrown. Dispose then skips it, and CreateMsData leaves the
                    // writer closed.
                    m_MsSchemaReader.Clear();
                    m_MsSchemaReader = null;

                    throw new InvalidDataException("Error validating schema: " + message);
                }               
                Uri partUri = PackUriHelper.CreatePartUri(new Uri("/MSData/MSScan.xsd", UriKind.Relative));
                // The schema has already been read at this point, so a later session still checks
                // header versions against the new XSD, while the package keeps its earlier XSD
                // text.
                if (m_DxPackage.PartExists(partUri))
                {
                    //Only one MSScan.xsd part in the package
                    LogWriter.WriteWarning(CLASSNAME, methodName, "MSScan.xsd part already exists in given package");
                    return;
                }
                
                PackagePart packagePart = m_DxPackage.CreatePart(partUri, 
                    "Agilent.CyvaVik.Rawdata/MSScanXsd", CompressionOption.NotCompressed);

                if (packagePart != null)
                {
                    Stream partStream = packagePart.GetStream(FileMode.OpenOrCreate, FileAccess.ReadWrite);
                    BinaryWriter writer = new BinaryWriter(partStream);
                    // BinaryWriter writes the characters in its default UTF-8 encoding with no
                    // length prefix, so the part holds exactly the XSD text.
                    writer.Write(m_MsScanXsdString.ToCharArray());
                    writer.Flush();
                    // Closing the writer also closes the part stream.
                    writer.Close();

                    m_DxPackage.CreateRelationship(partUri, TargetMode.Internal, "urn:schemas-agilent-com:xsd");
                    m_DxPackage.Flush();
                }
            }
            catch (Exception exc)
            {
                LogWriter.WriteError(CLASSNAME, methodName, exc.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, methodName);
            }
        }

        /// <summary>
        /// Stores the default calibration text as DefaultMassCal.xml without parsing it. If the
        /// part already exists, the call logs a warning and leaves the part unchanged.
        /// </summary>
        private void CreateDefaultMassCalXmlPart()
        {
            string methodName = MethodInfo.GetCurrentMethod().Name;
            if (m_DxPackage == null)
                return;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, methodName);

                Uri partUri = PackUriHelper.CreatePartUri(new Uri("/MSData/DefaultMassCal.xml", UriKind.Relative));
                if (m_DxPackage.PartExists(partUri))
                {
                    //Only one DefaultMassCal.xml part in the package
                    LogWriter.WriteWarning(CLASSNAME, methodName, "DefaultMassCal.xml part already exists in given package");
                    return;
                }

                PackagePart packagePart = m_DxPackage.CreatePart(partUri,
                    "Agilent.CyvaVik.Rawdata/DefaultMassCalXml", CompressionOption.NotCompressed);

                if (packagePart != null)
                {
                    Stream partStream = packagePart.GetStream(FileMode.OpenOrCreate, FileAccess.ReadWrite);
                    BinaryWriter writer = new BinaryWriter(partStream);
                    writer.Write(m_MsDefaultMassCalXml.ToCharArray());
                    writer.Flush();
                    writer.Close();

                    m_DxPackage.CreateRelationship(partUri, TargetMode.Internal, "urn:schemas-agilent-com:xml");
                    m_DxPackage.Flush();
                }
            }
            catch (Exception exc)
            {
                LogWriter.WriteError(CLASSNAME, methodName, exc.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, methodName);
            }
        }

        /// <summary>
        /// Replaces MSTS.xml with the given XML text, creating the part and its relationship on
        /// first use.
        /// </summary>
        private void CreateMsTsPart(string msTsContents)
        {
            string methodName = MethodInfo.GetCurrentMethod().Name;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, methodName);

                lock (m_Lock)
                {
                    Uri partUri = PackUriHelper.CreatePartUri(new Uri("/MSData/MSTS.xml", UriKind.Relative));
                    PackagePart packagePart2 = null;
                    if (m_DxPackage.PartExists(partUri))
                    {
                        packagePart2 = m_DxPackage.GetPart(partUri);
                    }
                    else
                    {
                        packagePart2 = m_DxPackage.CreatePart(partUri, "Agilent.CyvaVik.Rawdata/MSTSXml", CompressionOption.NotCompressed);
                        m_DxPackage.CreateRelationship(partUri, TargetMode.Internal, "urn:schemas-agilent-com:xml");
                    }

                    if (packagePart2 != null)
                    {
                        Stream partStream = packagePart2.GetStream(FileMode.OpenOrCreate, FileAccess.ReadWrite);
                        // The stream is truncated before parsing, so any old content is removed. A
                        // string that fails to parse as XML therefore leaves MSTS.xml empty.
                        partStream.SetLength(0);
                        XmlDocument xmlDoc = new XmlDocument();
                        // With no resolver, loading does not fetch external resources such as DTDs
                        // or external entities.
                        xmlDoc.XmlResolver = null;
                        xmlDoc.LoadXml(msTsContents);
                        xmlDoc.Save(partStream);
                        partStream.Close();
                        m_DxPackage.Flush();
                    }
                }
            }
            catch (Exception exc)
            {
                LogWriter.WriteError(CLASSNAME, methodName, exc.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, methodName);
            }
        }

        /// <summary>
        /// Writes MSTS.xml from the time-segment collection and leaves the serialization to
        /// MsTimeSegmentWriter. The part and its relationship are created on first use and reused
        /// afterwards.
        /// </summary>
        private void CreateMsTsPart(IBdaTimeSegmentCollection timeSegments)
        {
            string methodName = MethodInfo.GetCurrentMethod().Name;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, methodName);

                lock (m_Lock)
                {                   
                    Uri partUri = PackUriHelper.CreatePartUri(new Uri("/MSData/MSTS.xml", UriKind.Relative));
                    PackagePart packagePart2 = null;
                    if (m_DxPackage.PartExists(partUri))
                    {
                        packagePart2 = m_DxPackage.GetPart(partUri);
                    }
                    else
                    {
                        packagePart2 = m_DxPackage.CreatePart(partUri, "Agilent.CyvaVik.Rawdata/MSTSXml", CompressionOption.NotCompressed);
                        m_DxPackage.CreateRelationship(partUri, TargetMode.Internal, "urn:schemas-agilent-com:xml");
                    }

                    if (packagePart2 != null)
                    {
                        Stream partStream = packagePart2.GetStream(FileMode.OpenOrCreate, FileAccess.ReadWrite);
                        MsTimeSegmentWriter.WriteTimeSegments(partStream, timeSegments);
                        partStream.Close();
                        m_DxPackage.Flush();
                    }
                }
            }
            catch (Exception exc)
            {
                LogWriter.WriteError(CLASSNAME, methodName, exc.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, methodName);
            }
        }
        
        /// <summary>
        /// Gathers one data array for each value-per-point format and hands them to the peak or
        /// profile writer, returning the write position it reports. Example: a format with 2 values
        /// per point produces a 2-element array of arrays.
        /// </summary>
        private long WritePeakProfileScanData(BinaryFileInfo scanData, SpectrumFormat spectrumFormat, int numOfSpectraPerScan,
            out int byteCountWritten, out int pointCountWritten, out int uncompressedByteCount, bool isPeakData)
        {
            string methodName = MethodInfo.GetCurrentMethod().Name;
            // The outputs are zeroed first, so the early -1 return and any exception leave them at
            // 0. A peak write never sets the uncompressed count, so it stays 0.
            byteCountWritten = 0;
            pointCountWritten = 0;
            uncompressedByteCount = 0;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, methodName);
                bool dummyFlag = scanData.GetDummyFlagInfo(spectrumFormat.FormatId);
                if (dummyFlag == true)
                {
                    // A dummy spectrum is skipped with -1 only when a scan has more than one
                    // spectrum. In a single-spectrum scan it is an error.
                    if (numOfSpectraPerScan > 1)
                        return -1;

                    throw new InvalidDataException(BaseUtilities.GetResourceString("Err_DummySpecFormat", true));
                }

                int numOfValues = spectrumFormat.NumOfValuesPerPoint;
                Array[] scanVPpDataArray = new Array[numOfValues];
                int formatId = spectrumFormat.FormatId;
                for (int count = 0; count < numOfValues; count++)
                {
                    PointValueFormat vpFormat = spectrumFormat.GetElementForIndex(count);
                    // Data is fetched by format id and value type and then cast to Array. A result
                    // that is not an array throws InvalidCastException.
                    scanVPpDataArray[count] = (Array)scanData.GetScanData(formatId, vpFormat.Type);
                }

                IMsSpectrumFmt msSpectFormat = spectrumFormat.MsSpectrumFmt;

                // Peak data reports only the byte and point counts. Profile data also reports the
                // uncompressed byte count.
                if (isPeakData)
                {
                    return m_MsPeakProfileWriter.WritePeakScanData(scanVPpDataArray, msSpectFormat,
                            out byteCountWritten, out pointCountWritten);
                }
                
                return m_MsPeakProfileWriter.WriteProfileScanData(scanVPpDataArray, msSpectFormat,
                        out byteCountWritten, out pointCountWritten, out uncompressedByteCount);
            }
            catch (Exception exc)
            {
                LogWriter.WriteError(CLASSNAME, methodName, exc.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, methodName);
            }
        }
        #endregion

    }
}
