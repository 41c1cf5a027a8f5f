/*
 * Builds an acquisition data folder step by step: it creates the folder and its AcqData subfolder,
 * writes the contents, sample, device, time-segment and actuals XML, streams MS scans into several
 * binary files, passes non-MS device traces to an LC data writer, and finally marks the run
 * complete, validates the folder and can hash it. One double, m_CurrentStep, compared against the
 * C_ step fields, enforces the call order: a Create method, BeginStoringData, WriteScanHeader,
 * BeginWritingData, WriteData, EndWritingData, then EndStoringData. Most XML writers only require
 * the step to lie between BeginStoringData and EndStoringData. Binary writers open lazily on first
 * use, and Close shuts them all; both EndStoringData and disposal call Close. The MSScan schema
 * read at creation decides which scan-record fields are written, in what order and at what width.
 */
using Agilent.MassSpectrometry;
using Agilent.MSAcquisition.HashSignature;
using Agilent.MassSpectrometry.Acquisition;
using Agilent.MSAcquisition.CustomizeFolder;
using Agilent.MSAcquisition.SampleInfoRW;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using System.Collections.Generic;
using System.Reflection;
using System.Globalization;
using System.Xml.Schema;
using System.Text;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Exposed to COM with no generated class interface, so COM clients reach it through
    /// IBaseDataWriter and IBaseNonMSDataWriter. One instance drives one data folder at a time.
    /// EndStoringData returns m_CurrentStep to C_INITIALIZE, so the same instance can then create
    /// another folder.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("3C4CEB80-4819-4195-B491-9A2F5531C307")]
    [ProgId("BaseDataWriter.BaseDataWriter")]
    [ComVisible(true)]
    public class BaseDataWriter : DisposableBase, IBaseDataWriter, IBaseNonMSDataWriter
    {
        /// <summary>
        /// Version numbers passed to ArcherBinaryWriter when MSMassCal.bin, MSScanActuals.bin,
        /// MSPeriodicActuals.bin and MSScan_XSpecific.bin are first created.
        /// </summary>
        public const int RUNTIME_CALIB_FILEVERSION = 1;
        public const int SCAN_ACTUALS_FILEVERSION = 1;
        public const int PERIODIC_ACTUALS_FILEVERSION = 1;
        public const int XSPECIFIC_MSSCAN_FILEVERSION = 1;

        /// <summary>
        /// Ordered step values for m_CurrentStep; public methods compare the current step against
        /// one or two of these, so their relative order matters more than the numbers.
        /// C_WRITING_NON_MS_DATA (7) lies above every MS scan step, which keeps a non-MS-only file
        /// out of WriteScanHeader and BeginWritingData. It lies below C_END_STORING_DATA (10), so
        /// the XML and non-MS writers still accept that file.
        /// </summary>
        protected double C_INITIALIZE = 0;
        protected double C_DATA_FILE_CREATED = 1;
        protected double C_BEGIN_STORING_DATA = 2;
        protected double C_WRITE_SCAN_HEADER = 3;
        protected double C_BEGIN_WRITING_SCAN_DATA = 4;
        protected double C_WRITE_SCAN_DATA = 5;
        protected double C_END_WRITING_SCAN_DATA = 6;
        protected double C_WRITING_NON_MS_DATA = 7;
        protected double C_END_STORING_DATA = 10;



        /// <summary>
        /// Helper that creates or clears the folder and writes profile and peak encodings, the
        /// time-segment file, the first Devices.xml entry and the default calibration on this
        /// class's behalf.
        /// </summary>
        protected IBdaMsWriteUtils m_msWriteUtils;
        /// <summary>
        /// Streams and writers for MSScan.bin, MSProfile.bin and MSPeak.bin. DoWriteScanHeader
        /// opens the scan pair, MsProfileBinWriter and MsPeakBinWriter open the other two lazily,
        /// and CloseScanDataFiles closes them all.
        /// </summary>
        private FileStream m_MSScanFileStream;
        private FileStream m_ProfileFileStream;
        private FileStream m_PeakFileStream;
        protected BinaryWriter m_MSScanWriter;
        private BinaryWriter m_ProfileScanWriter;
        private BinaryWriter m_PeakScanWriter;
        /// <summary>
        /// Writers for the per-scan side files. Each stays null until the first non-empty write
        /// creates its file, so a writer still null at close time means that file was never
        /// produced.
        /// </summary>
        private ArcherBinaryWriter m_XSpecificScanWriter;
        private ArcherBinaryWriter m_MSMassCalWriter;
        private ArcherBinaryWriter m_ScanActualWriter;
        private ArcherBinaryWriter m_PeriodicActualWriter;

        /// <summary>
        /// XML element and attribute names used when reading the x-specific schema fields and
        /// MSActualDefs.xml.
        /// </summary>
        private String IONDETECTORMODE = Convert.ToString("IonDetectorMode", CultureInfo.InvariantCulture);
        private String ACCUMULATIONTIME = Convert.ToString("AccumulationTime", CultureInfo.InvariantCulture);
        private String ACTUALS = Convert.ToString("Actuals", CultureInfo.InvariantCulture);
        private String ACTUAL = Convert.ToString("Actual", CultureInfo.InvariantCulture);
        private String ACTUALTYPE = Convert.ToString("Type", CultureInfo.InvariantCulture);
        private String ACTUALID = Convert.ToString("ActualID", CultureInfo.InvariantCulture);
        /// <summary>
        /// Header stored by DoWriteScanHeader after a complete write; WriteData reads the spectra
        /// count, record padding and spectrum formats from it.
        /// </summary>
        protected ScanHeader m_ScanHeader;
        /// <summary>
        /// Parsed MSScan schema set by CreateDataFile; it decides which scan-record fields exist,
        /// their order and the binary type of each. CreateDataFileForNonMSTranslation does not set
        /// it.
        /// </summary>
        protected IMsScanSchemaReader m_msScanSchema;
        /// <summary>
        /// Actual IDs accepted by WritePeriodicActuals and by the scan actuals of WriteData. Either
        /// WriteActualDefinitions overload fills them, and Close empties them.
        /// </summary>
        protected List<int> m_PeriodicActualIDList = new List<int>();
        protected List<int> m_ScanActualIDList = new List<int>();
        /// <summary>
        /// Prefix that lets the XPath expressions below match at any depth, e.g.
        /// //Contents//AcqStatus.
        /// </summary>
        private String XMLNODE_SEPARATOR = Convert.ToString("//", CultureInfo.InvariantCulture);
        /// <summary>
        /// Source of numeric suffixes for the system names of sample_info.xml custom fields, so
        /// repeated writes with the same prefix produce distinct keys.
        /// </summary>
        private Random m_rand = new Random();
        /// <summary>
        /// Created by the first BeginWritingNonMSDataForDevice and shared by every later device
        /// until CloseLCDataWriter.
        /// </summary>
        private ILCDataWriter m_lcDataWriter = null;
        /// <summary>
        /// Device currently being written. It is non-null only between
        /// BeginWritingNonMSDataForDevice and EndWritingNonMSDataForDevice, and the Add methods
        /// refuse to run without it.
        /// </summary>
        private Device m_NonMSDevice = null;
        /// <summary>
        /// Set once EndWritingNonMSDataForDevice finishes a device.
        /// </summary>
        protected bool m_writtenNonMSDevice = false;
        /// <summary>
        /// While false, WriteDevices builds Devices.xml from the first device passed instead of
        /// appending to an existing file.
        /// </summary>
        protected bool m_writtenFirstDevice = false;
        /// <summary>
        /// True only for folders made by CreateDataFileForNonMSTranslation; it makes
        /// BeginStoringData jump straight to C_WRITING_NON_MS_DATA.
        /// </summary>
        protected bool m_OnlyNONMS = false;
        /// <summary>
        /// Backing fields for GenerateChecksum and GenerateIconFile, which EndStoringData reads
        /// after validating the folder.
        /// </summary>
        bool m_GenerateChecksum = false;
        bool m_SetCustomIcon = false;

        /// <summary>
        /// Current position in the write sequence, checked by each public method against the C_
        /// step fields.
        /// </summary>
        protected double m_CurrentStep = 0;
        /// <summary>
        /// m_DataFilePath is the data folder as the caller gave it. m_AcqDataPath is that folder
        /// plus AcqData and a trailing separator, so file names can be appended to it directly.
        /// </summary>
        protected string m_DataFilePath = string.Empty;
        protected string m_AcqDataPath = string.Empty;
        /// <summary>
        /// Folder of the executing assembly with a trailing separator; the *_Example.xml templates
        /// copied into new files are read from here.
        /// </summary>
        protected string m_AssemblyLocation = string.Empty;
        private List<string> m_spectrumParamsTypeFieldsList = new List<string>();
        /// <summary>
        /// Names of the child elements under the x-specific schema's top-level sequences, filled by
        /// the four-argument CreateDataFile. WriteXSpecificScanData writes IonDetectorMode and
        /// AccumulationTime only when those names appear here.
        /// </summary>
        private List<string> m_xSpecificSchemaFieldsList = new List<string>();

        // instrument name from contents.xml. We need to keep a local copy for sample_info.xml.
        private string m_InstrumentName = string.Empty;

        /// <summary>
        /// m_IsProfileDataWrittenExternally backs ProfileDataWrittenByCaller. m_isCheckSumPresent
        /// records that EndStoringData produced a hash; AppendSample and RegenerateChecksum need it
        /// before rehashing.
        /// </summary>
        bool m_IsProfileDataWrittenExternally = false;
        bool m_isCheckSumPresent = false;

        // This variable keeps track of the number of samples in the batch
        // it will be used to append unique suffix to the operator-supplied 
        // sample columns in the sample_info.xml file
        int m_currentSample = 0;

        /// <summary>
        /// Starts at C_INITIALIZE and resolves the template folder once: the executing assembly's
        /// file path is reduced to its parent directory and a separator is appended.
        /// </summary>
        public BaseDataWriter()
        {
            m_CurrentStep = C_INITIALIZE;
            m_AssemblyLocation = Assembly.GetExecutingAssembly().Location;
            m_AssemblyLocation = Directory.GetParent(m_AssemblyLocation).FullName;
            m_AssemblyLocation = m_AssemblyLocation + Path.DirectorySeparatorChar;
            m_msWriteUtils = new BdaMsWriteUtils();
        }

        /// <summary>
        /// Disposal first closes every open writer; the finally block ensures the base cleanup
        /// still runs if closing throws.
        /// </summary>
        protected override void Cleanup()
        {
            try
            {
                this.Close();
            }
            finally
            {
                base.Cleanup();
            }
        }

        #region Public Properties

        /// <summary>
        /// Data file path name.
        /// </summary>
        public string DataFilePathName
        {
            // Empty until a Create method has created or cleared the folder.
            get 
            {
                return m_DataFilePath;
            }
        }

        /// <summary>
        /// The status(true or false) indicating if the MassHunter Data supporting file is only NON MS data file. 'true' indicates, it is a only NON MS file while 'false' indicates it is MS and/or NonMS file.  
        /// </summary>
        public bool IsMSDataSupported
        {
            get
            {
                // The negation of m_OnlyNONMS, so it reads true before any file has been created.
                return (m_OnlyNONMS) ? false : true;                
            }
        }       
                
        /// <summary>
        /// The path to the Mass Hunter Data supporting file inside which MS and non-MS data can be stored.
        /// </summary>
        public string AcqDataPath
        {
            // Ends with a directory separator, e.g. a data folder named run1 gives run1\AcqData\
            // on Windows.
            get { return m_AcqDataPath; }
        }

        /// <summary>
        /// generates checksum of a single MassHunter data file
        /// </summary>
        public bool GenerateChecksum
        {
            // Only EndStoringData reads this, so setting it after EndStoringData does not affect
            // the folder just finished.
            get { return m_GenerateChecksum; }
            set { m_GenerateChecksum = value; }
        }

        /// <summary>
        /// When true, EndStoringData asks FenbeFen to customise the data folder; any failure there
        /// is reported as a CUSTOMICON_WARNING exception.
        /// </summary>
        public bool GenerateIconFile
        {
            get { return m_SetCustomIcon; }
            set { m_SetCustomIcon = value; }
        }

        /// <summary>
        /// gets periodic actuals
        /// </summary>
        public int[] PeriodicActualIDArray
        {
            get 
            {
                try
                {
                    // Returns a new copy, so callers cannot change the writer's list. An empty
                    // list yields null, not a zero-length array.
                    int[] m_newPeriodicActualIDs = null;
                    if (m_PeriodicActualIDList.Count > 0)
                    {
                        m_newPeriodicActualIDs = new int[m_PeriodicActualIDList.Count];
                        m_PeriodicActualIDList.CopyTo(m_newPeriodicActualIDs);
                    }
                    return m_newPeriodicActualIDs;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        public bool ProfileDataWrittenByCaller
        {
            // When true, WriteData stores nothing in MSProfile.bin for profile spectra and keeps
            // the caller's SpectrumParams offsets and counts; MsProfileBinWriter also throws if it
            // is requested.
            get { return m_IsProfileDataWrittenExternally; }
            set { m_IsProfileDataWrittenExternally = value; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Creates a new Mass Hunter scan data file only for storing non-MS device files(.dat)at the specified 
        /// file path location. 
        /// </summary>
        /// <param name="dataFilePath">the file path and file name of non-MS data file to be converted </param>
        /// <param name="bOverwrite"> the file will be cleared (deleted recursively) if bOverwrite is disabled and already exists.</param>   
        public void CreateDataFileForNonMSTranslation(string dataFilePath, bool bOverwrite)
        {
            // Valid only before a folder exists in the current sequence. EndStoringData resets the
            // step, so a new folder can follow it.
            if (m_CurrentStep >= this.C_DATA_FILE_CREATED)
            {
                throw new InvalidOperationException();
            }
            // m_OnlyNONMS is cleared during creation and set only after the folder exists, so a
            // failed creation leaves the writer in MS mode.
            m_OnlyNONMS = false;            
            CreateArcherDataFile(dataFilePath, bOverwrite);
            m_DataFilePath = dataFilePath;
            m_AcqDataPath = m_DataFilePath + Path.DirectorySeparatorChar + "AcqData" + Path.DirectorySeparatorChar;
            // No MSScan schema is read here. BeginStoringData will move this folder to
            // C_WRITING_NON_MS_DATA, where WriteScanHeader and BeginWritingData are refused.
            m_OnlyNONMS = true;            
            
            // because this file is NON MS data file, by default MSScan file is not generated. 
            // So, user will not be able to provide override MSScan schema file though it is supported. This means that default MSScan schema 
            // from the installed location will be picked during data validation to flag an error. IF user wants to generate MS data file after this 
            // function call, there will be a ambiguity in which schema user has provided and which message is published in error message. Hence do not support checksum
            // only for MS data
            m_isCheckSumPresent = false;
        }

      /// <summary>
      /// Creates a new Mass Hunter scan data file for either non-MS only data file or MS and/or non-MS data file at the specified 
      /// file path location using the supplied override MSScan schema file. 
      /// </summary>
      /// <param name="dataFileName">The file path and file name for data file to be stored</param>
      /// <param name="schemaFile">The override msscan schema file to be referred for after the creation of the data file</param>
      /// <param name="bOverwrite">The file will be cleared (deleted recursively) if bOverwrite is disabled and already exists</param>
        public void CreateDataFile(string dataFileName, string schemaFile, bool bOverwrite)
        {
            // The step is checked before the arguments here, and CreateArcherDataFile checks it
            // again. Only empty strings are rejected as arguments; a null reference makes the
            // Equals call throw.
            if (m_CurrentStep >= this.C_DATA_FILE_CREATED)
            {
                throw new InvalidOperationException();
            }
            if (dataFileName.Equals(string.Empty) || schemaFile.Equals(string.Empty))
            {
                throw new ArgumentException();
            }
            m_OnlyNONMS = false;            
            // The folder is created or cleared before the schema is read, and CreateArcherDataFile
            // has already set C_DATA_FILE_CREATED. A schema that fails here therefore leaves the
            // folder on disk, and a retry on the same instance is refused by the step check.
            CreateArcherDataFile(dataFileName, bOverwrite);
            m_DataFilePath = dataFileName;
            m_AcqDataPath = m_DataFilePath + Path.DirectorySeparatorChar + "AcqData" + Path.DirectorySeparatorChar;
            try
            {
                m_msScanSchema = new MsScanSchemaReader();
                m_msScanSchema.ReadSchema(schemaFile);
                string errMessage;
                // A schema that fails validation is discarded, so WriteScanHeader cannot use it.
                if (!m_msScanSchema.ValidateSchema(out errMessage))
                {
                    m_msScanSchema = null;
                    throw new Exception("Error validating schema: " + errMessage);
                }
                // The accepted schema is copied into AcqData as MSScan.xsd, replacing any earlier
                // copy. Readers of the folder therefore see the same layout that was used to write
                // MSScan.bin.
                File.Copy(schemaFile, (m_AcqDataPath + "MSScan.xsd"), true);
                m_CurrentStep = C_DATA_FILE_CREATED;
                m_isCheckSumPresent = false;
            }
            catch (Exception )
            {
                throw;
            }            
        }

      /// <summary>
      /// Creates a new Mass Hunter scan data file for either non-MS only data file or MS and/or non-MS data file at the specified 
      /// file path location using the supplied override MSScan schema file and override MSScanXSpecific schema file. 
      /// </summary>
      /// <param name="dataFileName">The file path and file name for data file to be stored</param>
      /// <param name="schemaFile">The override msscan schema file to be referred for after the creation of the data file</param>
      /// <param name="msscanXSpecificSchemaFileName">The override msscan_xspecific schema file to be referred for after the creation of the data file</param>
      /// <param name="bOverwrite">The file will be cleared (deleted recursively) if bOverwrite is disabled and already exists</param>
        public void CreateDataFile(string dataFileName, string schemaFile, string msscanXSpecificSchemaFileName, bool bOverwrite)
        {
            // Arguments are checked before the step here, the reverse of the three-argument
            // overload.
            if (dataFileName.Equals(string.Empty) || schemaFile.Equals(string.Empty) || msscanXSpecificSchemaFileName.Equals(string.Empty))
            {
                throw new ArgumentException();
            }
            if (m_CurrentStep >= this.C_DATA_FILE_CREATED)
            {
                throw new InvalidOperationException();
            }
            m_OnlyNONMS = false;
            //Validation in name of XSpecific schema file
            XmlTextReader reader = new XmlTextReader(msscanXSpecificSchemaFileName);
            reader.XmlResolver = null;
            XmlSchema schema = XmlSchema.Read(reader, null);
            reader.Close();
            XmlSchemaSet set = new XmlSchemaSet();
            set.Add(schema);
            // Compiling fills ElementSchemaType on each element, which the loop below reads.
            set.Compile();

            try
            {
               // Creates the folder and MSScan.xsd first; this also sets m_AcqDataPath, which the
               // copy on the next line needs.
               CreateDataFile(dataFileName, schemaFile, bOverwrite);
               File.Copy(msscanXSpecificSchemaFileName, (m_AcqDataPath + "MSScan_XSpecific.xsd"), true);
               // For every top-level element, each child in its sequence is expanded one more
               // level by ReadComplexType, so the names collected are the top element's
               // grandchildren. A top element without a complex type and sequence leaves the cast
               // results null, and the loop throws.
               foreach (XmlSchemaElement element in schema.Elements.Values)
               {                    
                    XmlSchemaComplexType complexType = element.ElementSchemaType as XmlSchemaComplexType;
                    XmlSchemaSequence sequence = complexType.ContentTypeParticle as XmlSchemaSequence;
                    foreach (XmlSchemaObject xmlSchemaObject in sequence.Items)
                    {
                        XmlSchemaElement subElement = (XmlSchemaElement)xmlSchemaObject;
                        this.ReadComplexType(subElement, m_xSpecificSchemaFieldsList);
                    }
               }
                m_CurrentStep = C_DATA_FILE_CREATED;
                m_isCheckSumPresent = false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region Methods used by Write XML Inline Utility 
        /// <summary>
        /// Begins writing the content information and open the necessary files in order to start writing the 
        /// MS, non-MS or timesegment/actual definition/sample info/method file data.
        /// </summary>
        /// <param name="contentsInfo">Contents information</param>
        /// <exception cref="InvalidOperationException">
        /// <para>if the current step is greater than C_BEGIN_STORING_DATA</para>
        /// </exception> 
        /// <exception cref="IOException">
        /// <para>if the Contents.xml is not updated and saved properly</para>
        /// </exception>
        /// <exception cref="ArgumentException"><paramref name="contentsInfo"/> is enpty.</exception> 
        /// <exception cref="ArgumentNullException">One or more parameters of <paramref name="contentsInfo"/> is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">One or more parameters of <paramref name="contentsInfo"/> is out of range.</exception> 
        private void BeginStoringData_Old(Contents contentsInfo)
        {
            // Builds Contents.xml by copying the Contents_Example.xml template from the assembly
            // folder and filling its nodes through XPath. BeginStoringData does the same job
            // through IContentsXmlWriter.
            const string ContentsXmlFile = "Contents_Example.xml";
            string time_dateFormat = Convert.ToString("s", CultureInfo.InvariantCulture);
            string time_dateLastChar = Convert.ToString("Z", CultureInfo.InvariantCulture);
            if (m_CurrentStep >= this.C_BEGIN_STORING_DATA)
            {
                throw new InvalidOperationException();
            }
            contentsInfo.Validate();
            string sContentsXmlFilePath =  this.m_AcqDataPath + "Contents.xml";
            File.Copy(this.m_AssemblyLocation + ContentsXmlFile, sContentsXmlFilePath, true);
            // File.Copy keeps the template's attributes, so they are reset to Normal before the
            // copy is loaded and saved back.
            File.SetAttributes(sContentsXmlFilePath, System.IO.FileAttributes.Normal);           
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(sContentsXmlFilePath);
                string sXPath = string.Empty;
                XmlNode node = null;
                sXPath = XMLNODE_SEPARATOR + "Contents" + XMLNODE_SEPARATOR + "AcquiredTime";
                node = doc.SelectSingleNode(sXPath);
                // The time uses the invariant sortable pattern, and a literal Z is appended to it.
                node.InnerText = contentsInfo.AcquiredTime.ToString(time_dateFormat, CultureInfo.InvariantCulture) + time_dateLastChar;
                sXPath = XMLNODE_SEPARATOR + "Contents" + XMLNODE_SEPARATOR + "InstrumentName";
                node = doc.SelectSingleNode(sXPath);
                node.InnerText = contentsInfo.InstrumentName;
                this.m_InstrumentName = contentsInfo.InstrumentName;

                // A new file is marked as still acquiring; EndStoringData later rewrites the same
                // node with AcquisitionCompleted.
                AcqStatus acqStatus = AcqStatus.Acquiring;  //default
                sXPath = XMLNODE_SEPARATOR + "Contents" + XMLNODE_SEPARATOR + "AcqStatus";
                node = doc.SelectSingleNode(sXPath);
                node.InnerText = ((int)acqStatus).ToString(CultureInfo.InvariantCulture);

                sXPath = XMLNODE_SEPARATOR + "Contents" + XMLNODE_SEPARATOR + "MeasurementType";
                node = doc.SelectSingleNode(sXPath);
                // MeasurementType and SeparationTechnique are filled only if the template has
                // those nodes. AcquiredTime, InstrumentName and AcqStatus are assumed to exist.
                if (node != null)
                {
                    node.InnerText = Convert.ToInt32(contentsInfo.MeasurementType, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                }

                sXPath = XMLNODE_SEPARATOR + "Contents" + XMLNODE_SEPARATOR + "SeparationTechnique";
                node = doc.SelectSingleNode(sXPath);
                if (node != null)
                {
                    node.InnerText = Convert.ToInt32(contentsInfo.SeparationTechnique, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                }
                doc.Save(sContentsXmlFilePath);
                // Same step choice as BeginStoringData: a non-MS-only folder jumps to
                // C_WRITING_NON_MS_DATA.
                if (m_OnlyNONMS == false)
                {
                    m_CurrentStep = this.C_BEGIN_STORING_DATA;
                }
                else
                {
                    m_CurrentStep = this.C_WRITING_NON_MS_DATA;
                }
            }
            catch (Exception )
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Begins writing the content information and open the necessary files in order to start writing the 
        /// MS, non-MS or timesegment/actual definition/sample info/method file data.
        /// </summary>
        /// <param name="contentsInfo">Contents information</param>
        /// <exception cref="InvalidOperationException">
        /// <para>if the current step is greater than C_BEGIN_STORING_DATA</para>
        /// </exception> 
        /// <exception cref="ArgumentException"><paramref name="contentsInfo"/> is enpty.</exception> 
        /// <exception cref="ArgumentNullException">One or more parameters of <paramref name="contentsInfo"/> is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">One or more parameters of <paramref name="contentsInfo"/> is out of range.</exception> 
        public void BeginStoringData(Contents contentsInfo)
        {
            // The check only bounds the step from above, so a call before any Create method is not
            // rejected here.
            if (m_CurrentStep >= this.C_BEGIN_STORING_DATA)
            {
                throw new InvalidOperationException();
            }
            contentsInfo.Validate();
            try
            {
                // Kept so that WriteSample can add an InstrumentName column to sample_info.xml.
                this.m_InstrumentName = contentsInfo.InstrumentName;

                // The reader object is used through its IContentsXmlWriter interface. Every
                // property is set first, and WriteContentsXmlFile then writes them all in one
                // call.
                ContentsXmlReader ctxReader = new ContentsXmlReader(this.m_DataFilePath);
                IContentsXmlWriter ctxWriter = ctxReader as IContentsXmlWriter;
                ctxWriter.AcqDateTime = contentsInfo.AcquiredTime;
                ctxWriter.AcqSoftwareVersion = contentsInfo.AcqSoftwareVersion;
                // Acquiring for now; EndStoringData changes Contents.xml to AcquisitionCompleted.
                ctxWriter.AcqStatus = AcqStatus.Acquiring;
                ctxWriter.InstrumentName = contentsInfo.InstrumentName;
                ctxWriter.LockedMode = false;
                ctxWriter.MeasurementType = contentsInfo.MeasurementType;
                ctxWriter.SeparationTechnique = contentsInfo.SeparationTechnique;

                ctxWriter.WriteContentsXmlFile();

                // A non-MS-only folder jumps to C_WRITING_NON_MS_DATA, which is past every MS scan
                // step. WriteScanHeader and BeginWritingData then refuse it, while the XML and
                // non-MS writers still accept it.
                if (m_OnlyNONMS == false)
                {
                    m_CurrentStep = this.C_BEGIN_STORING_DATA;
                }
                else
                {
                    m_CurrentStep = this.C_WRITING_NON_MS_DATA;
                }
            }
            catch (Exception e)
            {
                string msg = e.Message;
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Completes writing the rest of the necessary information to the Mass Hunter file such as Contents information,
        /// and files. After this method is called, the  MS and non-MS files cannot be written
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// <para>if the current step is greater than C_END_STORING_DATA</para>
        /// </exception>
        /// <exception cref="IOException">
        /// <para>if the Contents.xml is not updated and saved properly</para>
        /// </exception>              
        public virtual void EndStoringData()
        {
            // Accepts any step below C_END_STORING_DATA, so it may be called without
            // EndWritingData; the Close call below shuts any writers still open.
            if (m_CurrentStep >= this.C_END_STORING_DATA)
            {
                throw new InvalidOperationException();
            }
            try
            {
                // Close also empties both actual ID lists, so no actuals can be written to this
                // file after this point.
                this.Close();

                string sContentsXmlFilePath = this.m_AcqDataPath + "Contents.xml";
                
                XmlDocument doc = new XmlDocument();
                // Contents.xml must already exist from BeginStoringData, and its AcqStatus node is
                // assumed present; that node is updated in place.
                doc.Load(sContentsXmlFilePath);
                
                string sXPath = string.Empty;
                XmlNode node = null;

                AcqStatus acqStatus = AcqStatus.AcquisitionCompleted;  //default
                sXPath = XMLNODE_SEPARATOR + "Contents" + XMLNODE_SEPARATOR + "AcqStatus";
                node = doc.SelectSingleNode(sXPath);
                node.InnerText = ((int)acqStatus).ToString(CultureInfo.InvariantCulture);
                node = null;    

                doc.Save(sContentsXmlFilePath);

                //DataFile validation
                this.ValidateDataFile();
              
                #region Check Sum Generation

                // Hashing runs after the status change and validation, so the hash covers the
                // completed Contents.xml. A hashing error becomes a CHECKSUM_WARNING exception and
                // the step is not reset.
                if (this.GenerateChecksum)
                {
                    try
                    {
                        IHashComponent chkmgr = new CHashComponent();
                        chkmgr.GenerateHash(m_DataFilePath, "AcqData");
                        // This flag is what later allows AppendSample and RegenerateChecksum to
                        // rehash the folder.
                        m_isCheckSumPresent = true;
                    }
                    catch
                    {
                        IUserMessage message2display =
                        new UserMessage(0, String.Empty, ProgramModule.BaseTof, (Enum)BaseDataWriterMessages.CHECKSUM_WARNING);
                        throw new MSDAApplicationException(message2display);
                    }
                }

                #endregion

                #region Customize File

                if (this.GenerateIconFile)
                {
                    try
                    {
                        IFenbeFen customize = new FenbeFen();
                        customize.SetMassHunterDataFolderIcon(m_DataFilePath);
                    }
                    catch
                    {
                        IUserMessage message2display =
                        new UserMessage(0, String.Empty, ProgramModule.BaseTof, (Enum)BaseDataWriterMessages.CUSTOMICON_WARNING);
                        throw new MSDAApplicationException(message2display);
                    }
                }

                #endregion

                // Returning to C_INITIALIZE rather than C_END_STORING_DATA lets the same instance
                // create a new folder next.
                m_CurrentStep = this.C_INITIALIZE;
            }
            catch (Exception )
            {
                throw;
            }
        }

        /// <summary>
        /// Runs DataFileValidation over the whole folder and turns a false result into an
        /// InvalidDataFile exception. EndStoringData calls it after Contents.xml has been marked
        /// complete.
        /// </summary>
        protected void ValidateDataFile()
        {
            DataFileValidation validate = new DataFileValidation();
            if (!validate.Validate(m_DataFilePath))
            {
                IUserMessage message2display =
                new UserMessage(0, string.Empty, ProgramModule.BaseTof, (Enum)BaseDataWriterMessages.InvalidDataFile);
                throw new MSDAApplicationException(message2display);
            }
        }

        #endregion

        #region Methods to Write all major records of MSScan
        /// <summary>
        /// Write the scan header section(MSScan.bin file) to the Mass Hunter data file. This section describes 
        /// the fields that are in each scan record and the layout of the binary data that's stored in each scan record.
        /// </summary>
        /// <param name="scanheaderInfo">ScanHeader</param>
        /// <exception cref="InvalidOperationException">
        /// <para>if the current step is greater than C_WRITE_SCAN_HEADER</para>
        /// </exception> 
        public void WriteScanHeader(ScanHeader scanheaderInfo)
        {
            // Allowed at any step below C_WRITE_SCAN_HEADER, which excludes a non-MS-only folder
            // sitting at C_WRITING_NON_MS_DATA. The header also needs the MSScan schema that
            // CreateDataFile reads.
            if (m_CurrentStep >= this.C_WRITE_SCAN_HEADER)
            {
                throw new InvalidOperationException();
            }
            try
            {
                this.DoWriteScanHeader(scanheaderInfo);
                // Set only after the header is fully written, so a failed header can be retried;
                // BeginWritingData requires exactly this step.
                this.m_CurrentStep = this.C_WRITE_SCAN_HEADER;
            }
            catch (Exception e)
            {
                string msg = e.Message;
                throw;
            }

        }
        /// <summary>
        /// Stores the attributes in the associated sample_info.xml file
        /// </summary>
        /// <param name="sampleInfo">Sample</param>
        public void WriteSample(Sample sampleInfo)
        {
            // Three parallel lists hold the stored key, its value and the localised display name;
            // the same index in each describes one sample_info.xml field.
            List<string> lxmlAttributes = new List<string>();
            List<string> lxmlValues = new List<string>();
            List<string> lxmlDisplayValues = new List<string>();

            string[] xmlAttributes = null;
            string[] xmlValues = null;
            string[] xmlDisplayValues = null;
            int[] xmlCharSet = null;
            string[] xmlReadOnlyType = null;

            ITallalorSampleInfoWriter sampleInfoWriter = null;
            TallalorSampleInfo tallalorSampleInfo = null;

            // Needs BeginStoringData first and may be called repeatedly. Each successful call
            // increments m_currentSample, which AppendSample uses for its suffixes.
            if ((m_CurrentStep < this.C_BEGIN_STORING_DATA) || (m_CurrentStep >= this.C_END_STORING_DATA))
            {
                throw new InvalidOperationException();
            }

            sampleInfo.Validate();
            try
            {
                // Numeric values use the invariant culture, so the file reads the same on any
                // locale.
                lxmlAttributes.Add("Dilution");
                lxmlValues.Add(sampleInfo.DilutionFactor.ToString(CultureInfo.InvariantCulture));
                lxmlDisplayValues.Add(BaseUtilities.GetResourceString("Sample_DilutionFactor", true));

                lxmlAttributes.Add("Inj Vol (µl)");
                lxmlValues.Add(sampleInfo.InjectionVolume.ToString(CultureInfo.InvariantCulture));
                lxmlDisplayValues.Add(BaseUtilities.GetResourceString("Sample_InjectionVolume", true));

                lxmlAttributes.Add("Wt/Vol");
                lxmlValues.Add(sampleInfo.WeightToVolume.ToString(CultureInfo.InvariantCulture));
                lxmlDisplayValues.Add(BaseUtilities.GetResourceString("Sample_WeightToVolume", true));

                lxmlAttributes.Add("Sample ID");
                lxmlValues.Add(sampleInfo.SampleId);
                lxmlDisplayValues.Add(BaseUtilities.GetResourceString("Sample_SampleId", true));

                lxmlAttributes.Add("Sample Name");
                lxmlValues.Add(sampleInfo.SampleName);
                lxmlDisplayValues.Add(BaseUtilities.GetResourceString("Sample_SampleName", true));

                lxmlAttributes.Add("Sample Position");
                lxmlValues.Add(sampleInfo.SamplePosition);
                lxmlDisplayValues.Add(BaseUtilities.GetResourceString("Sample_SamplePosition", true));

                lxmlAttributes.Add("Sample Type");
                lxmlValues.Add(sampleInfo.SampleType);
                lxmlDisplayValues.Add(BaseUtilities.GetResourceString("Sample_SampleType", true));

                lxmlAttributes.Add("Data File");
                lxmlValues.Add(sampleInfo.DataFileNamePath);
                lxmlDisplayValues.Add(BaseUtilities.GetResourceString("Sample_DataFileNamePath", true));

                lxmlAttributes.Add("Method");
                lxmlValues.Add(sampleInfo.AcqMethodNamePath);
                lxmlDisplayValues.Add(BaseUtilities.GetResourceString("Sample_AcqMethodNamePath", true));

                lxmlAttributes.Add("Override DA Method");
                lxmlValues.Add(sampleInfo.DaMethodNamePath);
                lxmlDisplayValues.Add(BaseUtilities.GetResourceString("Sample_DaMethodNamePath", true));

                lxmlAttributes.Add("Level Name");
                lxmlValues.Add(sampleInfo.CalibLevelName);
                lxmlDisplayValues.Add(BaseUtilities.GetResourceString("Sample_CalibLevelName", true));

                lxmlAttributes.Add("Comment");
                lxmlValues.Add(sampleInfo.Comments);
                lxmlDisplayValues.Add(BaseUtilities.GetResourceString("Sample_Comments", true));

                lxmlAttributes.Add("Balance Override");
                lxmlValues.Add(sampleInfo.BalanceType);
                lxmlDisplayValues.Add(BaseUtilities.GetResourceString("Sample_BalanceType", true));

                lxmlAttributes.Add("Barcode");
                lxmlValues.Add(sampleInfo.BarCode);
                lxmlDisplayValues.Add(BaseUtilities.GetResourceString("Sample_BarCode", true));

                lxmlAttributes.Add("Equilib Time (min)");
                lxmlValues.Add(sampleInfo.EquilibrationTime.ToString(CultureInfo.InvariantCulture));
                lxmlDisplayValues.Add(BaseUtilities.GetResourceString("Sample_EquilibrationTime", true));

                lxmlAttributes.Add("Plate Code");
                lxmlValues.Add(sampleInfo.PlateCode);
                lxmlDisplayValues.Add(BaseUtilities.GetResourceString("Sample_PlateCode", true));

                lxmlAttributes.Add("Plate Position");
                lxmlValues.Add(sampleInfo.PlatePosition);
                lxmlDisplayValues.Add(BaseUtilities.GetResourceString("Sample_PlatePosition", true));

                lxmlAttributes.Add("Rack Code");
                lxmlValues.Add(sampleInfo.RackCode);
                lxmlDisplayValues.Add(BaseUtilities.GetResourceString("Sample_RackCode", true));

                lxmlAttributes.Add("Rack Position");
                lxmlValues.Add(sampleInfo.RackPosition);
                lxmlDisplayValues.Add(BaseUtilities.GetResourceString("Sample_RackPosition", true));

                // Each custom attribute gets the caller's prefix plus a random integer as its key,
                // e.g. prefix Col and a draw of 1804289 give Col1804289, so two attributes with
                // the same prefix still get distinct keys. The attribute name becomes the display
                // name.
                if (sampleInfo.CustomAttributes != null)
                {
                    foreach (SampleCustomAttribute customAttribute in sampleInfo.CustomAttributes)
                    {
                        string system = customAttribute.SystemNamePrefix  + m_rand.Next();
                        lxmlAttributes.Add(system);
                        lxmlValues.Add(customAttribute.AttributeValue);
                        lxmlDisplayValues.Add(customAttribute.AttributeName);
                    }
                }
                lxmlAttributes.Add("OperatorName");
                lxmlValues.Add(sampleInfo.UserName);
                lxmlDisplayValues.Add(BaseUtilities.GetResourceString("Sample_UserName", true));

                DateTime time;
                // ToLocalTime treats an Unspecified DateTime as UTC. The O pattern then writes a
                // round-trip string that carries the local offset.
                time = sampleInfo.AcqTime;
                time = time.ToLocalTime();
                string time_date = time.ToString("O");
                lxmlAttributes.Add("AcqTime");
                lxmlValues.Add(time_date);
                lxmlDisplayValues.Add(BaseUtilities.GetResourceString("Sample_AcqTime", true));

                lxmlAttributes.Add("SampleLockedRunMode");
                lxmlValues.Add(sampleInfo.LockedMode.ToString());
                lxmlDisplayValues.Add(BaseUtilities.GetResourceString("Sample_SampleLockedRunMode", true));

                lxmlAttributes.Add("RunCompletedFlag");
                lxmlValues.Add(sampleInfo.SampleCompletedStatus.ToString());
                lxmlDisplayValues.Add(BaseUtilities.GetResourceString("Sample_RunCompletedFlag", true));

                // Added only when BeginStoringData stored a non-empty instrument name.
                if (string.Empty != m_InstrumentName)
                {
                    lxmlAttributes.Add("InstrumentName");
                    lxmlValues.Add(m_InstrumentName);
                    lxmlDisplayValues.Add(BaseUtilities.GetResourceString("Sample_InstrumentName", true));
                }

                xmlAttributes = lxmlAttributes.ToArray();
                xmlValues = lxmlValues.ToArray();
                xmlDisplayValues = lxmlDisplayValues.ToArray();

                // All five arrays are passed by reference; xmlCharSet and xmlReadOnlyType are
                // passed as null.
                tallalorSampleInfo = new TallalorSampleInfo();
                if (null != tallalorSampleInfo)
                {
                    sampleInfoWriter = tallalorSampleInfo as ITallalorSampleInfoWriter;
                    sampleInfoWriter.SaveSampleInfo(m_DataFilePath, "AcqData", ref xmlAttributes,
                       ref xmlDisplayValues, ref xmlValues, ref xmlCharSet, ref xmlReadOnlyType);
                }

                // Counted only after a successful save, so a failed write does not advance the
                // sample number.
                m_currentSample++;

            }
            catch (Exception)
            {
                // On failure the local lists are cleared and the exception is rethrown;
                // m_currentSample keeps its value.
                if (null != lxmlAttributes)
                {
                    lxmlAttributes.Clear();
                    lxmlAttributes = null;
                }

                if (null != lxmlValues)
                {
                    lxmlValues.Clear();
                    lxmlValues = null;
                }

                if (null != tallalorSampleInfo)
                {
                    tallalorSampleInfo = null;
                }

                if (null != sampleInfoWriter)
                {
                    sampleInfoWriter = null;
                }

                xmlAttributes = null;
                xmlValues = null;
                xmlDisplayValues = null;
                xmlCharSet = null;
                xmlReadOnlyType = null;
                throw;
            }
        }

        /// <summary>
        /// Adds one field to the cached sample_info.xml through the string manager. Every field
        /// added this way uses the CUSTOMPARAM kind and empty strings for the two remaining
        /// arguments.
        /// </summary>
        private void AppendCustomAttib(string systemName, string attribName, string attribValue, ITallalorSampleInfoXMLStringMgr sampleRW)
        {
            // Add a random number at the end of system name to avoid multiple additions of same custom attributes
            // because multiple calls.
            systemName = systemName + m_rand.Next();

            sampleRW.AddSampleInfoField(systemName, attribName, attribValue, "", "", "CUSTOMPARAM");
        }

        /// <summary>
        /// Adds the standard sample columns as custom fields whose system and display names carry a
        /// " #n" suffix. This keeps them apart from the unsuffixed columns that WriteSample wrote
        /// for the first sample.
        /// </summary>
        private void AppendNonCustomAttribsAsCustomAttribs(Sample sampleInfo, ITallalorSampleInfoXMLStringMgr sampleRW)
        {
            // n is m_currentSample, which AppendSample has already incremented. After one
            // WriteSample and the first AppendSample it is 2, giving e.g. system name "Sample ID
            // #2" plus random digits and display name "<localised Sample ID> #2".
            string pf = String.Format(" #{0}", m_currentSample);

            string systemName = "Sample ID" + pf;
            string attribName = BaseUtilities.GetResourceString("Sample_SampleId", true) + pf;
            this.AppendCustomAttib(systemName, attribName, sampleInfo.SampleId, sampleRW);

            systemName = "Sample Name" + pf;
            attribName = BaseUtilities.GetResourceString("Sample_SampleName", true) + pf;
            this.AppendCustomAttib(systemName, attribName, sampleInfo.SampleName, sampleRW);

            systemName = "Rack Code" + pf;
            attribName = BaseUtilities.GetResourceString("Sample_RackCode", true) + pf;
            this.AppendCustomAttib(systemName, attribName, sampleInfo.RackCode, sampleRW);

            systemName = "Rack Position" + pf;
            attribName = BaseUtilities.GetResourceString("Sample_RackPosition", true) + pf;
            this.AppendCustomAttib(systemName, attribName, sampleInfo.RackPosition, sampleRW);

            systemName = "Plate Code" + pf;
            attribName = BaseUtilities.GetResourceString("Sample_PlateCode", true) + pf;
            this.AppendCustomAttib(systemName, attribName, sampleInfo.PlateCode, sampleRW);

            systemName = "Plate Position" + pf;
            attribName = BaseUtilities.GetResourceString("Sample_PlatePosition", true) + pf;
            this.AppendCustomAttib(systemName, attribName, sampleInfo.PlatePosition, sampleRW);

            systemName = "Sample Position" + pf;
            attribName = BaseUtilities.GetResourceString("Sample_SamplePosition", true) + pf;            
            this.AppendCustomAttib(systemName, attribName, sampleInfo.SamplePosition, sampleRW);

            systemName = "Override DA Method" + pf;
            attribName = BaseUtilities.GetResourceString("Sample_DaMethodNamePath", true) + pf;            
            this.AppendCustomAttib(systemName, attribName, sampleInfo.DaMethodNamePath, sampleRW);

            systemName = "Method" + pf;
            attribName = BaseUtilities.GetResourceString("Sample_AcqMethodNamePath", true) + pf;            
            this.AppendCustomAttib(systemName, attribName, sampleInfo.AcqMethodNamePath, sampleRW);

            systemName = "Data File" + pf;
            attribName = BaseUtilities.GetResourceString("Sample_DataFileNamePath", true) + pf;            
            this.AppendCustomAttib(systemName, attribName, sampleInfo.DataFileNamePath, sampleRW);

            systemName = "Sample Type" + pf;
            attribName = BaseUtilities.GetResourceString("Sample_SampleType", true) + pf;
            this.AppendCustomAttib(systemName, attribName, sampleInfo.SampleType, sampleRW);

            systemName = "Balance Override" + pf;
            attribName = BaseUtilities.GetResourceString("Sample_BalanceType", true) + pf;
            this.AppendCustomAttib(systemName, attribName, sampleInfo.BalanceType, sampleRW);

            // Numbers use the invariant culture, as in WriteSample.
            systemName = "Inj Vol (µl)" + pf;
            attribName = BaseUtilities.GetResourceString("Sample_InjectionVolume", true) + pf;
            this.AppendCustomAttib(systemName, attribName, sampleInfo.InjectionVolume.ToString(CultureInfo.InvariantCulture), sampleRW);

            systemName = "Equilib Time (min)" + pf;
            attribName = BaseUtilities.GetResourceString("Sample_EquilibrationTime", true) + pf;
            this.AppendCustomAttib(systemName, attribName, sampleInfo.EquilibrationTime.ToString(CultureInfo.InvariantCulture), sampleRW);

            systemName = "Dilution" + pf;
            attribName = BaseUtilities.GetResourceString("Sample_DilutionFactor", true) + pf;
            this.AppendCustomAttib(systemName, attribName, sampleInfo.DilutionFactor.ToString(CultureInfo.InvariantCulture), sampleRW);

            systemName = "Wt/Vol" + pf;
            attribName = BaseUtilities.GetResourceString("Sample_WeightToVolume", true) + pf;
            this.AppendCustomAttib(systemName, attribName, sampleInfo.WeightToVolume.ToString(CultureInfo.InvariantCulture), sampleRW);

            systemName = "Level Name" + pf;
            attribName = BaseUtilities.GetResourceString("Sample_CalibLevelName", true) + pf;
            this.AppendCustomAttib(systemName, attribName, sampleInfo.CalibLevelName, sampleRW);

            systemName = "Comment" + pf;
            attribName = BaseUtilities.GetResourceString("Sample_Comments", true) + pf;
            this.AppendCustomAttib(systemName, attribName, sampleInfo.Comments, sampleRW);

            systemName = "Barcode" + pf;
            attribName = BaseUtilities.GetResourceString("Sample_BarCode", true) + pf;
            this.AppendCustomAttib(systemName, attribName, sampleInfo.BarCode, sampleRW);
        }

        /// <summary>
        /// Enables you to provide additional attributes to a batch scenario where appending sample batch perform appending.
        /// Sample names, Accvol and other columns displayed in the Batch Table will have the append sample information. 
        /// This function should be called after multiple sample write operations.
        /// </summary>
        /// <param name="sampleInfo">Sample</param>
        public void AppendSample(Sample sampleInfo)
        {
            ITallalorSampleInfoXMLStringMgr sampleInfoWriter;
            string analysisFolder;
            string sampleInfoFile;

            try
            {
                // Requires at least one successful WriteSample on this instance, since the
                // sample_info.xml it extends is the one WriteSample created. There is no step
                // check, so it also works after EndStoringData.
                if (m_currentSample < 1)
                    throw new Exception("WriteSample must be called before calling this API");

                sampleInfoWriter = new TallalorSampleInfo() as ITallalorSampleInfoXMLStringMgr;
                // If the object lacks the string-manager interface, the call returns quietly
                // without touching the counter.
                if (null == sampleInfoWriter)
                    return;

                // The counter advances before any field is added, so the first appended sample is
                // numbered 2.
                m_currentSample++;

                // Add the custom attributes from the non-custom attribute inputs
                analysisFolder = Path.Combine(m_DataFilePath, "AcqData");
                sampleInfoFile = Path.Combine(analysisFolder, "sample_info.xml");
                string xmlString = null;
                // Loads the existing file into the manager's cache. The additions below go to that
                // cache and reach disk only at SaveSampleInfoFromCache.
                sampleInfoWriter.LoadSampleInfoXMLStringIntoCache(sampleInfoFile, out xmlString);
                this.AppendNonCustomAttribsAsCustomAttribs(sampleInfo, sampleInfoWriter);

                // Append the custom attributes
                if (sampleInfo.CustomAttributes != null)
                {
                    foreach (SampleCustomAttribute ca in sampleInfo.CustomAttributes)
                    {
                        // Custom attributes get the same " #n" suffix on both system and display
                        // names; AppendCustomAttib then adds random digits to the system name
                        // only.
                        string pf = String.Format(" #{0}", m_currentSample);
                        string systemName = ca.SystemNamePrefix + pf;
                        string attribName = ca.AttributeName + pf;
                        this.AppendCustomAttib(systemName, attribName, ca.AttributeValue, sampleInfoWriter);
                    }
                }

                // Clears any read-only attribute so the save can overwrite the file.
                File.SetAttributes(sampleInfoFile, System.IO.FileAttributes.Normal);

                sampleInfoWriter.SaveSampleInfoFromCache(sampleInfoFile);

                sampleInfoWriter = null;

                // Checksum
                if (this.m_isCheckSumPresent)
                {
                    // Runs only when EndStoringData has already hashed the folder. sample_info.xml
                    // has just changed, so the hash is rebuilt to cover it, and a failure becomes
                    // a CHECKSUM_WARNING exception.
                    try
                    {
                        IHashComponent chkmgr = new CHashComponent();
                        chkmgr.GenerateHash(m_DataFilePath, "AcqData");
                        m_isCheckSumPresent = true;
                    }
                    catch
                    {
                        IUserMessage message2display =
                        new UserMessage(0, String.Empty, ProgramModule.BaseTof, (Enum)BaseDataWriterMessages.CHECKSUM_WARNING);
                        throw new MSDAApplicationException(message2display);
                    }
                }
            }
            catch (Exception ex)
            {
                // The message is printed to the console before rethrowing, including the exception
                // raised when WriteSample has not been called.
                System.Console.WriteLine(ex.Message);
                throw;
            }
        }

        #endregion

        #region code to regenerate checksum
        /// <summary>
        /// Rebuilds the AcqData hash for the current folder. It is refused unless EndStoringData
        /// hashed the folder and no Create method has reset m_isCheckSumPresent since.
        /// </summary>
        public void RegenerateChecksum()
        {
            if (!m_isCheckSumPresent)
                throw new Exception("This is called when GenerateChecksum is not set for writing this file");

            try
            {
                IHashComponent chkmgr = new CHashComponent();
                chkmgr.GenerateHash(m_DataFilePath, "AcqData");
            }
            catch
            {
                IUserMessage message2display =
                new UserMessage(0, String.Empty, ProgramModule.BaseTof, (Enum)BaseDataWriterMessages.CHECKSUM_WARNING);
                throw new MSDAApplicationException(message2display);
            }
        }

        #endregion

        /// <summary>
        /// Method to write all contents of MSTimeSegment structure to MSTS.bin file
        /// </summary>
        /// <param name="msTimeSegments">Structure containing all info about MSTS.bin file.</param>
        /// <exception cref="InvalidOperationException">
        /// <para>if the current step is >= C_END_STORING_DATA, or if the current step is
        /// less than C_BEGIN_STORING_DATA.</para>
        /// </exception> 
        /// <exception cref="ArgumentException"><paramref name="msTimeSegments.TimeSegments"/> is enpty.</exception> 
        /// <exception cref="ArgumentNullException">One or more parameters of <paramref name="msTimeSegments.TimeSegments"/> is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">One or more parameters of <paramref name="msTimeSegments.TimeSegments"/> is out of range.</exception>

        public virtual void WriteTimeSegments(MSTimeSegments msTimeSegments)
        {
            // Needs BeginStoringData first; a null or empty TimeSegments array is rejected.
            if ((m_CurrentStep < this.C_BEGIN_STORING_DATA) || (m_CurrentStep >= this.C_END_STORING_DATA))
            {
                throw new InvalidOperationException();
            }
            Timesegment[] timeSegments = msTimeSegments.TimeSegments;
            if ((timeSegments == null) || (timeSegments.Length <= 0))
            {
                throw new ArgumentException();
            }
            try
            {
                // The template is loaded only to check whether it defines an IRMStatus node. The
                // document is then dropped, and m_msWriteUtils writes the actual file.
                string msTimeSegmentFileTemplate = m_AssemblyLocation + "MSTS_Example.xml";
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(msTimeSegmentFileTemplate);
                string sXPath = XMLNODE_SEPARATOR + "TimeSegments" + XMLNODE_SEPARATOR + "IRMStatus";
                XmlNode node = xDoc.SelectSingleNode(sXPath);
                bool bHasIRMStatus = (node == null) ? false : true;
                xDoc = null;

                IBdaTimeSegmentCollection mSTimeSegmentCollection = msTimeSegments.BdaTimeSegments;
                // Cloning leaves the caller's collection unchanged. When the template has the
                // node, the caller's collection is passed on as is.
                if (false == bHasIRMStatus)
                {
                    // we need to clone the IBdaTimeSegmentCollection and patch the IRMStatus
                    // because this outer class doesn't track that member.

                    mSTimeSegmentCollection = mSTimeSegmentCollection.Clone();
                    mSTimeSegmentCollection.IrmStatus = IRMStatus.IRMUndefined;
                }

                this.m_msWriteUtils.WriteTimeSegmentFile(this.m_DataFilePath,
                   mSTimeSegmentCollection);
            }
            catch (Exception)
            {
                throw;
            }

        }


        /// <summary>
        /// Start the process of writing Mass Spec scan data to disk.
        /// Call before calling any of the WriteData() or WriteAcqMSSpectrumFormat() methods.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// <para>if the current step is >= C_WRITE_SCAN_DATA, or if the current step is
        /// less than C_BEGIN_STORING_DATA.</para>
        /// </exception>
        public void BeginWritingData(Device msdevice)
        {
            // Valid only at exactly C_WRITE_SCAN_HEADER: a header must already be written, and a
            // second call is refused.
            if ((m_CurrentStep >= this.C_BEGIN_WRITING_SCAN_DATA) || (m_CurrentStep < this.C_WRITE_SCAN_HEADER))
            {
                throw new InvalidOperationException();
            }
            // A non-null MS device is recorded through WriteDevices as a one-element array; while
            // m_writtenFirstDevice is false, that creates Devices.xml from it. A null device
            // leaves Devices.xml unwritten.
            if (null != msdevice)
            {
                Device[] devices = new Device[1];
                devices[0] = msdevice;
                this.WriteDevices(devices);
            }

            m_CurrentStep = this.C_BEGIN_WRITING_SCAN_DATA;

        }


        /// <summary>
        /// Method to write the supplied scan information(ie) Mass Spec scan data with ScanDetails(ie)scan records
        /// </summary>
        /// <param name="fileData">
        /// A C# array containing the scan binary data file info(profile, peak etc.)
        /// Each array element is a single Mass Spec scan binary data file info.
        /// </param>
        /// <exception cref="InvalidOperationException">
        /// <para>if the current step is >= C_WRITE_SCAN_DATA, or if the current step is
        /// less than C_BEGIN_STORING_DATA.</para>
        /// </exception>
        /// <exception cref="ArgumentException">parameter fileData  or scanRecords
        /// is empty</exception>
        /// <exception cref="System.Collections.Generic.KeyNotFoundException">
        /// <para>One of the spectrumFmtId in scanRecords is not defined in the spectrum format</para>
        /// </exception>  
        public void WriteData(BinaryFileInfo[] fileData, ScanDetails[] scanRecords)
        {
            // Accepts C_BEGIN_WRITING_SCAN_DATA or C_WRITE_SCAN_DATA, so it can be called any
            // number of times between BeginWritingData and EndWritingData.
            if ((m_CurrentStep < this.C_BEGIN_WRITING_SCAN_DATA) || (m_CurrentStep >= this.C_END_WRITING_SCAN_DATA))
            {
                throw new InvalidOperationException();
            }

            // Each BinaryFileInfo pairs by index with the ScanDetails of the same scan, so the
            // counts must match and be above zero.
            if ((fileData.Length <= 0) || (fileData.Length != scanRecords.Length))
            {
                throw new ArgumentException();
            }
            try
            {
                // Delegates with no scan actuals and no run-time calibration; that overload also
                // advances the step.
                WriteData(fileData, scanRecords, null, null);
            }
            catch (Exception)
            {
                throw;
            }
            m_CurrentStep = this.C_WRITE_SCAN_DATA;
        }

        /// <summary>
        /// A version to write scans including MSScan_XSpecific type. 
        /// Call before calling EndWritingData().
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// <para>if the current step is >= C_WRITE_SCAN_DATA, or if the current step is
        /// less than C_BEGIN_STORING_DATA.</para>
        /// </exception> 
        /// <exception cref="ArgumentException"><paramref name="fileData"/>
        /// and <paramref name="scanRecords"/> do not have the same number of record.</exception> 
        /// <exception cref="System.Collections.Generic.KeyNotFoundException">
        /// <para>One of the spectrumFmtId in <paramref name="scanRecords"/> is not defined in the spectrum format</para>
        /// </exception>  

        public void WriteData(BinaryFileInfo[] fileData, ScanDetails[] scanRecords, ICoreList<MSScan_XSpecific[]> msscanXSpecificData)
        {
            if ((m_CurrentStep < this.C_BEGIN_WRITING_SCAN_DATA) || (m_CurrentStep >= this.C_END_WRITING_SCAN_DATA))
            {
                throw new InvalidOperationException();
            }

            // All three collections are indexed together, with one entry per scan.
            if ((fileData.Length <= 0) || (fileData.Length != scanRecords.Length) || (fileData.Length != msscanXSpecificData.Count))
            {
                throw new ArgumentException();
            }
            try
            {
                int bytesWritten = 0;
                long offset = 0;
                int scanRecCount = scanRecords.Length;
                // X-specific blocks for every scan are written before any scan record. Each
                // record's XSpecificParamType receives its offset and byte count so
                // WriteScanRecXSpecificValues can point to them. If a later step fails, the
                // x-specific data already appended stays in MSScan_XSpecific.bin.
                for (int index = 0; index < scanRecCount; index++)
                {
                    MSScan_XSpecific[] xSpecificInfo = msscanXSpecificData[index];
                    offset = WriteXSpecificScanData(xSpecificInfo, out bytesWritten);
                    scanRecords[index].XSpecificParamType.Offset = offset;
                    scanRecords[index].XSpecificParamType.ByteCount = bytesWritten;
                }
                // The nulls mean these scans carry no actuals and no mass calibration.
                WriteData(fileData, scanRecords, null, null);
            }
            catch (Exception)
            {
                throw;
            }
            m_CurrentStep = this.C_WRITE_SCAN_DATA;
 
        }

      /// <summary>
      /// A overload to write scans including any Scan-by-scan run-time calibration and scan actual data, which may or may-not be present,
      /// so use null for one if not used/applicable
      /// </summary>
      /// <param name="fileData"></param>
      /// <param name="scanRecords"></param>
      /// <param name="scanActuals"></param>
      /// <param name="runtimeCalibration"></param>
        public void WriteData(BinaryFileInfo[] fileData, ScanDetails[] scanRecords, ICoreList<MSActualInfo[]> scanActuals,
            RunTimeCalibCoeff[] runtimeCalibration)
        {
            // Same step window as the other WriteData overloads; here the argument check happens
            // inside the try.
            if ((m_CurrentStep < this.C_BEGIN_WRITING_SCAN_DATA) || (m_CurrentStep >= this.C_END_WRITING_SCAN_DATA))
            {
                throw new InvalidOperationException();
            }
            try
            {
                if ((fileData.Length <= 0) || (fileData.Length != scanRecords.Length))
                {
                    throw new ArgumentException();
                }
                // Actuals and calibration are used only when supplied and non-empty. When used
                // they are indexed per scan, so each needs at least as many entries as
                // scanRecords.
                bool useActuals = false;
                bool useMassCal = false;
                if (null != scanActuals && scanActuals.Count > 0)
                {
                    useActuals = true;
                }
                if (null != runtimeCalibration && runtimeCalibration.Length > 0)
                {
                    useMassCal = true;
                }
                BinaryFileInfo currFileInfo = null;
                int scanRecCount = scanRecords.Length;
                // The layout comes from the header written by WriteScanHeader; every scan must
                // supply exactly this many SpectrumParams.
                int numOfSpectraPerScan = m_ScanHeader.NumOfSpectraPerScan;
                int padding = m_ScanHeader.ScanRecordPadding;
                for (int index = 0; index < scanRecCount; index++)
                {
                    currFileInfo = fileData[index];
                    // Each BinaryFileInfo validates itself before any of its spectra are read.
                    currFileInfo.Validate();
                    long offset = 0;
                    int byteCount = 0;
                    int pointCount = 0;
                    int uncompressedByteCount = 0;
                    ScanDetails scanRec = scanRecords[index];

                    //validate for number of specta records count
                    if (scanRec.GetSpectrumParamCount() != numOfSpectraPerScan)
                    {
                        throw new Exception(BaseUtilities.GetResourceString("Invalid_SpectrumParamCount", true));
                    }

                    // Each spectrum is routed by its format's storage mode: profile data to
                    // MSProfile.bin, peak data to MSPeak.bin, and any other mode is rejected.
                    for (int i = 0; i < numOfSpectraPerScan; i++)
                    {
                        SpectrumParams specParam = scanRec.GetElementByIndex(i);
                        int spectrumFmtid = specParam.SpectrumFmtId;
                        // Format IDs start at 1; zero or a negative ID means the spectrum was
                        // never assigned a format.
                        if (spectrumFmtid <= 0)
                        {
                            throw new InvalidDataException(BaseUtilities.GetResourceString("UndefinedSpectrumFormat", true));
                        }
                        // The format is looked up by ID in the stored header; an ID the header
                        // does not define is rejected.
                        SpectrumFormat specFmt = m_ScanHeader.GetElement(spectrumFmtid);
                        if (specFmt == null)
                        {
                            throw new InvalidDataException(BaseUtilities.GetResourceString("InvalidSpectrumFormat", true));
                        }
                        MSStorageMode specType = specFmt.MSStorageMode;

                        if (specType == MSStorageMode.ProfileSpectrum)  //Profile
                        {
                            // Reset so that a caller-written profile spectrum leaves the offset at
                            // 0 and its SpectrumParams untouched.
                            offset = 0;
                            if (false == this.ProfileDataWrittenByCaller)
                            {
                                offset = WriteProfileScanData(currFileInfo, specFmt, numOfSpectraPerScan,
                                    out byteCount, out pointCount, out uncompressedByteCount);
                            }
                        }
                        else if (specType == MSStorageMode.PeakDetectedData) // Peak
                        {
                            // Peak data always goes to MSPeak.bin; ProfileDataWrittenByCaller has
                            // no effect here.
                            offset = WritePeakDetectedScanData(currFileInfo, specFmt, numOfSpectraPerScan,
                                out byteCount, out pointCount);
                        }
                        else
                        {
                            // Any other storage mode aborts this scan before its record is
                            // written; earlier scans of the call stay written.
                            IUserMessage message2display =
                            new UserMessage(0, string.Empty, ProgramModule.BaseTof, (Enum)BaseDataWriterMessages.UnSupported_MSStorage);
                            throw new MSDAApplicationException(message2display);
                        }
                        // Only a positive offset updates the SpectrumParams. A dummy spectrum
                        // returns -1 and a caller-written profile leaves 0, so in both cases the
                        // values already in the record are kept.
                        if (offset > 0)
                        {
                            specParam.SpectrumOffset = offset;
                            specParam.ByteCount = byteCount;
                            specParam.PointCount = pointCount;
                            specParam.UncompressedByteCount = uncompressedByteCount;
                        }
                    }

                    // write the RunTimeCalibration information                    
                    scanRecords[index].MassCalOffset = 0;
                    // An offset of 0 means the scan has no calibration. Otherwise the offset marks
                    // where this scan's coefficients begin in MSMassCal.bin.
                    if (useMassCal)
                    {
                        runtimeCalibration[index].Validate();
                        scanRecords[index].MassCalOffset = WriteRunTimeCalibCoeffInFile(runtimeCalibration[index].CalibCoeff);
                    }

                    // write the Scan Actuals
                    scanRecords[index].NumOfActuals = 0;
                    scanRecords[index].ActualsOffset = 0;
                    // Scan actuals go to MSScanActuals.bin. The record stores how many there are
                    // and where they start, and each ID must be one defined for scan actuals.
                    if (useActuals)
                    {
                        MSActualInfo[] MSActual = scanActuals[index];
                        scanRecords[index].NumOfActuals = MSActual.Length;
                        scanRecords[index].ActualsOffset = WriteScanActualsInfo(MSActual);
                    }
                    
                    {
                        //validate for present of scanrecord padding
                        if (padding != 0)
                        {
                            // When the header reserves padding, each record must carry exactly
                            // that many padding bytes, e.g. ScanRecordPadding 16 requires a
                            // 16-byte array.
                            if (scanRecords[index].PaddingBytes == null || scanRecords[index].PaddingBytes.Length != m_ScanHeader.ScanRecordPadding)
                            {
                                throw new InvalidDataException(BaseUtilities.GetResourceString("PaddingBytesMismatch", true));
                            }
                        }
                    }
  
                    // Finally, write the scan record.
                    this.WriteScanRecord(scanRecords[index]);
                }
            }
            catch (Exception)
            {
                throw;
            }
            // Reached only if every scan succeeded. A failure part way leaves the earlier scans
            // written and the step unchanged.
            this.m_CurrentStep = this.C_WRITE_SCAN_DATA;
        }

        /// <summary>
        /// Writes Time Segment XSpecific data as part of MSTS_XSpecific.xml file 
        /// </summary>
        /// <param name="mstsXSpecificData">
        /// A C# array containing the XSpecific data for Mass Chromatogram
        /// Each array element is a single MS Chromatogram XSpecific data.
        /// </param>
        /// <exception cref="InvalidOperationException">
        /// <para>if the current step is >= C_WRITE_SCAN_DATA, or if the current step is
        /// less than C_BEGIN_STORING_DATA.</para>
        /// </exception> 
        /// <exception cref="ArgumentException">parameter fileData is empty</exception>  
        public void WriteTimeSegmentXSpecificData(MSTS_XSpecific[] mstsXSpecificData)
        {
            const string MSTS_XSpecificDataFile = "MSTS_XSpecific_Example.xml";
            string ions = Convert.ToString("IonRecords", CultureInfo.InvariantCulture);
            string ion = Convert.ToString("IonRecord[@TimeSegmentID='1']", CultureInfo.InvariantCulture);
            // These upper-case names are compared with ToUpperInvariant of each element name, so
            // template tags match in any letter case.
            string masses = Convert.ToString("MASSES", CultureInfo.InvariantCulture);
            string tag_ions = Convert.ToString("IONRECORD", CultureInfo.InvariantCulture);
            string tag_timeSegmentId = Convert.ToString("TimeSegmentID", CultureInfo.InvariantCulture);
            string tag_expandXValue = Convert.ToString("EXPANDXVALUE", CultureInfo.InvariantCulture);
            string tag_lowXExpandLimit = Convert.ToString("LOWXEXPANDLIMIT", CultureInfo.InvariantCulture);
            string tag_highXExpandLimit = Convert.ToString("HIGHXEXPANDLIMIT", CultureInfo.InvariantCulture);
            string tag_mass = Convert.ToString("MASS", CultureInfo.InvariantCulture);
            string tag_name = Convert.ToString("NAME", CultureInfo.InvariantCulture);
            string tag_accumulationTime = Convert.ToString("ACCUMULATIONTIME", CultureInfo.InvariantCulture);
            // Needs BeginStoringData first and rejects a null or empty array. Each call rebuilds
            // MSTS_XSpecific.xml from the template, replacing whatever an earlier call wrote.
            if ((m_CurrentStep < this.C_BEGIN_STORING_DATA) || (m_CurrentStep >= this.C_END_STORING_DATA))
            {
                throw new InvalidOperationException();
            }
            if ((mstsXSpecificData == null) || (mstsXSpecificData.Length <= 0))
            {
                throw new ArgumentException();
            }
            try
            {
                string sMSTSXSpecificDataFilePath = this.m_AcqDataPath + "MSTS_XSpecific.xml";
                File.Copy(this.m_AssemblyLocation + MSTS_XSpecificDataFile, sMSTSXSpecificDataFilePath, true);
                File.SetAttributes(sMSTSXSpecificDataFilePath, System.IO.FileAttributes.Normal);
                XmlDocument doc = new XmlDocument();
                XmlNode newNode = null;
                XmlNode ionNode = null;
                XmlNode iRecordsNode = null;
                doc.Load(sMSTSXSpecificDataFilePath);
                // The record with TimeSegmentID 1 serves as the pattern, so the template must
                // contain it; its parent is where the new records are appended.
                string sXPath = this.XMLNODE_SEPARATOR + ions + this.XMLNODE_SEPARATOR + ion;
                ionNode = doc.SelectSingleNode(sXPath);
                iRecordsNode = ionNode.ParentNode;
                //Cloning complete block. Starts<IonRecords>..............</IonRecords> block
                newNode = ionNode.CloneNode(true);

                #region Removing all child node which are starting with tag <IonRecord .. >                
                // Trims the pattern to its first MASSES child, so each new record starts with a
                // single mass entry to copy from.
                XmlNode node = newNode.FirstChild;
                bool firstMassesKept = false;
                while (node != null)
                {
                    if ((node.NodeType == XmlNodeType.Element) && (node.Name.ToUpperInvariant() == masses))
                    {
                        if (!firstMassesKept)
                        {
                            firstMassesKept = true;    //Just to keep very very first instance of it. All others to remove
                            node = node.NextSibling;
                            continue;
                        }
                        XmlNode node1 = node; //this node
                        node = node.NextSibling;    //move to the next instance
                        node1.ParentNode.RemoveChild(node1);
                    }
                    else
                    {
                        node = node.NextSibling;
                    }
                }
                #endregion

                #region Remove complete block of <IonRecord .... </IonRecord>
                // Starting from the pattern record, that record and every IonRecord sibling after
                // it are removed, so the saved file holds only the records built below; other
                // siblings stay.
                while (ionNode != null)
                {
                    if ((ionNode.NodeType == XmlNodeType.Element) && (ionNode.Name.ToUpperInvariant() == tag_ions))
                    {
                        XmlNode node2 = ionNode; //this node
                        ionNode = ionNode.NextSibling;  //move to the next node
                        node2.ParentNode.RemoveChild(node2);  //Remove this node as we made clone of the same
                    }
                    else
                    {
                        ionNode = ionNode.NextSibling;  //Moving forward
                    }
                }
                #endregion

                MSTS_XSpecific XSpecificData = null;
                //from here onwards... we are appending new node..as per mstsXSpecificData.length
                for (int index = 0, elemCount = mstsXSpecificData.Length; index < elemCount; index++)
                {
                    XSpecificData = mstsXSpecificData[index];
                    XSpecificData.validate();
                    // XmlNode.Clone is a deep copy, so each segment gets its own MASSES child to
                    // expand.
                    XmlNode newNode1 = newNode.Clone();
                    XmlElement newElem = newNode1 as XmlElement;
                    newElem.SetAttribute(tag_timeSegmentId, XSpecificData.TimeSegmentID.ToString(CultureInfo.InvariantCulture));

                    // One pass over the children fills the scalar values and remembers the MASSES
                    // child for expansion.
                    XmlNode newNode3 = newNode1.FirstChild;
                    node = null;
                    while (newNode3 != null)
                    {
                        if (newNode3.NodeType == XmlNodeType.Element)
                        {
                            // ExpandXValues is stored as an integer; the two limits use the
                            // invariant culture.
                            if (newNode3.Name.ToUpperInvariant() == tag_expandXValue)
                            {
                                newNode3.InnerText = Convert.ToInt32(XSpecificData.ExpandXValues).ToString(CultureInfo.InvariantCulture);
                            }
                            else if (newNode3.Name.ToUpperInvariant() == tag_lowXExpandLimit)
                            {
                                newNode3.InnerText = XSpecificData.LowXExpandLimit.ToString(CultureInfo.InvariantCulture);
                            }
                            else if (newNode3.Name.ToUpperInvariant() == tag_highXExpandLimit)
                            {
                                newNode3.InnerText = XSpecificData.HighXExpandLimit.ToString(CultureInfo.InvariantCulture);
                            }
                            else if (newNode3.Name.ToUpperInvariant() == masses)
                            {
                                node = newNode3;
                            }
                        }
                        newNode3 = newNode3.NextSibling;
                    }
                    // For each mass, a copy of the MASSES pattern is appended and filled, and then
                    // the pattern itself is removed, e.g. three masses give three MASSES children.
                    // When Masses is null, the pattern stays with the template's values.
                    if (node != null)
                    {
                        if (XSpecificData.Masses != null)
                        {
                            //Now form new block of Mass Records based on XSpecificData.Masses...                                
                            for (int i = 0, arrayCount = XSpecificData.Masses.Length; i < arrayCount; i++)
                            {
                                //Cloning the previous node...
                                XmlNode newNode2 = node.Clone();
                                //Appending the same to newNode
                                node.ParentNode.AppendChild(newNode2);
                                //Now looping through it....looking for Mass, Name, Time...*
                                for (XmlNode node1 = newNode2.FirstChild; node1 != null; node1 = node1.NextSibling)
                                {
                                    if (node1.Name.ToUpperInvariant() == tag_mass)
                                    {
                                        node1.InnerText = XSpecificData.Masses[i].XValue.ToString(CultureInfo.InvariantCulture);
                                    }
                                    else if (node1.Name.ToUpperInvariant() == tag_name)
                                    {
                                        node1.InnerText = XSpecificData.Masses[i].Name.ToString();
                                    }
                                    else if (node1.Name.ToUpperInvariant() == tag_accumulationTime)
                                    {
                                        node1.InnerText = XSpecificData.Masses[i].AccumulationTime.ToString(CultureInfo.InvariantCulture);
                                    }
                                }
                            }
                            node.ParentNode.RemoveChild(node);      // removing the child once used to copy the name
                        }
                    }
                    // Records are appended under IonRecords in array order.
                    iRecordsNode.AppendChild(newNode1);
                }
                doc.Save(sMSTSXSpecificDataFilePath);
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Finish the process of writing Mass Spec scan data to disk.
        /// Call after calling WriteData() or WriteMSSpectrumFormats() methods.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// <para>if the current step is >= C_END_WRITING_SCAN_DATA, or if the current step is
        /// less than C_WRITE_SCAN_DATA.</para>
        /// </exception> 
        public virtual void EndWritingData()
        {

            // Valid at C_BEGIN_WRITING_SCAN_DATA or C_WRITE_SCAN_DATA, so a writing phase that
            // never called WriteData can still be closed.
            if ((m_CurrentStep >= this.C_END_WRITING_SCAN_DATA) || (m_CurrentStep < this.C_BEGIN_WRITING_SCAN_DATA))
            {
                throw new InvalidOperationException();
            }
            // Closes the profile, peak, x-specific, calibration, actual and MSScan files. The
            // periodic-actuals writer is closed too, so a later WritePeriodicActuals call would
            // open MSPeriodicActuals.bin again with FileMode.Create.
            this.CloseScanDataFiles();
            m_CurrentStep = this.C_END_WRITING_SCAN_DATA;

        }
        /// <summary>
        /// Method to used to dynamically build and write Time of Flight Default_Calibration 
        /// With hardware defined Step(Trad Cal) types and accumulatedcount as 1.
        /// </summary>
        /// <param name="calibration">ITofCal(Default calibration) coefficients</param>
        /// <returns>count of accumulations represents in a given default calibration set.</returns>
        public int WriteDefaultCalibration(Agilent.MassSpectrometry.ITofCal calibration)
        {
            // No step check here. The template folder and the data folder go to m_msWriteUtils,
            // and its accumulation count is returned unchanged.
            return this.m_msWriteUtils.WriteTofDefaultCalibration(this.m_AssemblyLocation, this.m_DataFilePath, calibration);
        }

        /// <summary>
        /// Method to write the Default Calibration coefficients to the Mass Hunter file format.
        /// </summary>
        /// <returns>count of accumulations represents in a given default calibration set.</returns>
        /// <param name="calCoeff">Default calibration coefficients</param>
        /// <exception cref="InvalidOperationException">
        /// <para>if the current step is >= C_END_STORING_DATA, or if the current step is
        /// less than C_BEGIN_STORING_DATA.</para>
        /// </exception> 
        /// <exception cref="ArgumentException"><paramref name="calCoeff"/> is enpty.</exception> 
        /// <exception cref="ArgumentNullException">One or more parameters of <paramref name="calCoeff"/> is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">One or more parameters of <paramref name="calCoeff"/> is out of range.</exception>
        public int WriteDefaultCalibration(DefaultCalibCoeff calCoeff)
        {
            // Unlike the ITofCal overload, this one requires BeginStoringData.
            // Util_DefaultCalibCoeffToTofCal converts the coefficients into one traditional step
            // and one polynomial step.
            if ((m_CurrentStep < this.C_BEGIN_STORING_DATA) || (m_CurrentStep >= this.C_END_STORING_DATA))
            {
                throw new InvalidOperationException();
            }
            calCoeff.Validate();
            ITofCal TOFCal = Util_DefaultCalibCoeffToTofCal(calCoeff);
            return this.WriteDefaultCalibration(TOFCal);
        }

        /// <summary>
        /// Externally create the MSActualDefs.xml. The xml file must be compliant to the MSActualDefs.xsd
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// <para>if the current step is >= C_END_STORING_DATA, or if the current step is
        /// less than C_BEGIN_STORING_DATA.</para>
        /// </exception> 
        public void WriteActualDefinitions(MSActualDef[] actualDefintions)
        {
            const string ActualDefFile = "MSActualDefs_Example.xml";
            string sXPath_ActualsDef = Convert.ToString("ActualsDef", CultureInfo.InvariantCulture);
            string sXPath_Actuals = Convert.ToString("Actuals[@Type='", CultureInfo.InvariantCulture);
            string type = Convert.ToString("']", CultureInfo.InvariantCulture);
            // Needs BeginStoringData first. MSActualDefs.xml is always replaced by the template,
            // so a null or empty array leaves the template's content and the ID lists untouched.
            if ((m_CurrentStep < this.C_BEGIN_STORING_DATA) || (m_CurrentStep >= this.C_END_STORING_DATA))
            {
                throw new InvalidOperationException();
            }
            try
            {
                string sMSActualDefFilePath = this.m_AcqDataPath + "MSActualDefs.xml";
                File.Copy(this.m_AssemblyLocation + ActualDefFile, sMSActualDefFilePath, true);
                File.SetAttributes(sMSActualDefFilePath, System.IO.FileAttributes.Normal);

                if ((actualDefintions != null) && (actualDefintions.Length > 0))
                {
                    List<MSActualDef> m_ListPeriodicActualDefintions = new List<MSActualDef>();
                    List<MSActualDef> m_ListScanActualDefintions = new List<MSActualDef>();

                    // Every definition is sorted by type before the document is edited. An unknown
                    // type throws after the template copy but before any edit.
                    for (int i = 0, count = actualDefintions.Length; i < count; i++)
                    {
                        if (actualDefintions[i].ActualType == ActualType.ScanActual)
                        {
                            m_ListScanActualDefintions.Add(actualDefintions[i]);
                        }
                        else if (actualDefintions[i].ActualType == ActualType.PeriodicActual)
                        {
                            m_ListPeriodicActualDefintions.Add(actualDefintions[i]);
                        }
                        else
                        {
                            throw new ArgumentException(BaseUtilities.GetResourceString("IncorrectActualType", true));
                        }
                    }

                    XmlDocument doc = new XmlDocument();
                    doc.Load(sMSActualDefFilePath);
                    XmlNode cloneNode = null;
                    XmlNode childNode = null;
                    XmlNode parentNode = null;
                    // Selects the Actuals element whose Type attribute holds the integer value of
                    // ScanActual.
                    string sXPath = XMLNODE_SEPARATOR + sXPath_ActualsDef + XMLNODE_SEPARATOR + sXPath_Actuals + (int)ActualType.ScanActual + type;
                    parentNode = doc.SelectSingleNode(sXPath);
                    if (m_ListScanActualDefintions.Count > 0)
                    {
                        // The first child of that element is the pattern for one Actual.
                        // RemoveAllChildren keeps the element's attributes, so its Type attribute
                        // still identifies it afterwards.
                        childNode = parentNode.FirstChild;
                        cloneNode = childNode.CloneNode(true);
                        //delete the parent child now
                        RemoveAllChildren(parentNode);
                        childNode = null;
                        for (int i = 0, count = m_ListScanActualDefintions.Count; i < count; i++)
                        {
                            childNode = cloneNode.Clone();
                            UpdateActualsNode(childNode, m_ListScanActualDefintions[i]);
                            parentNode.AppendChild(childNode);
                            // IDs are appended, not replaced, so a repeated call adds to the IDs
                            // of earlier calls until Close clears them.
                            m_ScanActualIDList.Add(m_ListScanActualDefintions[i].ActualId);

                        }
                    }
                    else
                    {
                        // With no definitions of this kind, the whole Actuals element is dropped
                        // instead of keeping the template's entries.
                        parentNode.ParentNode.RemoveChild(parentNode);
                    }

                    sXPath = XMLNODE_SEPARATOR + sXPath_ActualsDef + XMLNODE_SEPARATOR + sXPath_Actuals + (int)ActualType.PeriodicActual + type;
                    parentNode = doc.SelectSingleNode(sXPath);

                    if (m_ListPeriodicActualDefintions.Count > 0)
                    {
                        childNode = parentNode.FirstChild;
                        cloneNode = childNode.CloneNode(true);
                        //delete the parent child now
                        RemoveAllChildren(parentNode);
                        childNode = null;

                        for (int i = 0, count = m_ListPeriodicActualDefintions.Count; i < count; i++)
                        {
                            childNode = cloneNode.Clone();
                            UpdateActualsNode(childNode, m_ListPeriodicActualDefintions[i]);
                            parentNode.AppendChild(childNode);
                            m_PeriodicActualIDList.Add(m_ListPeriodicActualDefintions[i].ActualId);
                        }
                    }
                    else
                    {
                        parentNode.ParentNode.RemoveChild(parentNode);
                    }
                    doc.Save(sMSActualDefFilePath);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Method to validate and overwrite the MSActualDefs.xml file as-is with a file that
        /// presumably has all the MSActualDef IDs that are needed by any writer.  The one byte
        /// ActualType enümeration is lost via serialization, so if the client uses this API, then
        /// it accepts that risk and undertakes responsibility for ensuring the passed MSActualDef's are correct
        /// for the kinds of MSActuals written (or they with specify all possible MSActual Definitions
        /// in the file before any MS Scan is written).  When not using this API and noting the risk of
        /// using it, clients are allowed to pass in potentially sub-optimal descriptions of
        /// MSActual; anything not specified gets a generic definition from the BaseDataHandler.
        /// </summary>
        /// <param name="actualDefintionsXmlFile">XML formatted list of MSActualDef, same as the MSActualDefs.xml</param>
        public void WriteActualDefinitions(string actualDefintionsXmlFile)
        {
            // No step check here; an empty path is rejected before the file-exists check.
            if (String.IsNullOrEmpty(actualDefintionsXmlFile))
            {
                throw new System.ArgumentNullException(actualDefintionsXmlFile);
            }

            if (!System.IO.File.Exists(actualDefintionsXmlFile))
            {
                string resourceString = BaseUtilities.GetResourceString("FileNotFound", true);
                System.Text.StringBuilder filenotfoundbuilder = new System.Text.StringBuilder();
                filenotfoundbuilder.AppendFormat(resourceString, actualDefintionsXmlFile);
                throw new System.IO.FileNotFoundException(filenotfoundbuilder.ToString());
            }

            // The ID lists are rebuilt from the file before it is copied, so a file that fails to
            // parse leaves both lists empty and nothing copied.
            this.ReadActualsDefDetails(actualDefintionsXmlFile);
            string destFile = this.m_AcqDataPath + "MSActualDefs.xml";
            // Copied as is and made writable, replacing any MSActualDefs.xml written by the array
            // overload.
            File.Copy(actualDefintionsXmlFile, destFile, true);
            File.SetAttributes(destFile, System.IO.FileAttributes.Normal);

        }


        /// <summary>
        /// Optional method to add periodic Actuals to the mass spec periodic actuals data file. Call 
        /// once per call to IToInstrument::WriteData.
        /// </summary>
        /// <param name="periodicActuals"> array of periodic MS actuals</param>
        public void WritePeriodicActuals(MSActualInfo[] periodicActuals)
        {
            // The returned offset is discarded. Each call appends its records to
            // MSPeriodicActuals.bin, creating the file on the first non-empty call, and every ID
            // must be a defined periodic one.
            this.WriteActualsInfo(m_PeriodicActualWriter, periodicActuals, false);
        }

        #region Write Non-MS data interface
        /// <summary>
        /// Open or create the Non-MS data file which is binary data. This function must 
        /// be called before calling the Non-MS Data Export methods.
        /// This function is currently Windows-only.
        /// </summary>
        public void BeginWritingNonMSDataForDevice(Device device)
        {
            // Accepted at any step from C_BEGIN_STORING_DATA up to, but not including,
            // C_END_STORING_DATA, which includes C_WRITING_NON_MS_DATA.
            if ((m_CurrentStep < this.C_BEGIN_STORING_DATA) || (m_CurrentStep >= this.C_END_STORING_DATA))
            {
                throw new InvalidOperationException();
            }
            // One LC data writer serves every device of this file; it is opened on the folder once
            // and closed only by Close.
            if (m_lcDataWriter == null)
            {
                m_lcDataWriter = new LCDataWriter();
                m_lcDataWriter.Open(this.m_DataFilePath);
            }
            m_lcDataWriter.StartDevice(device.DeviceName, device.ModelName, device.OrdinalNumber,
                    device.SerialNumber, Convert.ToInt32((int)device.DeviceType, CultureInfo.InvariantCulture));

            m_lcDataWriter.SetDeviceVendor(Convert.ToInt32(device.DeviceVendor, CultureInfo.InvariantCulture));

            // Marks the device as active. A second Begin without an End starts another device on
            // the same writer and replaces this reference.
            m_NonMSDevice = device;
        }

        public void AddChromatogram(string Name, string Description,
                                    double XStart, double XDelta, string YAxisLabel, double[] YArray)
        {
            // Each Add call needs an active device from BeginWritingNonMSDataForDevice and passes
            // its data unchanged to the LC writer.
            if ((m_CurrentStep < this.C_BEGIN_STORING_DATA) || (m_CurrentStep >= this.C_END_STORING_DATA) ||
                (m_NonMSDevice == null))
            {
                throw new InvalidOperationException();
            }
            m_lcDataWriter.AddChromatogram(Name, Description, XStart, XDelta, YAxisLabel, YArray);
        }

        public void AddSignal(string Name, string Description,
                                    double XStart, double XDelta, string YAxisLabel, double[] YArray)
        {
            if ((m_CurrentStep < this.C_BEGIN_STORING_DATA) || (m_CurrentStep >= this.C_END_STORING_DATA) ||
                (m_NonMSDevice == null))
            {
                throw new InvalidOperationException();
            }
            m_lcDataWriter.AddSignal(Name, Description, XStart, XDelta, YAxisLabel, YArray);
        }

        public void AddSpectrum(double ScanTime, double SamplingPeriod, double XStart, double[] YArray)
        {
            if ((m_CurrentStep < this.C_BEGIN_STORING_DATA) || (m_CurrentStep >= this.C_END_STORING_DATA) ||
                (m_NonMSDevice == null))
            {
                throw new InvalidOperationException();
            }

            m_lcDataWriter.AddSpectrum(ScanTime, SamplingPeriod, XStart, YArray);
        }

        public void EndWritingNonMSDataForDevice()
        {
            if ((m_CurrentStep < this.C_BEGIN_STORING_DATA) || (m_CurrentStep >= C_END_STORING_DATA) || (m_NonMSDevice == null))
            {
                throw new InvalidOperationException();
            }
            // After EndDevice, the Add methods are refused until another device is begun.
            m_lcDataWriter.EndDevice();
            m_NonMSDevice = null;
            
            m_writtenNonMSDevice = true;
        }
        #endregion

        #region Protected methods

        /// <summary>
        /// Write the scan header section(MSScan.bin file). This section describes 
        /// the fields that are in each scan record and the layout of the binary data 
        /// that's stored in each scan record.
        /// </summary>
        /// <param name="scanheaderInfo">ScanHeader</param>
        protected void DoWriteScanHeader(ScanHeader scanheaderInfo)
        {
            // The header's FileVersion must equal the version read from MSScan.xsd; a mismatch
            // throws before MSScan.bin is created.
            scanheaderInfo.ValidateHeaderInfo();
            if (scanheaderInfo.FileVersion != m_msScanSchema.SchemaVersion)
            {
                throw new Exception(string.Format("MSScan.bin file version ({0}) does not match MSScan.xsd version ({1}).",
                    scanheaderInfo.FileVersion, m_msScanSchema.SchemaVersion));
            }

            string sScanHeaderFilePath = this.m_AcqDataPath + "MSScan.bin";
            // FileMode.Create truncates any existing MSScan.bin, so writing a header always starts
            // a new scan file.
            this.m_MSScanFileStream = new FileStream(sScanHeaderFilePath, FileMode.Create);
            this.m_MSScanWriter = new BinaryWriter(this.m_MSScanFileStream);
            // recOffset records where ScanRecordOffset sits, so the field can be patched once the
            // header's length is known.
            int recOffset = 0;
            try
            {
                // Fixed header fields in order: file type, checksum, file version, device type,
                // spectra per scan, format count and record padding.
                m_MSScanWriter.Write((int)scanheaderInfo.FileType);
                m_MSScanWriter.Write(scanheaderInfo.CheckSum);
                m_MSScanWriter.Write(scanheaderInfo.FileVersion);
                m_MSScanWriter.Write((int)scanheaderInfo.DeviceType); //Changed to Enum for writing
                m_MSScanWriter.Write(scanheaderInfo.NumOfSpectraPerScan);
                m_MSScanWriter.Write(scanheaderInfo.NumOfSpectraFormats);
                m_MSScanWriter.Write(scanheaderInfo.ScanRecordPadding);
                recOffset = (int)m_MSScanWriter.BaseStream.Length;
                // A placeholder; the position where scan records begin is written over it after
                // the formats.
                m_MSScanWriter.Write(scanheaderInfo.ScanRecordOffset);

                SpectrumFormat specElement = null;
                int specFmteCount = scanheaderInfo.NumOfSpectraFormats;

                PointValueFormat pointElement = null;
                int pointValCount = 0;

                // Each spectrum format is written as ID, storage mode, compression, x sampling and
                // value count, followed by that many point-value descriptions of five fields each.
                for (int specIndex = 0; specIndex < specFmteCount; specIndex++)
                {
                    specElement = scanheaderInfo.GetElementForIndex(specIndex);
                    m_MSScanWriter.Write(specElement.FormatId);
                    m_MSScanWriter.Write((int)specElement.MSStorageMode);
                    m_MSScanWriter.Write((int)specElement.CompressionScheme);
                    m_MSScanWriter.Write((int)specElement.XSamplingType);
                    m_MSScanWriter.Write(specElement.NumOfValuesPerPoint);

                    pointValCount = specElement.NumOfValuesPerPoint;
                    for (int pointIndex = 0; pointIndex < pointValCount; pointIndex++)
                    {
                        pointElement = specElement.GetElementForIndex(pointIndex);
                        m_MSScanWriter.Write(pointElement.PointValueID);
                        m_MSScanWriter.Write((int)pointElement.Type);
                        m_MSScanWriter.Write(pointElement.ScaleFactor);
                        m_MSScanWriter.Write((int)pointElement.DataType);
                        m_MSScanWriter.Write((int)pointElement.StorageScheme);
                    }
                }
                // Patches the placeholder with the header's total length, then seeks back to the
                // end so scan records follow the header. E.g. if the formats end at byte 180, 180
                // is written at recOffset and the first record starts at byte 180.
                int endOffset = (int)m_MSScanWriter.BaseStream.Length;
                m_MSScanWriter.Seek(recOffset, System.IO.SeekOrigin.Begin);
                m_MSScanWriter.Write(endOffset);
                m_MSScanWriter.Seek(endOffset, System.IO.SeekOrigin.Begin);
                m_MSScanWriter.Flush();
                // Stored only after a complete write; WriteData depends on it.
                this.m_ScanHeader = scanheaderInfo;
            }
            catch (Exception)
            {
                // Any failure is reported as ERR_SCANHEADER. The partly written stream stays
                // assigned and is closed later by Close.
                IUserMessage message2display =
                   new UserMessage(0, string.Empty, ProgramModule.BaseTof, (Enum)BaseDataWriterMessages.ERR_SCANHEADER);
                throw new MSDAApplicationException(message2display);
            }
        }

      /// <summary>
      /// Common create archer data file methods called from CreateDataFile and CreateDataFileForNonMSTranslation
      /// </summary>
      /// <param name="dataFilePath"></param>
      /// <param name="bOverwrite"></param>
        protected virtual void CreateArcherDataFile(string dataFilePath, bool bOverwrite)
        {
            // Both Create methods go through here; it is protected virtual, so derived writers can
            // change how the folder is prepared.
            if (string.IsNullOrEmpty(dataFilePath))
            {
                throw new ArgumentNullException();
            }
            if (m_CurrentStep >= this.C_DATA_FILE_CREATED)
            {
                throw new InvalidOperationException();
            }
            // A missing folder or an overwrite request makes m_msWriteUtils create the folder. An
            // existing folder without overwrite is cleared with the WriteDataFile option instead.
            if (!Directory.Exists(dataFilePath) || bOverwrite) //if bOverwrite, recrate directory
            {
                this.m_msWriteUtils.CreateDataFile(dataFilePath);
            }
            else
            {
                this.m_msWriteUtils.ClearDataFile(dataFilePath, AcqDataClearOptions.WriteDataFile); // clear data in MassHunter data file folder if it already exists
            }
            // The step and checksum flag are reset here, before the caller reads any schema.
            m_CurrentStep = this.C_DATA_FILE_CREATED;
            m_isCheckSumPresent = false;
        }

        /// <summary>
        /// Write single scan's profile scan data for all spectrum format.
        /// </summary>
        /// <param name="scanData">Scan data.</param>
        /// <param name="spectrumFormat">spectrum format.</param>
        /// <param name="numOfSpectraPerScan">Number of spectrum format per record.</param>
        /// <param name="byteCountWritten">out Bytes of data written.</param>
        /// <param name="pointCountWritten">out point count written.</param>
        /// <param name="uncompressedByteCount">out uncompressed byte count written.</param>
        /// <returns>Offset to the start of the scan data.</returns>
        /// <exception cref="InvalidOperationException">
        /// <para>if the caller is responsible for also writing the Profile part(MSProfile.bin) of the Post-Workflow data</para>
        /// </exception>
        protected long WriteProfileScanData(BinaryFileInfo scanData, SpectrumFormat spectrumFormat, int numOfSpectraPerScan, out int byteCountWritten, out int pointCountWritten, out int uncompressedByteCount)
        {
            byteCountWritten = 0;
            pointCountWritten = 0;
            uncompressedByteCount = 0;
            long offSet = 0;
            try
            {
                // Getting the writer opens MSProfile.bin on first use, and throws if the caller
                // writes profile data itself.
                BinaryWriter profWriter = this.MsProfileBinWriter;
                // A dummy spectrum is allowed only when a scan holds more than one spectrum. It
                // returns -1, so WriteData keeps the record's own SpectrumParams, e.g. two spectra
                // per scan with the second flagged dummy. With one spectrum per scan, a dummy is
                // an error.
                if (scanData.GetDummyFlagInfo(spectrumFormat.FormatId))
                {
                    if (numOfSpectraPerScan > 1)
                    {
                        offSet = -1;
                        return offSet;
                    }
                    else
                    {
                        throw new InvalidDataException(BaseUtilities.GetResourceString("Err_DummySpecFormat", true));
                    }
                }
                // One array is fetched per point value, by that value's type, in the order the
                // format lists them. m_msWriteUtils encodes them as the format describes and
                // returns the start offset and counts.
                int pointValues = spectrumFormat.NumOfValuesPerPoint;
                int formatID = spectrumFormat.FormatId;
                Array[] value = new Array[pointValues];
                for (int i = 0; i < pointValues; i++)
                {
                    PointValueFormat pointElement = spectrumFormat.GetElementForIndex(i);
                    value[i] = (Array)scanData.GetScanData(formatID, pointElement.Type);
                }
                IMsSpectrumFmt msSpectrumFmt = spectrumFormat.MsSpectrumFmt;
                offSet = this.m_msWriteUtils.WriteProfileScanData(profWriter, value, msSpectrumFmt,
                    out byteCountWritten, out pointCountWritten, out uncompressedByteCount);
                return offSet;

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Write single scan's peak scan data for all spectrum format.
        /// </summary>
        /// <param name="scanData">Scan data.</param>
        /// <param name="spectrumFormat">spectrum format.</param>
        /// <param name="numOfSpectraPerScan">Number of spectrum format per record.</param>
        /// <param name="byteCountWritten">out Bytesount of data written.</param>
        /// <param name="pointCountWritten">out Pointcount written.</param>
        /// <returns>Offset to the start of the scan data.</returns>
        protected virtual long WritePeakDetectedScanData(BinaryFileInfo scanData, SpectrumFormat spectrumFormat,
          int numOfSpectraPerScan, out int byteCountWritten, out int pointCountWritten)
        {
            // Same flow as WriteProfileScanData but into MSPeak.bin, without an uncompressed byte
            // count; peaks have no caller-written option.
            byteCountWritten = 0;
            pointCountWritten = 0;
            try
            {
                bool dummyInfo = scanData.GetDummyFlagInfo(spectrumFormat.FormatId);
                if (dummyInfo)
                {
                    if (numOfSpectraPerScan > 1)
                    {
                        return -1;
                    }
                    else
                    {
                        throw new InvalidDataException(BaseUtilities.GetResourceString("Err_DummySpecFormat", true));
                    }
                }
                // Point values are gathered in format order, exactly as for profile data.
                int point_values = spectrumFormat.NumOfValuesPerPoint;

                Array[] value = new Array[point_values];
                int formatID = spectrumFormat.FormatId;
                for (int i = 0; i < point_values; i++)
                {
                    PointValueFormat pointElement = spectrumFormat.GetElementForIndex(i);
                    value[i] = (Array)scanData.GetScanData(formatID, pointElement.Type);
                }
                IMsSpectrumFmt msSpectrumFmt = spectrumFormat.MsSpectrumFmt;

                return this.m_msWriteUtils.WritePeakDetectedScanData(MsPeakBinWriter, value, msSpectrumFmt,
                    out byteCountWritten, out pointCountWritten);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Internal method to write scan xspecific data to MSScan_Xspecific.bin for a given scan
        /// </summary>
        /// <param name="msscanXSpecificData"> Scan xspecific with all required info</param>
        /// <param name="byteCountWritten">out number of bytes written into the MSScan_XSpecific.bin for
        /// the passed in scan xspecific data</param>
        /// <returns>starting offset of the scan xSpecific data</returns>
        private long WriteXSpecificScanData(MSScan_XSpecific[] msscanXSpecificData, out int byteCountWritten)
        {
            try
            {
                // Created on first use with FileMode.Create, so the first x-specific write of a
                // file starts MSScan_XSpecific.bin afresh.
                if (this.m_XSpecificScanWriter == null)
                {
                    string sBinFilePath = this.m_AcqDataPath + "MSScan_XSpecific.bin";
                    FileStream fileStream = new FileStream(sBinFilePath, FileMode.Create);
                    this.m_XSpecificScanWriter = new ArcherBinaryWriter(ref fileStream, FileType.MSScan_XSpecific, XSPECIFIC_MSSCAN_FILEVERSION);
                }
                // The writer only appends, so the current length is where this scan's block
                // begins.
                long offset = this.m_XSpecificScanWriter.BaseStream.Length;
                for (int i = 0, count = msscanXSpecificData.Length; i < count; i++)
                {
                    // Each entry always stores XValue. IonDetectorMode (as an int) and
                    // AccumulationTime are written only if the x-specific schema defines those
                    // names, so the block size follows the schema.
                    MSScan_XSpecific xSpecific = msscanXSpecificData[i];
                    xSpecific.validate();
                    m_XSpecificScanWriter.Write(xSpecific.XValue);
                   if (m_xSpecificSchemaFieldsList.Contains(IONDETECTORMODE))
                   {
                        m_XSpecificScanWriter.Write((int)xSpecific.IonDetectorMode);
                   }
                   if (m_xSpecificSchemaFieldsList.Contains(ACCUMULATIONTIME))
                   {
                        m_XSpecificScanWriter.Write(xSpecific.AccumulationTime);
                    }
                }
                // E.g. a file of 200 bytes before the call and 236 after gives offset 200 and byte
                // count 36; the calling WriteData stores both in the scan record.
                byteCountWritten = (int)(m_XSpecificScanWriter.BaseStream.Length - offset);
                m_XSpecificScanWriter.Flush();
                return offset;
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Writes the common fixed size scan data info (which contain all the info to access variable
        /// sized spectrum and other extended per scan info) to the Bin file.
        /// </summary>
        /// <param name="scanRecord">Common fixed size scan data.</param>
        protected virtual void WriteScanRecord(ScanDetails scanRecord)
        {
            try
            {
                // A missing MSScan writer means WriteScanHeader has not run or the file has
                // already been closed.
                if (scanRecord == null)
                {
                    throw new ArgumentException();
                }
                if (this.m_MSScanWriter == null)
                {
                    IUserMessage message2display =
                      new UserMessage(0, string.Empty, ProgramModule.BaseTof, (Enum)BaseDataWriterMessages.SCAN_HEADER_NOT_WRITTEN);
                    throw new MSDAApplicationException(message2display);
                }

                // Scalar fields start right after SPECTRUM_HDR in the schema's 1-based numbering
                // and run until the first complex-section marker, e.g. SPECTRUM_HDR at 3 makes
                // field 4 the first one written.
                int fieldnum = 1 + this.m_msScanSchema.FieldNumber(MsScanHdrField.SPECTRUM_HDR);
                for (int i = fieldnum; i <= this.m_msScanSchema.Count; i++)
                {
                    MsScanHdrField field = this.m_msScanSchema.Field(i);
                    if ((field == MsScanHdrField.SPECTRUM_PARAMS) || (field == MsScanHdrField.XSPECIFIC_PARAMS) ||
                        (field == MsScanHdrField.DDITEMS_SCAN) || (field == MsScanHdrField.PADDING))
                    {
                        break;
                    }
                    // Reserved fields are filled with a zero of fixed width, whatever type the
                    // schema gives them.
                    if (this.SkipIgnorableField(field))
                    {
                        continue; // continue written to avoid NEST
                    }
                    // The schema decides the stored type; WriteScanRecValue converts the value and
                    // range-checks it to fit.
                    DataFileValueDataType valtype = this.m_msScanSchema.FieldValueType(field);
                    switch (field)
                    {
                        case MsScanHdrField.SCAN_ID:
                            this.WriteScanRecValue(scanRecord.ScanID, valtype);
                            break;
                        case MsScanHdrField.METHOD_ID:
                            this.WriteScanRecValue(scanRecord.MethodID, valtype);
                            break;
                        case MsScanHdrField.TIMESEGMENT_ID:
                            this.WriteScanRecValue(scanRecord.TimeSegmentID, valtype);
                            break;
                        case MsScanHdrField.SCAN_TIME:
                            this.WriteScanRecValue(scanRecord.ScanTime, valtype);
                            break;
                        case MsScanHdrField.MS_LEVEL:
                            this.WriteScanRecValue((int)scanRecord.MSLevel, valtype);
                            break;
                        case MsScanHdrField.MS_SCANTYPE:
                            this.WriteScanRecValue((int)scanRecord.MSScanType, valtype);
                            break;
                        case MsScanHdrField.TIC:
                            this.WriteScanRecValue(scanRecord.TIC, valtype);
                            break;
                        case MsScanHdrField.BASE_PEAK_X:
                            this.WriteScanRecValue(scanRecord.BasePeakMZ, valtype);
                            break;
                        case MsScanHdrField.BASE_PEAK_Y:
                            this.WriteScanRecValue(scanRecord.BasePeakValue, valtype);
                            break;
                        case MsScanHdrField.CALIB_ID:
                            this.WriteScanRecValue(scanRecord.CalibrationID, valtype);
                            break;
                        case MsScanHdrField.CYCLE_NUM:
                            this.WriteScanRecValue(scanRecord.CycleNumber, valtype);
                            break;
                        case MsScanHdrField.STATUS_ID:
                            this.WriteScanRecValue(scanRecord.Status, valtype);
                            break;
                        case MsScanHdrField.ION_MODE:
                            this.WriteScanRecValue((int)scanRecord.IonMode, valtype);
                            break;
                        case MsScanHdrField.ION_POLARITY:
                            this.WriteScanRecValue((int)scanRecord.IonPolarity, valtype);
                            break;
                        case MsScanHdrField.CV_STEP:
                            // CV_STEP has no source in ScanDetails and is written as a float zero,
                            // so its schema type must be SINGLE or DOUBLE.
                            this.WriteScanRecValue(0.0f, valtype);
                            break;
                        case MsScanHdrField.COLLISION_CELL_EXIT_POTEN:
                            // TOF doesn't use collision cells
                            this.WriteScanRecValue(0.0f, valtype);
                            break;
                        case MsScanHdrField.FRAGMENTOR:
                            this.WriteScanRecValue(scanRecord.Fragmentor, valtype);
                            break;
                        case MsScanHdrField.COLLISION_ENERGY:
                            this.WriteScanRecValue(scanRecord.CollisionEnergy, valtype);
                            break;
                        case MsScanHdrField.MZ_OF_INTEREST:
                            this.WriteScanRecValue(scanRecord.MZOfInterest, valtype);
                            break;
                        case MsScanHdrField.MZ_ISOLATION_WIDTH:
                            this.WriteScanRecValue(scanRecord.MzIsolationWidth, valtype);
                            break;
                        case MsScanHdrField.ABUNDANCE_LIMIT:
                            this.WriteScanRecValue(scanRecord.AbundanceLimit, valtype);
                            break;
                        case MsScanHdrField.SAMPLING_PERIOD:
                            this.WriteScanRecValue(scanRecord.SamplingPeriod, valtype);
                            break;
                        case MsScanHdrField.DWELL_TIME:
                            this.WriteScanRecValue(scanRecord.DwellTime, valtype);
                            break;
                        case MsScanHdrField.MEASURED_MASS_RANGE_MIN:
                            this.WriteScanRecValue(scanRecord.MeasuredMassRangeMin, valtype);
                            break;
                        case MsScanHdrField.MEASURED_MASS_RANGE_MAX:
                            this.WriteScanRecValue(scanRecord.MeasuredMassRangeMax, valtype);
                            break;
                        case MsScanHdrField.THRESHOLD:
                            this.WriteScanRecValue(scanRecord.Threshold, valtype);
                            break;
                        case MsScanHdrField.CHARGE_STATE:
                            this.WriteScanRecValue(scanRecord.ChargeState, valtype);
                            break;
                        case MsScanHdrField.FRAGMENTATION_MODE:
                            this.WriteScanRecValue((int)scanRecord.FragmentationMode, valtype);
                            break;
                        case MsScanHdrField.IS_FRAGMENTOR_DYNAMIC:
                            // Booleans are stored as 0 or 1.
                            this.WriteScanRecValue(Convert.ToInt32(scanRecord.IsFragmentorDynamic), valtype);
                            break;
                        case MsScanHdrField.IS_COLL_ENERGY_DYNAMIC:
                            this.WriteScanRecValue(Convert.ToInt32(scanRecord.IsCollisionEnergyDynamic), valtype);
                            break;
                        case MsScanHdrField.CHROM_SCALE_FACTOR:
                            this.WriteScanRecValue(scanRecord.ChromScaleFactor, valtype);
                            break;
                        case MsScanHdrField.MASS_CAL_OFFSET:
                            this.WriteScanRecValue(scanRecord.MassCalOffset, valtype);
                            break;
                        case MsScanHdrField.ACTUALS_OFFSET:
                            this.WriteScanRecValue(scanRecord.ActualsOffset, valtype);
                            break;
                        case MsScanHdrField.NUM_OF_ACTUALS:
                            this.WriteScanRecValue(scanRecord.NumOfActuals, valtype);
                            break;
                        case MsScanHdrField.QUAD_DETECTOR_GAIN:
                            this.WriteScanRecValue(scanRecord.QuadDetectorGain, valtype);
                            break;
                        case MsScanHdrField.QUAD_EMV:
                            this.WriteScanRecValue(scanRecord.QuadEMV, valtype);
                            break;

                        default:
                            // A field the switch does not map aborts the write, leaving a partial
                            // record in MSScan.bin.
                            throw new Exception("Unexpected field for scan record section: " + field);
                    }
                }
                // Write the complex fields under scan rec section in the defined order

                List<MsScanHdrField> subFieldNames = this.m_msScanSchema.ComplexFieldsInOrder;

                // Complex sections follow in schema order, not a fixed order; each helper writes
                // nothing if the schema lacks its section.
                foreach (MsScanHdrField field in subFieldNames)
                {
                    switch (field)
                    {
                        //Next set of fields under scan rec are ordered and shows in the order as below
                        case MsScanHdrField.DDITEMS_SCAN:
                            this.WriteScanRecDdParams(scanRecord);
                            break;

                        case MsScanHdrField.SPECTRUM_PARAMS:
                            this.WriteScanRecSpectrumParams(scanRecord);
                            break;

                        case MsScanHdrField.XSPECIFIC_PARAMS:
                            this.WriteScanRecXSpecificValues(scanRecord);
                            break;


                    }
                }
                // Write Padding at the end of the complete record incase if there any free space asked by the user
                if (this.m_msScanSchema.ContainsKey(MsScanHdrField.PADDING) && (scanRecord.PaddingBytes != null) && (scanRecord.PaddingBytes.Length > 0))
                {
                    // WriteData has already matched the array's length to ScanRecordPadding
                    // whenever the header declares padding.
                    this.m_MSScanWriter.Write(scanRecord.PaddingBytes);
                }

                // Flushed per record, so the file on disk is complete up to the last record
                // written.
                m_MSScanWriter.Flush();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Writes a zero of the width tied to each reserved field: 1 byte for
        /// PEAK_WIDTH_MEAN_NOMINAL, 2 for NUM_ACTUAL, 4 for MASS_CAL_DEVIATION and
        /// BASE_PEAK_X_ASIG, 8 for TIC_ESTIMATION_ERROR and RESERVED_2. It then returns true so the
        /// caller skips its own write; other fields return false with nothing written.
        /// </summary>
        private bool SkipIgnorableField(MsScanHdrField field)
        {
            switch (field)
            {
                case MsScanHdrField.PEAK_WIDTH_MEAN_NOMINAL:
                    this.m_MSScanWriter.Write((byte)0);
                    return true;
                case MsScanHdrField.NUM_ACTUAL:
                    this.m_MSScanWriter.Write((Int16)0);
                    return true;
                case MsScanHdrField.MASS_CAL_DEVIATION:
                    this.m_MSScanWriter.Write((Int32)0);
                    return true;
                case MsScanHdrField.TIC_ESTIMATION_ERROR:
                    this.m_MSScanWriter.Write((Int64)0);
                    return true;
                case MsScanHdrField.BASE_PEAK_X_ASIG:
                    this.m_MSScanWriter.Write((float)0.0);
                    return true;
                case MsScanHdrField.RESERVED_2:
                    this.m_MSScanWriter.Write((double)0.0);
                    return true;
                default:
                    // not a case we need to ignore.
                    return false;
            }
        }

      /// <summary>
      /// This method writes all dd info to MSScan.bin file
      /// </summary>
      /// <param name="scanRecord">contains the DadataDependent properties and values for MSScan.bin file</param>
        private void WriteScanRecDdParams(ScanDetails scanRecord)
        {
            // Walks the schema fields after DDITEMS_SCAN until another section marker, stopping
            // outright at PADDING. DataDependentParams must be set whenever the schema has this
            // section.
            if (this.m_msScanSchema.ContainsKey(MsScanHdrField.DDITEMS_SCAN))
            {
                int fieldnum = 1 + this.m_msScanSchema.FieldNumber(MsScanHdrField.DDITEMS_SCAN);
                DataDependentParams ddItem = scanRecord.DataDependentParams;
                if (ddItem == null)
                {
                    throw new NullReferenceException(BaseUtilities.GetResourceString("NullDDParams", true));
                }

                for (int i = fieldnum; i <= this.m_msScanSchema.Count; i++)
                {
                    MsScanHdrField field = this.m_msScanSchema.Field(i);
                    if ((field == MsScanHdrField.SPECTRUM_HDR) || (field == MsScanHdrField.SPECTRUM_PARAMS) ||
                      (field == MsScanHdrField.XSPECIFIC_PARAMS))
                    {
                        break;
                    }
                    if (field == MsScanHdrField.PADDING)
                    {
                        return;
                    }
                    if (this.SkipIgnorableField(field))
                    {
                        continue; // continue written to avoid NEST
                    }

                    DataFileValueDataType valtype = this.m_msScanSchema.FieldValueType(field);
                    switch (field)
                    {
                        case MsScanHdrField.DD_SCAN_ID1:
                            this.WriteScanRecValue(ddItem.DdScanID1, valtype);
                            break;
                        case MsScanHdrField.DD_SCAN_ID2:
                            this.WriteScanRecValue(ddItem.DdScanID2, valtype);
                            break;
                        case MsScanHdrField.DD_SCAN_ID3:
                            this.WriteScanRecValue(ddItem.DdScanID3, valtype);
                            break;
                        case MsScanHdrField.PARENT_MZ_OF_INTEREST:
                            this.WriteScanRecValue(ddItem.ParentMzOfInterest, valtype);
                            break;
                        default:
                            throw new Exception("Unexpected use of DDOtherParams: " + field);

                    }
                }
            }
        }

        private void WriteScanRecSpectrumParams(ScanDetails scanRecord)
        {
            //this section may or may not be present
            if (this.m_msScanSchema.ContainsKey(MsScanHdrField.SPECTRUM_PARAMS))
            {
                // The same run of schema fields after SPECTRUM_PARAMS is written once per
                // spectrum, so the block repeats NumOfSpectraPerScan times, e.g. two spectra and
                // eleven fields give 22 values in order.
                int fieldnum = 1 + this.m_msScanSchema.FieldNumber(MsScanHdrField.SPECTRUM_PARAMS);

                //Iterate through each speceficindex to fill in the spectrum parms into MsScan.bin file
                for (int arrayIndex = 0; arrayIndex < this.m_ScanHeader.NumOfSpectraPerScan; arrayIndex++)
                {
                    SpectrumParams mSpectrumParamsInfo = scanRecord.GetElementByIndex(arrayIndex);
                    for (int i = fieldnum; i <= this.m_msScanSchema.Count; i++)
                    {
                        MsScanHdrField field = this.m_msScanSchema.Field(i);
                        if ((field == MsScanHdrField.SPECTRUM_HDR) || (field == MsScanHdrField.DDITEMS_SCAN) ||
                            (field == MsScanHdrField.XSPECIFIC_PARAMS) || (field == MsScanHdrField.PADDING))
                        {
                            break;
                        }
                        if (this.SkipIgnorableField(field))
                        {
                            continue; // continue written to avoid NEST
                        }

                        DataFileValueDataType valtype = this.m_msScanSchema.FieldValueType(field);
                        switch (field)
                        {
                            case MsScanHdrField.SPECTRUM_BYTE_COUNT:
                                this.WriteScanRecValue(mSpectrumParamsInfo.ByteCount, valtype);
                                break;
                            case MsScanHdrField.SPECTRUM_MAXX:
                                this.WriteScanRecValue(mSpectrumParamsInfo.MaxX, valtype);
                                break;
                            case MsScanHdrField.SPECTRUM_MINX:
                                this.WriteScanRecValue(mSpectrumParamsInfo.MinX, valtype);
                                break;
                            case MsScanHdrField.SPECTRUM_MINY:
                                this.WriteScanRecValue(mSpectrumParamsInfo.MinY, valtype);
                                break;
                            case MsScanHdrField.SPECTRUM_MAXY:
                                this.WriteScanRecValue(mSpectrumParamsInfo.MaxY, valtype);
                                break;
                            case MsScanHdrField.MAG:
                                // The MAG field is filled from MeasuredNoise.
                                this.WriteScanRecValue(mSpectrumParamsInfo.MeasuredNoise, valtype);
                                break;
                            case MsScanHdrField.SPECTRUM_FMT_ID:
                                this.WriteScanRecValue(mSpectrumParamsInfo.SpectrumFmtId, valtype);
                                break;
                            case MsScanHdrField.SPECTRUM_OFFSET:
                                this.WriteScanRecValue(mSpectrumParamsInfo.SpectrumOffset, valtype);
                                break;
                            case MsScanHdrField.POINT_COUNT:
                                this.WriteScanRecValue(mSpectrumParamsInfo.PointCount, valtype);
                                break;
                            case MsScanHdrField.UNCOMPRESSED_BYTE_COUNT:
                                this.WriteScanRecValue(mSpectrumParamsInfo.UncompressedByteCount, valtype);
                                break;
                            case MsScanHdrField.ONE_DATARANGE_DELTAY_OFFSET:
                                this.WriteScanRecValue(mSpectrumParamsInfo.OneDataRangeDeltaYOffset, valtype);
                                break;
                            default:
                                throw new Exception("unexpected field for spectrum parameter section" + field);
                        }
                    }
                }
            }
        }
      /// <summary>
      /// This method writes all xspecific info to MSScan.bin file
      /// </summary>
      /// <param name="scanRecord">contains the MSScanXspecific properties and values for MSScan.bin file</param>
        private void WriteScanRecXSpecificValues(ScanDetails scanRecord)
        {
            //this section may or may not be present
            if (this.m_msScanSchema.ContainsKey(MsScanHdrField.XSPECIFIC_PARAMS))
            {
                // Writes the offset and byte count that the three-argument WriteData stored; with
                // the other overloads they keep whatever the caller set.
                int fieldnum = 1 + this.m_msScanSchema.FieldNumber(MsScanHdrField.XSPECIFIC_PARAMS);
                for (int i = fieldnum; i <= this.m_msScanSchema.Count; i++)
                {
                    MsScanHdrField field = this.m_msScanSchema.Field(i);
                    if ((field == MsScanHdrField.SPECTRUM_HDR) || (field == MsScanHdrField.SPECTRUM_PARAMS) ||
                                     (field == MsScanHdrField.DDITEMS_SCAN))
                    {
                        break;
                    }
                    if (field == MsScanHdrField.PADDING)
                    {
                        return;
                    }
                    if (this.SkipIgnorableField(field))
                    {
                        continue; // continue written to avoid NEST
                    }

                    DataFileValueDataType valtype = this.m_msScanSchema.FieldValueType(field);
                    switch (field)
                    {
                        case MsScanHdrField.XSPECIFIC_OFFSET:
                            this.WriteScanRecValue(scanRecord.XSpecificParamType.Offset, valtype);
                            break;
                        case MsScanHdrField.XSPECIFIC_BYTECOUNT:
                            this.WriteScanRecValue(scanRecord.XSpecificParamType.ByteCount, valtype);
                            break;
                        default:
                            throw new Exception("unexpected field for x-specific section" + field);
                    }
                }
            }

        }

        /// <summary>
        /// Writes an Int value to the bin file.
        /// </summary>
        /// <param name="value">Int value to be written.</param>
        /// <param name="valType"> datatype for the int to be written.</param>        
        protected void WriteScanRecValue(Int32 value, DataFileValueDataType valType)
        {
            // Range checks guard the narrowing casts, e.g. 300 or -1 into BYTE throws instead of
            // wrapping, while INT32 and INT64 always fit. A floating schema type for an integer
            // value is refused.
            switch (valType)
            {
                case DataFileValueDataType.BYTE:
                    if ((value < 0) || (value > byte.MaxValue))
                    {
                        throw new Exception("Value is out of range for a Byte");
                    }
                    m_MSScanWriter.Write((byte)value);
                    break;
                case DataFileValueDataType.INT16:
                    if ((value < short.MinValue) || (value > Int16.MaxValue))
                    {
                        throw new Exception("Value is out of range for an Int16");
                    }
                    m_MSScanWriter.Write((Int16)value);
                    break;
                case DataFileValueDataType.INT32:
                    m_MSScanWriter.Write((Int32)value);
                    break;
                case DataFileValueDataType.INT64:
                    m_MSScanWriter.Write((Int64)value);
                    break;
                default:
                    throw new Exception("Attempt to write integer as floating point value");
            }
        }

        /// <summary>
        /// Writes an Int64 value to the bin file.
        /// </summary>
        /// <param name="value">Int64 value to be written.</param>
        /// <param name="valType"> datatype for the Int64 to be written.</param>        
        protected void WriteScanRecValue(Int64 value, DataFileValueDataType valType)
        {
            // Same as the Int32 overload plus an INT32 range check, e.g. 3000000000 into INT32
            // throws.
            switch (valType)
            {
                case DataFileValueDataType.BYTE:
                    if ((value < 0) || (value > byte.MaxValue))
                    {
                        throw new Exception("Value is out of range for a Byte");
                    }
                    m_MSScanWriter.Write((byte)value);
                    break;
                case DataFileValueDataType.INT16:
                    if ((value < short.MinValue) || (value > Int16.MaxValue))
                    {
                        throw new Exception("Value is out of range for an Int16");
                    }
                    m_MSScanWriter.Write((Int16)value);
                    break;
                case DataFileValueDataType.INT32:
                    if ((value < Int32.MinValue) || (value > Int32.MaxValue))
                    {
                        throw new Exception("Value is out of range for an Int32");
                    }
                    m_MSScanWriter.Write((Int32)value);
                    break;
                case DataFileValueDataType.INT64:
                    m_MSScanWriter.Write((Int64)value);
                    break;
                default:
                    throw new Exception("Attempt to write integer as floating point value");
            }
        }

        /// <summary>
        /// Writes a double value to the bin file.
        /// </summary>
        /// <param name="value">Double value to be written.</param>
        /// <param name="valType"> datatype for the double to be written</param>        
        protected void WriteScanRecValue(double value, DataFileValueDataType valType)
        {
            // SINGLE values outside the float range throw, e.g. 1e40; NaN passes both comparisons
            // and is written as a float NaN. Integer schema types are refused.
            switch (valType)
            {
                case DataFileValueDataType.DOUBLE:
                    {
                        m_MSScanWriter.Write((double)value);
                        break;
                    }
                case DataFileValueDataType.SINGLE:
                    {
                        if ((value < float.MinValue) || (value > float.MaxValue))
                        {
                            throw new Exception("Value is out of range for a Single");
                        }
                        m_MSScanWriter.Write((float)value);
                        break;
                    }
                default:
                    throw new Exception("Attempt to write floating point value as integer");
            }
        }

        /// <summary>
        /// Writes a float value to the bin file.
        /// </summary>
        /// <param name="value">Float value to be written.</param>
        /// <param name="valType"> datatype for the float to be written.</param>        
        protected void WriteScanRecValue(float value, DataFileValueDataType valType)
        {
            // Any float fits either floating type, so there is no range check; integer schema
            // types are refused.
            switch (valType)
            {
                case DataFileValueDataType.DOUBLE:
                    {
                        m_MSScanWriter.Write((double)value);
                        break;
                    }
                case DataFileValueDataType.SINGLE:
                    {
                        m_MSScanWriter.Write((float)value);
                        break;
                    }
                default:
                    throw new Exception("Attempt to write floating point value as integer");
            }
        }

        /// <summary>
        /// This function sets the the PeriodicActuals and Voltage Actual IDs list
        /// </summary>
        /// <param name="actDefFileName">MSActualDefs.xml which has the defintion for MSActual definition</param>
        private void ReadActualsDefDetails(string actDefFileName)
        {
            // Rebuilds both ID lists from an MSActualDefs.xml. Each Actuals element's Type
            // attribute picks the list, and each Actual child's ActualID goes into it; any type
            // other than PeriodicActual counts as a scan actual.
            if (actDefFileName == null)
            {
                throw new InvalidOperationException(BaseUtilities.GetResourceString("InvalidActualsDefFileName", true));
            }
            System.Xml.XmlReader reader = null;
            try
            {
                // New lists replace the old ones, so IDs from the array overload of
                // WriteActualDefinitions are dropped.
                this.m_PeriodicActualIDList = new List<int>();
                this.m_ScanActualIDList = new List<int>();

                reader = XmlReader.Create(actDefFileName);
                //Create the XPath document
                System.Xml.XPath.XPathDocument doc = new System.Xml.XPath.XPathDocument(reader);
                //Create a Navigator
                System.Xml.XPath.XPathNavigator navigator = doc.CreateNavigator();
                //Start at the Actuals element
                System.Xml.XPath.XPathNodeIterator actualsIterator = navigator.Select(XMLNODE_SEPARATOR + ACTUALS);
                while (actualsIterator.MoveNext())
                {
                    //Get the Type (0 or 1)
                    ActualType sendFormat = (ActualType)Convert.ToInt32(actualsIterator.Current.GetAttribute(ACTUALTYPE, string.Empty), CultureInfo.InvariantCulture);
                    //At next level, read the actual node attribute
                    System.Xml.XPath.XPathNodeIterator actualIterator = null;
                    actualIterator = actualsIterator.Current.SelectChildren(ACTUAL, string.Empty);
                    if (actualIterator.Count > 0)
                    {
                        while (actualIterator.MoveNext())
                        {
                            //Get the Attribute
                            int attributeValue = 0;
                            attributeValue = Convert.ToInt32(actualIterator.Current.GetAttribute(ACTUALID, string.Empty), CultureInfo.InvariantCulture);

                            if (sendFormat == ActualType.PeriodicActual)
                            {
                                this.m_PeriodicActualIDList.Add(attributeValue);
                            }
                            else
                            {
                                this.m_ScanActualIDList.Add(attributeValue);
                            }
                        }
                    }
                }
            }
            catch
            {
                // After any failure both lists are empty, so later actual writes reject every ID
                // until definitions are supplied again.
                this.m_PeriodicActualIDList.Clear();
                this.m_ScanActualIDList.Clear();
                throw;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Writes the run-time calibration coefficient to the Mass Hunter file.
        /// Rarely called directly by BaseTof clients.
        /// </summary>
        /// <param name="runtimeCalibration">Coefficients used to recalibrate MS data post acquisition</param>
        protected long WriteRunTimeCalibCoeffInFile(Double[] runtimeCalibration)
        {
            // Returns 0 for an empty array; otherwise it returns the position where this block
            // starts.
            long offset = 0;
            try
            {
                if (runtimeCalibration.Length > 0)
                {
                    // MSMassCal.bin is created with FileMode.Create on the first non-empty call.
                    if (this.m_MSMassCalWriter == null)
                    {
                        string sBinFilePath = this.m_AcqDataPath + "MSMassCal.bin";
                        FileStream fileStream = new FileStream(sBinFilePath, FileMode.Create);
                        this.m_MSMassCalWriter = new ArcherBinaryWriter(ref fileStream, FileType.MSMassCal, RUNTIME_CALIB_FILEVERSION);
                    }
                    offset = this.m_MSMassCalWriter.BaseStream.Length;
                    int coeffCount = runtimeCalibration.Length;
                    // Each block is a coefficient count followed by the coefficients in order.
                    this.m_MSMassCalWriter.Write(coeffCount);
                    for (int i = 0; i < coeffCount; i++)
                    {
                        this.m_MSMassCalWriter.Write(runtimeCalibration[i]);
                    }
                }
                this.m_MSMassCalWriter.Flush();
            }
            catch (Exception)
            {
                throw;
            }
            return offset;
        }

        /// <summary>
        /// Writes the Actuals information for a scan to the mass spec Actuals(Scan) file
        /// </summary>
        /// <param name="scanActuals"> Array of MS actuals</param>
        protected long WriteScanActualsInfo(MSActualInfo[] scanActuals)
        {
            return WriteActualsInfo(this.m_ScanActualWriter, scanActuals, true);
        }

        /// <summary>
        /// actualType true selects scan actuals and MSScanActuals.bin; false selects periodic
        /// actuals and MSPeriodicActuals.bin.
        /// </summary>
        private long WriteActualsInfo(ArcherBinaryWriter actualBinWriter, MSActualInfo[] actualsInfo, bool actualType)
        {
            long offset = 0;
            try
            {
                List<int> actualsIdList = null;
                if (actualsInfo.Length > 0)
                {
                    // The writer argument is only a copy of the field, so a newly created writer
                    // is stored into the field directly and also used locally.
                    if (actualBinWriter == null)
                    {
                        string sBinFilePath = String.Empty;
                        if (actualType)
                        {
                            sBinFilePath = this.m_AcqDataPath + "MSScanActuals.bin";
                            FileStream fileStream = new FileStream(sBinFilePath, FileMode.Create);
                            this.m_ScanActualWriter = new ArcherBinaryWriter(ref fileStream, FileType.MSScanActuals, SCAN_ACTUALS_FILEVERSION);
                            actualBinWriter = this.m_ScanActualWriter;
                        }
                        else
                        {
                            sBinFilePath = this.m_AcqDataPath + "MSPeriodicActuals.bin";
                            FileStream fileStream = new FileStream(sBinFilePath, FileMode.Create);
                            this.m_PeriodicActualWriter = new ArcherBinaryWriter(ref fileStream, FileType.MSPeriodicActuals, PERIODIC_ACTUALS_FILEVERSION);
                            actualBinWriter = this.m_PeriodicActualWriter;
                        }
                    }
                    if (actualType)
                    {
                        actualsIdList = m_ScanActualIDList;
                    }
                    else
                    {
                        actualsIdList = m_PeriodicActualIDList;
                    }
                    // The offset is the file's length before this call's records.
                    offset = actualBinWriter.BaseStream.Length;
                    int actCnt = actualsInfo.Length;
                    MSActualInfo actualsList = null;
                    for (int i = 0; i < actCnt; i++)
                    {
                        actualsList = actualsInfo[i];
                        actualsList.Validate();
                        // IDs are checked one at a time while writing, e.g. allowed IDs {1, 2}
                        // with actuals 1 then 3 write the first record and then throw, leaving
                        // that record in the file.
                        if (!actualsIdList.Contains(actualsList.ActualId))
                        {
                            throw new ArgumentOutOfRangeException(BaseUtilities.GetResourceString("UndefinedActualId", true));
                        }
                        // Each record is ActualId, Time and ActualValue, in that order.
                        actualBinWriter.Write(actualsList.ActualId);
                        actualBinWriter.Write(actualsList.Time);
                        actualBinWriter.Write(actualsList.ActualValue);
                    }
                }
                // Flushes even for an empty array, as long as the file already exists.
                if (actualBinWriter != null)
                {
                    actualBinWriter.Flush();
                }
            }
            catch (Exception)
            {
                throw;
            }
            return offset;

        }

        /// <summary>
        /// Fills a cloned Actual element with the ActualID attribute and with child elements
        /// matched by name in any letter case. Enum-valued settings are stored as integers, and
        /// unmatched children keep the template's text.
        /// </summary>
        private void UpdateActualsNode(XmlNode actualNode, MSActualDef actualDefintion)
        {
            string attrID = Convert.ToString("ActualID", CultureInfo.InvariantCulture);
            string xmlDispName = Convert.ToString("DISPLAYNAME", CultureInfo.InvariantCulture);
            string xmlDataType = Convert.ToString("DATATYPE", CultureInfo.InvariantCulture);
            string xmlDataFormat = Convert.ToString("DISPLAYFORMAT", CultureInfo.InvariantCulture);
            string xmlDataEffects = Convert.ToString("DISPLAYEFFECTS", CultureInfo.InvariantCulture);
            string xmlDataDigits = Convert.ToString("DISPLAYDIGITS", CultureInfo.InvariantCulture);
            string xmlCategory = Convert.ToString("CATEGORY", CultureInfo.InvariantCulture);
            string xmlUnit = Convert.ToString("UNIT", CultureInfo.InvariantCulture);

            // Validation runs before the element is changed.
            actualDefintion.Validate();
            try
            {
                XmlElement newElem = actualNode as XmlElement;

                newElem.SetAttribute(attrID, actualDefintion.ActualId.ToString(CultureInfo.InvariantCulture));
                XmlNode childNode = actualNode.FirstChild;
                for (XmlNode node = childNode; node != null; node = node.NextSibling)
                {
                    if (node.NodeType == XmlNodeType.Element)
                    {
                        if (node.Name.ToUpperInvariant() == xmlDispName)
                        {
                            node.InnerText = actualDefintion.DisplayName;
                        }
                        else if (node.Name.ToUpperInvariant() == xmlDataType)
                        {
                            node.InnerText = Convert.ToInt32(actualDefintion.DataType, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                        }
                        else if (node.Name.ToUpperInvariant() == xmlDataFormat)
                        {
                            node.InnerText = Convert.ToInt32(actualDefintion.DisplayFormat, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                        }
                        else if (node.Name.ToUpperInvariant() == xmlDataEffects)
                        {
                            node.InnerText = Convert.ToInt32(actualDefintion.DisplayEffects, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                        }
                        else if (node.Name.ToUpperInvariant() == xmlDataDigits)
                        {
                            node.InnerText = actualDefintion.DisplayDigits.ToString(CultureInfo.InvariantCulture);
                        }
                        else if (node.Name.ToUpperInvariant() == xmlCategory)
                        {
                            node.InnerText = actualDefintion.Category;
                        }
                        else if (node.Name.ToUpperInvariant() == xmlUnit)
                        {
                            node.InnerText = actualDefintion.Unit;
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void WriteDevices(Device[] devices)
        {
            //'/Devices/Device[@DeviceID='1']'                                               
            string xDevicePath1 = Convert.ToString("Device [@DeviceID='1']", CultureInfo.InvariantCulture);
            // Needs BeginStoringData first; a null or empty array does nothing.
            if ((m_CurrentStep < this.C_BEGIN_STORING_DATA) || (m_CurrentStep >= this.C_END_STORING_DATA))
            {
                throw new InvalidOperationException();
            }

            try
            {
                if ((null == devices) || (devices.Length == 0))
                {
                    return;
                }

                string sDeviceFilePath = this.m_AcqDataPath + "Devices.xml";

                int start = 0;

                // We cannot call the BdaMs algorithm. For one thing, it would delete and recreate the file, whereas
                // we are generally writing the non-MS information into the same file.
                if (false == this.m_writtenFirstDevice)
                {
                    // The array's first device is validated and passed to m_msWriteUtils, which
                    // creates Devices.xml from it; the rest are appended below.
                    devices[start].Validate();
                    IBdaDevice bdaDevice = devices[start].BdaDevice;
                    this.m_msWriteUtils.CreateDeviceFile(this.m_DataFilePath, bdaDevice);
                    ++start;
                }

                // Further devices copy the Device with DeviceID 1 as a pattern, so Devices.xml
                // must already contain that entry.
                if (start < devices.Length)
                {
                    XmlDocument xDoc = new XmlDocument();
                    XmlNode cloneNode = null;
                    XmlNode childNode = null;
                    XmlNode parentNode = null;
                    xDoc.Load(sDeviceFilePath);
                    string sXPath = XMLNODE_SEPARATOR + "Devices" + XMLNODE_SEPARATOR + xDevicePath1;
                    childNode = xDoc.SelectSingleNode(sXPath);
                    parentNode = childNode.ParentNode;
                    cloneNode = childNode.CloneNode(true);

                    for (int i = start; i < devices.Length; i++)
                    {

                        devices[i].Validate();
                        XmlNode newNode = cloneNode.Clone();
                        XmlElement newElem = newNode as XmlElement;

                        string xDeviceNode = XMLNODE_SEPARATOR + "Devices" + XMLNODE_SEPARATOR + "Device";
                        // Each new ID is one more than the current Device count, and the count
                        // includes devices appended in this loop, e.g. one existing device plus
                        // two new ones gives IDs 2 and 3.
                        XmlNodeList subNodes = xDoc.SelectNodes(xDeviceNode);
                        newElem.SetAttribute("DeviceID", (subNodes.Count + 1).ToString(CultureInfo.InvariantCulture));
                        // Children are matched in any letter case; enums are written as integers,
                        // and unmatched children keep the pattern's values.
                        for (XmlNode node = newNode.FirstChild; node != null; node = node.NextSibling)
                        {
                            if (node.NodeType == XmlNodeType.Element)
                            {
                                if (node.Name.ToUpperInvariant() == "NAME")
                                {
                                    node.InnerText = devices[i].DeviceName.ToString();
                                }
                                else if (node.Name.ToUpperInvariant() == "MODELNUMBER")
                                {
                                    node.InnerText = devices[i].ModelName.ToString();
                                }
                                else if (node.Name.ToUpperInvariant() == "ORDINALNUMBER")
                                {
                                    node.InnerText = devices[i].OrdinalNumber.ToString(CultureInfo.InvariantCulture);
                                }
                                else if (node.Name.ToUpperInvariant() == "SERIALNUMBER")
                                {
                                    node.InnerText = devices[i].SerialNumber.ToString(CultureInfo.InvariantCulture);
                                }
                                else if (node.Name.ToUpperInvariant() == "TYPE")
                                {
                                    node.InnerText = Convert.ToInt32(devices[i].DeviceType, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                                }
                                else if (node.Name.ToUpperInvariant() == "STOREDDATATYPE")
                                {
                                    node.InnerText = Convert.ToInt32(devices[i].StoredDataType, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                                }
                                else if (node.Name.ToUpperInvariant() == "DELAY")
                                {
                                    node.InnerText = devices[i].Delay.ToString(CultureInfo.InvariantCulture);
                                }
                                else if (node.Name.ToUpperInvariant() == "VENDOR")
                                {
                                    node.InnerText = Convert.ToInt32(devices[i].DeviceVendor, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                                }
                                else if (node.Name.ToUpperInvariant() == "DRIVERVERSION")
                                {
                                    node.InnerText = devices[i].DriverVersion.ToString(CultureInfo.InvariantCulture);
                                }
                                else if (node.Name.ToUpperInvariant() == "FIRMWAREVERSION")
                                {
                                    node.InnerText = devices[i].FirmwareVersion.ToString(CultureInfo.InvariantCulture);
                                }
                            }
                        }
                        parentNode.AppendChild(newNode);
                    }
                    // Saved once, after all devices are appended.
                    xDoc.Save(sDeviceFilePath);
                }
            }
            catch (Exception)
            {
                throw;
            }

        }


        /// <summary>
        /// Writes Run Time Calibration to the Mass Hunter file.
        /// </summary>
        /// <param name="runtimeCalibration">Coefficients used to recalibrate MS data post acquisition</param>
        /// <param name="scanRecord">Scaning Information</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="runtimeCalibration.CalibCoeff"/>
        /// and is <c>null</c>
        /// </exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="runtimeCalibration.CalibCoeff"/> is empty.
        /// </exception> 
        protected void WriteRunTimeCalibCoeff(RunTimeCalibCoeff runtimeCalibration, ref ScanDetails scanRecord)
        {
            // Validates and appends one scan's coefficients, then stores the returned
            // MSMassCal.bin offset in the record; the four-argument WriteData does the same
            // inline.
            runtimeCalibration.Validate();
            scanRecord.MassCalOffset = WriteRunTimeCalibCoeffInFile(runtimeCalibration.CalibCoeff);
        }

        private void ReadComplexType(XmlSchemaElement schemaElement, List<string> fieldList)
        {
            // Adds the name of every element in the given element's sequence to fieldList, e.g. a
            // sequence holding XValue and IonDetectorMode adds both names. Each item is cast to
            // XmlSchemaElement, so any other particle throws.
            XmlSchemaComplexType complexType = schemaElement.ElementSchemaType as XmlSchemaComplexType;
            XmlSchemaSequence sequence = complexType.ContentTypeParticle as XmlSchemaSequence;
            foreach (XmlSchemaObject xmlSchemaObject in sequence.Items)
            {
                XmlSchemaElement subElement = (XmlSchemaElement)xmlSchemaObject;
                fieldList.Add(subElement.Name);
            }
        }

        private double GetNaturalPointSpacing(double[] xArray, double epsilon)
        {
            // Starts from the first gap, then keeps any smaller later gap that is at least
            // epsilon. E.g. x = {0, 1, 1.5, 1.6, 3} with epsilon 0.2: the start is 1, the gap 0.5
            // replaces it, the gap 0.1 is below epsilon, and the result is 0.5. At least two
            // points are needed.
            double maxPointSpacing = xArray[1] - xArray[0];
            for (int i = xArray.Length - 1, ii = 2; ii < i; ii++) //for loop
            {
                double deltaX = xArray[ii] - xArray[(ii - 1)];
                if (deltaX < maxPointSpacing && deltaX >= epsilon)
                {
                    maxPointSpacing = deltaX;
                }
            }
            return maxPointSpacing;
        }

        private void RemoveAllChildren(XmlNode node)
        {
            try
            {
                // Removes the children but keeps the attributes: RemoveAll strips both, so the
                // attributes are first saved on a deep copy and appended back. The loop ends once
                // the copy's collection is empty, and errors are swallowed.
                XmlNode nodeCopy = node.Clone();
                node.RemoveAll();
                foreach (XmlAttribute attr in nodeCopy.Attributes)
                {
                    node.Attributes.Append(attr);
                    if (nodeCopy.Attributes.Count == 0)
                    {
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Closes every scan-phase writer and nulls it, so the next use creates a new file. The
        /// stream and binary-writer helpers swallow their own errors, so one failure there does not
        /// stop the rest.
        /// </summary>
        private void CloseScanDataFiles()
        {
            this.CloseProfileFileStream();
            this.CloseProfileBinWriter();

            this.ClosePeakFileStream();
            this.ClosePeakBinWriter();

            if (this.m_XSpecificScanWriter != null)
            {
                this.m_XSpecificScanWriter.Close();
                this.m_XSpecificScanWriter = null;
            }

            if (this.m_MSMassCalWriter != null)
            {
                this.m_MSMassCalWriter.Close();
                this.m_MSMassCalWriter = null;
            }

            if (this.m_ScanActualWriter != null)
            {
                this.m_ScanActualWriter.Close();
                this.m_ScanActualWriter = null;
            }

            if (this.m_PeriodicActualWriter != null)
            {
                this.m_PeriodicActualWriter.Close();
                this.m_PeriodicActualWriter = null;
            }

            // MSScan.bin is closed last, after the files its records point into.
            this.CloseMSScanFileStream();
            this.CloseMSScanBinWriter();
        }

        private void CloseLCDataWriter()
        {
            // Errors on close are swallowed so that disposal can finish.
            try
            {
                if (this.m_lcDataWriter != null)
                {
                    this.m_lcDataWriter.Close();
                    this.m_lcDataWriter = null;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Close the Mass Hunter file.
        /// </summary>
        protected virtual void Close()
        {
            // Shared by EndStoringData and disposal. It also empties both actual ID lists, so the
            // next file needs its actual definitions supplied again.
            this.CloseScanDataFiles();
            this.CloseLCDataWriter();
            m_PeriodicActualIDList.Clear();
            m_ScanActualIDList.Clear();
        }

        protected BinaryWriter MsProfileBinWriter
        {
            get
            {
                if (this.ProfileDataWrittenByCaller) //this is optional some vendors out put profile data
                {
                    throw new Exception("It is owner's responsibility to write Profile data if ProfileDataWritten set to True");
                }
                // Opened on the first profile write. The file begins with its FileType code as an
                // Int32 and 64 zero bytes, so the first spectrum follows a 68-byte preamble.
                if (this.m_ProfileScanWriter == null)
                {
                    string sProfileFilePath = this.m_AcqDataPath + "MSProfile.bin";
                    this.m_ProfileFileStream = new FileStream(sProfileFilePath, FileMode.Create);
                    this.m_ProfileScanWriter = new BinaryWriter(this.m_ProfileFileStream);
                    this.m_ProfileScanWriter.Write((Int32)FileType.ProfileData);
                    byte[] padding = new byte[64];
                    this.m_ProfileScanWriter.Write(padding);
                }
                return this.m_ProfileScanWriter;
            }
        }

        protected BinaryWriter MsPeakBinWriter
        {
            get
            {
                // Same layout as the profile file: the FileType code, then 64 zero bytes, before
                // any peak data.
                if (this.m_PeakScanWriter == null)
                {
                    string sPeakFilePath = this.m_AcqDataPath + "MSPeak.bin";
                    this.m_PeakFileStream = new FileStream(sPeakFilePath, FileMode.Create);
                    this.m_PeakScanWriter = new BinaryWriter(this.m_PeakFileStream);
                    this.m_PeakScanWriter.Write((Int32)FileType.PeakData);
                    byte[] padding = new byte[64];
                    this.m_PeakScanWriter.Write(padding);
                }
                return this.m_PeakScanWriter;
            }
        }

        /// <summary>
        /// Each of these helpers closes one stream or writer, nulls the field and swallows errors,
        /// so a second call does nothing.
        /// </summary>
        void CloseProfileFileStream()
        {
            try
            {
                if (this.m_ProfileFileStream != null)
                {
                    this.m_ProfileFileStream.Close();
                    this.m_ProfileFileStream = null;
                }
            }
            catch (Exception)
            {
            }
        }

        void CloseProfileBinWriter()
        {
            try
            {
                if (this.m_ProfileScanWriter != null)
                {
                    this.m_ProfileScanWriter.Close();
                    this.m_ProfileScanWriter = null;
                }
            }
            catch (Exception)
            {
            }
        }

        void ClosePeakFileStream()
        {
            try
            {
                if (this.m_PeakFileStream != null)
                {
                    this.m_PeakFileStream.Close();
                    this.m_PeakFileStream = null;
                }
            }
            catch (Exception)
            {
            }
        }

        void ClosePeakBinWriter()
        {
            try
            {
                if (this.m_PeakScanWriter != null)
                {
                    this.m_PeakScanWriter.Close();
                    this.m_PeakScanWriter = null;
                }
            }
            catch (Exception)
            {
            }
        }

        void CloseMSScanFileStream()
        {
            try
            {
                if (this.m_MSScanFileStream != null)
                {
                    this.m_MSScanFileStream.Close();
                    this.m_MSScanFileStream = null;
                }
            }
            catch (Exception)
            {
            }
        }

        void CloseMSScanBinWriter()
        {
            try
            {
                if (this.m_MSScanWriter != null)
                {
                    this.m_MSScanWriter.Close();
                    this.m_MSScanWriter = null;
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Satellite classes support

        /// <summary>
        /// A single place to convert from a DefaultCalibrationCoefficients structure into a TofCalibration
        /// object (ie. to share with the io utilities library).
        /// </summary>
        public ITofCal Util_DefaultCalibCoeffToTofCal(DefaultCalibCoeff cc)
        {
            // Builds a two-step calibration, traditional then polynomial, copying each coefficient
            // and casting the weighting codes to TofCalWtEnum.
            ITofCal TofCal = new WtcCalibration();

            // Create and append the traditional step.
            ITofCalStepTrad tradStep = new WtcCalStepTraditional();
            tradStep.A = cc.A;
            tradStep.To = cc.To;
            tradStep.Weighting = (TofCalWtEnum)cc.TraditionalWeighting;
            TofCal.AppendStep(tradStep);

            // Create and append the polynomial step.
            ITofCalStepPoly polyStep = new WtcCalStepPolynomial();
            polyStep.TMin = cc.MinFlightTime;
            polyStep.TMax = cc.MaxFlightTime;
            polyStep.Coefficients = cc.PolynomialCoeff;
            polyStep.Weighting = (TofCalWtEnum)cc.PolynomialWeighting;
            // ValueUseFlag becomes the polynomial step's PowerFlags.
            polyStep.PowerFlags = cc.ValueUseFlag;
            TofCal.AppendStep(polyStep);


            return TofCal;
        }

        /// <summary>
        /// A single place to convert from a TofCal object into a RuntimeCalibrationCoefficients structure (ie. to share with the io utilities library).
        /// Currently only converts traditional or polynomial step calibration into run time calibration for MS Scan.
        /// If either of these steps are not found with the supplied TofCal, empty calibration will be returned.
        /// </summary>
        public RunTimeCalibCoeff Util_TofCalToRunTimeCalibCoeff(ITofCal calibration)
        {
            // Flattens the steps in their stored order: a traditional step adds A and To, and a
            // polynomial step adds TMin, TMax and its coefficients. Other step kinds add nothing
            // and weightings are dropped, e.g. traditional (a, t0) then polynomial (tmin, tmax,
            // c0, c1, c2) gives [a, t0, tmin, tmax, c0, c1, c2].
            List<double> coeffList = new List<double>();

            for (int i = 0; i < calibration.StepCount(); i++)
            {
                ITofCalStep tofstep = calibration.GetStep(i);
                if (tofstep is ITofCalStepTrad)
                {
                    ITofCalStepTrad step = tofstep as ITofCalStepTrad;
                    coeffList.Add(step.A);
                    coeffList.Add(step.To);
                }
                else if (tofstep is ITofCalStepPoly)
                {
                    ITofCalStepPoly step = tofstep as ITofCalStepPoly;
                    coeffList.Add(step.TMin);
                    coeffList.Add(step.TMax);
                    coeffList.AddRange(step.Coefficients);
                }
            }
            RunTimeCalibCoeff calCoeff = new RunTimeCalibCoeff();
            calCoeff.CalibCoeff = coeffList.ToArray();
            return calCoeff;
        }

        public ITofCal Util_RunTimeCalibCoeffToTofCal(RunTimeCalibCoeff cc)
        {
            // The reverse mapping assumes the traditional pair comes first in the array.
            if (cc == null)
            {
                return null;
            }
            double[] coeffList = cc.CalibCoeff;

            ITofCal TofCal = new WtcCalibration();

            // Lengths 0 or 1 yield a calibration with no steps, and 2 to 4 yield only the
            // traditional step from the first two values. Five or more also build a polynomial
            // step from values 2 and 3 plus the rest as coefficients, e.g. 7 values give three
            // coefficients. Weightings are not restored.
            if (coeffList.Length >= 2) // Traditional coefficients may exist
            {
                // Create and append the traditional step.
                ITofCalStepTrad tradStep = new WtcCalStepTraditional();
                tradStep.A = coeffList[0];
                tradStep.To = coeffList[1];
                TofCal.AppendStep(tradStep);

                if (coeffList.Length >= 5) //  Polynomial coefficients exist
                {
                    ITofCalStepPoly polyStep = new WtcCalStepPolynomial();
                    polyStep.TMin = coeffList[2];
                    polyStep.TMax = coeffList[3];
                    List<double> newCoeffList = new List<double>();
                    for (int i = 4; i < coeffList.Length; i++)
                    {
                        newCoeffList.Add(coeffList[i]);
                    }
                    polyStep.Coefficients = newCoeffList.ToArray();
                    TofCal.AppendStep(polyStep);
                }
            }
            return TofCal;
        }

        #endregion
    }
}
