/*
 * Converts mass-spectrometry scans, delivered as numbered streams of bytes and XML, into stored
 * raw data. The output goes to an Excalibur writer over caller-supplied streams and a package, to
 * an Archer writer in a fresh temporary .d directory, or to both, as m_WriterFormat selects.
 * Callers run InitializeMsDataFile, which parses the initialization XML and sets RunState to Idle.
 * Next comes StartSavingMSData, which builds the scan header, prepares the outputs and sets
 * Writing_Data, and then HandleMsScanData once per batch; the batch flagged isEndOfData also
 * closes the outputs and returns to Idle. Scans whose stream ids are 1 to 4 take an LC path that
 * parses an XML header, splits X and Y bytes and tracks time segments, while ids 11 to 15 take a
 * GC path that appends raw bytes to .bin files. HandleMsScanData serializes batches with one lock,
 * and RunState is read and written under another.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Agilent.MassSpectrometry.DataAnalysis;
using System.IO.Packaging;

namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// Holds the Excalibur and Archer writer objects it creates and releases them in Dispose. One
    /// instance handles an acquisition from InitializeMsDataFile through the end-of-data batch, and
    /// it can start another acquisition once it is back in Idle.
    /// </summary>
    class MsDataWriter : IDisposable
    {
        /// <summary>
        /// Prefix passed to every LogWriter call so that log lines identify this class.
        /// </summary>
        const string CLASSNAME = "MsDataWriter";
        /// <summary>
        /// Only the directory of this file name, resolved next to the executing assembly, is used.
        /// PrepareMsSave writes the schema text from the initialization XML as tempMSScan.xsd into
        /// that directory.
        /// </summary>
        const string SCHEMA_FILENAME = "MSScan.xsd";
        /// <summary>
        /// The trailing separator is trimmed because InitializeMsDataFile appends its own separator
        /// before the random directory name. Without the trim, a temp path that ends in a separator
        /// would produce a doubled one.
        /// </summary>
        static readonly string TEMP_DIR = Path.GetTempPath().TrimEnd(Path.DirectorySeparatorChar);

        #region Data Members
        
        /// <summary>
        /// Created only when the format includes Archer and null otherwise, which is why every use
        /// sits behind the same format check.
        /// </summary>
        private IMsDataWriterWrapper m_MsArcherWriter = null;
        
        private string m_SchemaPath = null;
        /// <summary>
        /// Temporary .d directory chosen in InitializeMsDataFile. The Archer data file,
        /// DefaultMassCal.xml, the GC .bin files and MSTS.xml are all written into it or its
        /// AcqData subfolder.
        /// </summary>
        private string m_ArcherDataPath = null;

        /// <summary>
        /// Rebuilt by FillScanHeader at the start of each save. The LC path reads
        /// NumOfSpectraPerScan and the spectrum formats from it, so no scan can be written before
        /// StartSavingMSData has run.
        /// </summary>
        ScanHeader m_ScanHeader;

        //Streams to the binary files of GC data
        private Stream m_MsScanBinStream;
        /// <summary>
        /// Like the other three GC streams, this is opened by WriteGcStreamsData on the first GC
        /// scan that carries the matching stream id. It stays open across batches and is closed
        /// only by FinishWritingScanData; Dispose does not close it.
        /// </summary>
        private Stream m_MsPeakBinStream;
        private Stream m_MsProfileBinStream;
        private Stream m_MsMassCalBinStream;

        //The var to hold the current writer run state
        WriterRunStates m_RunState = WriterRunStates.UnInit;

        //The var holds the run time time segment information
        int m_TimeSegmentId = 1;
        /// <summary>
        /// True once the current time segment has been reported closed by an end-of-segment scan,
        /// which stops an abort update from reporting the same segment a second time.
        /// AddNewTimeSegment clears it.
        /// </summary>
        bool m_IsTsUpdated = false;
        /// <summary>
        /// Scan time of the most recent LC scan; it is used as the end time when an aborted segment
        /// is reported.
        /// </summary>
        double m_LastTimeSegmentTime = 0;
        /// <summary>
        /// Gate for AddNewTimeSegment. It is set when saving starts and when a segment closes, and
        /// cleared as soon as a segment is added, so only the first qualifying scan of each segment
        /// opens one.
        /// </summary>
        bool m_AddTimeSegment = false;
        /// <summary>
        /// Number of LC scans written into the current time segment. It is reset to zero when the
        /// segment is reported closed and when saving starts.
        /// </summary>
        int m_TsScanCount = 0;

        //Lock for protecting the scan data write method reentrancy
        Object m_WriteDataLock = new Object();

        //Lock for protecting state access for read and write
        Object m_StateAccessLock = new Object();

        /// <summary>
        /// No shown code assigns another value, so with this default only the Excalibur branches
        /// run. Each output step checks the format separately, so both writers can be fed from the
        /// same parsed data.
        /// </summary>
        private WriterFormat m_WriterFormat = WriterFormat.Excalibur;
        private MsExcaliburDataWriterUtil m_MsExcaliburWriter = null;
        private List<SpectrumFormat> m_SpectraFormats = null;
        /// <summary>
        /// Stays -1 until ParseInitializationInfo reads SpectraPerRecord, which must be positive.
        /// </summary>
        private int m_CountSpectraPerScan = -1;
        /// <summary>
        /// XSD text taken from the initialization XML. FillScanHeader reads its version from it,
        /// and PrepareMsSave writes it to disk for the Archer writer.
        /// </summary>
        private string m_MsScanXsdValue = null;
        /// <summary>
        /// Optional. When it is empty, PrepareMsSave skips writing DefaultMassCal.xml.
        /// </summary>
        private string m_DefaultMassCalValue = null;
        /// <summary>
        /// Set each time a scan is classified, so it reflects the most recent scan.
        /// FinishWritingScanData uses it to choose between closing the GC .bin streams and closing
        /// the Archer data file.
        /// </summary>
        private bool m_IsGcData = false;

        #endregion Data Members

        #region IDisposable methods
        /// <summary>
        /// Disposes each writer that exists and nulls its field, so a second call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (this.m_MsExcaliburWriter != null)
            {
                this.m_MsExcaliburWriter.Dispose();
                this.m_MsExcaliburWriter = null;
            }
            if (this.m_MsArcherWriter != null)
            {
                this.m_MsArcherWriter.Dispose();
                this.m_MsArcherWriter = null;
            }
        }

        #endregion
              
        #region Properties

        //Property for RunState
        internal WriterRunStates RunState
        {
            // Monitor.Enter with the lockTaken flag works like a lock statement: the finally block
            // releases the lock only if it was actually taken. This lock is separate from
            // m_WriteDataLock, so RunState can be read or set while a batch holds the write lock.
            get
            {
                bool lockTaken = false;

                //Lock the run state object while reading 
                try
                {
                    Monitor.Enter(this.m_StateAccessLock, ref lockTaken);
                    return this.m_RunState;
                }
                finally
                {
                    if (lockTaken) Monitor.Exit(this.m_StateAccessLock);
                }
            }

            set
            {
                bool lockTaken = false;

                //Lock the object while writing
                try
                {
                    Monitor.Enter(this.m_StateAccessLock, ref lockTaken);
                    this.m_RunState = value;
                }
                finally
                {
                    if (lockTaken) Monitor.Exit(this.m_StateAccessLock);
                }
            }
        }

        #endregion Properties

        #region Private Methods

        /// <summary>
        /// Prepare for  Mass Spec Data save.
        /// Fills the scan header and creates the data files
        /// with the initialization information.
        /// </summary>
        private void PrepareMsSave(Agilent.MassSpectrometry.DataAnalysis.Contents contents, Agilent.MassSpectrometry.DataAnalysis.Device device)
        {
            string MethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, MethodName);

                //Fill the scan header with all spectra information
                this.FillScanHeader(this.m_SpectraFormats, this.m_CountSpectraPerScan,
                    device.DeviceType);

                // Each writer setup uses m_ScanHeader, so FillScanHeader must run first. The
                // Excalibur writer is set up in a fixed order: create the data, write the contents
                // and devices parts, then the scan binary header.
                if (this.m_WriterFormat == WriterFormat.ExcaliburAndArcher
                    || this.m_WriterFormat == WriterFormat.Excalibur)
                {
                    this.m_MsExcaliburWriter.CreateMsData();
                    this.m_MsExcaliburWriter.CreateContentsPart(contents,
                        AcqStatus.Interrupted);
                    this.m_MsExcaliburWriter.CreateDevicesPart(device);
                    this.m_MsExcaliburWriter.WriteMsScanBinHeader(this.m_ScanHeader);
                }

                // CreateArcherDataFile takes a schema file path, so the XSD text is first written
                // next to the assembly under a fixed name, replacing any earlier copy.
                if (this.m_WriterFormat == WriterFormat.ExcaliburAndArcher
                    || this.m_WriterFormat == WriterFormat.Archer)
                {
                    // Archer data //
                    string schemaPath = Path.GetDirectoryName(this.m_SchemaPath);
                    schemaPath = schemaPath + Path.DirectorySeparatorChar + "tempMSScan.xsd";

                    if (File.Exists(schemaPath))
                    {
                        File.Delete(schemaPath);
                    }
                    File.WriteAllText(schemaPath, this.m_MsScanXsdValue);

                    // For the Archer writer the order is: create the data file in the .d path,
                    // begin storing with the contents, then begin writing with the device and scan
                    // header.
                    this.m_MsArcherWriter.CreateArcherDataFile(this.m_ArcherDataPath, schemaPath);
                    this.m_MsArcherWriter.BeginStoringData(contents);
                    this.m_MsArcherWriter.BeginWritingData(device, this.m_ScanHeader, false);

                    //write the default mass cal data into the file strem if it is present
                    if (!string.IsNullOrEmpty(this.m_DefaultMassCalValue))
                    {
                        // File.WriteAllText does not create folders, so the AcqData folder must
                        // already exist under the .d directory by this point.
                        string filePath = Path.Combine(m_ArcherDataPath, "AcqData", "DefaultMassCal.xml");
                        File.WriteAllText(filePath, m_DefaultMassCalValue);
                    }
                }

                LogWriter.WriteFuncEnd(CLASSNAME, MethodName);
            }
            catch (Exception e)
            {
                // Every method here logs the message and rethrows with throw, which keeps the
                // original stack trace. Each layer it passes through therefore adds its own log
                // line for the same error.
                LogWriter.WriteError(CLASSNAME, MethodName, e.Message);
                throw;
            }
        }

        /// <summary>
        /// Builds a new ScanHeader from the parsed spectrum formats, the per-scan spectrum count
        /// and the device type. It assigns m_ScanHeader only after every step succeeds, so a
        /// failure leaves the previous header in place.
        /// </summary>
        private void FillScanHeader(List<SpectrumFormat> spectraFormats, int numSpectraPerScan, DeviceType deviceType)
        {
            string MethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, MethodName);

                  ScanHeader scanHeader = new ScanHeader();
                  scanHeader.DeviceType = deviceType;

                //reads the XSD and determines version
                XmlReader reader = XmlReader.Create(new StringReader(this.m_MsScanXsdValue));
                XmlSchema schema = XmlSchema.Read(reader, null);
                reader.Close();

                // Only the major part of the schema's version attribute is used. For example,
                // "2.1" splits to {"2","1"} and gives file version 2, while a version without a
                // dot such as "3" gives 3. A non-numeric major part makes Convert.ToInt32 throw
                // FormatException.
                string[] sa = schema.Version.Split('.');

                int fileVersion = Convert.ToInt32(sa[0], CultureInfo.InvariantCulture);
                scanHeader.FileVersion = fileVersion;


                scanHeader.NumOfSpectraPerScan = numSpectraPerScan;
                scanHeader.ScanRecordPadding = 0;

                // Formats are added in the order they appeared in the initialization XML.
                foreach (SpectrumFormat format in spectraFormats)
                {
                    scanHeader.AddElement(format);
                }

                this.m_ScanHeader = scanHeader;

                LogWriter.WriteFuncEnd(CLASSNAME, MethodName);
            }
            catch (Exception e)
            {
                LogWriter.WriteError(CLASSNAME, MethodName, e.Message);
                throw;
            }
        }

        /// <summary>
        /// Classifies one scan by the ids of its non-null streams and sends it to the LC or GC
        /// writer. Ids all within 1 to 4 mean LC, ids all within 11 to 15 mean GC, and anything
        /// else throws ArgumentException.
        /// </summary>
        private void WriteSingleScanData(MassSpecScanData[] msScanStreams)
        {
            string MethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, MethodName);

                if (msScanStreams == null)
                {
                    throw new System.ArgumentException("MS Scan streams are null");
                }

                // Both flags start true and each stream can only clear them. A scan with an empty
                // array or only null entries therefore keeps isLcData true and takes the LC path.
                // Examples: ids {1,2,3} clear only isGcData (LC), ids {11,15} clear only isLcData
                // (GC), and ids {1,11} clear both and throw.
                bool isLcData = true;
                bool isGcData = true;

                for (int cnt = 0; cnt < msScanStreams.Length; cnt++)
                {
                    if (msScanStreams[cnt] != null)
                    {
                        // Convert.ToInt32 accepts any convertible Id, including a numeric string,
                        // and throws if the value cannot be converted.
                        int id = Convert.ToInt32(msScanStreams[cnt].Id, CultureInfo.InvariantCulture);

                        if ((id < 1) || (id > 4))
                        {
                            isLcData = false;
                        }

                        if ((id < 11) || (id > 15))
                        {
                            isGcData = false;
                        }
                    }
                }

                // The LC test is checked first, so the GC flag matters only when some id falls
                // outside 1 to 4.
                if (isLcData)
                {
                    this.m_IsGcData = false;
                    WriteLcStreamsData(msScanStreams);
                }
                else if (isGcData)
                {
                    this.m_IsGcData = true;
                    WriteGcStreamsData(msScanStreams);
                }
                else
                {
                    throw new System.ArgumentException("Invalid/Mixed MS scan stream Ids are present");
                }

                LogWriter.WriteFuncEnd(CLASSNAME, MethodName);
            }
            catch (Exception e)
            {
                LogWriter.WriteError(CLASSNAME, MethodName, e.Message);
                throw;
            }
        }

        

        /// <summary>
        /// For GC scans each stream id maps to one output. Ids 11, 12, 13 and 14 have their bytes
        /// appended to MSScan.bin, MSPeak.bin, MSProfile.bin and MSMassCal.bin, and id 15 supplies
        /// the XML for MSTS.xml.
        /// </summary>
        private void WriteGcStreamsData(MassSpecScanData[] msScanStreams)
        {
            string MethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, MethodName);

                if (this.m_WriterFormat == WriterFormat.ExcaliburAndArcher
                    || this.m_WriterFormat == WriterFormat.Excalibur)
                {
                    // The Excalibur writer receives the whole stream array and picks out the
                    // streams itself.
                    this.m_MsExcaliburWriter.WriteGcStreamsData(msScanStreams);
                }

                if (this.m_WriterFormat == WriterFormat.ExcaliburAndArcher
                    || this.m_WriterFormat == WriterFormat.Archer)
                {
                    // The Archer data file is ended and closed before the raw GC files are written
                    // directly into its AcqData folder.
                    this.m_MsArcherWriter.EndStoringData();
                    this.m_MsArcherWriter.CloseDataFile();

                    // A stream counts only if it carries bytes. A missing stream or null Data
                    // skips that file for this scan.
                    MassSpecScanData scanData = GetMsDataStream(11, msScanStreams);
                    if ((scanData != null) && (scanData.Data != null))
                    {
                        //Create stream to MsScan.bin only once 
                        if (this.m_MsScanBinStream == null)
                        {
                            // MSScan.bin gets no header from this class, unlike the three files
                            // below; its bytes are appended exactly as delivered.
                            string binPath = Path.Combine(m_ArcherDataPath, "AcqData", "MSScan.bin");
                            // OpenOrCreate keeps any existing content and positions at the start.
                            // Writes still land at the end because WriteBinaryDataToStream seeks
                            // there first.
                            this.m_MsScanBinStream = File.Open(binPath, FileMode.OpenOrCreate);
                        }

                        WriteBinaryDataToStream(scanData, this.m_MsScanBinStream);
                    }

                    scanData = GetMsDataStream(12, msScanStreams);
                    if ((scanData != null) && (scanData.Data != null))
                    {
                        //Create stream to MpPeak.bin only once 
                        if (this.m_MsPeakBinStream == null)
                        {
                            string binPath = Path.Combine(m_ArcherDataPath, "AcqData", "MSPeak.bin");
                            this.m_MsPeakBinStream = File.Open(binPath, FileMode.OpenOrCreate);
                            // The header is written only when the stream is first opened, at
                            // position 0 of the newly opened file, so it comes before every
                            // appended scan.
                            WriteMsPeakProfileMassCalBinHeader(this.m_MsPeakBinStream, FileType.RawMSPeak);
                        }

                        WriteBinaryDataToStream(scanData, this.m_MsPeakBinStream);
                    }

                    scanData = GetMsDataStream(13, msScanStreams);
                    if ((scanData != null) && (scanData.Data != null))
                    {
                        //Create stream to MsProfile.bin only once 
                        if (this.m_MsProfileBinStream == null)
                        {
                            string binPath = Path.Combine(m_ArcherDataPath, "AcqData", "MSProfile.bin");
                            this.m_MsProfileBinStream = File.Open(binPath, FileMode.OpenOrCreate);
                            WriteMsPeakProfileMassCalBinHeader(this.m_MsProfileBinStream, FileType.RawMSProfile);
                        }

                        WriteBinaryDataToStream(scanData, this.m_MsProfileBinStream);
                    }

                    scanData = GetMsDataStream(14, msScanStreams);
                    if ((scanData != null) && (scanData.Data != null))
                    {
                        //Create stream to MSMassCal.bin only once 
                        if (this.m_MsMassCalBinStream == null)
                        {
                            string binPath = Path.Combine(m_ArcherDataPath, "AcqData", "MSMassCal.bin");
                            this.m_MsMassCalBinStream = File.Open(binPath, FileMode.OpenOrCreate);
                            // For the mass calibration file the header also carries the extra
                            // storage-type int written by WriteMsPeakProfileMassCalBinHeader.
                            WriteMsPeakProfileMassCalBinHeader(this.m_MsMassCalBinStream, FileType.RawMSMassCal);
                        }

                        WriteBinaryDataToStream(scanData, this.m_MsMassCalBinStream);
                    }

                    scanData = GetMsDataStream(15, msScanStreams);
                    // Stream 15 is used for its DataInfo XML, not its bytes. Each occurrence is
                    // parsed again and overwrites MSTS.xml, so the file holds the last one
                    // received.
                    if ((scanData != null) && (!String.IsNullOrEmpty(scanData.DataInfo)))
                    {
                        XmlDocument msTsDoc = new XmlDocument();
                        // With XmlResolver set to null, the parser does not fetch external
                        // entities or DTDs referenced by the incoming XML.
                        msTsDoc.XmlResolver = null;
                        msTsDoc.LoadXml(scanData.DataInfo);

                        string msTsPath = Path.Combine(m_ArcherDataPath, "AcqData", "MSTS.xml");

                        msTsDoc.Save(msTsPath);
                    }
                }

                LogWriter.WriteFuncEnd(CLASSNAME, MethodName);
            }
            catch (Exception e)
            {
                LogWriter.WriteError(CLASSNAME, MethodName, e.Message);
                throw;
            }

        }

        /// <summary>
        /// Handles one LC scan. Stream 1 is the XML scan header, streams 2 and 3 carry spectrum
        /// bytes described by DataInfo XML, and stream 4 carries mass calibration coefficients. The
        /// parsed pieces are wrapped into one-element arrays and passed to the enabled writers,
        /// then the time-segment bookkeeping runs.
        /// </summary>
        private void WriteLcStreamsData(MassSpecScanData[] msScanStreams)
        {
            string MethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, MethodName);

                //Variables to hold parse result
                ScanDetails scanDetailInfo = null;
                // The -1 values mean "not parsed". If stream 1 is absent they stay -1, and the
                // tsId > 0 check below skips adding a time segment.
                double startTimeOfTS = -1;
                double endTimeOfTS = -1;
                int tsId = -1;
                bool isEndOfTS = false;
                MassSpecScanData curScanData = GetMsDataStream(1, msScanStreams);
                
                //Parse time segment information from data 1
                if (curScanData != null)
                {
                    // Throws if the header lacks a time-segment tag or any SpectrumParamValues
                    // element, which stops the scan before anything is written.
                    ParseHeaderInformation(curScanData.DataInfo, out scanDetailInfo, out tsId, out startTimeOfTS, out endTimeOfTS, out isEndOfTS);
                }
              
                // Collects the values from streams 2 and 3 into one record for this scan.
                BinaryFileInfo binFileInfo = new BinaryFileInfo();
                binFileInfo.Initialize();

                //Parse and write data of data 1 (X values)
                int specFmtId = -1, xByteCount = -1, yByteCount = -1;
                curScanData = GetMsDataStream(2, msScanStreams);
                if (curScanData != null && !String.IsNullOrEmpty(curScanData.DataInfo))
                {
                    // Stream 2's Data holds the X bytes followed by the Y bytes, and the byte
                    // counts in its DataInfo say where the split falls.
                    ParseSpectrumDataInfo(curScanData.DataInfo, out specFmtId, out xByteCount, out yByteCount);
                    FillBinaryFileInfo(specFmtId, curScanData.Data, xByteCount, yByteCount, false, ref binFileInfo);
                }

                //Parse and write data of data 2 (Y values)
                curScanData = GetMsDataStream(3, msScanStreams);
                if (curScanData != null && !String.IsNullOrEmpty(curScanData.DataInfo))
                {
                    ParseSpectrumDataInfo(curScanData.DataInfo, out specFmtId, out xByteCount, out yByteCount);
                    // With several spectra per record, stream 3 may arrive with DataInfo but no
                    // bytes. An empty array with zero counts is then passed with isDummy set, so
                    // SetScanData still gets zero-length values for that format. Without this
                    // branch, the null Data would make FillBinaryFileInfo throw.
                    if (this.m_ScanHeader.NumOfSpectraPerScan > 1 && curScanData.Data == null)
                    {
                        //Special case for writing different spectra formats
                        //For spectrum format 2 ie data pair (m/z, ExtAbundance) spectra pairing 
                        //number we need to provide a dummy byte array to write with x byte count
                        FillBinaryFileInfo(specFmtId, new byte[0], 0, 0, true, ref binFileInfo);
                    }
                    else
                    {
                        FillBinaryFileInfo(specFmtId, curScanData.Data, xByteCount, yByteCount, false, ref binFileInfo);
                    }
                }
                
                //Parse and write mass cal data
                string massValueType = null;
                // Stays -1 when there is no stream 4 and is passed to the Excalibur writer as -1.
                int massCalPointCount = -1;
                byte[] massCalData = null;
                RunTimeCalibCoeff runTimeCalibCoeff = null;

                curScanData = GetMsDataStream(4, msScanStreams);
                if (curScanData != null && !String.IsNullOrEmpty(curScanData.DataInfo))
                {
                    ParseMassCalDataInfo(curScanData.DataInfo, out massValueType, out massCalPointCount);
                    massCalData = curScanData.Data;
                    if (massCalData != null)
                    {
                        runTimeCalibCoeff = new RunTimeCalibCoeff();
                        // Each coefficient is an 8-byte double, so 24 bytes become 3 coefficients.
                        // BlockCopy copies every byte, so a length that is not a multiple of 8
                        // leaves the destination too short and BlockCopy throws ArgumentException.
                        runTimeCalibCoeff.CalibCoeff = new double[massCalData.Length / 8];
                        System.Buffer.BlockCopy(massCalData, 0, runTimeCalibCoeff.CalibCoeff, 0, massCalData.Length);
                    }
                }
                
                //Add a time segment just before starting to write the scan for the first time
                if (tsId > 0 && startTimeOfTS >= 0 && endTimeOfTS >=0)
                {
                    // Runs before the write so the segment exists before a scan that belongs to it
                    // is stored. AddNewTimeSegment acts only while m_AddTimeSegment is set, so
                    // only the first qualifying scan after saving starts or after a segment closes
                    // creates a segment.
                    AddNewTimeSegment(tsId, startTimeOfTS, endTimeOfTS);
                }

                // The writers take arrays of records, and this method sends exactly one record per
                // call.
                BinaryFileInfo[] bfiInfos = new BinaryFileInfo[1];
                bfiInfos[0] = binFileInfo;

                ScanDetails[] sdInfos = new ScanDetails[1];
                sdInfos[0] = scanDetailInfo;

                // Left null when stream 4 carried no bytes, so the Archer writer gets no
                // calibration array rather than an empty one.
                RunTimeCalibCoeff[] rtCalibCoeffInfos = null;
                if (runTimeCalibCoeff != null)
                {
                    rtCalibCoeffInfos = new RunTimeCalibCoeff[1];
                    rtCalibCoeffInfos[0] = runTimeCalibCoeff;
                }

                if (this.m_WriterFormat == WriterFormat.ExcaliburAndArcher
                    || this.m_WriterFormat == WriterFormat.Excalibur)
                {
                    this.m_MsExcaliburWriter.WriteData(bfiInfos, sdInfos, massCalPointCount, massCalData);
                }

                if (this.m_WriterFormat == WriterFormat.ExcaliburAndArcher
                    || this.m_WriterFormat == WriterFormat.Archer)
                {
                    this.m_MsArcherWriter.WriteData(bfiInfos, sdInfos, rtCalibCoeffInfos);
                }

                ///Time segment handling
                m_LastTimeSegmentTime = scanDetailInfo.ScanTime;

                // The count includes the scan just written, so an end-of-segment scan is counted
                // in the total it reports. For example, three scans in segment 1 with the third
                // flagged as the end report 3 scans, then the count restarts at 0.
                m_TsScanCount++;

                //Update time segment
                UpdateTimeSegment(tsId, endTimeOfTS, isEndOfTS, false);

                LogWriter.WriteFuncEnd(CLASSNAME, MethodName);
            }
            catch (Exception e)
            {
                LogWriter.WriteError(CLASSNAME, MethodName, e.Message);
                throw;
            }
        }


        /// <summary>
        /// Writes each non-null scan in order. Each scan is classified separately, so one batch may
        /// hold both LC and GC scans. A failure on any scan stops the batch, and scans written
        /// before it remain written.
        /// </summary>
        private void WriteScansData(MassSpecScan[] msScansData)
        {
            string MethodName = MethodBase.GetCurrentMethod().Name;
           
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, MethodName);

                if (msScansData == null)
                {
                    throw new System.ArgumentException("The ms scans data is null");
                }

                for (int cnt = 0; cnt < msScansData.Length; cnt++)
                    {
                        MassSpecScan curScan = msScansData[cnt];
                        if (curScan != null)
                        {
                            var curScanData = curScan.MassSpecScanDataStreams;
                            WriteSingleScanData(curScanData);
                        }
                    }

                LogWriter.WriteFuncEnd(CLASSNAME, MethodName);
            }
            catch (Exception e)
            {
                LogWriter.WriteError(CLASSNAME, MethodName, e.Message);
                throw;
            }
        }

        /// <summary>
        /// Splits one byte buffer into typed X and abundance arrays, using the point formats of
        /// spectrum format specFmtId in m_ScanHeader, and stores each through SetScanData. X values
        /// span xByteCount bytes from offset 0, and abundances span yByteCount bytes from offset
        /// xByteCount. Example: 10 double X values and 10 float abundances need xByteCount 80 and
        /// yByteCount 40 in a 120-byte buffer, giving two arrays of 10.
        /// </summary>
        private void FillBinaryFileInfo(int specFmtId, byte[] data, int xByteCount, int yByteCount, 
            bool isDummy, ref BinaryFileInfo bfi)
        {
            string MethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, MethodName);

                // A zero-length array passes this check, which is how the dummy case from stream 3
                // gets through.
                if (data == null)
                {
                    throw new System.ArgumentException("The scan data is null");
                }
                

                SpectrumFormat specFmt = this.m_ScanHeader.GetElement(specFmtId);

                // Only point formats of type XValues or ExtAbundance stored as double or float are
                // copied; any other type or data type is passed over without error.
                for (int cnt = 0; cnt < specFmt.NumOfValuesPerPoint; cnt++)
                {
                    Agilent.MassSpectrometry.DataAnalysis.PointValueFormat pointFmt = specFmt.GetElementForIndex(cnt);

					if (pointFmt.Type == DataValueType.XValues)
					{
						if (pointFmt.DataType == DataFileValueDataType.DoubleType)
						{
							// Byte counts must be whole multiples of the element size. For
							// example, xByteCount 12 with doubles makes a one-element array that
							// BlockCopy cannot fill, so it throws.
							double[] xVals = new double[xByteCount / 8];
							Buffer.BlockCopy(data, 0, xVals, 0, xByteCount);
							bfi.SetScanData(specFmtId, isDummy, pointFmt.Type, xVals);
						}
						else if (pointFmt.DataType == DataFileValueDataType.FloatType)
						{
							float[] xVals = new float[xByteCount / 4];
							Buffer.BlockCopy(data, 0, xVals, 0, xByteCount);
							bfi.SetScanData(specFmtId, isDummy, pointFmt.Type, xVals);
						}
					}
					else if (pointFmt.Type == DataValueType.ExtAbundance)
					{
						if (pointFmt.DataType == DataFileValueDataType.DoubleType)
						{
							double[] yVals = new double[yByteCount / 8];
							// xByteCount plus yByteCount must not exceed the buffer length, or
							// BlockCopy throws.
							Buffer.BlockCopy(data, xByteCount, yVals, 0, yByteCount);
							bfi.SetScanData(specFmtId, isDummy, pointFmt.Type, yVals);
						}
						else if (pointFmt.DataType == DataFileValueDataType.FloatType)
						{
							float[] yVals = new float[yByteCount / 4];
							Buffer.BlockCopy(data, xByteCount, yVals, 0, yByteCount);
							bfi.SetScanData(specFmtId, isDummy, pointFmt.Type, yVals);
						}
					}
                }
                LogWriter.WriteFuncEnd(CLASSNAME, MethodName);
            }
            catch (Exception e)
            {
                LogWriter.WriteError(CLASSNAME, MethodName, e.Message);
                throw;
            }
        }

        
        /// <summary>
        /// Writes the final batch, then closes the outputs and sets RunState back to Idle. If any
        /// step throws, RunState stays Writing_Data.
        /// </summary>
        private void FinishWritingScanData(MassSpecScan[] msScansData)
        {
            string MethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, MethodName);

                //Write out all vectors left in buffer if any
                WriteScansData(msScansData);

                ScreenLog("Data Writer : Data Writing completed");
                LogWriter.WriteLog(CLASSNAME, MethodName, "Data Writer : Data Writing completed");

                // The Excalibur output is closed whatever kind of data the last scan was.
                if (this.m_WriterFormat == WriterFormat.ExcaliburAndArcher
                    || this.m_WriterFormat == WriterFormat.Excalibur)
                {
                    m_MsExcaliburWriter.CloseWriter();
                }

                if (this.m_WriterFormat == WriterFormat.ExcaliburAndArcher
                    || this.m_WriterFormat == WriterFormat.Archer)
                {
                    // m_IsGcData reflects the last classified scan. For GC the .bin streams are
                    // closed and nulled so a later save opens fresh ones; for LC the Archer data
                    // file is closed instead.
                    if (this.m_IsGcData)
                    {
                        if (this.m_MsScanBinStream != null)
                            this.m_MsScanBinStream.Close();
                        if (this.m_MsPeakBinStream != null)
                            this.m_MsPeakBinStream.Close();
                        if (this.m_MsProfileBinStream != null)
                            this.m_MsProfileBinStream.Close();
                        if (this.m_MsMassCalBinStream != null)
                            this.m_MsMassCalBinStream.Close();
                        this.m_MsScanBinStream = null;
                        this.m_MsPeakBinStream = null;
                        this.m_MsProfileBinStream = null;
                        this.m_MsMassCalBinStream = null;
                    }
                    else
                    {
                        this.m_MsArcherWriter.EndStoringData();
                        this.m_MsArcherWriter.CloseDataFile();
                    }
                }
                
                RunState = WriterRunStates.Idle;
                ScreenLog("File closed");
                LogWriter.WriteLog(CLASSNAME, MethodName, "File closed");
                LogWriter.WriteFuncEnd(CLASSNAME, MethodName);
            }

            catch (Exception e)
            {
                LogWriter.WriteError(CLASSNAME, MethodName, e.Message);
                throw;
            }
        }

        /// <summary>
        /// Reports a time segment's final scan count and end time to the enabled writers. The
        /// normal path acts only on an end-of-segment scan. The abort path reports the stored
        /// segment id, scan count and last scan time, at most once per segment.
        /// </summary>
        private void UpdateTimeSegment(int tsId, double tsEndTime, bool isEndOfTs, bool isAborted)
        {
            string MethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, MethodName);

                if (isAborted)
                {
                    //Update time segment with abortion status only if the time segment has not been closed
                    if (!m_IsTsUpdated)
                    {
                        if (this.m_WriterFormat == WriterFormat.ExcaliburAndArcher
                            || this.m_WriterFormat == WriterFormat.Excalibur)
                        {
                            m_MsExcaliburWriter.UpdateTimeSegment(m_TimeSegmentId, m_TsScanCount, m_LastTimeSegmentTime, IRMStatus.Uninitialized);
                        }

                        if (this.m_WriterFormat == WriterFormat.ExcaliburAndArcher
                            || this.m_WriterFormat == WriterFormat.Archer)
                        {
                            m_MsArcherWriter.UpdateTimeSegment(m_TimeSegmentId, m_TsScanCount, m_LastTimeSegmentTime, IRMStatus.Uninitialized);
                        }
                    }
                }
                else
                {
                    if (isEndOfTs)
                    { 
                      ScreenLog($"Update time segment {m_TimeSegmentId.ToString(CultureInfo.CurrentCulture)}");
                      LogWriter.WriteLog(CLASSNAME, MethodName, $"Update time segment {m_TimeSegmentId.ToString(CultureInfo.CurrentCulture)}");

                      // Uses the segment id and end time from this scan's header rather than the
                      // stored m_TimeSegmentId, with a count that already includes this scan.
                      if (this.m_WriterFormat == WriterFormat.ExcaliburAndArcher
                          || this.m_WriterFormat == WriterFormat.Excalibur)
                      {
                            m_MsExcaliburWriter.UpdateTimeSegment(tsId, m_TsScanCount, tsEndTime, IRMStatus.Uninitialized);
                      }

                      if (this.m_WriterFormat == WriterFormat.ExcaliburAndArcher
                            || this.m_WriterFormat == WriterFormat.Archer)
                      {
                            m_MsArcherWriter.UpdateTimeSegment(tsId, m_TsScanCount, tsEndTime, IRMStatus.Uninitialized);
                      }

                      m_TsScanCount = 0; //Reset the counter 
                      m_AddTimeSegment = true;  //Allow for adding a new time segment
                      m_IsTsUpdated = true; //Allow for adding a new time segment
                    }
                }

                LogWriter.WriteFuncEnd(CLASSNAME, MethodName);
            }
            catch (Exception e)
            {
                LogWriter.WriteError(CLASSNAME, MethodName, e.Message);
                throw;
            }
        }

        /// <summary>
        /// Adds a new time segment to the enabled writers when the gate flag is set. NumberOfScans
        /// starts at 1 for the scan about to be written, and UpdateTimeSegment later supplies the
        /// final count.
        /// </summary>
        private void AddNewTimeSegment(int tsId, double tsStartTime, double tsEndTime)
        {
            string MethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, MethodName);

                if (m_AddTimeSegment)
                {
                    //Turn off adding time segment
                    m_AddTimeSegment = false;
                    
                    Timesegment ts = new Timesegment();
                    ts.TimeSegmentID = tsId;
                    // The id is stored so an abort update can report this segment, and clearing
                    // m_IsTsUpdated allows that update.
                    m_TimeSegmentId = ts.TimeSegmentID;
                    m_IsTsUpdated = false;
                    ts.Endtime = tsEndTime;
                    ts.FixedCycleLength = false;
                    ts.NumberOfScans = 1;
                    ts.Starttime = tsStartTime;

                    if (this.m_WriterFormat == WriterFormat.ExcaliburAndArcher
                        || this.m_WriterFormat == WriterFormat.Excalibur)
                    {
                        m_MsExcaliburWriter.AddTimeSegment(ts);
                    }

                    if (this.m_WriterFormat == WriterFormat.ExcaliburAndArcher
                        || this.m_WriterFormat == WriterFormat.Archer)
                    {
                        m_MsArcherWriter.AddTimeSegment(ts);
                    }
                }

                LogWriter.WriteFuncEnd(CLASSNAME, MethodName);
            }
            catch (Exception e)
            {
                LogWriter.WriteError(CLASSNAME, MethodName, e.Message);
                throw;
            }
        }

        /// <summary>
        /// Writes progress messages to the console, in addition to the LogWriter entries the
        /// callers make.
        /// </summary>
        private static void ScreenLog(string msg)
        {
            Console.WriteLine(msg);
        }

       
        /// <summary>
        /// Registers the MS trace in the raw metadata. Archer formats record the temporary .d path,
        /// and Excalibur alone records an empty path. Missing metadata is logged as an error and
        /// does not stop initialization.
        /// </summary>
        private void AddAcmdEntryForMs(string traceId, RawMetadata rawMetadata)
        {
            if ((rawMetadata != null) && (rawMetadata.InjectionAcquisitionMetadata != null))
            {
                if (this.m_WriterFormat == WriterFormat.Archer
                    || this.m_WriterFormat == WriterFormat.ExcaliburAndArcher)
                {
                    rawMetadata.AddMsData(traceId, "Mass Spec Data", 0, 0, this.m_ArcherDataPath);
                }
                else if (this.m_WriterFormat == WriterFormat.Excalibur)
                {
                    rawMetadata.AddMsData(traceId, "Mass Spec Data", 0, 0, string.Empty);
                }
            }

            else
            {
                RawDataTrace.LogError("RawDataWriter: could not add MS data, no metadata found");
            }
        }

        #region Parse & Handle Methods

        /// <summary>
        /// Sets one property of propertyObj, found by name through reflection, from the text of the
        /// first child element named tag. The property type's TypeConverter converts the text using
        /// the invariant culture, so "1.25" becomes the double 1.25 on any machine. A missing tag
        /// only logs a warning and leaves the property unchanged, while text the converter rejects
        /// throws.
        /// </summary>
        private static void ParseTag(object propertyObj, XmlNodeList nodeList, string tag, string propertyName)
        {
            string MethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                string valueStr;

                bool tagExist = GetXMLTagValue(nodeList, tag, out valueStr);

                if (tagExist)
                {
                    //Get the property type and convert the string value to object type
                    PropertyInfo propInfo = propertyObj.GetType().GetProperty(propertyName);

                    TypeConverter conv = TypeDescriptor.GetConverter(propInfo.PropertyType);
                    object valueObj = conv.ConvertFrom(null, CultureInfo.InvariantCulture, valueStr);
                    propInfo.SetValue(propertyObj, valueObj);
                }

                else
                {
                    LogWriter.WriteWarning(CLASSNAME, MethodName, "Cannot find Tag " + tag + " In XML scan header string");
                }
            }
            catch (Exception e)
            {
                LogWriter.WriteError(CLASSNAME, MethodName, e.Message);
                throw;
            }            
        }

        /// <summary>
        /// Parses stream 1's DataInfo XML, rooted at MSScanBin/ScanRecord, into ScanDetails plus
        /// the time-segment id, start time, end time and end flag. Missing scan fields only log
        /// warnings. The three time-segment tags are required and throw KeyNotFoundException when
        /// missing, and at least one SpectrumParamValues element is required or
        /// InvalidDataException is thrown.
        /// </summary>
        private static void ParseHeaderInformation(string xmlHeader, out ScanDetails scanDetailInfo, out int tsId, 
            out double startTimeOfTS, out double endTimeOfTS, out bool isEndOfTS)
        {
            string MethodName = MethodBase.GetCurrentMethod().Name;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, MethodName);

                if (xmlHeader == null || xmlHeader.Length <= 0)
                {
                    throw new System.ArgumentException("XML header string is empty");
                }

                scanDetailInfo = new ScanDetails();
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xmlHeader);

                //Get Scan Record information
                string xpath = "MSScanBin/ScanRecord";
                // Only the direct children of the ScanRecord element under the MSScanBin root are
                // searched for the scan tags.
                XmlNodeList nodeList = doc.SelectSingleNode(xpath).ChildNodes;
                ParseTag(scanDetailInfo, nodeList, "ScanID", "ScanID");
                // Tag names and property names differ in places, for example ScanMethodID maps to
                // MethodID and ScanType to MSScanType. Each property name must exist on
                // ScanDetails for reflection to find it.
                ParseTag(scanDetailInfo, nodeList, "ScanMethodID", "MethodID");
                ParseTag(scanDetailInfo, nodeList, "TimeSegmentID", "TimeSegmentID");
                ParseTag(scanDetailInfo, nodeList, "ScanTime", "ScanTime");
                ParseTag(scanDetailInfo, nodeList, "MSLevel", "MSLevel");
                ParseTag(scanDetailInfo, nodeList, "ScanType", "MSScanType");
                ParseTag(scanDetailInfo, nodeList, "TIC", "TIC");
                ParseTag(scanDetailInfo, nodeList, "BasePeakMZ", "BasePeakMZ");
                ParseTag(scanDetailInfo, nodeList, "BasePeakValue", "BasePeakValue");
                ParseTag(scanDetailInfo, nodeList, "CalibrationID", "CalibrationID");
                ParseTag(scanDetailInfo, nodeList, "CycleNumber", "CycleNumber");
                ParseTag(scanDetailInfo, nodeList, "Status", "Status");
                ParseTag(scanDetailInfo, nodeList, "IonMode", "IonMode");
                ParseTag(scanDetailInfo, nodeList, "IonPolarity", "IonPolarity");
                ParseTag(scanDetailInfo, nodeList, "CompensationField", "CompensationField");
                ParseTag(scanDetailInfo, nodeList, "DispersionField", "DispersionField");
                ParseTag(scanDetailInfo, nodeList, "Fragmentor", "Fragmentor");
                ParseTag(scanDetailInfo, nodeList, "CollisionEnergy", "CollisionEnergy");
                ParseTag(scanDetailInfo, nodeList, "MzOfInterest", "MZOfInterest");
                ParseTag(scanDetailInfo, nodeList, "MzIsolationWidth", "MzIsolationWidth");
                ParseTag(scanDetailInfo, nodeList, "AbundanceLimit", "AbundanceLimit");
                ParseTag(scanDetailInfo, nodeList, "SamplingPeriod", "SamplingPeriod");
                ParseTag(scanDetailInfo, nodeList, "DwellTime", "DwellTime");
                ParseTag(scanDetailInfo, nodeList, "MeasuredMassRangeMin", "MeasuredMassRangeMin");
                ParseTag(scanDetailInfo, nodeList, "MeasuredMassRangeMax", "MeasuredMassRangeMax");
                ParseTag(scanDetailInfo, nodeList, "Threshold", "Threshold");
                ParseTag(scanDetailInfo, nodeList, "ChargeState", "ChargeState");
                ParseTag(scanDetailInfo, nodeList, "FragmentationMode", "FragmentationMode");
                ParseTag(scanDetailInfo, nodeList, "IsFragmentorDynamic", "IsFragmentorDynamic");
                ParseTag(scanDetailInfo, nodeList, "IsCollisionEnergyDynamic", "IsCollisionEnergyDynamic");
                ParseTag(scanDetailInfo, nodeList, "ChromScaleFactor", "ChromScaleFactor");

                // The -1 and false values are set before the required tags are read. tsId then
                // takes the parsed TimeSegmentID, which is unchanged from the new ScanDetails when
                // that tag was missing.
                endTimeOfTS = -1;
                startTimeOfTS = -1;
                tsId = -1;
                isEndOfTS = false;

                tsId = scanDetailInfo.TimeSegmentID;

                string tag = "TimeSegmentStartTime";
                string valueStr;
                bool tagExist = GetXMLTagValue(nodeList, tag, out valueStr);
                if (tagExist) startTimeOfTS = double.Parse(valueStr, CultureInfo.InvariantCulture);

                else throw new System.Collections.Generic.KeyNotFoundException("Cannot find Tag " + tag + " In XML scan header string");

                tag = "TimeSegmentEndTime";
                tagExist = GetXMLTagValue(nodeList, tag, out valueStr);

                if (tagExist) endTimeOfTS = double.Parse(valueStr, CultureInfo.InvariantCulture);

                else throw new System.Collections.Generic.KeyNotFoundException("Cannot find Tag " + tag + " In XML scan header string");

                tag = "IsEndOfTimeSegment";
                tagExist = GetXMLTagValue(nodeList, tag, out valueStr);

                // bool.Parse accepts only "True" or "False" in any letter case, with surrounding
                // whitespace allowed; "1" or "yes" throw FormatException.
                if (tagExist) isEndOfTS = bool.Parse(valueStr);

                else throw new System.Collections.Generic.KeyNotFoundException("Cannot find Tag " + tag + " In XML scan header string");

                xpath = "MSScanBin/ScanRecord/SpectrumParamValues";
                // Selects every SpectrumParamValues element under the scan record and adds each to
                // ScanDetails in document order.
                XmlNodeList paramNodeList = doc.SelectNodes(xpath);

                if (paramNodeList.Count <= 0)
                {
                    throw new System.IO.InvalidDataException("XML scan head should contain at least one SpectrumParameterValue");
                }
                
                SpectrumParams param;
                foreach (XmlNode curNode in paramNodeList)
                {
                    ParseSpectrumParamInfo(curNode, out param);
                    scanDetailInfo.AddElement(param);
                }

                LogWriter.WriteFuncEnd(CLASSNAME, MethodName);
            }

            catch (Exception e)
            {
                LogWriter.WriteError(CLASSNAME, MethodName, e.Message);
                throw;
            }
        }

        /// <summary>
        /// Reads the format id and the X and Y limits of one SpectrumParamValues element. A missing
        /// tag is logged as a warning and its property is left unchanged.
        /// </summary>
        private static void ParseSpectrumParamInfo(XmlNode node, out SpectrumParams param)
        {
            string MethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, MethodName);
                param = null;

                if (node == null)
                {
                    throw new System.ArgumentException("The Parameter Node is empty");
                }

                param = new SpectrumParams();
                XmlNodeList nodeList = node.ChildNodes;

                ParseTag(param, nodeList, "SpectrumFormatID", "SpectrumFmtId");
                ParseTag(param, nodeList, "MaxX", "MaxX");
                ParseTag(param, nodeList, "MaxY", "MaxY");
                ParseTag(param, nodeList, "MinX", "MinX");
                ParseTag(param, nodeList, "MinY", "MinY");

                LogWriter.WriteFuncEnd(CLASSNAME, MethodName);
            }

            catch (Exception e)
            {
                LogWriter.WriteError(CLASSNAME, MethodName, e.Message);
                throw;
            }
        }

        /// <summary>
        /// Searches only the given direct children for the first whose Name equals tag exactly,
        /// including letter case. Text and comment nodes never match because their names start with
        /// '#'. When nothing matches, it returns false with value set to "No Match". An empty node
        /// list throws, so an element with no children fails every lookup.
        /// </summary>
        private static bool GetXMLTagValue(XmlNodeList nodeList, string tag, out string value)
        {
            string MethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, MethodName);

                if (nodeList == null || nodeList.Count <= 0)
                {
                    throw new System.ArgumentException("The node list is empty");
                }

                if (tag == null || tag.Length <= 0)
                {
                    throw new System.ArgumentException("Searched tag is empty");
                }

                bool isTagFound = false;
                value = "No Match";

                foreach (XmlNode curNode in nodeList)
                {
                    if (curNode.Name == tag)
                    {
                        value = curNode.InnerText;
                        isTagFound = true;
                        break;
                    }
                }

                LogWriter.WriteFuncEnd(CLASSNAME, MethodName);
                return isTagFound;
            }

            catch (Exception e)
            {
                LogWriter.WriteError(CLASSNAME, MethodName, e.Message);
                throw;
            }
        }

        /// <summary>
        /// Reads the MSDataWriterInfo XML given at initialization: the MSScan XSD text, an optional
        /// default mass calibration, the spectra per record and every SpectrumFormat child. The
        /// schema text, at least one format and a positive spectra count are required, or
        /// InvalidDataException is thrown. Example: SpectraPerRecord "2" with two formats passes,
        /// while "0" or a missing tag leaves the count at or below 0 and fails.
        /// </summary>
        private static void ParseInitializationInfo(string initInfo, out string msScanXsdValue, out string defaultMassCalValue,
            out List<SpectrumFormat> spectraFormats, out int countSpectraPerScan)
        {
            string MethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, MethodName);

                msScanXsdValue = string.Empty;
                defaultMassCalValue = string.Empty;
                spectraFormats = new List<SpectrumFormat>();
                countSpectraPerScan = -1;

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(initInfo);

                //Get Information in MSDataWriterInfo section
                string xpath = "MSDataWriterInfo";
                XmlNodeList nodeList = doc.SelectSingleNode(xpath).ChildNodes;

                string tmpVal;
                bool tagExist = GetXMLTagValue(nodeList, "MSScanSchema", out tmpVal);
                // InnerText returns the element's text content, so the XSD has to be carried as
                // escaped text or CDATA; nested markup would be reduced to its text.
                if (tagExist) msScanXsdValue = tmpVal;

                tagExist = GetXMLTagValue(nodeList, "DefaultMassCal", out tmpVal);
                if (tagExist) defaultMassCalValue = tmpVal;

                tagExist = GetXMLTagValue(nodeList, "SpectraPerRecord", out tmpVal);
                if (tagExist)
                {
                    countSpectraPerScan = int.Parse(tmpVal, CultureInfo.InvariantCulture);
                }

                //Get spectrum format info
                xpath = "MSDataWriterInfo/SpectrumFormat";
                nodeList = doc.SelectNodes(xpath);

                SpectrumFormat format;
                foreach (XmlNode curNode in nodeList)
                {
                    ParseSpectrumFormat(curNode, out format);
                    spectraFormats.Add(format);
                }

                //Do initial checking and validation first
                if (string.IsNullOrEmpty(msScanXsdValue) || spectraFormats.Count <= 0
                    || countSpectraPerScan <= 0)
                {
                    throw new System.IO.InvalidDataException("Invalid initialization information");
                }


                LogWriter.WriteFuncEnd(CLASSNAME, MethodName);
            }
            catch (Exception e)
            {
                LogWriter.WriteError(CLASSNAME, MethodName, e.Message);
                throw;
            }
        }

        /// <summary>
        /// Builds a SpectrumFormat from one element. Scalar tags come from the node's children, and
        /// the node is copied into its own XmlDocument. In that copy, the path
        /// SpectrumFormat/PointValueFormat selects only this format's point formats, not those of
        /// every format in the source document.
        /// </summary>
        private static void ParseSpectrumFormat(XmlNode node, out SpectrumFormat specFmt)
        {
            string MethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, MethodName);
                specFmt = null;

                if (node == null)
                {
                    throw new System.ArgumentException("The Parameter Node is empty");
                }

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(node.OuterXml);

                specFmt = new SpectrumFormat();
                XmlNodeList nodeList = node.ChildNodes;

                ParseTag(specFmt, nodeList, "FormatId", "FormatId");
                ParseTag(specFmt, nodeList, "MSStorageMode", "MSStorageMode");
                ParseTag(specFmt, nodeList, "XSamplingType", "XSamplingType");
                ParseTag(specFmt, nodeList, "CompressionScheme", "CompressionScheme");

                string xpath = "SpectrumFormat/PointValueFormat";
                nodeList = doc.SelectNodes(xpath);

                PointValueFormat ptValFmt;
                foreach (XmlNode curNode in nodeList)
                {
                    ParsePointValueFormat(curNode, out ptValFmt);
                    // Point formats are added in document order, and FillBinaryFileInfo later
                    // walks them by index.
                    specFmt.AddElement(ptValFmt);
                }

                LogWriter.WriteFuncEnd(CLASSNAME, MethodName);
            }
            catch (Exception e)
            {
                LogWriter.WriteError(CLASSNAME, MethodName, e.Message);
                throw;
            }
        }

        /// <summary>
        /// Fills the type, scale factor, data type, storage scheme and id of one point format. Type
        /// and DataType are what FillBinaryFileInfo later uses to choose between X and abundance
        /// values and between double and float.
        /// </summary>
        private static void ParsePointValueFormat(XmlNode node, out Agilent.MassSpectrometry.DataAnalysis.PointValueFormat ptValFmt)
        {
            string MethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, MethodName);
                ptValFmt = null;

                if (node == null)
                {
                    throw new System.ArgumentException("The Parameter Node is empty");
                }

                ptValFmt = new PointValueFormat();
                XmlNodeList nodeList = node.ChildNodes;

                ParseTag(ptValFmt, nodeList, "Type", "Type");
                ParseTag(ptValFmt, nodeList, "ScaleFactor", "ScaleFactor");
                ParseTag(ptValFmt, nodeList, "DataType", "DataType");
                ParseTag(ptValFmt, nodeList, "StorageScheme", "StorageScheme");
                ParseTag(ptValFmt, nodeList, "PointValueID", "PointValueID");

                LogWriter.WriteFuncEnd(CLASSNAME, MethodName);
            }
            catch (Exception e)
            {
                LogWriter.WriteError(CLASSNAME, MethodName, e.Message);
                throw;
            }
        }

        /// <summary>
        /// Reads the DataInfo XML of stream 2 or 3. A positive format id and non-negative byte
        /// counts are required. A missing tag keeps -1 and fails that check, while a count of 0 is
        /// accepted. Example: SpectrumFormatID 1, XByteCount 80 and YByteCount 40 pass; an absent
        /// YByteCount throws InvalidDataException.
        /// </summary>
        private static void ParseSpectrumDataInfo(string dataInfo, out int specFmtId, out int xByteCount, out int yByteCount)
        {
            string MethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, MethodName);

                specFmtId = -1;
                xByteCount = -1;
                yByteCount = -1;

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(dataInfo);

                //Get Information in DataInfo section
                string xpath = "DataInfo";
                XmlNodeList nodeList = doc.SelectSingleNode(xpath).ChildNodes;

                string tmpVal;
                bool tagExist = GetXMLTagValue(nodeList, "SpectrumFormatID", out tmpVal);
                if (tagExist)
                {
                    specFmtId = int.Parse(tmpVal, CultureInfo.InvariantCulture);
                }

                tagExist = GetXMLTagValue(nodeList, "XByteCount", out tmpVal);
                if (tagExist)
                {
                    xByteCount = int.Parse(tmpVal, CultureInfo.InvariantCulture);
                }

                tagExist = GetXMLTagValue(nodeList, "YByteCount", out tmpVal);
                if (tagExist)
                {
                    yByteCount = int.Parse(tmpVal, CultureInfo.InvariantCulture);
                }

                if (specFmtId <= 0 || xByteCount < 0 || yByteCount < 0)
                {
                    throw new System.IO.InvalidDataException("Invalid DataInfo for stream id 2 or 3");
                }


                LogWriter.WriteFuncEnd(CLASSNAME, MethodName);
            }

            catch (Exception e)
            {
                LogWriter.WriteError(CLASSNAME, MethodName, e.Message);
                throw;
            }
        }

        /// <summary>
        /// Reads the MassCalInfo XML of stream 4. PointCount is required and must be 0 or more.
        /// ValueType is optional and comes back as "No Match" when absent.
        /// </summary>
        private static void ParseMassCalDataInfo(string dataInfo, out string valueType, out int pointCount)
        {
            string MethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, MethodName);

                valueType = null;
                pointCount = (-1);

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(dataInfo);

                //Get Information in MassCalInfo section
                string xpath = "MassCalInfo";
                XmlNodeList nodeList = doc.SelectSingleNode(xpath).ChildNodes;
                
                string tmpVal;
                // This lookup's found flag is overwritten by the next one, so only PointCount is
                // checked.
                bool tagExist = GetXMLTagValue(nodeList, "ValueType", out valueType);
                tagExist = GetXMLTagValue(nodeList, "PointCount", out tmpVal);
                if (tagExist)
                {
                    pointCount = int.Parse(tmpVal, CultureInfo.InvariantCulture);
                }

                if (pointCount < 0)
                {
                    throw new System.IO.InvalidDataException("Invalid DataInfo for stream id 4");
                }

                LogWriter.WriteFuncEnd(CLASSNAME, MethodName);
            }

            catch (Exception e)
            {
                LogWriter.WriteError(CLASSNAME, MethodName, e.Message);
                throw;
            }
        }
        
        #endregion Parse & Handle Methods

        #endregion PrivateMethods

        #region Static Methods

        /// <summary>
        /// Must be called first. It chooses a fresh temporary .d path, finds the schema directory,
        /// parses the initialization XML, creates the writers for the selected format, registers
        /// metadata and sets RunState to Idle. A failure leaves RunState as it was, so
        /// StartSavingMSData refuses to run after a failed first initialization.
        /// </summary>
        internal void InitializeMsDataFile(string traceId, Stream msScanBinStream, Stream msPeakBinStream,
            Stream msProfileBinStream, Stream msMassCalBinStream, string msInitializationInfo,
            Package dxPackage, RawMetadata rawMetadata)
        {
            string MethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, MethodName);

                //Create a new temporatory path dir if not exist
                if (!Directory.Exists(TEMP_DIR)) Directory.CreateDirectory(TEMP_DIR);                

                //Create a new data directory for storing the file
                do
                {
                    // Draws random names until one is unused, so each instance gets its own
                    // directory; the directory itself is not created here.
                    this.m_ArcherDataPath = TEMP_DIR + Path.DirectorySeparatorChar + Path.GetRandomFileName() + ".d";
                } while (Directory.Exists(this.m_ArcherDataPath));
                    
                // The schema path is built from the folder holding the executing assembly.
                string schemaDir = Assembly.GetExecutingAssembly().Location; //Installer Bin Directory
                schemaDir = Directory.GetParent(schemaDir).FullName;
                schemaDir = schemaDir + Path.DirectorySeparatorChar;
                this.m_SchemaPath = schemaDir + SCHEMA_FILENAME;

                //Parse the raw initialization information
                string defaultMassCalValue;
                // Passing the fields as out arguments writes to them directly.
                // ParseInitializationInfo assigns them first, so a parse failure leaves them empty
                // or at -1 rather than holding values from an earlier initialization.
                ParseInitializationInfo(msInitializationInfo, out this.m_MsScanXsdValue, 
                    out defaultMassCalValue, out this.m_SpectraFormats, out this.m_CountSpectraPerScan);

                //set the defaule mass cal value after the data has been initialzed. 
                this.m_DefaultMassCalValue = defaultMassCalValue;

                if (this.m_WriterFormat == WriterFormat.ExcaliburAndArcher
                    || this.m_WriterFormat == WriterFormat.Excalibur)
                {
                    //MS Scan data class for writing RawMSXL format
                    this.m_MsExcaliburWriter = new MsExcaliburDataWriterUtil(msScanBinStream,
                        msPeakBinStream, msProfileBinStream, msMassCalBinStream,
                        this.m_MsScanXsdValue, this.m_DefaultMassCalValue, dxPackage);
                }

                if (this.m_WriterFormat == WriterFormat.ExcaliburAndArcher
                    || this.m_WriterFormat == WriterFormat.Archer)
                {
                    // The Archer writer is only constructed here; PrepareMsSave gives it its data
                    // path and schema later.
                    this.m_MsArcherWriter = new MsArcherDataWriterWrapper();
                }
                
                //Add metadata in Acmd
                AddAcmdEntryForMs(traceId, rawMetadata);

                RunState = WriterRunStates.Idle;

                LogWriter.WriteFuncEnd(CLASSNAME, MethodName);
            }

            catch (Exception e)
            {
                LogWriter.WriteError(CLASSNAME, MethodName, e.Message);
                throw;
            }
        }

        /// <summary>
        /// Starts one acquisition. It runs only from Idle and otherwise throws
        /// InvalidOperationException. It prepares the output files, resets the time-segment counter
        /// and gate, and then sets Writing_Data. If PrepareMsSave throws, RunState stays Idle and
        /// the counters are left untouched.
        /// </summary>
        internal void StartSavingMSData(Agilent.MassSpectrometry.DataAnalysis.Contents contents, 
            Agilent.MassSpectrometry.DataAnalysis.Device device)
        {
            string MethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, MethodName);

                
                if (RunState != WriterRunStates.Idle)
                {
                    throw new System.InvalidOperationException("Data writer is current busy");
                }

                else
                {
                    // These paths are set only by InitializeMsDataFile; if either is empty, the
                    // call returns without changing state.
                    if (!String.IsNullOrEmpty(this.m_ArcherDataPath) && !string.IsNullOrEmpty(this.m_SchemaPath))
                    {
                        PrepareMsSave(contents, device);

                        //Reset writer specific data members in case there are residues from previous run
                        m_TsScanCount = 0;
                        m_AddTimeSegment = true;

                        // HandleMsScanData accepts batches only once this state is set.
                        RunState = WriterRunStates.Writing_Data;
                    }
                }
                
                LogWriter.WriteFuncEnd(CLASSNAME, MethodName);
            }
            catch (Exception e)
            {
                LogWriter.WriteError(CLASSNAME, MethodName, e.Message);
                throw;
            }
        }

        /// <summary>
        /// Entry point for each batch. m_WriteDataLock serializes concurrent callers, so only one
        /// batch at a time updates the scans, counters and GC streams. Batches that arrive outside
        /// Writing_Data, including any after the end-of-data batch, are logged and dropped. A null
        /// batch is logged as an error and dropped without throwing.
        /// </summary>
        internal void HandleMsScanData(MassSpecScan[] msScansData, bool isEndOfData)
        {
            string MethodName = MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, MethodName);

                bool lockTaken = false;

                //Lock the object while writing
                try
                {
                    Monitor.Enter(this.m_WriteDataLock, ref lockTaken);

                    if (RunState != WriterRunStates.Writing_Data)
                    {
                        ScreenLog("DataWriter receive new data but ignored because current state is writing data");

                        LogWriter.WriteWarning(CLASSNAME, MethodName, "DataWriter receive new data but ignored because current state is writing data");
                        return;
                    }

                    if (msScansData == null)
                    {
                        LogWriter.WriteError(CLASSNAME, MethodName, "MassSpecData argument passed is null");
                        return;
                    }

                    if (isEndOfData)
                    {
                        // The final batch is written inside FinishWritingScanData before the
                        // outputs close, so it is not also passed to WriteScansData here.
                        this.FinishWritingScanData(msScansData);
                    }

                    else
                    {
                        this.WriteScansData(msScansData);
                    }
                }
                finally
                {
                    if (lockTaken) Monitor.Exit(this.m_WriteDataLock);
                }
            }

            catch (Exception e)
            {
                LogWriter.WriteError(CLASSNAME, MethodName, e.Message);
                throw;
            }
        }

        /// <summary>
        /// Linear search that returns the first stream whose Id converts to the requested number,
        /// or null when none does. Later duplicates are never returned, and the order of the array
        /// does not matter.
        /// </summary>
        internal static MassSpecScanData GetMsDataStream(int id, MassSpecScanData[] msScanStreams)
        {
            for (int counter = 0; counter < msScanStreams.Length; counter++)
            {
                int msDataId = Convert.ToInt32(msScanStreams[counter].Id, CultureInfo.InvariantCulture);
                if (msDataId == id)
                {
                    return msScanStreams[counter];
                }
            }

            return null;
        }

        /// <summary>
        /// Writes the fixed header of the MSPeak, MSProfile and MSMassCal files at the stream's
        /// current position. The header is the file type as a 4-byte little-endian int and then 64
        /// zero bytes; mass calibration files add an int of 1, for 68 or 72 bytes in all. The
        /// BinaryWriter is flushed but not disposed, so the stream stays open for later appends.
        /// </summary>
        internal static void WriteMsPeakProfileMassCalBinHeader(Stream fileStream, FileType fileType)
        {
            //Write MS Peak flag and initilize the header
            BinaryWriter writer = new BinaryWriter(fileStream);
            writer.Write((int)fileType);
            byte[] emptyBuf = new byte[64];
            writer.Write(emptyBuf);
            
            //In case of mass cal add the custom header
            if (fileType == FileType.RawMSMassCal)
            {
                int calStorageType = 1;
                writer.Write(calStorageType);
            }
            writer.Flush();
        }

        /// <summary>
        /// Appends one stream's Data to the file. Seeking to the end first means earlier scans and
        /// any header are never overwritten. Data must be non-null, which the callers check. The
        /// writer is left undisposed so fileStream stays open for the next scan.
        /// </summary>
        internal static void WriteBinaryDataToStream(MassSpecScanData msDataStream, Stream fileStream)
        {
            BinaryWriter writer = new BinaryWriter(fileStream);

            //Reset at at end of the file
            writer.Seek(0, SeekOrigin.End);
            writer.Write(msDataStream.Data, 0, msDataStream.Data.Length);
            writer.Flush();
        }
        #endregion Static Methods
    }
}
