/*
 * Reads and writes per-sample information for a ".d" data folder as parallel arrays: system names,
 * display names, values, COM variant type codes and units. It also keeps an in-memory sample-info
 * XML string that can be edited field by field. A read looks for sample_info.xml in the chosen
 * subfolder. When that file is absent, it rebuilds the same arrays from worklist.xml and AcqData's
 * Contents.xml: standard columns, custom attributes, operator, run status and instrument name. A
 * write turns the arrays into a SampleInfo document with a Version element and one Field per name,
 * replaces the file and caches the XML text. The string-manager members all share
 * m_SampleInfoXMLString, and file access goes through a local file manager taken from a lazily
 * created DataStorageProvider or from a supplied IDataStorage.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.Xml;
using System.IO;
using System.Text.RegularExpressions;
using Agilent.Shared.DataStorage.Services;

namespace Agilent.MSAcquisition.SampleInfoRW
{
    /// <summary>
    /// Class to create sample information like sample name, data file name, etc.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("A8EB3D7A-8F44-4ae0-95B1-71E04D91F8F9")]
    public class TallalorSampleInfo 
        : ITallalorSampleInfoReader
        , ITallalorSampleInfoWriter
        , ITallalorSampleInfoXMLStringMgr
        ,IDataStorageAwareSampleInfoXmlReader
        , IDataStorageAwareSampleInfoXmlWriter
        , IDataStorageAwareSampleInfoXMLStringMgr
        , IDisposable
    {
        #region Private Variables Declaration

		/// <summary>
		/// Log4net variable used to log the log statement to Log4net.logger
		/// </summary>
		private static log4net.ILog s_log = log4net.LogManager.GetLogger("SampleInfoRW"); 

        /// <summary>
        /// Dictionary to store standard columns.
        /// </summary>
        private Dictionary<string, string> m_StandardColumnMap;

        /// <summary>
        /// Dictionary to store standard display names.
        /// </summary>
        private Dictionary<string, string> m_StandardDisplayNameMap;
       
        /// <summary>
        /// XmlDocument object to set data related to sample information for wokrlist file to XML format.
        /// </summary>
        private XmlDocument m_XmlDocument;

        /// <summary>
        /// XmlDocument Object to hold data present in Contents.xml file.
        /// </summary>
        private XmlDocument m_XmlDoc;

        /// <summary>
        /// Xmlnode object to hold SampleInformation enetity values of current acquisition 
        /// </summary>
        private XmlNode m_XMLLastSampleInfo;

        /// <summary>
        /// To hold schema path
        /// </summary>
        private string m_SchemaPath;

        /// <summary>
        /// flag to indicate Contents.xml schema validation statu
        /// </summary>
        private bool m_IsSchemaValidateSuccessful;

        /// <summary>
        /// Constant to hold reserved attributes count. 
        /// </summary>
        private const int m_nReservedAttributes = 6;

        /// <summary>
        /// Constant to hold internal sample meta data count.
        /// </summary>
        private const int m_nInternalSampleMetaData = 3;

        /// <summary>
        /// Constant to hold execution info count.
        /// </summary>
        private const int m_nExecutionInfo = 1;

        /// <summary>
        /// Constant to hold contents info count.;
        /// </summary>
        private const int m_nContentsInfo = 1;

        /// <summary>
        /// Created on the first call to GetDefaultLocalFileManager, which only the path-based entry
        /// points and the string-manager members make. It stays null for callers that only use the
        /// IDataStorage overloads. Dispose(true) disposes it once.
        /// </summary>
        private DataStorageProvider m_dataStorageProvider;
        
        /// <summary>
        /// string to hold sample info XML
        /// </summary>
        private string m_SampleInfoXMLString;

        /// <summary>
        /// schema path
        /// </summary>
        private string m_SampeInfoSchemaPath;

        #endregion

        #region Constructor and Destructor

        /// <summary>
        /// Constructor of the class.
        /// Initializes all variables.
        /// </summary>
        public TallalorSampleInfo()
        {
            // The prefix tags this method's log lines through Log4NetHelper. Many methods below
            // share the same shape: log entry, work, log and rethrow on error, log exit in
            // finally.
            string sPrefix = "TallalorSampleInfo.TallalorSampleInfo";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);
            
			try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                // The flag starts false, so GetLastSampleMetaData and GetContentsInfo throw until
                // LoadContentsXml has loaded a Contents.xml and set it to true.
                m_IsSchemaValidateSuccessful = false;
                 // Both maps are built before any other call can run. InitializeDisplayNamesMaps
                 // is called only here, so the display-name map lasts for the whole instance. The
                 // column map, by contrast, is rebuilt and cleared again by the worklist read and
                 // by the default-document builder.
                 InitializeMaps();
                InitializeDisplayNamesMaps();
            }           
            catch (Exception ex)
            {
                // A failure while building the maps is logged and rethrown, so no half-built
                // instance reaches the caller.
                if (log.IsErrorEnabled)
                    log.Error(ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }

        /// <summary>
        /// Destructor of the class.
        /// Destroy all the members.
        /// </summary>
        ~TallalorSampleInfo()
        {
            // The finalizer only drops the two XML documents and empties and drops both maps. It
            // does not touch m_dataStorageProvider, which is released only through Dispose.
            string sPrefix = "TallalorSampleInfo.TallalorSampleInfo";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);
            
			try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                if (m_XmlDocument != null)
                    m_XmlDocument = null;
                if (m_XmlDoc != null)
                    m_XmlDoc = null;
                if (m_StandardColumnMap != null)
                {
                    m_StandardColumnMap.Clear();
                    m_StandardColumnMap = null;
                }
                if (m_StandardDisplayNameMap != null)
                {
                    m_StandardDisplayNameMap.Clear();
                    m_StandardDisplayNameMap = null;
                }
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.Error(ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// <see cref="ITallalorSampleInfoReader.SetSchemaPath" />
        /// </summary>
        /// <param name="SchemaPath" />
        void ITallalorSampleInfoReader.SetSchemaPath(string SchemaPath)
        {
            string sPrefix = "TallalorSampleInfo.SetSchemaPath";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);

            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                // A null or empty path is ignored and the previous value stays. This field serves
                // the read path, for Contents.xsd and SampleInfo.xsd. The string-manager
                // SetSchemaPath writes the separate m_SampeInfoSchemaPath, which
                // IsSampleInfoXmlValid uses, so the two schema settings are independent.
                if (!String.IsNullOrEmpty(SchemaPath))
                    m_SchemaPath = SchemaPath;
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so this setter never reports a failure to
                // its caller.
                if (log.IsErrorEnabled)
                    log.ErrorFormat("Error in setting schema path. #Exception : {0} ", ex);
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }

        /// <summary>
        /// <see cref="ITallalorSampleInfoReader.GetSampleInfo(string,string,out string[],out string[],out string[],out int[],out string[])" />
        /// </summary>
        /// <param name="dataFilePath"/>
        /// <param name="ProcessingMode"/>
        /// <param name="ArrSystemNames" />
        /// <param name="ArrDisplayNames"/>
        /// <param name="ArrDataValues"/>
        /// <param name="ArrDataType" />
        /// <param name="ArrUnits" />
        void ITallalorSampleInfoReader.GetSampleInfo(string dataFilePath,
                                                string ProcessingMode,
                                                out string[] ArrSystemNames,
                                                out string[] ArrDisplayNames,
                                                out string[] ArrDataValues,
                                                out int[] ArrDataType,
                                                out string[] ArrUnits)
        {
            string sPrefix = "TallalorSampleInfo.GetSampleInfo";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);
            
			// Out parameters refer to the caller's variables. These nulls are therefore what the
			// caller holds if a check below throws before GetSampleInfoCore assigns the arrays.
			ArrSystemNames = null;
            ArrDisplayNames = null;
            ArrDataValues = null;
            ArrDataType = null;
            ArrUnits = null;

            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                // Paths below are combined and tested through this manager. It comes from the
                // provider that GetDefaultLocalFileManager creates on first use.
                ILocalFileManager localFileManager = GetDefaultLocalFileManager();

                // Only null is rejected here. An empty string fails the ".d" suffix test that
                // follows and gives InvalidDataException instead.
                if (dataFilePath == null)
                {
                    String errorMessage = String.Format(CultureInfo.InvariantCulture, Properties.Resources.IDS_NULLFILEPATH, dataFilePath);
                    if (log.IsErrorEnabled)
                        log.ErrorFormat("Data File path is Null or Empty. Path of datafile \'{0}\'", dataFilePath);
                    throw new ArgumentNullException(errorMessage);
                }
                // The folder name must end in ".d", compared case-insensitively. "Run1.d" and
                // "Run1.D" pass, while "Run1" is rejected before any file access.
                if (!IsValidDataFile(dataFilePath))
                {
                    String errorMessage = String.Format(CultureInfo.InvariantCulture, Properties.Resources.IDS_INVALIDDATAFILE, dataFilePath);
                    if (log.IsErrorEnabled)
                        log.ErrorFormat("Invalid data file path.Path of datafile\'{0}\'", dataFilePath);
                    throw new InvalidDataException(errorMessage);
                }
               
                String sampleInfoPath = null;               
                // Folder choice for reading: with no processing mode, an existing Reprocessing
                // subfolder is preferred, otherwise AcqData is used. A given mode is used
                // unchanged as the subfolder name. Example: "Run1.d" with a null mode and no
                // Reprocessing folder reads from Run1.d's AcqData folder; with mode "Reprocessing"
                // it reads there even if that folder is missing, and GetSampleInfoCore then throws
                // DirectoryNotFoundException.
                if (String.IsNullOrEmpty(ProcessingMode))
                {
                    String reprocessingDataDirectory = localFileManager.Combine(dataFilePath, "Reprocessing");
                    if(localFileManager.PathExists(reprocessingDataDirectory))
                        sampleInfoPath = reprocessingDataDirectory;
                    else 
                    sampleInfoPath = localFileManager.Combine(dataFilePath, "AcqData");
                }
                else
                    sampleInfoPath = localFileManager.Combine(dataFilePath, ProcessingMode);
                // GetSampleInfoCore chooses between sample_info.xml and the worklist fallback
                // inside the chosen folder. It also clears the loaded worklist and contents
                // documents when it finishes.
                GetSampleInfoCore(localFileManager, dataFilePath, out ArrSystemNames, out ArrDisplayNames, out ArrDataValues, out ArrDataType, out ArrUnits, sampleInfoPath);

            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.ErrorFormat("Error in reading sample information from sample_info.xml file. #Exception : {0} ", ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }

        /// <summary>
        /// <see cref="ITallalorSampleInfoWriter.SaveSampleInfo(string,string,ref string[],ref string[],ref string[],ref int[],ref string[])" />
        /// </summary>
        /// <param name="dataFilePath"/>
        /// <param name="ProcessingMode"/>
        /// <param name="ArrSystemNames" />
        /// <param name="ArrDisplayNames"/>
        /// <param name="ArrDataValues"/>
        /// <param name="ArrDataType" />
        /// <param name="ArrUnits" />
        void ITallalorSampleInfoWriter.SaveSampleInfo(string dataFilePath,
                                                 string ProcessingMode,
                                                 ref string[] ArrSystemNames,
                                                 ref string[] ArrDisplayNames,
                                                 ref string[] ArrDataValues,
                                                 ref int[] ArrDataType,
                                                 ref string[] ArrUnits)

        {
            // This overload has no field types or overrides. CreateSampleInfoXml therefore writes
            // no FieldType elements and writes False into every Overridden element.
            string[] ArrFieldTypes = null;
            string[] ArrOverrides = null;
            ILocalFileManager localFileManager = GetDefaultLocalFileManager();

            // The arrays are passed by ref through SaveSampleInfoXML and CreateSampleXml. Default
            // arrays created there for null display names, values, data types or units come back
            // to the caller in these variables.
            SaveSampleInfoXML( localFileManager,dataFilePath, ProcessingMode, ref ArrSystemNames, ref ArrDisplayNames, ref ArrDataValues, ref ArrDataType, ref ArrUnits, ref ArrFieldTypes, ref ArrOverrides);
        }

        /// <summary>
        /// <see cref="ITallalorSampleInfoWriter.SaveSampleInfoEx(string,string,ref string[],ref string[],ref string[],ref int[],ref string[],ref string[],ref string[])" />
        /// </summary>
        /// <param name="dataFilePath"/>
        /// <param name="ProcessingMode"/>
        /// <param name="ArrSystemNames" />
        /// <param name="ArrDisplayNames"/>
        /// <param name="ArrDataValues"/>
        /// <param name="ArrDataType" />
        /// <param name="ArrUnits" />
        /// <param name="ArrFieldTypes" />
        /// <param name="ArrOverrides" />
        void ITallalorSampleInfoWriter.SaveSampleInfoEx(string dataFilePath,
                                                   string ProcessingMode,
                                                   ref string[] ArrSystemNames,
                                                   ref string[] ArrDisplayNames,
                                                   ref string[] ArrDataValues,
                                                   ref int[] ArrDataType,
                                                   ref string[] ArrUnits,
                                                   ref string[] ArrFieldTypes,
                                                   ref string[] ArrOverrides)

        {
            // Same write as SaveSampleInfo, but field types and overrides are forwarded. A
            // non-empty fieldTypes array adds a FieldType element to each Field, and it, like a
            // non-null overrides array, is indexed for every system name, so it must be at least
            // as long as systemNames.
            ILocalFileManager localFileManager = GetDefaultLocalFileManager();

            SaveSampleInfoXML(localFileManager,dataFilePath, ProcessingMode, ref ArrSystemNames, ref ArrDisplayNames, ref ArrDataValues, ref ArrDataType, ref ArrUnits, ref ArrFieldTypes, ref ArrOverrides);
        }

        /// <summary>
        /// Shared write path for the four save entry points. It checks the data folder name and the
        /// target subfolder, then lets CreateSampleXml build the document and replace
        /// sample_info.xml inside that subfolder. Exceptions from any step are logged and rethrown
        /// unchanged.
        /// </summary>
        private void SaveSampleInfoXML(ILocalFileManager localFileManager, string dataFilePath,
                                                 string ProcessingMode,
                                                 ref string[] ArrSystemNames,
                                                 ref string[] ArrDisplayNames,
                                                 ref string[] ArrDataValues,
                                                 ref int[] ArrDataType,
                                                 ref string[] ArrUnits,
                                                 ref string[] ArrFieldTypes,
                                                 ref string[] ArrOverrides)
        {
            string sPrefix = "TallalorSampleInfo.SaveSampleInfoXML";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);

            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                // Same null and ".d" checks as the read path, applied before any file access.
                if (dataFilePath == null)
                {
                    String errorMessage = String.Format(CultureInfo.InvariantCulture, Properties.Resources.IDS_NULLFILEPATH, dataFilePath);
                    if (log.IsErrorEnabled)
                        log.ErrorFormat("Data File path is Null or Empty. Path of datafile \'{0}\'", dataFilePath);
                    throw new ArgumentNullException(errorMessage);
                }
                if (!IsValidDataFile(dataFilePath))
                {
                    String errorMessage = String.Format(CultureInfo.InvariantCulture, Properties.Resources.IDS_INVALIDDATAFILE, dataFilePath);
                    if (log.IsErrorEnabled)
                        log.ErrorFormat("Invalid data file path.Path of datafile\'{0}\'", dataFilePath);
                    throw new InvalidDataException(errorMessage);
                }
                String sampleInfoPath = null;
                // Unlike reading, writing has no default folder. A null or empty processing mode
                // is rejected with ArgumentNullException, whose message comes from the
                // path-not-found resource.
                if (String.IsNullOrEmpty(ProcessingMode))
                {
                    String errorMessage = String.Format(CultureInfo.InvariantCulture, Properties.Resources.IDS_PATHNOTFOUND, dataFilePath);
                    if (log.IsErrorEnabled)
                        log.ErrorFormat("Failed to write sample information: Path not found {0}.", dataFilePath);
                    throw new ArgumentNullException(errorMessage);
                }
                else
                    sampleInfoPath = localFileManager.Combine(dataFilePath, ProcessingMode);

                // The subfolder must already exist, because nothing here creates it. Saving
                // "Run1.d" with mode "AcqData" needs Run1.d's AcqData folder in place, and the
                // file written is sample_info.xml inside it.
                if (!localFileManager.PathExists(sampleInfoPath))
                {
                    String errorMessage = String.Format(CultureInfo.InvariantCulture, Properties.Resources.IDS_PATHNOTFOUND, sampleInfoPath);
                    if (log.IsErrorEnabled)
                        log.ErrorFormat("Failed to write sample information: Path not found {0}.", sampleInfoPath);
                    throw new FileNotFoundException(errorMessage);                    
                }

                String datafileInfoPath = null;
                datafileInfoPath = localFileManager.Combine(sampleInfoPath, "sample_info.xml");
                // Any old file is deleted by CreateSampleXml only after the new XML is built. If
                // building fails, the existing sample_info.xml is kept.
                CreateSampleXml(localFileManager, datafileInfoPath, ref ArrSystemNames, ref ArrDisplayNames, ref ArrDataValues, ref ArrDataType, ref ArrUnits, ref ArrFieldTypes, ref ArrOverrides);
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.ErrorFormat("Error in saving file to sample_info.xml file. #Exception : {0} ", ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }

        #endregion

        #region Private Methods        

        /// <summary>
        /// Creates the DataStorageProvider on first use and reuses it afterwards, so every
        /// path-based call on the instance shares one provider. The storage-aware overloads do not
        /// come here; they take their manager from Globals.GetLocalFileManager with the supplied
        /// storage.
        /// </summary>
        private ILocalFileManager GetDefaultLocalFileManager()
        {
            string sPrefix = "TallalorSampleInfo.GetDefaultLocalFileManager";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);
            try
            {
                if (m_dataStorageProvider == null)
                    m_dataStorageProvider = new DataStorageProvider();
                return m_dataStorageProvider.GetDefaultLocalFileManager();
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.Error(ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }
        /// <summary>
        /// Method to check given file is valid datafile.
        /// </summary>
        /// <param name="dataFile">Specifies data file path.</param>
        /// <returns>True if given file is valid data file else False.</returns>
        private bool IsValidDataFile(String dataFile)
        {
            string sPrefix = "TallalorSampleInfo.IsValidDataFile";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);
            
			try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                // Only the suffix is tested; the folder is not checked for existence here. The
                // comparison ignores case under the current culture. A null path would throw here,
                // which is why every caller checks for null first.
                return dataFile.EndsWith(".d", true, CultureInfo.CurrentCulture);
            }           
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.ErrorFormat("Error in validating data file path. #Exception : {0} ", ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }        

        /// <summary>
        /// Method to create SampleInfo xml file in data directory using the specified sample data.
        /// </summary>
        /// <param name="sampleFilePath">Specifies sample_info.xml file path.</param>
        /// <param name="systemNames">Specifies System name.</param>
        /// <param name="displayNames">Specifies Display name</param>
        /// <param name="dataValues">Specifies sample data.</param>
        /// <param name="dataTypes">Specifies the data type</param>
        /// <param name="units">Specifies the unit of sample data.</param>
        private void CreateSampleXml(ILocalFileManager localFileManager, String sampleFilePath,
                                     ref string[] systemNames,
                                     ref string[] displayNames,
                                     ref string[] dataValues,
                                     ref int[] dataTypes,
                                     ref string[] units,
                                     ref string[] fieldTypes,
                                     ref string[] overrides)
        {
            string sPrefix = "TallalorSampleInfo.CreateSampleXml";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);

            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                // Only systemNames is required. Each other array may be null, and
                // CreateSampleInfoXml then gives it a default of matching length.
                if (systemNames == null)
                {
                    if (log.IsErrorEnabled)
                        log.Error("System name is null");
                    throw new ArgumentNullException();
                }
                
                   // The whole document is built in memory before the old file is touched.
                   XmlDocument xmlDocument = CreateSampleInfoXml(ref systemNames, ref displayNames, ref dataValues, ref dataTypes, ref units,ref fieldTypes,ref overrides);
                // The cache string is set from the new document before the file is written.
                // String-manager calls on this instance then return what is being saved, even if
                // the delete or write below fails.
                m_SampleInfoXMLString = xmlDocument.InnerXml;
                // An existing sample_info.xml is deleted before OpenWrite creates the new file in
                // its place.
                if (localFileManager.PathExists(sampleFilePath))
                    localFileManager.Delete(sampleFilePath);
                using (Stream writeStream = localFileManager.OpenWrite(sampleFilePath, true))
                {
                    xmlDocument.Save(writeStream);
                }
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.ErrorFormat("Error in saving sample_info.xml file in data file. #Exception : {0} ", ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }

        /// <summary>
        /// Method to create XML file with default sample data.
        /// </summary>
        private String CreateDefaultSampleInfoXml()
        {
            string sPrefix = "TallalorSampleInfo.CreateDefaultSampleInfoXml";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);

            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                InitializeMaps();
                // The default field list is the 18 keys of the standard column map, taken in the
                // map's enumeration order.
                string[] systemNamesTemp = new List<String>(m_StandardColumnMap.Keys).ToArray();
                // The display-name map holds 24 values. Array.Resize cuts that list to the 18
                // system names, so names and display names pair up by position.
                string[] displayNamesTemp = new List<String>(m_StandardDisplayNameMap.Values).ToArray();
                Array.Resize<string>(ref displayNamesTemp, systemNamesTemp.Length);               
                string [] dataValuesTemp =null;
                int[] dateTypesTemp =null;
                string[] unitsTemp = new String[systemNamesTemp.Length];
                string[] fieldTypesTemp = null;
                 // ConvertAll returns a new array with "SYSTEM" in every slot; the lambda's
                 // assignment only produces the value.
                 unitsTemp = Array.ConvertAll<string, string>(unitsTemp, element => element = "SYSTEM");

                // Change the name of the Acq Method to Method and DA Method to Override DA Method
                int nAcqIndex = Array.IndexOf(systemNamesTemp, "Acq Method");
                // The worklist names are rewritten to the names the display-name map uses: "Acq
                // Method" becomes "Method" and "DA Method" becomes "Override DA Method", each with
                // its resource display name. GetLastSampleData does the same renaming for data
                // read from a worklist.
                if(nAcqIndex>=0)
                {
                    systemNamesTemp[nAcqIndex] = "Method";
                    displayNamesTemp[nAcqIndex] = Properties.Resources.IDS_METHOD;
                }

                int nDAIndex = Array.IndexOf(systemNamesTemp, "DA Method");
                if (nDAIndex >= 0)
                {
                    systemNamesTemp[nDAIndex] = "Override DA Method";
                    displayNamesTemp[nDAIndex] = Properties.Resources.IDS_OVERRIDEDAMETHOD;
                }

                // By position, unitsTemp lands in the fieldTypes parameter, so each default Field
                // gets a FieldType of SYSTEM. The overrides slot is null, so each Overridden is
                // False. Values start null and become empty text, and data types default to 8
                // (VT_BSTR).
                XmlDocument xmlDocument = CreateSampleInfoXml(ref systemNamesTemp, ref displayNamesTemp, ref dataValuesTemp, ref dateTypesTemp, ref dataValuesTemp, ref unitsTemp, ref fieldTypesTemp);
                // The text is returned but not stored in m_SampleInfoXMLString.
                // CreateSampleInfoXMLString therefore builds it again on each call while the cache
                // stays empty.
                return xmlDocument.OuterXml;
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.ErrorFormat("Error in creating default SampleInfoXml file. #Exception : {0} ", ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }

        /// <summary>
        /// Method to create XML file using sample information.
        /// </summary>
        /// <param name="systemNames">Specifies System names</param>
        /// <param name="displayNames">Specifies Display names</param>
        /// <param name="dataValues">Specifies Data values</param>
        /// <param name="dataTypes">Specifies data type</param>
        /// <param name="units">Specifies Units of sample data.</param>
        /// <returns></returns>
        private XmlDocument CreateSampleInfoXml(ref string[] systemNames, ref string[] displayNames,
                                                ref string[] dataValues,
                                                ref int[] dataTypes,
                                                ref string[] units,
                                                ref string[] fieldTypes,
                                                ref string[] overrides)
        {
            string sPrefix = "TallalorSampleInfo.CreateSampleInfoXml";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);

            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                // Layout produced: a SampleInfo root whose first child is Version "1.0", then one
                // Field per system name. Each Field holds Name, DisplayName, Value, DataType,
                // Units, an optional FieldType and finally Overridden.
                XmlDocument xmlDocument = new XmlDocument();
                XmlElement root = xmlDocument.CreateElement("SampleInfo");               
                xmlDocument.AppendChild(root);

                XmlElement xmlElementVersion = xmlDocument.CreateElement("Version");
                XmlText versionNew = xmlDocument.CreateTextNode("1.0");
                xmlElementVersion.AppendChild(versionNew);
                xmlDocument.DocumentElement.PrependChild(xmlElementVersion);

                // FieldType elements are written only for a non-empty fieldTypes array; an empty
                // array is treated like null.
                bool hasFieldTypes = (fieldTypes != null && fieldTypes.Length>0);

                // System names must be unique ignoring case, so "Dilution" together with
                // "dilution" is rejected.
                if (!IsUniqueValues(ref systemNames))
                {
                    String errorMessage = String.Format(CultureInfo.InvariantCulture, Properties.Resources.IDS_DUPLICATE_SYSTEMNAMES, systemNames);
                    if (log.IsErrorEnabled)
                        log.Error(errorMessage);
                    throw new Exception(errorMessage);
                }
                // Each other supplied array must have exactly this length. A null array is
                // replaced by a new one of this length, and because these are ref parameters the
                // caller receives the replacement.
                int allocatedArraysize = systemNames.GetLength(0);
                // Display names are checked for duplicates only when the caller supplies them. The
                // fallback names filled in below are not checked against each other.
                if (displayNames == null)               
                {
                    displayNames = new string[allocatedArraysize];
                    displayNames.Initialize();
                }
                else
                {
                    if (allocatedArraysize != displayNames.GetLength(0))
                    {
                        String errorMessage = String.Format(CultureInfo.InvariantCulture, Properties.Resources.IDS_INVALID_ARGUMENT, displayNames);
                        if (log.IsErrorEnabled)
                            log.Error(errorMessage);
                        throw new ArgumentException(errorMessage);
                    }
                    if (!IsUniqueValues(ref displayNames))
                    {
                        String errorMessage = String.Format(CultureInfo.InvariantCulture, Properties.Resources.IDS_DUPLICATE_DISPLAYNAMES, displayNames);
                        if (log.IsErrorEnabled)
                            log.Error(errorMessage);
                        throw new Exception(errorMessage);
                    }
                }
                

                if (dataValues == null)                
                {
                    dataValues = new string[allocatedArraysize];
                    dataValues.Initialize();
                }
                else if (allocatedArraysize != dataValues.GetLength(0))                
                {
                    String errorMessage = String.Format(CultureInfo.InvariantCulture, Properties.Resources.IDS_INVALID_ARGUMENT, dataValues);
                    if (log.IsErrorEnabled)
                        log.Error(errorMessage);
                    throw new ArgumentException(errorMessage);
                }
                // Missing data types default to VT_BSTR, the variant code for a string, which is
                // 8.
                if (dataTypes == null)
                {
                    dataTypes = new int[allocatedArraysize];
                    for (int nCount = 0; nCount < allocatedArraysize; nCount++)
                        dataTypes[nCount] = (int)System.Runtime.InteropServices.VarEnum.VT_BSTR;
                }
                else if (allocatedArraysize != dataTypes.GetLength(0))                
                {
                    String errorMessage = String.Format(CultureInfo.InvariantCulture, Properties.Resources.IDS_INVALID_ARGUMENT, dataTypes);
                    if (log.IsErrorEnabled)
                        log.Error(errorMessage);
                    throw new ArgumentException(errorMessage);
                }
                if (units == null)
                {
                    units = new string[allocatedArraysize];
                    units.Initialize();
                }
                else if(allocatedArraysize != units.GetLength(0))                
                {
                    String errorMessage = String.Format(CultureInfo.InvariantCulture, Properties.Resources.IDS_INVALID_ARGUMENT, units);
                    if (log.IsErrorEnabled)
                        log.Error(errorMessage);
                    throw new ArgumentException(errorMessage);
                }

                // arraysize is the index shared by all parallel arrays for the current system
                // name. It advances once per Field.
                int arraysize = 0;
                foreach (String systemName in systemNames)
                {
                    XmlElement xmlElementField = xmlDocument.CreateElement("Field");
                    xmlDocument.DocumentElement.AppendChild(xmlElementField);
                    
                    XmlElement xmlElementName = xmlDocument.CreateElement("Name");                    
                    XmlElement xmlElementDisplayName = xmlDocument.CreateElement("DisplayName");                    
                    XmlElement xmlElementValue = xmlDocument.CreateElement("Value");                   
                    XmlElement xmlElementDataType = xmlDocument.CreateElement("DataType");                    
                    XmlElement xmlElementUnit = xmlDocument.CreateElement("Units");                    
                    XmlElement xmlElementOverride = xmlDocument.CreateElement("Overridden");                   
                
                    // A null system name aborts the build. Through the catch at the end of this
                    // method, that becomes a null return.
                    if (systemNames[arraysize] == null) throw new NullReferenceException();
                    XmlText xmlTextName = xmlDocument.CreateTextNode(systemNames[arraysize]);
                    XmlText xmlTextDisplayName = null;
                    // Display-name fallback: an empty entry takes the localized name from
                    // m_StandardDisplayNameMap, or else the system name itself. Example: "Barcode"
                    // without a display name gets the IDS_BARCODE resource text, while "Column X"
                    // is shown as "Column X".
                    if (string.IsNullOrEmpty(displayNames[arraysize]))
                    {
                        String displayName = null;
                        if (m_StandardDisplayNameMap.TryGetValue(systemNames[arraysize], out displayName))
                            xmlTextDisplayName = xmlDocument.CreateTextNode(displayName);
                        else
                        xmlTextDisplayName = xmlDocument.CreateTextNode(systemNames[arraysize]);
                    }
                    else
                    {
                        xmlTextDisplayName = xmlDocument.CreateTextNode(displayNames[arraysize]);
                    }
                    XmlText xmlTextValue = xmlDocument.CreateTextNode(dataValues[arraysize]);

                    XmlText xmlTextDataType = null;
                    // Only codes defined in VarEnum are written as given; any other code is
                    // written as 8. Example: 11 (VT_BOOL) is written as "11", while 999 is written
                    // as "8".
                    if (Enum.IsDefined(typeof(System.Runtime.InteropServices.VarEnum), dataTypes[arraysize]))
                        xmlTextDataType = xmlDocument.CreateTextNode(((int)dataTypes[arraysize]).ToString());
                    else
                        xmlTextDataType = xmlDocument.CreateTextNode(((int)System.Runtime.InteropServices.VarEnum.VT_BSTR).ToString());
                    XmlText xmlTextUnit = xmlDocument.CreateTextNode(units[arraysize]);

                    // Overridden is False when overrides is null or its entry is null; otherwise
                    // the entry's text is copied as is.
                    XmlText xmlTextOverride =(overrides == null || overrides[arraysize] == null) ? xmlDocument.CreateTextNode(bool.FalseString) : xmlDocument.CreateTextNode(overrides[arraysize]);
                    
                    xmlElementName.AppendChild(xmlTextName);
                    xmlElementDisplayName.AppendChild(xmlTextDisplayName);
                    xmlElementValue.AppendChild(xmlTextValue);
                    xmlElementDataType.AppendChild(xmlTextDataType);
                    xmlElementUnit.AppendChild(xmlTextUnit);
                    xmlElementOverride.AppendChild(xmlTextOverride);                    

                    xmlElementField.AppendChild(xmlElementName);
                    xmlElementField.AppendChild(xmlElementDisplayName);
                    xmlElementField.AppendChild(xmlElementValue);
                    xmlElementField.AppendChild(xmlElementDataType);
                    xmlElementField.AppendChild(xmlElementUnit);
                    // FieldType sits between Units and Overridden, the same place
                    // AddSampleInfoField puts it. Readers match children by name, so this order
                    // matters only for the written layout.
                    if (hasFieldTypes)
                    {
                        XmlElement xmlElementFieldType = xmlDocument.CreateElement("FieldType");
                        xmlElementField.AppendChild(xmlElementFieldType);
                        XmlText xmlTextFieldType = xmlDocument.CreateTextNode(fieldTypes[arraysize]);
                        xmlElementFieldType.AppendChild(xmlTextFieldType);
                    }
                    xmlElementField.AppendChild(xmlElementOverride);                    
                    arraysize++;
                }
                return xmlDocument;
            }            
            catch (Exception ex)
            {
                // Every exception in this method is logged and turned into a null return instead
                // of being rethrown, including the argument and duplicate checks above.
                if (log.IsErrorEnabled)
                    log.ErrorFormat("Error in creating SampleInfo.xml file. #Exception : {0} ", ex);
                return null;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }

        /// <summary>
        /// Method used to check whether SystemNames supplied contains unique values or not.
        /// </summary>
        /// <param name="systemNames">Specifies SystemName array.</param>
        /// <returns>Returns True if array item contains unique value else False.<returns>
        private bool IsUniqueValues(ref string[] systemNames)
        {
            string sPrefix = "TallalorSampleInfo.IsUniqueValues";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);
          try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                // The method works on a sorted copy, so the caller's array keeps its order even
                // though it is passed by ref.
                bool result = true;
                List<string> systemNameList = new List<String>(systemNames);
                // Sorting brings names that differ only by case next to each other, so comparing
                // neighbours finds every duplicate. Example: "B", "a", "A" sorts with "a" and "A"
                // adjacent, and their comparison ends the loop with false.
                systemNameList.Sort();

                // The loop starts at index 1 and tests only the current entry for null. Because
                // sorting puts nulls first, one null entry passes here and a second one throws
                // NullReferenceException.
                for(int nIndex=1; nIndex< systemNameList.Count; nIndex++)
                {
                    if (systemNameList[nIndex] != null)
                    {
                    if(systemNameList[nIndex].Equals(systemNameList[nIndex-1], StringComparison.CurrentCultureIgnoreCase))
                    {
                        result = false;
                        break;
                    }
                    }
                    else
                    {
                        if (log.IsErrorEnabled)                            
                        log.Error("System name is null");
                        throw new NullReferenceException();
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.Error(ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }

        /// <summary>
        /// Method to get Standard sample information details to the user.
        /// </summary>
        /// <param name="systemNames">Specifies the system names.</param>
        /// <param name="displayNames">Specifies the display names.</param>
        /// <param name="dataValues">Specifies the data values.</param>
        /// <param name="dataTypes">Specifies the data types.</param>
        /// <param name="units">Specifies the units</param>
        private void GetSampleInfoFromWorklistXml(out string[] systemNames, out string[] displayNames,
                                                  out string[] dataValues,
                                                  out int[] dataTypes,
                                                  out string[] units)
        {
            string sPrefix = "TallalorSampleInfo.GetSampleInfoFromWorklistXml";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);
            
			try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                // The column map is rebuilt on entry because this method clears it again on exit.
                InitializeMaps();

                // GetLastSampleData takes types before values, the reverse of this method's
                // parameter order, so the out arguments are swapped here on purpose to land in the
                // right variables.
                GetLastSampleData(out systemNames, out displayNames, out dataTypes, out dataValues);
                // Units are not read from the worklist. An empty units array of the same length as
                // the names is returned alongside them.
                units = null;

                if (systemNames != null)
                {
                    int arraysize = 0;
                    arraysize = systemNames.GetLength(0);
                    units = new string[arraysize];
                    units.Initialize();
                }

                // After this clear the map stays empty until InitializeMaps runs again. The
                // constructor, this method and CreateDefaultSampleInfoXml call it.
                m_StandardColumnMap.Clear();
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.Error(ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }

        /// <summary>
        /// Method to initialize the standard columns table.
        /// </summary>
        private void InitializeMaps()
        {
            // Keys are worklist attribute system names and values are the element names under a
            // sample's SampleInfo node. GetLastSampleData reads a standard column's value from the
            // element the value names, for example "Sample Name" from SampleInfo/Name. Add throws
            // on a repeated key, so every key here must stay distinct.
            string sPrefix = "TallalorSampleInfo.InitializeMaps";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);

            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                // Any existing map is emptied and replaced with a fresh one, so the 18 entries
                // below are the complete content after each call.
                if (m_StandardColumnMap != null)
                {
                    m_StandardColumnMap.Clear();
                    m_StandardColumnMap = null;
                }
                m_StandardColumnMap = new Dictionary<String, String>();

                m_StandardColumnMap.Add("Sample ID", "Identifier");
                m_StandardColumnMap.Add("Sample Name", "Name");
                m_StandardColumnMap.Add("Sample Position", "SamplePosition");
                m_StandardColumnMap.Add("Acq Method", "AcqMethod");
                m_StandardColumnMap.Add("DA Method", "DAMethod");
                m_StandardColumnMap.Add("Data File", "DataFileName");
                m_StandardColumnMap.Add("Sample Type", "SampleType");
                m_StandardColumnMap.Add("Method Type", "MethodExecutionType");
                m_StandardColumnMap.Add("Balance Override", "BalanceType");
                m_StandardColumnMap.Add("Inj Vol (µl)", "InjectionVolume");
                m_StandardColumnMap.Add("Equilib Time (min)", "EquilibrationTime");
                m_StandardColumnMap.Add("Dilution", "DilutionFactor");
                m_StandardColumnMap.Add("Wt/Vol", "WeightPerVolume");
                m_StandardColumnMap.Add("Comment", "Description");
                m_StandardColumnMap.Add("Barcode", "Barcode");
                m_StandardColumnMap.Add("Level Name", "CalibLevelName");
                m_StandardColumnMap.Add("SampleGroup", "SampleGroup");
                m_StandardColumnMap.Add("SampleInformation", "SampleInformation");
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.Error(ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }

       /// <summary>
        /// Method to initialize the standard display names table
        /// </summary>
        private void InitializeDisplayNamesMaps()
        {
            // Keys are system names as they appear in the sample arrays, after the Acq/DA method
            // renames, and values are localized resource strings. CreateSampleInfoXml uses it to
            // fill empty display names. Add throws on a repeated key.
            string sPrefix = "TallalorSampleInfo.InitializeDisplayNamesMaps";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);

            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                if (m_StandardDisplayNameMap != null)
                {
                    m_StandardDisplayNameMap.Clear();
                    m_StandardDisplayNameMap = null;
                }
                m_StandardDisplayNameMap = new Dictionary<String, String>();

                m_StandardDisplayNameMap.Add("Sample ID", Properties.Resources.IDS_SAMPLEID);
                m_StandardDisplayNameMap.Add("Sample Name", Properties.Resources.IDS_SAMPLENAME);
                m_StandardDisplayNameMap.Add("Sample Position", Properties.Resources.IDS_SAMPLEPOSITION);
                m_StandardDisplayNameMap.Add("Method", Properties.Resources.IDS_METHOD);
                m_StandardDisplayNameMap.Add("Override DA Method", Properties.Resources.IDS_OVERRIDEDAMETHOD);
                m_StandardDisplayNameMap.Add("Data File", Properties.Resources.IDS_DATAFILE);
                m_StandardDisplayNameMap.Add("Sample Type", Properties.Resources.IDS_SAMPLETYPE);
                m_StandardDisplayNameMap.Add("Method Type", Properties.Resources.IDS_METHODTYPE);
                m_StandardDisplayNameMap.Add("Balance Override", Properties.Resources.IDS_BALANCEOVERRIDE);
                m_StandardDisplayNameMap.Add("Inj Vol (µl)", Properties.Resources.IDS_INJVOL);
                m_StandardDisplayNameMap.Add("Equilib Time (min)", Properties.Resources.IDS_EQUILIBTIME);
                m_StandardDisplayNameMap.Add("Dilution", Properties.Resources.IDS_DILUTION);
                m_StandardDisplayNameMap.Add("Wt/Vol", Properties.Resources.IDS_WTVOL);
                m_StandardDisplayNameMap.Add("Comment", Properties.Resources.IDS_COMMENT);                
                m_StandardDisplayNameMap.Add("Barcode", Properties.Resources.IDS_BARCODE);
                m_StandardDisplayNameMap.Add("Level Name", Properties.Resources.IDS_LEVELNAME);
                m_StandardDisplayNameMap.Add("Sample Group", Properties.Resources.IDS_SAMPLEGROUP);
                m_StandardDisplayNameMap.Add("Info.", Properties.Resources.IDS_SAMPLEINFORMATION);
                m_StandardDisplayNameMap.Add("AcqTime",Properties.Resources.IDS_ACQTIME);
                m_StandardDisplayNameMap.Add("SampleLockedRunMode", Properties.Resources.IDS_SAMPLELOCKED_RUNMODE);
                m_StandardDisplayNameMap.Add("RunCompletedFlag", Properties.Resources.IDS_RUNCOMPLETEDFLAG);
                m_StandardDisplayNameMap.Add("OperatorName", Properties.Resources.IDS_OPERATORNAME);
                m_StandardDisplayNameMap.Add("InstrumentName", Properties.Resources.IDS_INSTRUMENTNAME);
                m_StandardDisplayNameMap.Add("CombinedExportOutputFile", Properties.Resources.IDS_COMBINEDREPOUTPUTFILE);
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.Error(ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }

        /// <summary>
        /// Method to load XML file into XMLDocument object.
        /// </summary>
        /// <param name="WklFileName">Specifies the XML file path to load data</param>
        private void Load(String WklFileName)
        {
            string sPrefix = "TallalorSampleInfo.Load";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);

            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                // A null or empty worklist path is rejected with ArgumentException before anything
                // is parsed.
                if (!String.IsNullOrEmpty(WklFileName))
                {
                    if (m_XmlDocument == null)
                        m_XmlDocument = new XmlDocument();
                    // A null resolver stops XmlDocument from fetching external resources, such as
                    // DTDs, that the worklist may reference.
                    m_XmlDocument.XmlResolver = null;
                    // The worklist is read by path straight through XmlDocument rather than
                    // through the file manager used elsewhere. It stays in m_XmlDocument until
                    // GetSampleInfoCore's finally block clears it.
                    m_XmlDocument.Load(WklFileName);
                }
                else
                {
                    String errorMessage = String.Format(CultureInfo.InvariantCulture, Properties.Resources.IDS_INVALID_WOKRLIST_FILE, WklFileName);
                    if (log.IsErrorEnabled)
                        log.Error(errorMessage);
                    throw new ArgumentException(errorMessage);
                }

            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.ErrorFormat("Error in loading XML file.#Exception : {0} ", ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }
        /// <summary>
        /// Method to Load a contents.xml
        /// </summary>
        /// <param name="contentsFilePath"> the contents.xml's path</param>
        /// <param name="contentsSchemaPath"> the schema path for contents.xml</param>
        private void LoadContentsXml(ILocalFileManager localFileManager, String contentsFilePath, String contentsSchemaPath)
        {
            string sPrefix = "TallalorSampleInfo.LoadContentsXml";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);
            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();
                // The flag is set true before loading. Only Schemas_ValidationEventHandler sets it
                // back to false, and that handler also throws, so the flag is true after any call
                // that returns normally.
                m_IsSchemaValidateSuccessful = true;
                
                if (!String.IsNullOrEmpty(contentsFilePath))
                {
                    if (m_XmlDoc == null)
                        m_XmlDoc = new XmlDocument();
                    m_XmlDoc.XmlResolver = null;
                    // The file is opened through the file manager and closed right after parsing,
                    // before validation starts.
                    using (Stream readStream = localFileManager.OpenRead(contentsFilePath))
                    {
                        m_XmlDoc.Load(readStream);
                    }
                }
                else
                {
                    String errorMessage = String.Format(CultureInfo.InvariantCulture,
                                                        Properties.Resources.IDS_CONTENTS_FILE, contentsFilePath);
                    if (log.IsErrorEnabled)
                        log.Error(errorMessage);
                    throw new ArgumentException(errorMessage);
                }

                // Validation runs only when a schema path is given. GetSampleInfoCore passes null
                // when it finds no Contents.xsd, which skips this step.
                if (!String.IsNullOrEmpty(contentsSchemaPath))
                {
                    // The handler is attached to the schema set's event and also passed to
                    // Validate. Either way it clears the flag and throws XmlException, which ends
                    // this method with that exception.
                    m_XmlDoc.Schemas.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(Schemas_ValidationEventHandler);
                    m_XmlDoc.Schemas.Add(null, contentsSchemaPath);
                    m_XmlDoc.Validate(new System.Xml.Schema.ValidationEventHandler(Schemas_ValidationEventHandler));
                }
            }

            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.ErrorFormat("Error in loading contents.xml file.#Exception : {0} ", ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }

        /// <summary>
        /// Method to get Sample Meta data values
        /// </summary>
        /// <param name="SystemNames"> out Parameter </param>
        /// <param name="DisplayNames"> out Parameter</param>
        /// <param name="DataTypes"> out Parameter</param>
        /// <param name="DataValues"> out Parameter</param>
        private void GetLastSampleMetaData(out string[] SystemNames, out string[] DisplayNames,
                                                    out int[] DataTypes,
                                                    out string[] DataValues)
        {
            string sPrefix = "TallalorSampleInfo.GetLastSampleMetaData";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);

            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                int allocatedArrayCount =0;
                int currProperty = 0;

                // This method needs a Contents.xml loaded by LoadContentsXml that passed
                // validation, or was not validated at all.
                if (!m_IsSchemaValidateSuccessful || m_XmlDoc == null)
                {
                    String errorMessage = String.Format(CultureInfo.InvariantCulture, Properties.Resources.IDS_SCHEMA_VALIDATION_FAILED);
                    if (log.IsErrorEnabled)
                        log.Error(errorMessage);
                    throw new XmlException(errorMessage);
                }

                SystemNames = null;
                DisplayNames = null;
                DataTypes = null;
                DataValues = null;

                // This is a fixed block of three entries, in order: acquisition time, locked run
                // mode and run-completed flag. The size matches m_nInternalSampleMetaData, which
                // GetLastSampleData reserves.
                allocatedArrayCount = m_nInternalSampleMetaData;

                SystemNames = new string[allocatedArrayCount];
                DisplayNames = new string[allocatedArrayCount];
                DisplayNames.Initialize();
                DataTypes = new int[allocatedArrayCount];
                DataValues = new String[allocatedArrayCount];
                currProperty = 0;                

                SystemNames[currProperty] = "AcqTime";
                DataTypes[currProperty] = (int)System.Runtime.InteropServices.VarEnum.VT_BSTR;
                // "//" searches the whole Contents.xml. A missing node leaves the value null, but
                // the name, type and display name are still set.
                XmlNode xnAcquiredDate = m_XmlDoc.SelectSingleNode("//AcquiredTime");
                if (xnAcquiredDate != null)
                    DataValues[currProperty] = xnAcquiredDate.InnerText;
                DisplayNames[currProperty] = Properties.Resources.IDS_ACQTIME;
                currProperty++;

                SystemNames[currProperty] = "SampleLockedRunMode";            
                DataTypes[currProperty] = (int)System.Runtime.InteropServices.VarEnum.VT_BOOL;
                xnAcquiredDate = null;
                xnAcquiredDate = m_XmlDoc.SelectSingleNode("//LockedMode");
                if (xnAcquiredDate != null)
                    DataValues[currProperty] = xnAcquiredDate.InnerText;
                DisplayNames[currProperty] = Properties.Resources.IDS_SAMPLELOCKED_RUNMODE;
                currProperty++;

                SystemNames[currProperty] = "RunCompletedFlag";
                DataTypes[currProperty] = (int)System.Runtime.InteropServices.VarEnum.VT_BOOL;
                xnAcquiredDate = null;
                xnAcquiredDate = m_XmlDoc.SelectSingleNode("//AcqStatus");
                if (xnAcquiredDate != null)
                {
                    // AcqStatus "2" becomes "-1" and any other text "0", following the variant
                    // boolean convention where true is -1. A missing AcqStatus leaves the value
                    // null.
                    if ("2" == xnAcquiredDate.InnerText)
                        DataValues[currProperty] = "-1";
                    else
                        DataValues[currProperty] = "0";
                }
                DisplayNames[currProperty] = Properties.Resources.IDS_RUNCOMPLETEDFLAG;
                currProperty++;

                return;
            }

            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.Error(ex);
                // On failure all four outputs are nulled before rethrowing, so the caller's
                // variables hold no half-filled arrays.
                SystemNames = null;
                DisplayNames = null;
                DataTypes = null;
                DataValues = null;
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }//GetLastSampleMetaData

        /// <summary>
        /// Method to get custom column values from last sample information
        /// </summary>
        /// <param name="SystemNames">Specifies the system name</param>
        /// <param name="DisplayNames">Specifies the display name</param>
        /// <param name="DataTypes">Specifies the data types</param>
        /// <param name="DataValues">Specifies the data values</param>
        private void GetCustomColumnData(out string[] SystemNames, out string[] DisplayNames,
                                                    out int[] DataTypes,
                                                    out string[] DataValues)
        {
            string sPrefix = "TallalorSampleInfo.GetLastSampleMetaData";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);

            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                XmlNodeList xnLstAttributes = null;                
                int nCount = 0;
                int nIndex =0;

                SystemNames = null;
                DisplayNames = null;
                DataTypes = null;
                DataValues = null;

                // Reads the worklist in m_XmlDocument: every attribute definition, plus the
                // SampleDataArray entries of the last JobData. The number of entries sizes all
                // four outputs.
                xnLstAttributes = m_XmlDocument.SelectNodes("//AttributeInformation/Attributes");
                XmlNodeList xmlJobDataList = m_XmlDocument.SelectNodes("//JobDataList/JobData");
                // Only the last JobData entry is read, the same sample GetLastSampleData uses for
                // the standard columns.
                XmlNodeList xmlJobDataLastList = xmlJobDataList[xmlJobDataList.Count - 1].SelectNodes("SampleInfo/SampleDataArray");        
                nCount = xmlJobDataLastList.Count;

                int nTemp =-1;

                SystemNames = new string[nCount];
                DisplayNames = new string[nCount];
                DisplayNames.Initialize();
                DataTypes = new int[nCount];
                DataValues = new String[nCount];

                // One enumerator over the attribute definitions is shared by all data entries, and
                // each search resumes after the previous match. When entries come in the same
                // order as the definitions, each is found on the first comparison.
                IEnumerator ienum = xnLstAttributes.GetEnumerator();
                ienum.Reset();
                foreach (XmlNode xnSampleDataArray in xmlJobDataLastList)
                {
                    // AttributeID links a data entry to its definition in AttributeInformation;
                    // Convert.ToInt32 throws on non-numeric text.
                    nTemp = Convert.ToInt32((xnSampleDataArray.SelectSingleNode("AttributeID")).InnerText);

                    // The first search runs forward from the next definition. If it fails, or the
                    // enumerator is already at its end, the enumerator is rewound and searched
                    // once from the first definition.
                    if (ienum.MoveNext())
                    {                      
                        if (GetCustomFieldTypes(ref ienum, ref SystemNames[nIndex], ref DisplayNames[nIndex], ref DataTypes[nIndex], nTemp))
                        {
                            DataValues[nIndex] = (xnSampleDataArray.SelectSingleNode("DataValue")).InnerText;
                            // nIndex advances only on a match, so entries without a definition are
                            // skipped and leave null slots at the end. Example: four entries, one
                            // with an unknown ID, fill three slots and leave the fourth null.
                            nIndex++;
                        }
                        else
                        {
                            // Reset moves before the first definition, and MoveNext puts the
                            // enumerator on it, because GetCustomFieldTypes starts by reading
                            // Current.
                            ienum.Reset();
                            ienum.MoveNext();
                            if (GetCustomFieldTypes(ref ienum, ref SystemNames[nIndex], ref DisplayNames[nIndex], ref DataTypes[nIndex], nTemp))
                            {
                                DataValues[nIndex] = (xnSampleDataArray.SelectSingleNode("DataValue")).InnerText;
                                nIndex++;
                            }
                        }
                    }
                    else
                    {
                        ienum.Reset();
                        ienum.MoveNext();
                        if (GetCustomFieldTypes(ref ienum, ref SystemNames[nIndex], ref DisplayNames[nIndex], ref DataTypes[nIndex], nTemp))
                        {
                            DataValues[nIndex] = (xnSampleDataArray.SelectSingleNode("DataValue")).InnerText;
                            nIndex++;
                        }
                    }
                    // The loop stops once every slot is filled, even if data entries remain.
                    if (nIndex>=nCount) break;
                }               
                return;
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.ErrorFormat("Error in retriving custom column information. #Exception : {0} ", ex);
                SystemNames = null;
                DisplayNames = null;
                DataTypes = null;
                DataValues = null;
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }//GetCustomColumnData

        /// <summary>
        /// Method to get execution info 
        /// </summary>
        /// <param name="SystemNames"> out Parameter </param>
        /// <param name="DisplayNames"> out Parameter</param>
        /// <param name="DataTypes"> out Parameter</param>
        /// <param name="DataValues"> out Parameter</param>
        private void GetExecutionInfo(out string[] SystemNames, out string[] DisplayNames,
                                                    out int[] DataTypes,
                                                    out string[] DataValues)
        {
            string sPrefix = "TallalorSampleInfo.GetExecutionInfo";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);

            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                SystemNames = null;
                DisplayNames = null;
                DataTypes = null;
                DataValues = null;

                int allocatedArraysize = m_nExecutionInfo;
                int currProperty = 0;

                SystemNames = new string[allocatedArraysize];
                DisplayNames = new string[allocatedArraysize];
                DisplayNames.Initialize();
                DataTypes = new int[allocatedArraysize];
                DataValues = new String[allocatedArraysize];

                // OperatorName is read from the worklist's Params node. A missing OperatorName
                // leaves the value null, and the block holds just this one entry, matching
                // m_nExecutionInfo.
                XmlNode xnParams = m_XmlDocument.SelectSingleNode("//Params");
                SystemNames[currProperty] = "OperatorName";             
                DataTypes[currProperty] = (int)System.Runtime.InteropServices.VarEnum.VT_BSTR;
                XmlNode xnOperatorName = xnParams.SelectSingleNode("OperatorName");
                if(xnOperatorName !=null)
                    DataValues[currProperty] = xnOperatorName.InnerText;
                DisplayNames[currProperty] = Properties.Resources.IDS_OPERATORNAME;                
                currProperty++;

              return;             
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.Error(ex);
                SystemNames = null;
                DisplayNames = null;
                DataTypes = null;
                DataValues = null;
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }

        /// <summary>
        /// Method to get Custom System names and Header names.
        /// </summary>
        /// <param name="ienum"> In Parameter</param>
		/// <param name="SysName"> Out Parameter</param>
        /// <param name="DispName"> Out Parameter</param>
        /// <param name="DataType"> Out Parameter</param>
        /// <param name="nAttributeID"> In Parameter</param>
        /// <returns></returns>
        private bool GetCustomFieldTypes(ref IEnumerator ienum,ref string SysName, ref string DispName, ref int DataType, int nAttributeID)
        {
            string sPrefix = "TallalorSampleInfo.GetCustomFieldTypes";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);

            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                XmlNode xmlAttributeNode = null;
                bool isNodeExist = false;                
                // The loop starts at ienum.Current, so the caller must already have moved the
                // enumerator onto an element. On a match it fills the ref outputs, returns true
                // and leaves the enumerator on the matching definition. Otherwise it runs to the
                // end and returns false with the outputs unchanged.
                do {
                    xmlAttributeNode = (XmlNode)ienum.Current;
                    if (nAttributeID == Convert.ToInt32(xmlAttributeNode.SelectSingleNode("AttributeID").InnerText))
                    {
                        SysName = xmlAttributeNode.SelectSingleNode("SystemName").InnerText;
                        DispName = xmlAttributeNode.SelectSingleNode("HeaderName").InnerText;
                        DataType = Convert.ToInt32(xmlAttributeNode.SelectSingleNode("DataType").InnerText);
                        isNodeExist = true;
                        break;
                    }
                } while (ienum.MoveNext());//custom field foreach
                return isNodeExist;
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.ErrorFormat("Could not get custom System names and Header names of the attributes. #Exception : {0} ", ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }

        /// <summary>
        /// Method to get sample information from last acquired sample from worklist.xml
        /// </summary>
        /// <param name="SystemNames">Output parameter - System name</param>
        /// <param name="DisplayNames">Output parameter - Display name</param>
        /// <param name="DataTypes">Output parameter - Data type</param>
        /// <param name="DataValues">Output parameter - Data value</param>
        private void GetLastSampleData(out string[] SystemNames, out string[] DisplayNames,
                                        out int[] DataTypes, out string[] DataValues)
        {
            string sPrefix = "TallalorSampleInfo.GetLastSampleData";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);
            XmlNodeList xnLstAttributes = null;
            XmlNode xnLastSampleInfo = null;

            int nAttributeCount = 0;
            int arraysize = 0;

            string[] SystemNames_CustomData = null;
            string[] DisplayNames_CustomData = null;
            int[] DataTypes_CustomData = null;
            string[] DataValues_CustomData = null;

            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                 // This method needs the worklist already loaded into m_XmlDocument by Load.
                 if (m_XmlDocument == null)
                {
                    string errorMessage = string.Format(CultureInfo.InvariantCulture, Properties.Resources.IDS_INVALID_WOKRLIST_FILE, m_XmlDocument);
                    if (log.IsErrorEnabled)
                        log.Error(errorMessage);
                    throw new XmlException(errorMessage);
                }//if(m_XmlDocument == null)

                SystemNames = null;
                DisplayNames = null;
                DataTypes = null;
                DataValues = null;

                xnLstAttributes = m_XmlDocument.SelectNodes("//AttributeInformation/Attributes");
                XmlNodeList xmlJobDataList = m_XmlDocument.SelectNodes("//JobDataList/JobData");
                // The last JobData is taken as the sample to report. Its SampleInfo node is kept
                // in m_XMLLastSampleInfo for the value lookups below.
                xnLastSampleInfo = xmlJobDataList[xmlJobDataList.Count - 1];
                m_XMLLastSampleInfo = xnLastSampleInfo.SelectSingleNode("SampleInfo");                               
                
                // Getting count for native columns and to be displayed columns.....
                XmlNodeList xnLstLastSampleInfo = xnLastSampleInfo.SelectNodes("SampleInfo/SampleDataArray");
          
                // Getting count for custom columns...
                nAttributeCount = xnLstAttributes.Count - xnLstLastSampleInfo.Count - m_nReservedAttributes;

                // Computing array size..
                arraysize = nAttributeCount + xnLstLastSampleInfo.Count + m_nInternalSampleMetaData + m_nExecutionInfo + m_nContentsInfo;

                // Size arithmetic: attribute definitions, minus the last sample's data entries,
                // minus 6 reserved ones, gives the number of standard columns. Adding back the
                // data entries and the 3 + 1 + 1 fixed entries gives the total, which equals
                // definitions minus 1. Example: 30 definitions and 10 data entries give 14
                // standard slots and 29 slots in all.
                SystemNames = new string[arraysize];
                DisplayNames = new string[arraysize];
                DisplayNames.Initialize();
                DataTypes = new int[arraysize];
                DataValues = new String[arraysize];
                               
                // GetSampleInformation(From the XML)
                String strSysName = null;
                int nCount = 0;
                // Standard columns are the attribute definitions whose SystemName is a key of
                // m_StandardColumnMap, copied in worklist order.
                foreach (XmlNode xmlSampleColumn in xnLstAttributes)
                {
                    // The lookup uses the name before renaming, so "Acq Method" still finds its
                    // element "AcqMethod" even though it is output as "Method".
                    if (m_StandardColumnMap.TryGetValue(xmlSampleColumn.SelectSingleNode("SystemName").InnerText, out strSysName))
                    {
                        string strSystemName = xmlSampleColumn.SelectSingleNode("SystemName").InnerText;
                        string strDisplayName = xmlSampleColumn.SelectSingleNode("HeaderName").InnerText;
                        // Change the name of the Acq Method to Method and DA Method to Override DA Method
                        if (strSystemName.Equals("Acq Method", StringComparison.CurrentCultureIgnoreCase))
                        {
                            strSystemName = "Method";
                            strDisplayName = Properties.Resources.IDS_METHOD;
                        }
                        if (strSystemName.Equals("DA Method", StringComparison.CurrentCultureIgnoreCase))
                        {
                            strSystemName = "Override DA Method";
                            strDisplayName = Properties.Resources.IDS_OVERRIDEDAMETHOD;
                        }
                        SystemNames[nCount] = strSystemName;
                        DisplayNames[nCount] = strDisplayName;
                        // The data type is the definition's DataType text as an integer, so it
                        // must be numeric.
                        DataTypes[nCount] = Convert.ToInt32(xmlSampleColumn.SelectSingleNode("DataType").InnerText);
                        // The value is the text of the SampleInfo child named by the map. For
                        // example, "Sample Name" reads SampleInfo/Name, and a missing element
                        // throws.
                        DataValues[nCount] = m_XMLLastSampleInfo.SelectSingleNode(strSysName).InnerText;
                        nCount++;
                    }
                    // The check follows each definition, so the loop stops as soon as the
                    // standard-column count is reached, and at least one definition is always
                    // examined.
                    if (nCount >= nAttributeCount) break;
                }

                // Blocks follow the standard columns in a fixed order: custom columns, operator
                // name, the three run metadata entries, then instrument name. nCount always marks
                // the next free slot.
                GetCustomColumnData(out SystemNames_CustomData, out DisplayNames_CustomData, out DataTypes_CustomData, out DataValues_CustomData);
                SystemNames_CustomData.CopyTo(SystemNames, nCount);
                DisplayNames_CustomData.CopyTo(DisplayNames, nCount);
                DataTypes_CustomData.CopyTo(DataTypes, nCount);
                DataValues_CustomData.CopyTo(DataValues, nCount);
                // nCount advances by the block length, not by the filled entries, so custom slots
                // left null stay in place and the next block starts right after them.
                nCount += DataValues_CustomData.Length;
               
                // GetExecutionInfo
                GetExecutionInfo(out SystemNames_CustomData, out DisplayNames_CustomData,
                                    out DataTypes_CustomData, out DataValues_CustomData);
                // The execution block of one entry reuses the same temporary arrays; the copy
                // happens before they are replaced.
                SystemNames_CustomData.CopyTo(SystemNames, nCount);
                DisplayNames_CustomData.CopyTo(DisplayNames, nCount);
                DataTypes_CustomData.CopyTo(DataTypes, nCount);
                DataValues_CustomData.CopyTo(DataValues, nCount);
                nCount += DataValues_CustomData.Length;
                
                // GetLastSampleMetaData
                GetLastSampleMetaData(out SystemNames_CustomData, out DisplayNames_CustomData,
                                    out DataTypes_CustomData, out DataValues_CustomData);
                // The run metadata block needs the validated Contents.xml, so LoadContentsXml must
                // run before this method, as GetSampleInfoCore does.
                SystemNames_CustomData.CopyTo(SystemNames, nCount);
                DisplayNames_CustomData.CopyTo(DisplayNames, nCount);
                DataTypes_CustomData.CopyTo(DataTypes, nCount);
                DataValues_CustomData.CopyTo(DataValues, nCount);
                nCount += DataValues_CustomData.Length;

                // GetContentsInfo
                GetContentsInfo(out SystemNames_CustomData, out DisplayNames_CustomData,
                                    out DataTypes_CustomData, out DataValues_CustomData);
                // The instrument-name entry comes last. With the counts above, it fills the final
                // slot when the standard loop found its full count.
                SystemNames_CustomData.CopyTo(SystemNames, nCount);
                DisplayNames_CustomData.CopyTo(DisplayNames, nCount);
                DataTypes_CustomData.CopyTo(DataTypes, nCount);
                DataValues_CustomData.CopyTo(DataValues, nCount);
                nCount += DataValues_CustomData.Length;                
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.ErrorFormat("Could not get current sample information. #Exception : {0} ", ex);

                // On failure the outputs are nulled before rethrowing, so
                // GetSampleInfoFromWorklistXml sees null rather than partial arrays.
                SystemNames = null;
                DisplayNames = null;
                DataTypes = null;
                DataValues = null;
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }//GetLastSampleData

        /// <summary>
        /// Method to get Sample information from contents.xml
        /// </summary>
        /// <param name="SystemNames">Output parameter - System name</param>
        /// <param name="DisplayNames">Output parameter - Display name</param>
        /// <param name="DataTypes">Output parameter - Data type</param>
        /// <param name="DataValues">Output parameter - Data value</param>
        private void GetContentsInfo(out string[] SystemNames, out string[] DisplayNames,
                                                    out int[] DataTypes,
                                                    out string[] DataValues)
        {
            string sPrefix = "TallalorSampleInfo.GetContentsInfo";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);

            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                int allocatedArraysize = 0;
                int currProperty = 0;

                // This uses the same gate as GetLastSampleMetaData: a loaded Contents.xml that
                // passed validation or was not validated.
                if (!m_IsSchemaValidateSuccessful || m_XmlDoc == null)
                {
                    throw new XmlException(Properties.Resources.IDS_SCHEMA_VALIDATION_FAILED);
                }

                SystemNames = null;
                DisplayNames = null;
                DataTypes = null;
                DataValues = null;

                allocatedArraysize = m_nContentsInfo;
                currProperty = 0;

                SystemNames = new string[allocatedArraysize];
                DisplayNames = new string[allocatedArraysize];
                DisplayNames.Initialize();
                DataTypes = new int[allocatedArraysize];
                DataValues = new String[allocatedArraysize];               
                               
                // The system name is the element's own name, "InstrumentName", and the value is
                // its text from Contents.xml.
                SystemNames[currProperty] = m_XmlDoc.SelectSingleNode("//InstrumentName").Name;
                DataTypes[currProperty] = (int)System.Runtime.InteropServices.VarEnum.VT_BSTR;
                XmlNode xmlParamNode = m_XmlDoc.SelectSingleNode("//InstrumentName");
                if (xmlParamNode != null)
                    DataValues[currProperty] = xmlParamNode.InnerText;
                DisplayNames[currProperty] = Properties.Resources.IDS_INSTRUMENTNAME;
                currProperty++;
                
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.ErrorFormat("Could not get sample information from contents.xml file. #Exception : {0} ", ex);

                SystemNames = null;
                DisplayNames = null;
                DataTypes = null;
                DataValues = null;
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }//GetContentsInfo

        //Event Handler to Handle Ccontents xml validation error
        private void Schemas_ValidationEventHandler(object sender, System.Xml.Schema.ValidationEventArgs e)
        {
            string sPrefix = "TallalorSampleInfo.Schemas_ValidationEventHandler";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);

            // Validation errors are not collected. The first one clears the flag and throws, which
            // aborts LoadContentsXml.
            m_IsSchemaValidateSuccessful = false;
            String errorMessage = String.Format(CultureInfo.InvariantCulture, Properties.Resources.IDS_CONTENTS_VALIDATION_FAILED + e.Message);
            if (log.IsErrorEnabled)
                log.Error(errorMessage);
            throw new XmlException(errorMessage);
        }

        //Event Handler to Handle SampleInfo xml validation error
        private void SmpSchemas_ValidationEventHandler(object sender, System.Xml.Schema.ValidationEventArgs e)
        {
            string sPrefix = "TallalorSampleInfo.SmpSchemas_ValidationEventHandler";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);

           
            // The same throw-on-first-error rule applies to SampleInfo.xsd.
            // GetSampleInfoCoreUsingStream lets the exception propagate, while
            // IsSampleInfoXmlValid catches it and reports false.
            String errorMessage = String.Format(CultureInfo.InvariantCulture, Properties.Resources.IDS_SAMPLE_VALIDATION_FAILED + e.Message);
            if (log.IsErrorEnabled)
                log.Error(errorMessage);
            throw new XmlException(errorMessage);
        }

        /// <summary>
        /// Read core: when sample_info.xml exists in the chosen folder, it parses that file.
        /// Otherwise it rebuilds the arrays from worklist.xml in the same folder plus Contents.xml
        /// from AcqData. Either way both loaded documents are released in the finally block.
        /// </summary>
        private void GetSampleInfoCore(ILocalFileManager localFileManager, 
                                       String dataFilePath, 
                                       out string[] arrSystemNames, 
                                       out string[] arrDisplayNames, 
                                       out string[] arrDataValues, 
                                       out int[] arrDataType, 
                                       out string[] arrUnits, 
                                       String sampleInfoPath)
        {
            string sPrefix = "TallalorSampleInfo.GetSampleInfoCore";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);
            
            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();
              
                // A missing folder gives DirectoryNotFoundException, and a missing worklist or
                // Contents.xml gives FileNotFoundException. Each uses the path as its message.
                if (!localFileManager.PathExists(sampleInfoPath))
                {
                    if (log.IsErrorEnabled)
                        log.ErrorFormat("SampleInfo path \'{0}\' does not exists.", sampleInfoPath);
                    throw new DirectoryNotFoundException(sampleInfoPath);
                }
                String sampleInfoFile = null;
                sampleInfoFile = localFileManager.Combine(sampleInfoPath, "sample_info.xml");
                // sample_info.xml takes priority; the worklist is read only when it is absent.
                if (!localFileManager.PathExists(sampleInfoFile))
                {
                    String worklistFile = null;
                    worklistFile = localFileManager.Combine(sampleInfoPath, "worklist.xml");
                    if (!localFileManager.PathExists(worklistFile))
                    {
                        if (log.IsErrorEnabled)
                            log.ErrorFormat("Worklist file path \'{0}\' does not exists.", worklistFile);
                        throw new FileNotFoundException(worklistFile);
                    }
                    Load(worklistFile);
                    String dataFileWithPath = null;
                    String contentsFile = null;
                    // Contents.xml always comes from AcqData, even when the worklist came from
                    // Reprocessing or a named mode.
                    dataFileWithPath = localFileManager.Combine(dataFilePath, "AcqData");
                    contentsFile = localFileManager.Combine(dataFileWithPath, "Contents.xml");
                    if (!localFileManager.PathExists(contentsFile))
                    {
                        if (log.IsErrorEnabled)
                            log.ErrorFormat("Content.xml file path \'{0}\' does not exists.", contentsFile);
                        throw new FileNotFoundException(contentsFile);
                    }
                    String contentsSchema = null;
                    // With a schema folder set, Contents.xsd there is used if present, and
                    // validation is skipped if it is not. Without a folder, Contents.xsd is tried
                    // under the bare relative name.
                    if (m_SchemaPath != null)
                    {
                        contentsSchema = localFileManager.Combine(m_SchemaPath, "Contents.xsd");
                        if (!localFileManager.PathExists(contentsSchema))
                            contentsSchema = null;
                    }
                    else
                    {
                        if (localFileManager.PathExists("Contents.xsd"))
                            contentsSchema = "Contents.xsd";
                    }
                   
                    LoadContentsXml(localFileManager, contentsFile, contentsSchema);
                    // This rebuilds the standard column map, then clears it after reading (see
                    // GetSampleInfoFromWorklistXml). A later CreateDefaultSampleInfoXml on this
                    // instance rebuilds the map before use.
                    GetSampleInfoFromWorklistXml(out arrSystemNames, out arrDisplayNames, out arrDataValues, out arrDataType, out arrUnits);                  
                }
                else
                {
                    // The stream stays open only while GetSampleInfoCoreUsingStream parses it.
                    using (Stream stream = localFileManager.OpenRead(sampleInfoFile))
                    {
                     GetSampleInfoCoreUsingStream(stream, out arrSystemNames, out arrDisplayNames, out arrDataValues, out arrDataType, out arrUnits);
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.ErrorFormat("Error in reading sample information from sample_info.xml file. #Exception : {0} ", ex);
                throw;
            }
            finally
            {
                // Clearing both documents here keeps worklist and contents data from outliving a
                // read, so the next call loads fresh copies.
                m_XmlDocument = null;
                m_XmlDoc = null;
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }

        /// <summary>
        /// Parses a sample_info.xml stream into the five arrays. FieldType and Overridden elements
        /// are ignored here, unlike in RetrieveSampleInfo.
        /// </summary>
        private void GetSampleInfoCoreUsingStream(Stream stream, out string[] arrSystemNames, out string[] arrDisplayNames, out string[] arrDataValues, out int[] arrDataType, out string[] arrUnits)
        {
            string sPrefix = "TallalorSampleInfo.GetSampleInfoCoreUsingStream";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);

            try
            {
                ILocalFileManager localFileManager = GetDefaultLocalFileManager();
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(stream);
                String smpiSchema = null;
                // Only m_SchemaPath is consulted, with no fallback to a bare SampleInfo.xsd.
                // Without the path, or without the file, the stream is not validated.
                if (m_SchemaPath != null)
                {
                    smpiSchema = localFileManager.Combine(m_SchemaPath, "SampleInfo.xsd"); 
                    if(!localFileManager.PathExists(smpiSchema))
                                    smpiSchema = null;
                }
                if (!string.IsNullOrEmpty(smpiSchema))
                {
                    // The handler throws XmlException on the first validation error, so an invalid
                    // file aborts the read before any arrays are filled.
                    xmlDocument.Schemas.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(SmpSchemas_ValidationEventHandler);
                    xmlDocument.Schemas.Add(null, smpiSchema);
                    xmlDocument.Validate(new System.Xml.Schema.ValidationEventHandler(SmpSchemas_ValidationEventHandler));
                }

                // get the result count

                XmlNodeList xmlNodeList = xmlDocument.GetElementsByTagName("Field");
                // Field elements are counted anywhere in the document, and each array gets one
                // slot per Field in document order.
                int count = xmlNodeList.Count;
                // Get Sample Info.                
                arrSystemNames = new string[count];
                arrDisplayNames = new string[count];
                arrDisplayNames.Initialize();
                arrDataValues = new string[count];
                arrDataType = new int[count];
                arrUnits = new string[count];
                arrUnits.Initialize();

                int nIndex = 0;
                // Children are matched by element name, so their order inside a Field does not
                // matter and unknown children are skipped. "continue" only moves on to the next
                // child. A Field without children leaves null strings and a data type of 0.
                foreach (XmlNode xmlFieldNode in xmlNodeList)
                {
                    if (xmlFieldNode.HasChildNodes)
                    {
                        foreach (XmlNode xmlChildNode in xmlFieldNode.ChildNodes)
                        {
                            switch (xmlChildNode.Name)
                            {
                                case "Name":
                                    arrSystemNames[nIndex] = xmlChildNode.InnerText;
                                    continue;
                                case "DisplayName":
                                    arrDisplayNames[nIndex] = xmlChildNode.InnerText;
                                    continue;
                                case "Value":
                                    arrDataValues[nIndex] = xmlChildNode.InnerText;
                                    continue;
                                case "DataType":
                                    // An empty DataType falls back to 8 (VT_BSTR); non-numeric
                                    // text makes Convert.ToInt32 throw.
                                    if (String.IsNullOrEmpty(xmlChildNode.InnerText))
                                        arrDataType[nIndex] = (int)System.Runtime.InteropServices.VarEnum.VT_BSTR;
                                    else
                                        arrDataType[nIndex] = Convert.ToInt32(xmlChildNode.InnerText);
                                    continue;
                                case "Units":
                                    // Empty Units stay null rather than becoming an empty string.
                                    if (!String.IsNullOrEmpty(xmlChildNode.InnerText))
                                        arrUnits[nIndex] = xmlChildNode.InnerText;
                                    continue;
                            }
                        } //foreach (XmlNode xmlChildNode in xmlFieldNode.ChildNodes)
                    } // if (xmlFieldNode.HasChildNodes)
                    nIndex++;
                }//foreach (XmlNode xmlFieldNode in xmlNodeList) 
                return; 
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.ErrorFormat("Error in reading sample information from sample_info.xml file. #Exception : {0} ", ex);
                throw;
            }
            finally
            {
                // The worklist and contents documents are also cleared here, including when the
                // stream overload calls this method directly.
                m_XmlDocument = null;
                m_XmlDoc = null;
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }




        /// <summary>        
        /// Checks whether a passed "Field" with name DisplayName is already exists or not.
        /// these set of methods are used for QTOF project.
        /// </summary>
        /// <param name="DisplayName"></param>
        /// <returns></returns>
        private bool IsFieldAlreadyExist(string DisplayName)
        {
            string sPrefix = "TallalorSampleInfo.IsFieldAlreadyExist";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);

            bool fieldExists = false;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;

            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                // The check compares against the cached XML only, and an empty cache reports
                // false. The match is exact and case-sensitive on DisplayName text, unlike the
                // case-insensitive name check in CreateSampleInfoXml.
                if (!String.IsNullOrEmpty(m_SampleInfoXMLString))
                {
                    doc.LoadXml(m_SampleInfoXMLString);
                    foreach (XmlNode element in doc.SelectNodes("//Field/DisplayName"))
                    {
                        if (element.InnerText == DisplayName)
                        {
                            fieldExists = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.Error(ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
                doc = null;

            }

            return fieldExists;
        }
        /// <summary>
        /// this method will validate the raw sampleInfoXML against the cached schema
        /// </summary>
        /// <param name="SampleInfoXMLString"></param>
        /// <returns></returns>
        private bool IsSampleInfoXmlValid(string SampleInfoXMLString)
        {
            string sPrefix = "TallalorSampleInfo.IsSampleInfoXmlValid";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);

            // Returns true when the XML parses and either no schema file is found or the document
            // validates against the one found. Any exception gives false, including a parse error,
            // the handler's XmlException or a failing path test.
            bool isValid = false;
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;

            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                xmlDocument.LoadXml(SampleInfoXMLString);
                if (log.IsInfoEnabled)
                    log.InfoFormat("m_SampeInfoSchemaPath={0}", m_SampeInfoSchemaPath);
                string schema = null;
                if (m_SampeInfoSchemaPath != null)
                {
                    string strExtn = ".xsd";
                    // A path ending in ".xsd", in any case, is treated as the schema file itself;
                    // any other path is a folder expected to hold SampleInfo.xsd. Example:
                    // "schemas" is tried as SampleInfo.xsd inside that folder. A path shorter than
                    // four characters makes Substring throw, and the catch turns that into false.
                    if (m_SampeInfoSchemaPath.Substring(m_SampeInfoSchemaPath.Length - 4).ToUpper() == strExtn.ToUpper())
                    {
                        // Existence is tested with FileInfo on the local file system, not through
                        // the file manager.
                        FileInfo schemaFile = new FileInfo(m_SampeInfoSchemaPath);
                        if (!schemaFile.Exists)
                            schema = null;
                        else
                            schema = m_SampeInfoSchemaPath;
                    }
                    else
                    {
                        schema = Path.Combine(m_SampeInfoSchemaPath, "SampleInfo.xsd");
                        FileInfo schemaFile = new FileInfo(schema);
                        if (!schemaFile.Exists)
                            schema = null;
                    }
                }
                else
                {
                    // With no schema path set, SampleInfo.xsd is looked up relative to the
                    // process's current directory.
                    FileInfo schemaFile = new FileInfo("SampleInfo.xsd");
                    if (schemaFile.Exists)
                        schema = "SampleInfo.xsd";
                }
                if (!string.IsNullOrEmpty(schema))
                {
                    if (log.IsInfoEnabled)
                        log.InfoFormat("Final schema path SchemaPath={0}", schema);
                    // The handler throws on the first error. Control then jumps to the catch and
                    // isValid ends up false.
                    xmlDocument.Schemas.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(SmpSchemas_ValidationEventHandler);
                    xmlDocument.Schemas.Add(null, schema);
                    xmlDocument.Validate(new System.Xml.Schema.ValidationEventHandler(SmpSchemas_ValidationEventHandler));
                    isValid = true;
                }
                else
                {
                    // Although SampleInfo.xsd does not exist,
                    // we still need to report the IsSampleInfoValid = true.

                    isValid = true;
                }
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.Error(ex);
                isValid = false;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
                xmlDocument = null;
            }

            return isValid;
        }
        #endregion

        #region ITallalorSampleInfoXMLStrinMgr Members
        /// <see cref="ITallalorSampleInfoXMLStringMgr.SetSchemaPath(string)"/>
        void ITallalorSampleInfoXMLStringMgr.SetSchemaPath(string SchemaPath)
        {
            string sPrefix = "TallalorSampleInfo.SetSchemaPath";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);

            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                if (log.IsInfoEnabled)
                    log.InfoFormat("Method parameter SchemaPath={0}", SchemaPath);
                // This setter feeds IsSampleInfoXmlValid only, and accepts either a schema file or
                // a folder. A null or empty value keeps the previous path.
                if (!string.IsNullOrEmpty(SchemaPath))
                    m_SampeInfoSchemaPath = SchemaPath;

                if (log.IsInfoEnabled)
                    log.InfoFormat("Method parameter m_SampeInfoSchemaPath={0}", m_SampeInfoSchemaPath);
            }

            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.ErrorFormat("Failed to set schema path. #Exception : {0} ", ex);
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }

        /// <see cref="ITallalorSampleInfoXMLStringMgr.CacheSampleInfoFromXMLString(string)"/>
        void ITallalorSampleInfoXMLStringMgr.CacheSampleInfoFromXMLString(string SampleInfoXMLString)
        {
            string sPrefix = "TallalorSampleInfo.CacheSampleInfoFromXMLString";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;

            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                // This throw is inside the try, so a null string ends up in the catch below like
                // any other failure.
                if (SampleInfoXMLString == null)
                    throw new Exception(Properties.Resources.IDS_ERR_SAMPLEINFO_NULL);
                
                if (log.IsInfoEnabled)
                    log.InfoFormat("SampleInfoXMLString={0}", SampleInfoXMLString);

                // The input is parsed and serialized again, so the cached text is the document's
                // InnerXml form rather than the caller's original string.
                doc.LoadXml(SampleInfoXMLString);
                if (IsSampleInfoXmlValid(doc.InnerXml))
                    m_SampleInfoXMLString = doc.InnerXml;
                else
                {
                    string errorMessage = string.Format(CultureInfo.InvariantCulture, Properties.Resources.IDS_ERR_INVALID_SMPINFO);
                    if (log.IsErrorEnabled)
                        log.Error(errorMessage);
                    throw new Exception(errorMessage);
                }                
            }
            catch (Exception ex)
            {
                // Errors are logged but not rethrown. A null, malformed or schema-invalid string
                // leaves the previous cache in place, and the caller gets no signal.
                if (log.IsErrorEnabled)
                    log.ErrorFormat("Failed to cache sample info XML string. #Exception : {0} ", ex);
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
                doc = null;
            }
        }

        /// <see cref="ITallalorSampleInfoXMLStringMgr.LoadSampleInfoXMLStringIntoCache(string, out string)"/>
        void ITallalorSampleInfoXMLStringMgr.LoadSampleInfoXMLStringIntoCache(string filePath, out string SampleInfoXMLString)
        {
            string sPrefix = "TallalorSampleInfo.LoadSampleInfoXMLStringIntoCache";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();
                ILocalFileManager localFileManager = GetDefaultLocalFileManager();
                // filePath is the sample-info file itself. A missing file gives ArgumentException,
                // with the path prefixed to the resource message.
                if (!localFileManager.PathExists(filePath))
                    throw new ArgumentException(filePath + Properties.Resources.IDS_ERR_FIILE_NOT_FOUND);
                using (Stream fs = localFileManager.OpenRead(filePath))
                {
                    doc.Load(fs);
                }

                // Only a document that passes IsSampleInfoXmlValid replaces the cache and is
                // returned. Otherwise the cache is unchanged and ArgumentException is thrown.
                if (IsSampleInfoXmlValid(doc.InnerXml))
                {
                    m_SampleInfoXMLString = doc.InnerXml;
                    SampleInfoXMLString = m_SampleInfoXMLString;
                }
                else
                {
                    if (log.IsErrorEnabled)
                        log.Error("Sample info XML string is not according to schema");
                    throw new ArgumentException(Properties.Resources.IDS_ERR_INVALID_SMPINFO);
                }
            }

            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.ErrorFormat("Failed to load sample info XML string.. #Exception : {0} ", ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }

        /// <see cref="ITallalorSampleInfoXMLStringMgr.ClearSaveXMLString"/>        
        void ITallalorSampleInfoXMLStringMgr.ClearSaveXMLString()
        {
            string sPrefix = "TallalorSampleInfo.ClearSaveXMLString";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);
            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                return;

            }

            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.ErrorFormat("Failed to clear the SampleInfo XML string. #Exception : {0} ", ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }

        /// <see cref="ITallalorSampleInfoXMLStringMgr.AddSampleInfoField"/>        
        void ITallalorSampleInfoXMLStringMgr.AddSampleInfoField(string Name, string DisplayName, string Value, string DataType, string Units, string FieldType)
        {
            string sPrefix = "TallalorSampleInfo.AddSampleInfoField";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;

            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                // Name and FieldType are required. An empty DisplayName falls back to Name before
                // the duplicate check, so such a field collides with any existing field whose
                // DisplayName equals that Name.
                if (String.IsNullOrEmpty(Name) || String.IsNullOrEmpty(FieldType))
                    throw new Exception(Properties.Resources.IDS_ERR_NULL_FIELD);
                if (string.IsNullOrEmpty(DisplayName))
                    DisplayName = Name;
                // A cached document is needed first, from CacheSampleInfoFromXMLString,
                // LoadSampleInfoXMLStringIntoCache or a save through CreateSampleXml.
                if (m_SampleInfoXMLString == null)
                {
                    if (log.IsErrorEnabled)
                        log.Error(Properties.Resources.IDS_ERR_SAMPLEINFO_NULL);
                    throw new Exception(Properties.Resources.IDS_ERR_SAMPLEINFO_NULL);
                }
                // Duplicates are judged by display name, not by system name, so two fields may
                // share a Name if their display names differ.
                if (IsFieldAlreadyExist(DisplayName))
                {
                    if (log.IsErrorEnabled)
                        log.Error(Properties.Resources.IDS_ERR_FIELD_ALRDY_EXIST);
                    throw new Exception(Properties.Resources.IDS_ERR_FIELD_ALRDY_EXIST);
                }
                doc.LoadXml(m_SampleInfoXMLString);

                // The new Field is appended as the last child of the SampleInfo root, after all
                // existing fields.
                XmlNode root = doc.SelectSingleNode("SampleInfo");
                XmlNode fieldNode = doc.CreateNode(XmlNodeType.Element, "Field", "");
                XmlNode nameNode = doc.CreateNode(XmlNodeType.Element, "Name", "");
                nameNode.InnerText = Name;
                fieldNode.AppendChild(nameNode);

                XmlNode displayNameNode = doc.CreateNode(XmlNodeType.Element, "DisplayName", "");
                displayNameNode.InnerText = DisplayName;
                fieldNode.AppendChild(displayNameNode);

                XmlNode valueNode = doc.CreateNode(XmlNodeType.Element, "Value", "");
                valueNode.InnerText = Value;
                fieldNode.AppendChild(valueNode);

                XmlNode dataTypeNode = doc.CreateNode(XmlNodeType.Element, "DataType", "");
                dataTypeNode.InnerText = DataType;
                fieldNode.AppendChild(dataTypeNode);

                XmlNode unitsNode = doc.CreateNode(XmlNodeType.Element, "Units", "");
                unitsNode.InnerText = Units;
                fieldNode.AppendChild(unitsNode);

                XmlNode fieldTypeNode = doc.CreateNode(XmlNodeType.Element, "FieldType", "");
                fieldTypeNode.InnerText = FieldType;
                fieldNode.AppendChild(fieldTypeNode);
                XmlNode overrideNode = doc.CreateNode(XmlNodeType.Element, "Overridden", "");
                // New fields start with Overridden set to False.
                overrideNode.InnerText = bool.FalseString;
                fieldNode.AppendChild(overrideNode);

                root.AppendChild(fieldNode);
                // The cache is replaced only after the field is complete, so any earlier exception
                // leaves it unchanged.
                m_SampleInfoXMLString = doc.InnerXml;
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.ErrorFormat("Failed to add sample field.. #Exception : {0} ", ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }

        /// <see cref="ITallalorSampleInfoXMLStringMgr.GetSampleInfoField"/>        
        void ITallalorSampleInfoXMLStringMgr.GetSampleInfoField(string Name, out string DisplayName, out string Value, out string DataType, out string Units, out string FieldType)
        {
            string sPrefix = "TallalorSampleInfo.GetSampleInfoField";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;

            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                string errorMessage = string.Empty;
                if (log.IsInfoEnabled)
                {
                    errorMessage = string.Format(CultureInfo.InvariantCulture,
                            "method parameter Name={0}", Name);
                    log.Info(errorMessage);
                }
                // A null cache makes LoadXml throw, which is logged and rethrown.
                doc.LoadXml(m_SampleInfoXMLString);
                // The search covers the root's direct children. Version has no Name child and is
                // passed over, and the first Field whose Name text matches exactly and
                // case-sensitively wins.
                XmlNodeList childList = doc.SelectSingleNode("SampleInfo").ChildNodes;

                XmlNode requiredNode = null;
                bool foundFlag = false;
                
                // Outputs start empty. FieldType stays empty when the matching Field has none, as
                // in files written without field types.
                DisplayName = string.Empty;
                Value = string.Empty;
                DataType = string.Empty;
                Units = string.Empty;
                FieldType = string.Empty;

                foreach (XmlNode fieldNode in childList)
                {
                    if (fieldNode.HasChildNodes)
                    {
                        foreach (XmlNode childNode in fieldNode.ChildNodes)
                        {
                            String nodeName = childNode.Name;
                            if (nodeName == "Name" && childNode.InnerText == Name)
                            {
                                requiredNode = childNode.ParentNode;
                                foundFlag = true;

                            }
                            if (foundFlag)
                                break;
                        }
                    }
                    if (foundFlag)
                        break;
                }

                if (foundFlag)
                {

                    // DisplayName, Value, DataType and Units are read without null checks, so the
                    // Field must contain all four; only FieldType is optional.
                    XmlNode xn1 = requiredNode.SelectSingleNode("DisplayName");
                    DisplayName = xn1.InnerText;

                    XmlNode xn4 = requiredNode.SelectSingleNode("Value");
                    Value = xn4.InnerText;

                    XmlNode xn2 = requiredNode.SelectSingleNode("DataType");
                    DataType = xn2.InnerText;

                    XmlNode xn3 = requiredNode.SelectSingleNode("Units");
                    Units = xn3.InnerText;

                    XmlNode xn5 = requiredNode.SelectSingleNode("FieldType");
                    if (xn5 != null)
                        FieldType = xn5.InnerText;
                }
                else
                {
                    if (log.IsErrorEnabled)
                        log.ErrorFormat("Field not found. Name={0}", Name);
                    // An unknown name throws rather than returning empty values.
                    throw new Exception(Properties.Resources.IDS_ERR_FLD_NOT_FND);
                }
                if (log.IsInfoEnabled)
                {
                    errorMessage = string.Format(CultureInfo.InvariantCulture,
                            "Returning Name={0}, DisplayName={1}, Value={2}, DataType={3}, Units={4}, FieldType={5}",
                            Name, DisplayName, Value, DataType, Units, FieldType);
                    log.Info(errorMessage);
                }
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.ErrorFormat("Failed to get sample info field.. #Exception : {0} ", ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
                doc = null;

            }
        }

        /// <see cref="ITallalorSampleInfoXMLStringMgr.UpdateSampleInfoField"/>        
        void ITallalorSampleInfoXMLStringMgr.UpdateSampleInfoField(string Name, string Value)
        {
            string sPrefix = "TallalorSampleInfo.UpdateSampleInfoField";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;

            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                // Uses the same first-match search as GetSampleInfoField. Only the Value text
                // changes, and the cache is rewritten only when the name is found.
                doc.LoadXml(m_SampleInfoXMLString);
                XmlNodeList childList = doc.SelectSingleNode("SampleInfo").ChildNodes;

                XmlNode requiredNode = null;
                bool foundFlag = false;

                foreach (XmlNode fieldNode in childList)
                {
                    if (fieldNode.HasChildNodes)
                    {
                        foreach (XmlNode childNode in fieldNode.ChildNodes)
                        {
                            String nodeName = childNode.Name;
                            if (nodeName == "Name" && childNode.InnerText == Name)
                            {
                                requiredNode = childNode.ParentNode;
                                foundFlag = true;
                            }
                            if (foundFlag)
                                break;
                        }
                    }
                    if (foundFlag)
                        break;
                }
                if (foundFlag)
                {
                    requiredNode.SelectSingleNode("Value").InnerText = Value;
                    m_SampleInfoXMLString = doc.InnerXml;
                }
                else
                {
                    if (log.IsErrorEnabled)
                        log.Error("Field not found.");
                    throw new Exception(Properties.Resources.IDS_ERR_FLD_NOT_FND);
                }
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.ErrorFormat("Failed to update sample info field. #Exception : {0} ", ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
                doc = null;
            }
        }

        /// <see cref="ITallalorSampleInfoXMLStringMgr.UpdateSampleInfoFields"/>        
        void ITallalorSampleInfoXMLStringMgr.UpdateSampleInfoFields(string[] systemNames, string[] dataValues)
        {
            string sPrefix = "TallalorSampleInfo.UpdateSampleInfoFields";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;

            // These checks run before the try block, so failures here skip the entry log and the
            // catch's error log. Both arrays must be non-empty and of equal length.
            if (systemNames == null || systemNames.Length < 1 ||
                dataValues == null || dataValues.Length < 1 ||
                systemNames.Length != dataValues.Length)
            {
                string errorMessage = string.Format(CultureInfo.InvariantCulture, Properties.Resources.IDS_INVALID_ARGUMENT, systemNames);
                if (log.IsErrorEnabled)
                    log.Error(errorMessage);
                throw new ArgumentException(errorMessage);
            }

            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                doc.LoadXml(m_SampleInfoXMLString);
                XmlNode requiredNode = null;

                for (int i = 0; i < systemNames.Length; i++)
                {
                    requiredNode = null;
                    // A null system name is searched for as the empty string.
                    string systemName = systemNames[i] ?? string.Empty;
                    // Names are applied in array order to one parsed copy, so a repeated name
                    // keeps its last value. Example: names A, B, A with values 1, 2, 3 leave A = 3
                    // and B = 2.
                    foreach (XmlNode fieldNode in doc.SelectNodes("//SampleInfo/Field"))
                    {
                        foreach (XmlNode nameNode in fieldNode.SelectNodes("Name"))
                        {
                            if (nameNode.InnerText == systemName)
                            {
                                requiredNode = fieldNode;
                                break;
                            }
                        }
                        if (requiredNode != null)
                            break;
                    }
                    if (requiredNode != null)
                    {
                        requiredNode.SelectSingleNode("Value").InnerText = dataValues[i];
                    }
                    else
                    {
                        if (log.IsErrorEnabled)
                            log.Error("Field not found.");
                        // A missing name aborts the whole batch. Because the cache is written only
                        // after the loop, none of the earlier updates are kept.
                        throw new Exception(Properties.Resources.IDS_ERR_FLD_NOT_FND);
                    }
                }

                // Now that the nodes are updated, compress the XML back to string
                m_SampleInfoXMLString = doc.InnerXml;
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.ErrorFormat("IDS_ERR_SMPFLD_UPDT_FAILED. #Exception : {0} ", ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
                doc = null;
            }
        }

        /// <see cref="ITallalorSampleInfoXMLStringMgr.CreateSampleInfoXMLString"/>        
        void ITallalorSampleInfoXMLStringMgr.CreateSampleInfoXMLString(out string SampleInfoXMLString)
        {
            string sPrefix = "TallalorSampleInfo.CreateSampleInfoXMLString";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);

            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                // An empty cache yields a freshly built default document, which is returned
                // without being cached.
                SampleInfoXMLString = String.IsNullOrEmpty(m_SampleInfoXMLString) ? CreateDefaultSampleInfoXml() : m_SampleInfoXMLString;
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.ErrorFormat("Failed to return the Sample Info XML String. #Exception : {0} ", ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }

        /// <see cref="ITallalorSampleInfoXMLStringMgr.SaveSampleInfoXMLString"/>        
        void ITallalorSampleInfoXMLStringMgr.SaveSampleInfoXMLString(String filePath, String SampleInfoXMLString)
        {
            string sPrefix = "TallalorSampleInfo.SaveSampleInfoXMLString";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;

            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();
                ILocalFileManager localFileManager = GetDefaultLocalFileManager();
                xmlDocument.LoadXml(SampleInfoXMLString);
                // The string is validated and written, but m_SampleInfoXMLString is not updated.
                // Validation sees the document's InnerXml, the parsed and serialized form.
                if (IsSampleInfoXmlValid(xmlDocument.InnerXml))
                {
                    using (Stream writeStream = localFileManager.OpenWrite(filePath, true))
                    {
                        xmlDocument.Save(writeStream);
                    }
                }
                else
                {
                    if (log.IsErrorEnabled)
                        log.Error("Sample info XML string is not according to schema.");
                    throw new Exception(Properties.Resources.IDS_ERR_INVALID_SMPINFO);
                }
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.ErrorFormat("Failed to save the sample info XML string. #Exception : {0} ", ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
                xmlDocument = null;
            }
        }

        /// <see cref="ITallalorSampleInfoXMLStringMgr.SaveSampleInfoFromCache"/>        
        void ITallalorSampleInfoXMLStringMgr.SaveSampleInfoFromCache(String filePath)
        {
            string sPrefix = "TallalorSampleInfo.SaveSampleInfoFromCache";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;

            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                // The cache is written as is, without schema validation. A null cache makes
                // LoadXml throw before the file is opened.
                xmlDocument.LoadXml(m_SampleInfoXMLString);

                ILocalFileManager localFileManager = GetDefaultLocalFileManager();
                using (Stream writeStream = localFileManager.OpenWrite(filePath, true))
                {
                    xmlDocument.Save(writeStream);
                }
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.ErrorFormat("IDS_ERR_SMPINFO_SV_FAILED. #Exception : {0} ", ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
                xmlDocument = null;
            }
        }

        /// <see cref="ITallalorSampleInfoXMLStringMgr.GetSampleInfo(out string[],out string[],out string[],out string[],out string[],out string[])" />
        void ITallalorSampleInfoXMLStringMgr.GetSampleInfo(out string[] ArrSystemNames,
                                                      out string[] ArrDisplayNames,
                                                      out string[] ArrDataValues,
                                                      out string[] ArrDataType,
                                                      out string[] ArrUnits,
                                                      out string[] ArrFieldType)
        {
            // This overload drops the Overridden values, which RetrieveSampleInfo still reads.
            string[] Overrides;
            RetrieveSampleInfo(out ArrSystemNames, out ArrDisplayNames, out ArrDataValues, out ArrDataType, out ArrUnits, out ArrFieldType, out Overrides);
        }

        /// <see cref="ITallalorSampleInfoXMLStringMgr.GetSampleInfoEx(out string[],out string[],out string[],out string[],out string[],out string[],out string[])" />
        void ITallalorSampleInfoXMLStringMgr.GetSampleInfoEx(out string[] ArrSystemNames,
                                                      out string[] ArrDisplayNames,
                                                      out string[] ArrDataValues,
                                                      out string[] ArrDataType,
                                                      out string[] ArrUnits,
                                                      out string[] ArrFieldType,
                                                      out string[] Overrides)
        {
            RetrieveSampleInfo(out ArrSystemNames, out ArrDisplayNames, out ArrDataValues, out ArrDataType, out ArrUnits, out ArrFieldType, out Overrides);
        }

        /// <summary>
        /// Reads the cached XML into seven parallel string arrays, one slot per Field element
        /// anywhere in the document. DataType stays text here, unlike the int arrays of the file
        /// reads. Children are matched by name in any order, missing ones leave nulls, and a null
        /// cache makes LoadXml throw.
        /// </summary>
        private void RetrieveSampleInfo(out string[] ArrSystemNames,
                                                      out string[] ArrDisplayNames,
                                                      out string[] ArrDataValues,
                                                      out string[] ArrDataType,
                                                      out string[] ArrUnits,
                                                      out string[] ArrFieldType,
                                                      out string[] Overrides)
        {
            string sPrefix = "TallalorSampleInfo.RetrieveSampleInfo";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);
            ArrSystemNames = null;
            ArrDisplayNames = null;
            ArrDataValues = null;
            ArrDataType = null;
            ArrUnits = null;
            ArrFieldType = null;
            Overrides = null;

            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(m_SampleInfoXMLString);
                XmlNodeList fieldNodes = doc.GetElementsByTagName("Field");

                int fieldCount = fieldNodes.Count;

                ArrSystemNames = new string[fieldCount];
                ArrDisplayNames = new string[fieldCount];
                ArrDataValues = new string[fieldCount];
                ArrDataType = new string[fieldCount];
                ArrUnits = new string[fieldCount];
                ArrFieldType = new string[fieldCount];
                Overrides = new string[fieldCount];

                ArrSystemNames.Initialize();
                ArrDisplayNames.Initialize();
                ArrDataValues.Initialize();
                ArrDataType.Initialize();
                ArrUnits.Initialize();
                ArrFieldType.Initialize();
                Overrides.Initialize();

                int idx = 0;
                foreach (XmlNode node in fieldNodes)
                {
                    if (node.HasChildNodes)
                    {
                        foreach (XmlNode childNode in node.ChildNodes)
                        {
                            switch (childNode.Name)
                            {
                                case "Name":
                                    ArrSystemNames[idx] = childNode.InnerText;
                                    break;
                                case "DisplayName":
                                    ArrDisplayNames[idx] = childNode.InnerText;
                                    break;
                                case "Value":
                                    ArrDataValues[idx] = childNode.InnerText;
                                    break;
                                case "DataType":
                                    ArrDataType[idx] = childNode.InnerText;
                                    break;
                                case "Units":
                                    ArrUnits[idx] = childNode.InnerText;
                                    break;
                                case "FieldType":
                                    ArrFieldType[idx] = childNode.InnerText;
                                    break;
                                case "Overridden":
                                    Overrides[idx] = childNode.InnerText;
                                    break;
                            }
                        }
                    }
                    idx++;
                }
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.ErrorFormat("Failed to get sample information. #Exception : {0} ", ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }
        #endregion

        /// <summary>
        /// Storage-aware read: the same folder choice and core as the path-based GetSampleInfo. The
        /// file manager comes from the given storage, and every path from
        /// dataFilePath.LocalSecureCachePath.
        /// </summary>
        public void GetSampleInfo(IDataStorage storage, IVirtualPath dataFilePath, string processingMode, out string[] arrSystemNames, out string[] arrDisplayNames, out string[] arrDataValues, out int[] arrDataType, out string[] arrUnits)
        {
            string sPrefix = "TallalorSampleInfo.GetSampleInfo";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);
            ILocalFileManager localFileManager = null;
            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();
                
                // The manager is taken from the supplied storage, so this overload never creates
                // the instance's DataStorageProvider.
                localFileManager = Globals.GetLocalFileManager(storage);

                arrSystemNames = null;
                arrDisplayNames = null;
                arrDataValues = null;
                arrDataType = null;
                arrUnits = null;

                if (dataFilePath == null)
                {
                    String errorMessage = String.Format(CultureInfo.InvariantCulture, Properties.Resources.IDS_NULLFILEPATH, dataFilePath);
                    if (log.IsErrorEnabled)
                        log.ErrorFormat("Data File path is Null or Empty. Path of datafile \'{0}\'", dataFilePath);
                    throw new ArgumentNullException(errorMessage);
                }
                // The ".d" test applies to the local secure cache path, not to the virtual path
                // object.
                if (!IsValidDataFile(dataFilePath.LocalSecureCachePath))
                {
                    String errorMessage = String.Format(CultureInfo.InvariantCulture, Properties.Resources.IDS_INVALIDDATAFILE, dataFilePath);
                    if (log.IsErrorEnabled)
                        log.ErrorFormat("Invalid data file path.Path of datafile\'{0}\'", dataFilePath);
                    throw new InvalidDataException(errorMessage);
                }

                String sampleInfoPath = null;
                if (String.IsNullOrEmpty(processingMode))
                {
                    String reprocessingDataDirectory = localFileManager.Combine(dataFilePath.LocalSecureCachePath, "Reprocessing");
                    if (localFileManager.PathExists(reprocessingDataDirectory))
                        sampleInfoPath = reprocessingDataDirectory;
                    else
                        sampleInfoPath = localFileManager.Combine(dataFilePath.LocalSecureCachePath, "AcqData");
                }
                else
                    sampleInfoPath = localFileManager.Combine(dataFilePath.LocalSecureCachePath, processingMode);
                // GetSampleInfoCore receives the local cache path, so Contents.xml is looked up
                // under that path's AcqData folder.
                GetSampleInfoCore(localFileManager, dataFilePath.LocalSecureCachePath, out arrSystemNames, out arrDisplayNames, out arrDataValues, out arrDataType, out arrUnits, sampleInfoPath);

            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.ErrorFormat("Error in reading sample information from sample_info.xml file. #Exception : {0} ", ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }

        /// <summary>
        /// Parses an already-open sample_info.xml stream. The caller keeps ownership and this
        /// method does not close it, and validation uses SampleInfo.xsd under m_SchemaPath when
        /// both are present.
        /// </summary>
        public void GetSampleInfo(Stream sampleInfoStream, out string[] systemNames, out string[] displayNames, out string[] dataValues, out int[] dataType, out string[] units)
        {
            string sPrefix = "TallalorSampleInfo.GetSampleInfo";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);
            try
            {
                GetSampleInfoCoreUsingStream(sampleInfoStream, out systemNames, out displayNames, out dataValues, out dataType, out units);
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.ErrorFormat("Error in reading sample information from sample_info.xml file. #Exception : {0} ", ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }

        /// <summary>
        /// Storage-aware save without field types or overrides, with the same result as the
        /// path-based SaveSampleInfo. dataFilePath must not be null, since its LocalSecureCachePath
        /// is read before SaveSampleInfoXML's own checks run.
        /// </summary>
        public void SaveSampleInfo(IDataStorage storage, IVirtualPath dataFilePath, string processingMode, ref string[] systemNames, ref string[] displayNames, ref string[] dataValues, ref int[] dataType, ref string[] units)
        {
            string sPrefix = "TallalorSampleInfo.SaveSampleInfoEx";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);
            ILocalFileManager localFileManager = null;

            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();
                string[] fieldTypes = null;
                string[] overrides = null;
                localFileManager = Globals.GetLocalFileManager(storage);

                // Ref arrays pass through, so null inputs come back as the defaults
                // CreateSampleInfoXml creates.
                SaveSampleInfoXML(localFileManager,dataFilePath.LocalSecureCachePath, processingMode, ref systemNames, ref displayNames, ref dataValues, ref dataType, ref units, ref fieldTypes, ref overrides);
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.Error(ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }

        /// <summary>
        /// Storage-aware SaveSampleInfoEx: it forwards field types and overrides unchanged to the
        /// shared write path.
        /// </summary>
        public void SaveSampleInfoEx(IDataStorage storage, IVirtualPath dataFilePath, string processingMode, ref string[] systemNames, ref string[] displayNames, ref string[] dataValues, ref int[] dataType, ref string[] units, ref string[] fieldTypes, ref string[] overrides)
        {
            string sPrefix = "TallalorSampleInfo.SaveSampleInfoEx";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);
            ILocalFileManager localFileManager = null;
            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                localFileManager = Globals.GetLocalFileManager(storage);
                SaveSampleInfoXML(localFileManager, dataFilePath.LocalSecureCachePath, processingMode, ref systemNames, ref displayNames, ref dataValues, ref dataType, ref units, ref fieldTypes, ref overrides);
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.Error(ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }

        /// <summary>
        /// Storage-aware cache load: dataFilePath names the sample-info file itself and is read
        /// from its local secure cache path. On success the cache is replaced and also returned.
        /// </summary>
        public void LoadSampleInfoXMLStringIntoCache(IDataStorage storage, IVirtualPath dataFilePath, out string sampleInfoXMLString)
        {
            string sPrefix = "TallalorSampleInfo.LoadSampleInfoXMLStringIntoCache";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();
                ILocalFileManager localFileManager = Globals.GetLocalFileManager(storage);
                // A missing file gives ArgumentException, with the virtual path's text prefixed to
                // the resource message.
                if (!localFileManager.PathExists(dataFilePath.LocalSecureCachePath))
                    throw new ArgumentException(dataFilePath + Properties.Resources.IDS_ERR_FIILE_NOT_FOUND);
                using (Stream fs = localFileManager.OpenRead(dataFilePath.LocalSecureCachePath))
                {
                    doc.Load(fs);
                }

                // Only a document that passes IsSampleInfoXmlValid replaces the cache; otherwise
                // the cache stays as it was.
                if (IsSampleInfoXmlValid(doc.InnerXml))
                {
                    m_SampleInfoXMLString = doc.InnerXml;
                    sampleInfoXMLString = m_SampleInfoXMLString;
                }
                else
                {
                    if (log.IsErrorEnabled)
                        log.Error("Sample info XML string is not according to schema");
                    throw new ArgumentException(Properties.Resources.IDS_ERR_INVALID_SMPINFO);
                }
            }

            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.ErrorFormat("Failed to load sample info XML string.. #Exception : {0} ", ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
            }
        }

        /// <summary>
        /// Validates the string, then writes it to filePath's local cache path; the cache is not
        /// updated.
        /// </summary>
        public void SaveSampleInfoXMLString(IDataStorage storage, IVirtualPath filePath, string sampleInfoXMLString)
        {
            string sPrefix = "TallalorSampleInfo.SaveSampleInfoXMLString";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);
            ILocalFileManager localFileManager = null;
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;

            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();
                localFileManager = Globals.GetLocalFileManager(storage);
                xmlDocument.LoadXml(sampleInfoXMLString);

                if (IsSampleInfoXmlValid(xmlDocument.InnerXml))
                {
                    using (Stream writeStream = localFileManager.OpenWrite(filePath.LocalSecureCachePath, true))
                    {
                        xmlDocument.Save(writeStream);
                    }
                }
                else
                {
                    if (log.IsErrorEnabled)
                        log.Error("Sample info XML string is not according to schema.");
                    throw new Exception(Properties.Resources.IDS_ERR_INVALID_SMPINFO);
                }
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.ErrorFormat("Failed to save the sample info XML string. #Exception : {0} ", ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
                xmlDocument = null;
            }
        }

        /// <summary>
        /// Writes the cached XML, unvalidated, to the given file through the storage's file
        /// manager. A null cache throws before the file is opened.
        /// </summary>
        public void SaveSampleInfoFromCache(IDataStorage storage, IVirtualPath dataFilePath)
        {
            string sPrefix = "TallalorSampleInfo.SaveSampleInfoFromCache";
            Log4NetHelper log = new Log4NetHelper(s_log, sPrefix);
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;

            try
            {
                if (log.IsDebugEnabled)
                    log.Entry();

                xmlDocument.LoadXml(m_SampleInfoXMLString);

                ILocalFileManager localFileManager = Globals.GetLocalFileManager(storage);
                using (Stream writeStream = localFileManager.OpenWrite(dataFilePath.LocalSecureCachePath, true))
                {
                    xmlDocument.Save(writeStream);
                }
            }
            catch (Exception ex)
            {
                if (log.IsErrorEnabled)
                    log.ErrorFormat("IDS_ERR_SMPINFO_SV_FAILED. #Exception : {0} ", ex);
                throw;
            }
            finally
            {
                if (log.IsDebugEnabled)
                    log.Exit();
                xmlDocument = null;
            }
        }

        /// <summary>
        /// disposedValue makes repeat calls do nothing. The provider is disposed only on the
        /// disposing path, and only if it was ever created.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing && (m_dataStorageProvider != null))
                {
                    m_dataStorageProvider.Dispose();
                }
                disposedValue = true;
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Calls Dispose(true), so the provider is released and further calls become no-ops.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

        /// <summary>
        /// Set by the first Dispose(bool) call, and checked by every later one.
        /// </summary>
        private bool disposedValue = false;
    }
}
