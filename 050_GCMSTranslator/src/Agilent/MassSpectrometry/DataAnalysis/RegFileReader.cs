/*
 * Loads the ChemStation registry files (acqres.reg, msacqinf.reg, msdiag.reg, lcdiag.reg) from a
 * data folder into DOP objects as soon as the reader is constructed, then copies selected values
 * from them into caller-supplied objects. LoadDataFile fills the shared fields, and each one stays
 * null when its file is absent or loading stops early; the Populate and Read methods check those
 * fields and report a missing source by returning false or null. GetFragmentorVoltageOFMSSignal
 * does not use the loaded fields but reloads msacqinf.reg itself, and it throws rather than traps
 * its errors. Most other failures are written to Trace and turned into a false or null result. The
 * private helpers turn ChemStation strings into table names, ionization modes, polarities and
 * device types.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Security.Permissions;
using System.Text;
using System.Xml;
using DOPObject = Agilent.ChemStation.Util.DopFacade;


namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// The interface to access the registry files (*.REG) in an MS Chemstation data file
    /// acqres.reg: Aquisition results file
    /// msacqinf.reg: MS aquisition info file
    /// msdiag.reg, lcdiag.reg: MS and LC diagnostics files
    /// 
    /// WARNING! However, to make this DOPobject interface works, 
    /// you have to ensure that your server hosting this DOP object interface is Chemstation saved and the
    /// corresponding version is installed.
    /// </summary>
    #region DOP object interface to CSD acqres.reg and msacqinf.reg files

    public class RegFileReader
    {
        #region Enum Types
        /// <summary>
        /// Scan kinds passed to GetFragmentorVoltageOFMSSignal; GetFragVoltageTableName accepts
        /// only NormalScanSpectrum, ProfileScanSpectrum and SIMspectrum and throws
        /// ArgumentException for every other member.
        /// </summary>
        public enum SpectralRecordType
        {
            NormalScanSpectrum    = 1,
            ProfileScanSpectrum   = 2,
            SIMspectrum           = 3,
            TotalIon              = 4,
            Capture               = 5,
            Rawscan               = 6,
            SimRamp               = 7,
            /// <summary>
            /// Both hex members sit outside the 1 to 7 range of the others, so casting an integer
            /// cannot confuse them with those; the table-name lookup rejects both.
            /// </summary>
            SIMPlusScan_Scan      = 0x0101,
            SIMPlusScan_SIM       = 0x0203,
        }
        #endregion



        #region Private member variables

        /// <summary>
        /// Folder that the reg file names are combined with, and also where the DOP debug dump is
        /// written; the constructor rejects null or empty.
        /// </summary>
        private string m_strDataFile;   // Source file name 
        /// <summary>
        /// Required to be non-empty by the constructor alongside the source path.
        /// </summary>
        private string m_strOutFile;    // Destination file name

        // DOP Object
        private DOPObject.Obj m_AcqRes = null;
        /// <summary>
        /// First object of msacqinf.reg; PopulateSampleInformation, ReadActuals and the debug dump
        /// read it, and it stays null when the file is missing or loading failed.
        /// </summary>
        private DOPObject.Obj m_MSAcqInf = null;
        /// <summary>
        /// First object of msdiag.reg; in the shown code only the debug dump reads it.
        /// </summary>
        private DOPObject.Obj m_MSDIAG = null;
        /// <summary>
        /// First object of lcdiag.reg, extracted alongside the register kept in m_RegLCDIAG.
        /// </summary>
        private DOPObject.Obj m_LCDIAG = null;
        /// <summary>
        /// Unlike the other files, the whole lcdiag register is kept, because its objects (one per
        /// LC device) are walked by ordinal in PopulateSampleInformation.
        /// </summary>
        private DOPObject.Reg m_RegLCDIAG = null;
        #endregion

        #region Constants & static read-only variables

        // Reg file names
        private const string m_AcqResFileName = "acqres.reg";
        /// <summary>
        /// Each reg file name is joined to m_strDataFile with Path.Combine before the existence
        /// check and the load.
        /// </summary>
        private const string m_MSAcqInfFileName = "msacqinf.reg";
        private const string m_MSDIAGFileName = "msdiag.reg";
        private const string m_LCDIAGFileName = "lcdiag.reg";

        // Reg name
        private const string REGISTRYSTRING = "R1";
        private const string REGFILE_LCOBJ = "OBJ_LC";
        private const char COMMA_SEPERATOR = ',';

        #region Literal names of content within reg objects
        /// <summary>
        /// Named value and table keys are looked up by these exact strings through ndr and tab on
        /// the DOP objects.
        /// </summary>
        private const string REGOBJ_ATTRIB_TITLE = "Title";//acqres.reg, msacqinf.reg :signal 1 title
        private const string FIELD_INSTNAME = "AcqInstName";
        private const string FIELD_INJTIME = "AcqInjTime";
        /// <summary>
        /// Table in msacqinf.reg whose rows 1, 2, 4 and 5 supply user name, method path, comments
        /// and sample name; it is also the only table DumpDOP writes out.
        /// </summary>
        private const string FIELD_ACQSTRINGS = "AcqStrings"; // msacqinf.reg
        private const string MSACQINFO_SIGNALS = "Signals";
        private const string MSACQINFO_SIGNALS_COL_DESC = "Description";
        /// <summary>
        /// Column of the AcqStrings table that holds each row's value; rows are addressed by
        /// 1-based index together with this column name.
        /// </summary>
        private const string MSACQINFO_SIGNALS_COL_VAR = "Variable";
        private const string POLARITY_SIG1 = "Polarity";
        private const string POLARITY_SIG2 = "Polarity - Signal 2";
        private const string POLARITY_SIG3 = "Polarity - Signal 3";
        private const string POLARITY_SIG4 = "Polarity - Signal 4";
        private const string NORMAL_SCAN = "Scan";
        private const string SIM = "SIM";

        /// <summary>
        /// Upper bound for signal IDs; GetFragVoltageTableName accepts 1 through this value
        /// inclusive.
        /// </summary>
        private const int  TOTALNOOF_CS_MSSIGNALS = 4;

        private const string STR_IONMODE = "Ionization Mode";

        // Column names of the WallaboutSection-FragmnetorVoltages
        private const string FRAGMENTOR_COL_NAME = "Fragmentor";

        /// <summary>
        /// Modified to be consistent with the displayed nodes of the introcd LC-MS system
        /// </summary>
        private const string DUMMY_INST_NAME = "Instrument 1";

        #endregion

        /// <summary>
        /// Assume we only have 1 register object in each reg file
        /// </summary>
        private DOPObject.Reg MSAcqInf;
        /// <summary>
        /// Temporary register used only inside LoadDataFile; it is set back to null once its first
        /// object has been extracted.
        /// </summary>
        private DOPObject.Reg AcqRes;
        private DOPObject.Reg MSDIAG;
        #endregion

        #region Constructor & Destructor

        /// <summary>
        /// Loading happens inside the constructor, so a new instance is immediately ready to use;
        /// load errors do not escape because LoadDataFile traps them, which leaves the affected
        /// fields null instead.
        /// </summary>
        public RegFileReader(string srcFile, string outFile)
        {
            // Both paths are checked before anything is stored, so an invalid call creates no
            // partially initialised reader.
            if(string.IsNullOrEmpty(srcFile) || string.IsNullOrEmpty(outFile))
            {
                throw new ArgumentException("Input/Output file names can not be empty");
            }

            m_strDataFile = srcFile;
            m_strOutFile = outFile;

            // Must come after the path fields are set, since every load builds its path from
            // m_strDataFile.
            LoadDataFile();
        }

        /// <summary>
        /// The finalizer only clears the field references and performs no other cleanup.
        /// </summary>
        ~RegFileReader()
        {
            m_strDataFile = null;
            m_strOutFile = null;

            m_AcqRes = null;
            m_MSAcqInf = null;
            m_MSDIAG = null;
            m_LCDIAG = null;

            m_RegLCDIAG = null;
        }
        #endregion

        #region Public member objects

        /// <summary>
        /// To load the Chemstation-specific registry files into DOP objects which can be directly accessed individually
        /// </summary>
        public void LoadDataFile()
        {
            // Open and load the reg files into corresponding DOP objects
            try
            {
                // Each file is loaded only when it exists; a missing file leaves its field null,
                // and the Populate methods treat that as no data rather than as an error.
                if (File.Exists(Path.Combine(m_strDataFile, m_AcqResFileName)))
                {
                    AcqRes = (DOPObject.Reg)new DOPObject.Reg(REGISTRYSTRING);
                    // Loads the file into the register, and ExtractObj(1) on the next line takes
                    // its first object.
                    AcqRes.LoadObj(Path.Combine(m_strDataFile, m_AcqResFileName), 1, 0);
                    m_AcqRes = (DOPObject.Obj)AcqRes.ExtractObj(1);
                    // Only the extracted object is kept; the register reference is dropped at
                    // once.
                    AcqRes = null;
                }
                if (File.Exists(Path.Combine(m_strDataFile, m_MSAcqInfFileName)))
                {
                    MSAcqInf = (DOPObject.Reg)new DOPObject.Reg(REGISTRYSTRING);
                    MSAcqInf.LoadObj(Path.Combine(m_strDataFile, m_MSAcqInfFileName), 1, 0);//only extract the 1st object
                    m_MSAcqInf = (DOPObject.Obj)MSAcqInf.ExtractObj(1);//only extract the 1st object
                    MSAcqInf = null;
                }
                if (File.Exists(Path.Combine(m_strDataFile, m_MSDIAGFileName)))
                {
                    MSDIAG = (DOPObject.Reg)new DOPObject.Reg(REGISTRYSTRING);
                    MSDIAG.LoadObj(Path.Combine(m_strDataFile, m_MSDIAGFileName), 1, 0);
                    m_MSDIAG = (DOPObject.Obj)MSDIAG.ExtractObj(1);
                    MSDIAG = null;
                }
                if (File.Exists(Path.Combine(m_strDataFile, m_LCDIAGFileName)))
                {
                    // The lcdiag register is kept in a field rather than a temporary so that all
                    // of its objects can be enumerated later through NumObjs and obj(i).
                    m_RegLCDIAG = (DOPObject.Reg)(new DOPObject.Reg(REGISTRYSTRING));
                    m_RegLCDIAG.LoadObj(Path.Combine(m_strDataFile, m_LCDIAGFileName), 1, 0);//only extract the 1st object
                    m_LCDIAG = (DOPObject.Obj)m_RegLCDIAG.ExtractObj(1);//only extract the 1st object
                }
            }
            catch(Exception exception)
            {
                // A single try covers all four loads, so an exception while loading one file skips
                // every file after it, while the files already loaded stay available.
                Trace.WriteLine("Error occured during loading reg files: Message - " + exception.Message);
            }

        }

        /// <summary>
        /// To retrieve the acquisition result contents from ChemStation  
        /// </summary>
        /// <param name="contents"></param>
        /// <param name="toUniversalTime"></param>
        /// <returns></returns>
        public bool PopulateContentsXML(ref Contents contents, ref DateTime toUniversalTime)
        {
            // Returns false when acqres.reg was not loaded or reading failed, and true otherwise,
            // even if neither field exists.
            try
            {
                object objValue;
                // Without the acqres object nothing is written to contents and toUniversalTime is
                // left unchanged.
                if(m_AcqRes != null)
                {
                    //retrieve the Namedd Value Pair respectively
                    if(m_AcqRes.ndr(FIELD_INSTNAME).Exists)
                    {
                        // The instrument name is copied only when the named value exists;
                        // otherwise contents keeps whatever name it already had.
                        objValue = (object)m_AcqRes.ndr(FIELD_INSTNAME).Value;
                        contents.InstrumentName = objValue.ToString();
                    }

                    if(m_AcqRes.ndr(FIELD_INJTIME).Exists)
                    {
                        objValue = (object)m_AcqRes.ndr(FIELD_INJTIME).Value;
                        // AcqInjTime holds whole seconds counted from this epoch. For example
                        // "86400" parses to 86400 and gives one day after the epoch; a non-numeric
                        // string makes long.Parse throw into the catch.
                        DateTime time = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                        // The parse uses the invariant culture, so the result does not depend on
                        // the machine's locale; no time-zone conversion is applied to the result.
                        time = time.AddSeconds((double)long.Parse(objValue.ToString(), CultureInfo.InvariantCulture));

                        DateTime timeUniversalTime = time;
                        // The caller's toUniversalTime is written only on this path; when
                        // AcqInjTime is absent it keeps its incoming value.
                        toUniversalTime = timeUniversalTime;
                        contents.AcquiredTime = timeUniversalTime;
                    }
                    else
                    {
                        // A missing injection time is stored as tick zero rather than being left
                        // unset.
                        contents.AcquiredTime = new DateTime(0);
                    }
                    // Reaching this line means the object was loaded, whether or not either field
                    // was present.
                    return true;              
                }
                else
                {
                    return false;
                }
            }
            catch(Exception ex)
            {
                // A parse failure can arrive after InstrumentName was already set, so contents may
                // be partly updated when false is returned.
                Trace.WriteLine("Error occured during reading acquisition information from acqres.reg: Message - " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Fills sample from the LC devices' injection volume and from the msacqinf AcqStrings
        /// table; returns false when msacqinf is missing, has no AcqStrings table, or reading
        /// throws.
        /// </summary>
        public bool PopulateSampleInformation(ref Sample sample)
        {
            // Only the AcqStrings branch can reach the final return, so this initial value never
            // decides the result by itself.
            bool retVal = true;

            // For debugging, dump DOP Object contents to a file
            if (GCMSTranslator.Properties.Settings.Default.DOPDump)
            {
                // The dump sits outside the try, so an I/O failure while creating or writing the
                // file propagates to the caller. The writer overwrites any earlier dump in the
                // data folder.
                using (StreamWriter sw = new StreamWriter(Path.Combine(m_strDataFile, "DOPDebugDump.txt")))
                {
                    // LC Actuals are in many LCDIAG objects
                    if (m_RegLCDIAG != null)
                    {
                        // Get the device information
                        for (Int32 i32DeviceOrdinal = 1; i32DeviceOrdinal <= m_RegLCDIAG.NumObjs; i32DeviceOrdinal++)
                        {
                            // Objects inside the register are numbered from 1 up to and including
                            // NumObjs.
                            DOPObject.Obj objLCDIAG = m_RegLCDIAG.obj(i32DeviceOrdinal);

                            DumpDOP(sw, objLCDIAG, i32DeviceOrdinal, "LCDIAG");
                        }
                    }
                        // MS Actuals are in one MSDIAG object only
                    DumpDOP(sw, this.m_AcqRes, 1, "ACQRES");
                    // DumpDOP returns early for null objects, so files that were not loaded are
                    // simply left out of the dump.
                    DumpDOP(sw, this.m_MSDIAG, 1, "MSDIAG");
                    // The dump order is the lcdiag objects, then acqres, then msdiag, then
                    // msacqinf.
                    DumpDOP(sw, this.m_MSAcqInf, 1, "MSACQINF");
                 }
           }

            // Any exception below is logged and turned into false, and the sample keeps whatever
            // fields were already assigned.
            try
            {
                // Retrieve the injection volume
                if (m_RegLCDIAG != null)
                {
                    // Get the device information
                    for (Int32 i32DeviceOrdinal = 1; i32DeviceOrdinal <= m_RegLCDIAG.NumObjs; i32DeviceOrdinal++)
                    {
                        // Every LC device object is checked, because it is not known in advance
                        // which device records the injection volume.
                        DOPObject.Obj objLCDIAG = m_RegLCDIAG.obj(i32DeviceOrdinal);
 
                        // A device's ActInjVolume is taken only while sample.InjectionVolume is
                        // still 0, so the first nonzero value wins. If a device reports 0, a later
                        // device can still supply a value, and a volume the caller already set is
                        // never replaced.
                        if (objLCDIAG.ndr("ActInjVolume").Exists &&
                                (0 == sample.InjectionVolume))
                            sample.InjectionVolume = Convert.ToDouble(
                            (object)m_RegLCDIAG.obj(i32DeviceOrdinal).ndr("ActInjVolume").Value, CultureInfo.InvariantCulture);
                    }
                }

                // A missing msacqinf object ends the call with false, but any injection volume set
                // above is kept.
                if(m_MSAcqInf != null)
                {
                    // The table must exist; otherwise the method returns false and the string
                    // fields stay as the caller passed them.
                    if(m_MSAcqInf.tab(FIELD_ACQSTRINGS).Exists)
                    {
                        // Rows are 1-based; row 3 is never read.
                        DOPObject.Tab acqStringsTab = m_MSAcqInf.tab(FIELD_ACQSTRINGS);

                        //Get the UserName
                        object objValue = (object)acqStringsTab[1, MSACQINFO_SIGNALS_COL_VAR];
                        // UserName is always overwritten from row 1, while the later rows fill
                        // only fields that are still null or empty.
                        sample.UserName = objValue.ToString();

                        //Get the FullMethodPathName
                        objValue = acqStringsTab[2, MSACQINFO_SIGNALS_COL_VAR];
                        //if acqRes failed to give us this, we add it
                        if (string.IsNullOrEmpty(sample.AcqMethodNamePath))
                            sample.AcqMethodNamePath = objValue.ToString();

                        //Get the Comments
                        objValue = acqStringsTab[4, MSACQINFO_SIGNALS_COL_VAR];
                        if (string.IsNullOrEmpty(sample.Comments))
                            sample.Comments = objValue.ToString();

                        //Get Sample Name
                        objValue = acqStringsTab[5, MSACQINFO_SIGNALS_COL_VAR];
                        if(string.IsNullOrEmpty(sample.SampleName))
                            sample.SampleName = objValue.ToString();

                        // Success requires only that the AcqStrings table was present and read;
                        // the injection volume may still be 0.
                        retVal = true;
                    }
                    else
                    {
                        // AcqStrings missing from an otherwise loaded msacqinf also yields false.
                        return false;
                    }
                }
                else
                {
                    return false;
                }

                // Reached only from the AcqStrings branch, where retVal has just been set to true.
                return retVal;
            }
            catch(Exception ex)
            {
                // Missing rows or columns in AcqStrings, or a non-numeric ActInjVolume, land here.
                Trace.WriteLine("Error occured during reading device information: Message - " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes every named value of one DOP object, followed by the cells of its AcqStrings
        /// table, to the debug writer; a null object writes nothing.
        /// </summary>
        private void DumpDOP(StreamWriter sw, DOPObject.Obj objDOP, int i32DOPObjectOrdinal, string strDOPObjectName)
        {
            if (objDOP == null)
            {
                return;
            }

            // First name-value pairs
            foreach (DOPObject.Ndr Ndr in objDOP)
            {
                // Names and values are written as found, and each value is formatted through its
                // ToString.
                string strNDRName = Ndr.Name;
                object valueNDR = Ndr.Value;
                WriteDOPObject(sw, strDOPObjectName, i32DOPObjectOrdinal, strNDRName, valueNDR);
            }

            // And then tables
            string name = FIELD_ACQSTRINGS;
            // Only the AcqStrings table is dumped; any other tables in the object are not written.
            DOPObject.Tab tabAcqStrings = objDOP.tab(name);
            if (tabAcqStrings != null)
            {
                // Cells are written row by row, with both rows and columns counted from 1 up to
                // and including Rows and Cols.
                for (int row = 1; row <= tabAcqStrings.Rows; row++)
                {
                    for (int column = 1; column <= tabAcqStrings.Cols; column++)
                    {
                        // Get the value of the field instances of concern
                        object value = tabAcqStrings[row, column];
                        // And then dump the value
                        WriteDOPTable(sw, name, row, column, value);
                    }
                }

            }
        }


        /// <summary>
        /// Writes a single line per cell in the form Table: name[row,col] is value.
        /// </summary>
        private void WriteDOPTable(StreamWriter sw, string strTableName,
                int ii, int jj, object tableCell)
        {
            sw.WriteLine("Table: {0}[{1},{2}] is {3}",
                strTableName,
                ii, jj, tableCell);
        }

        /// <summary>
        /// Writes a single line per named value, with the register label, the object ordinal and
        /// the value's name and content.
        /// </summary>
        private void WriteDOPObject(StreamWriter sw,
            string strRegisterName,
            Int32 i32ObjNumInRegister,
            string ndrName,
            object ndrValue
        )
        {
            sw.WriteLine(string.Format("Register {0}, Object #{1}, NDR Name: {2}, NDR Value: {3}", 
                strRegisterName, 
                i32ObjNumInRegister, 
                ndrName,
                ndrValue
                ));
        }

        /// <summary>
        /// To populate the device information
        /// </summary>
        /// <param name="instrumentType"></param>
        /// <param name="deviceList"></param>
        /// <returns></returns>
        public bool PopulateDeviceInformation(ref XmlDocument instrumentType, ref List<Device> deviceList)
        {
            // Adds one Device per recognised ModuleInfo row in acqres.reg to deviceList, and
            // resolves part numbers first against instrumentType, then with the lookup that has no
            // XML document.
            DOPObject.Tab tab = null;
            
            try
            {
                if(m_AcqRes != null)
                {
                    // A missing ModuleInfo table is not an error: the list is left unchanged and
                    // true is returned.
                    if(m_AcqRes.tab("ModuleInfo").Exists)
                    {
                        tab = m_AcqRes.tab("ModuleInfo");

                        // ModuleInfo rows are 1-based and inclusive of Rows.
                        for (int Index = 1; Index <= tab.Rows; Index++)
                        {
                            string deviceName = string.Empty;
                            DeviceType deviceType = DeviceType.NoIdea;
                            StoredDataType storedDataType = StoredDataType.NoIdea;
                            // A fresh Device per row; it is only added when its part number
                            // resolves to a known type.
                            Device device = new Device();

                            // for new style part numbers, look up the model number
                            try
                            {
                                // A new-style part number is resolved through the instrument-type
                                // document; any exception from this lookup triggers the old-style
                                // lookup below.
                                CTranslateUtilities.GetDeviceNameDeviceTypeAndStoredDataType(ref instrumentType, ((object)tab[Index, "PartNumber"]).ToString(),
                                        out deviceName, out deviceType, out storedDataType);
                            }
                            catch
                            {
                                // If not found, try the "old style" part number
                                try
                                {
                                    // If the old-style lookup also throws, deviceType stays NoIdea
                                    // and the row is silently skipped.
                                    CTranslateUtilities.GetDeviceNameDeviceTypeAndStoredDataType(((object)tab[Index, "PartNumber"]).ToString(),
                                                                                                             out deviceName, out deviceType, out storedDataType);
                                }
                                catch
                                {
                                }                                
                            }


                            // we are only interested in *recognized* Chemstation device types
                            if (DeviceType.NoIdea != deviceType)
                            {
                                device.DeviceName = deviceName; 
                                device.DeviceType = deviceType;
                                device.ModelName = ((object)tab[Index, "PartNumber"]).ToString();
                                // The ordinal begins at 1 and rises once for each device already
                                // in the list with the same part number, compared ignoring case.
                                // This count includes devices the caller put in the list before
                                // the call. For example, three rows with the same part number get
                                // ordinals 1, 2 and 3.
                                device.OrdinalNumber = 1;

                                foreach (Device foundDevice in deviceList)
                                {
                                    // find how many of this instrument part number we already have
                                    if (String.Compare(device.ModelName, foundDevice.ModelName, true, CultureInfo.InvariantCulture) == 0)
                                        device.OrdinalNumber++;
                                }

                                // The column name is matched as written, with a lowercase s; a
                                // missing column throws into the outer catch.
                                device.SerialNumber = ((object)tab[Index, "serialNumber"]).ToString();
                                device.StoredDataType = storedDataType;
                            
                                // Adding at once lets the next rows count this device when they
                                // compute their own ordinals.
                                deviceList.Add(device);                       
                            }
                        } 
                    }

                    tab = null;
                    // True means acqres was loaded and the table, if present, was walked without
                    // an exception.
                    return true;
                }
                else
                {
                    // No acqres object means nothing was read and the list is not touched.
                    return false;
                }
            }
            catch(Exception ex)
            {
                // Devices added before the failing row remain in deviceList even though false is
                // returned.
                tab = null;
                Trace.WriteLine("Error occured during reading device information: Message - " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// To populate the device information
        /// </summary>
        /// <param name="deviceList"></param>
        /// <returns></returns>
        public bool PopulateDeviceInformation(ref List<Device> deviceList)
        {
            // Same walk as the overload above, but each part number is resolved only with the
            // lookup that needs no instrument-type document.
            DOPObject.Tab tab = null;

            try
            {
                if (m_AcqRes != null)
                {
                    if (m_AcqRes.tab("ModuleInfo").Exists)
                    {
                        tab = m_AcqRes.tab("ModuleInfo");

                        for (int Index = 1; Index <= tab.Rows; Index++)
                        {
                            string deviceName = string.Empty;
                            DeviceType deviceType = DeviceType.NoIdea;
                            StoredDataType storedDataType = StoredDataType.NoIdea;
                            Device device = new Device();

                            try
                            {
                                // A failed lookup is swallowed, which leaves deviceType as NoIdea
                                // so the row is skipped.
                                CTranslateUtilities.GetDeviceNameDeviceTypeAndStoredDataType(((object)tab[Index, "PartNumber"]).ToString(),
                                        out deviceName, out deviceType, out storedDataType);
                            }
                            catch
                            {
                            }


                            // we are only interested in *recognized* Chemstation device types
                            if (DeviceType.NoIdea != deviceType)
                            {
                                device.DeviceName = deviceName; 
                                device.DeviceType = deviceType;
                                device.ModelName = ((object)tab[Index, "PartNumber"]).ToString();
                                // Ordinal counting matches the other overload: 1 plus the number
                                // of same part numbers already listed, ignoring case.
                                device.OrdinalNumber = 1;

                                foreach (Device foundDevice in deviceList)
                                {
                                    // find how many of this instrument part number we already have
                                    if (String.Compare(device.ModelName, foundDevice.ModelName, true, CultureInfo.InvariantCulture) == 0)
                                        device.OrdinalNumber++;
                                }

                                // A row missing the serialNumber column throws into the outer
                                // catch, keeping the devices added so far.
                                device.SerialNumber = ((object)tab[Index, "serialNumber"]).ToString();
                                device.StoredDataType = storedDataType;

                                // Added before the next row is read, so later rows with the same
                                // part number count it.
                                deviceList.Add(device);
                            }
                        }
                    }

                    tab = null;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                tab = null;
                Trace.WriteLine("Error occured during reading device information: Message - " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Reading actuals
        /// </summary>
        /// <returns></returns>
        public List<MSActualDef> ReadActuals()
        {
            // Running counter giving each produced actual a 1-based ID in the order its row is
            // found.
            int actualID = 0;
            MSActualDef actual;
            List<MSActualDef> actualsList = new List<MSActualDef>();

            try
            {
                // The result distinguishes three cases: null when msacqinf was not loaded or
                // reading failed, an empty list when no row matches, and one entry per matching
                // row otherwise.
                if (m_MSAcqInf != null)
                {
                        //Read MS actuals
                        DOPObject.Tab tab = null;
                        //reading Spray Chamer infomation
                        if (m_MSAcqInf.tab("SprayChamber").Exists)
                        {
                            // Only the SprayChamber table of msacqinf is searched for actual
                            // definitions.
                            tab = m_MSAcqInf.tab("SprayChamber");
                            int i = 0;
                            if(tab != null)
                            {
                                i = 1;
                            
                                for(; i <= tab.Rows; i++)
                                {
                                    // Column 1 of each row is upper-cased with the invariant
                                    // culture and searched for DRYINGGAS, so any casing and any
                                    // surrounding text match. Each matching row adds an identical
                                    // Drying Gas definition except for its ID; two matching rows
                                    // give IDs 1 and 2.
                                    if(((object)tab[i, 1]).ToString().ToUpper(CultureInfo.InvariantCulture).Contains("DRYINGGAS"))
                                    {
                                        actual = new MSActualDef();
                                        actualID++;

                                        actual.ActualId = actualID;
                                        // The definition describes a numeric double shown with two
                                        // total digits in l/min, listed under the Source category.
                                        actual.ActualType = ActualType.Numeric;
                                        actual.Category = "Source";
                                        actual.DataType = DataFileValueDataType.Double;
                                        actual.DisplayDigits = 2;
                                        actual.DisplayEffects = DisplayEffectType.None;
                                        actual.DisplayFormat = (int)DisplayPrecisionType.TotalDigits;
                                        actual.DisplayName = "Drying Gas";
                                        actual.Unit = "l/min";                                        
                           
                                        if (actualsList != null)
                                        {
                                            actualsList.Add(actual);
                                        }
                                    }
                                }
                            }
                        }

                        // Returned even when SprayChamber is absent, in which case the list is
                        // empty.
                        return actualsList;
                }
                else
                {
                    //msacqinf.reg does not exist
                    Trace.WriteLine("Actual related file is missing");
                    // Callers must check for null separately from an empty list.
                    return null;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Error occured during reading acquisition information from acqres.reg: Message - " + ex.Message);
                // The log text names acqres.reg even though this method reads msacqinf.reg.
                return null;
            }
        }

        /// <summary>
        /// Reading the fragmentor voltage of each MS signal by signalID
        /// </summary>
        /// <param name="signalID"></param>
        /// <param name="scanType"></param>
        /// <param name="bDynamicFrag"></param>
        /// <returns></returns>
        public double GetFragmentorVoltageOFMSSignal(int signalID, RegFileReader.SpectralRecordType scanType, out bool bDynamicFrag)
        {
            // Result is 0 when the file or table is missing, the parsed number when the cell is
            // numeric, 0 with bDynamicFrag true for "variable", and -1 for any other text.
            double fragVolt = 0;
            bDynamicFrag = false;
            // A local register is loaded on each call instead of reusing m_MSAcqInf, so every call
            // reads msacqinf.reg from disk again.
            DOPObject.Reg m_Reg = (DOPObject.Reg)new DOPObject.Reg(REGISTRYSTRING);

            if (string.IsNullOrEmpty(m_strDataFile))
            {
                throw new ArgumentException("Source data file name can not be NULL or Empty");
            }

            //load msacqinfo.reg             
            string msacqinfo = Path.Combine(m_strDataFile, m_MSAcqInfFileName);
            // A missing msacqinf.reg returns 0 with bDynamicFrag false, which is the same result
            // as a missing table.
            if (File.Exists(msacqinfo))
            {
                // Loaded the same way as in LoadDataFile, and only the first object is read below.
                m_Reg.LoadObj(msacqinfo, 1, 0);

                // Invalid signal IDs or unsupported scan types throw ArgumentException from here,
                // uncaught, to the caller.
                string tname = GetFragVoltageTableName(signalID, scanType);
                if (string.IsNullOrEmpty(tname))
                {
                    throw new InvalidOperationException("Read fragmentor voltage Error: Chemstation table name can not be empty or NULL");
                }

                DOPObject.Tab tab = null;
                // A missing table for this signal is not an error; fragVolt stays 0.
                if (m_Reg.obj(1).tab(tname).Exists)
                {
                    tab = m_Reg.obj(1).tab(tname);
                    
                    //No matter what scan data type it is, the only thing we need is the fragmentor voltage in double type. ;-)
                    try
                    {
                        // Only row 1 of the Fragmentor column is read, whatever the number of rows
                        // in the table.
                        string strFrag = ((object)tab[1, FRAGMENTOR_COL_NAME]).ToString();
                        try
                        {
                            // A numeric string such as "135" becomes 135.0; a parse failure falls
                            // to the text checks below.
                            fragVolt = Convert.ToDouble(strFrag, CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            // "variable" is compared ignoring case, so "Variable" also marks a
                            // dynamic fragmentor.
                            if (strFrag.ToLower(CultureInfo.InvariantCulture).Equals("variable"))
                            {
                                //dynamic fragmentor voltage : Set the default value to zero.
                                fragVolt = 0;
                                // A caller cannot tell dynamic from missing by the value 0 alone;
                                // bDynamicFrag is the flag that separates them.
                                bDynamicFrag = true;
                            }
                            else
                            {
                                // Any other non-numeric text, including an empty cell, gives -1.
                                fragVolt = -1;  //in csd instrument is spectrometer and does not contain fragmentor voltage, return -1
                            }
                        }
                    }
                    catch
                    {
                        // Errors reading the cell, such as a missing Fragmentor column, are passed
                        // on unchanged to the caller.
                        throw;
                    }
                    tab = null;
                }
            }
            // Also reached when the file or table was missing, with fragVolt still 0.
            return fragVolt;
        }

        #endregion


        /// <summary>
        /// Retrieve the *true* name of the specified MS signal's fragmentor voltage table by signal ID within CS MS aquisition info
        /// </summary>
        /// <param name="signalID"></param>
        /// <param name="scanType"></param>
        /// <returns></returns>
        private string GetFragVoltageTableName(int signalID, RegFileReader.SpectralRecordType scanType)
        {
            // Builds the msacqinf table name for a signal: signal 1 uses the bare base name, while
            // signals 2 to 4 append the number.
            string name = string.Empty;
            // Checked first, so an out-of-range ID throws even for a supported scan type.
            if (signalID < 1 || signalID > TOTALNOOF_CS_MSSIGNALS)
            {
                throw new ArgumentException("Invalid signal ID: " + signalID);
            }

            switch (scanType)
            {
                case RegFileReader.SpectralRecordType.NormalScanSpectrum:
                case RegFileReader.SpectralRecordType.ProfileScanSpectrum:
                    // Normal and profile scans share the ScanValues tables; for example signal 1
                    // gives ScanValues and signal 3 gives ScanValues3.
                    if (signalID == 1)
                    {
                        name = "ScanValues";
                    }
                    else
                    {
                        // The invariant culture keeps the appended digit plain regardless of
                        // locale.
                        name = new StringBuilder("ScanValues").Append(signalID.ToString(CultureInfo.InvariantCulture)).ToString();
                    }
                    break;
                // SIM signals use SIMValues tables instead; signal 2 gives SIMValues2.
                case RegFileReader.SpectralRecordType.SIMspectrum:
                    if (signalID == 1)
                    {
                        name = "SIMValues";
                    }
                    else
                    {
                        name = new StringBuilder("SIMValues").Append(signalID.ToString(CultureInfo.InvariantCulture)).ToString();
                    }
                    break;
                // TotalIon, Capture, Rawscan, SimRamp and both SIMPlusScan members all end here.
                default:
                    throw new ArgumentException("Unsupported scan type: " + scanType);
            }

            return name;

        }

        /// <summary>
        /// Maps a Chemstation ionization mode string to the ionization mode
        /// </summary>
        /// <param name="csIonModeString"></param>
        /// <returns></returns>
        private IonizationMode GetArcherIonMode(string csIonModeString)
        {
            // Undefined is returned only for "Not Used", because every other unmatched string
            // throws.
            IonizationMode ionMode = IonizationMode.Undefined;

            // Null or empty strings are rejected before the switch, so they never reach the
            // default case.
            if (string.IsNullOrEmpty(csIonModeString))
            {
                throw new ArgumentException("Chemstation Ionization mode string can not be null or Empty");
            }

            // Matching is exact and case-sensitive. Several ChemStation strings share one mode:
            // ES-API and MM-ES both give ESI, while APCI and MM-APCI both give APCI.
            switch (csIonModeString)
            {
                case "EI":
                    ionMode = IonizationMode.EI;
                    break;
                case "CI":
                    ionMode = IonizationMode.CI;
                    break;
                case "ES-API":
                    ionMode = IonizationMode.ESI;
                    break;
                case "APCI":
                    ionMode = IonizationMode.APCI;
                    break;
                case "APPI":
                    ionMode = IonizationMode.APPI;
                    break;
                case "MM-ES":
                    ionMode = IonizationMode.ESI;
                    break;
                case "MM-APCI":
                    ionMode = IonizationMode.APCI;
                    break;
                case "NanoSpray":
                    ionMode = IonizationMode.NanoSpray;
                    break;
                case "MM-ES+APCI":
                    ionMode = IonizationMode.MUX;
                    break;
                case "AJS-ES":
                    ionMode = IonizationMode.ESIMultiSpray;
                    break;
                case "ChipCube":
                    ionMode = IonizationMode.ChipCube;
                    break;
                case "Not Used":
                    break;
                default:
                    throw new ArgumentException("Unsupported ionization mode: " + csIonModeString);
            }

            return ionMode;
        }

        /// <summary>
        /// Maps a Chemstation polarity string to the ion polarity
        /// </summary>
        /// <param name="polarityString"></param>
        /// <returns></returns>
        private IonPolarity GetSignalPolarity(string polarityString)
        {
            // Positive is also the result for "Not Used", since that case leaves the initial value
            // unchanged.
            IonPolarity signalPolarity = IonPolarity.Positive;

            // Matching is exact and case-sensitive; a null string matches no case and throws from
            // the default branch.
            switch (polarityString)
            {
                case "Negative":
                    signalPolarity = IonPolarity.Negative;
                    break;
                case "Positive":
                    signalPolarity = IonPolarity.Positive;
                    break;
                case "Not Used":
                    break;
                default:
                    throw new ArgumentException("Unsupported ion polarity: " + polarityString);
            }

            return signalPolarity;
        }

        /// <summary>
        /// Finds the device type for a device type string
        /// </summary>
        /// <param name="devType"></param>
        /// <param name="deviceList"></param>
        /// <param name="ordinalNumber"></param>
        /// <returns></returns>
        private DeviceType GetDeviceType(string devType, List<Device> deviceList, out int ordinalNumber)
        {
            // -1 with NoIdea is the result when no device in the list matches the prefix.
            ordinalNumber = -1;
            DeviceType deviceType = DeviceType.NoIdea;

            if(string.IsNullOrEmpty(devType))
            {
                throw new ArgumentException("Device type can not be null or Empty");
            }

            //cut out the number at the end
            StringBuilder devNameBuilder = new StringBuilder();
            string prefix = null;
            // Characters are copied up to the first decimal digit; for example "GC2" gives the
            // prefix "GC", and "GC12" also gives "GC".
            foreach (char token in devType.ToCharArray())
            {
                int tokenInt = Convert.ToInt32(token);
                // These are the character codes of the ASCII digits 0 to 9.
                if (tokenInt >= 0x30 && tokenInt <= 0x39)
                {
                    break;
                }

                devNameBuilder.Append(token);
            }
            prefix = devNameBuilder.ToString();
            if (string.IsNullOrEmpty(prefix))
            {
                // A string that starts with a digit, such as "2GC", leaves the prefix empty and is
                // rejected.
                throw new ArgumentException("Invalid device type string");
            }

            //only when we find the corresponding i.e. GC at 2) can xx)xx make any sense
            int i = 0;
            //assume we have no idea whatsoever what it is
            string foundDeviceName = prefix;

            // Walks the devices in list order, numbering those whose model matches the prefix. For
            // "GC2" with list [LC, GC-A, GC-B], LC gives "GC", which does not match; GC-A gives
            // "GC1", no match; GC-B gives "GC2", which matches and stops with GC-B's type and
            // ordinal. Without an exact match the last matching device's values are returned.
            foreach (Device device in deviceList)
            {
                //assume we have no idea whatsoever what it is
                foundDeviceName = prefix;
                DeviceType csType;
                if (CTranslateUtilities.GetSpecifiedDeviceFromModelNumber(device.ModelName, prefix, out csType))
                {
                    i++;
                    foundDeviceName += i.ToString(CultureInfo.InvariantCulture);

                    deviceType = csType;       
                    // The ordinal comes from the device list as built by
                    // PopulateDeviceInformation, not from the counter i.
                    ordinalNumber = device.OrdinalNumber;
                }

                if (foundDeviceName == devType)
                {
                    break;
                }
            }


            return deviceType;

        }

        /// <summary>
        /// Finds the device type for a device type string
        /// </summary>
        /// <param name="instrumentType"></param>
        /// <param name="devType"></param>
        /// <param name="deviceList"></param>
        /// <param name="ordinalNumber"></param>
        /// <returns></returns>
        private DeviceType GetDeviceType(ref XmlDocument instrumentType, string devType, List<Device> deviceList, out int ordinalNumber)
        {
            // Same prefix-and-count search as the overload above; only the model lookup differs,
            // because it consults the instrument-type document.
            ordinalNumber = -1;
            DeviceType deviceType = DeviceType.NoIdea;

            if (string.IsNullOrEmpty(devType))
            {
                throw new ArgumentException("Device type can not be null or Empty");
            }

            //cut out the number at the end
            StringBuilder devNameBuilder = new StringBuilder();
            string prefix = null;
            // Stops at the first decimal digit, so "MS3" gives the prefix "MS".
            foreach (char token in devType.ToCharArray())
            {
                int tokenInt = Convert.ToInt32(token);
                if (tokenInt >= 0x30 && tokenInt <= 0x39)
                {
                    break;
                }

                devNameBuilder.Append(token);
            }
            prefix = devNameBuilder.ToString();
            if (string.IsNullOrEmpty(prefix))
            {
                // A leading digit leaves the prefix empty and throws.
                throw new ArgumentException("Invalid device type string");
            }

            //only when we find the corresponding i.e. GC at 2) can xx)xx make any sense
            int i = 0;
            //assume we have no idea whatsoever what it is
            string foundDeviceName = prefix;

            // The counter i numbers only the matching devices, and the walk stops when prefix plus
            // that count equals devType exactly.
            foreach (Device device in deviceList)
            {
                //assume we have no idea whatsoever what it is
                foundDeviceName = prefix;
                DeviceType csType;
                if (CTranslateUtilities.GetSpecifiedDeviceFromModelNumber(ref instrumentType, device.ModelName, prefix, out csType))
                {
                    i++;
                    foundDeviceName += i.ToString(CultureInfo.InvariantCulture);

                    deviceType = csType;
                    // If no exact name match occurs, the values from the last matching device are
                    // kept.
                    ordinalNumber = device.OrdinalNumber;
                }

                if (foundDeviceName == devType)
                {
                    break;
                }
            }


            return deviceType;

        }
    }
      
    #endregion
}
