/*
 * Holds string constants for folder names, file names, file extensions, paper sizes and registry
 * locations used across the mass spectrometry code, so every caller shares one spelling of each
 * name. The class has only const fields and a private constructor, so it is never instantiated and
 * callers read values as SharedMSStrings.Name. Because the fields are const, each value is copied
 * into every assembly compiled against it, so changing one also means rebuilding those callers.
 */
using Agilent.MassSpectrometry;

namespace Agilent.MassSpectrometry
{
    // A sealed class containing constant strings that are used globally in MassSpec - not fitting in any other category.
    public sealed class SharedMSStrings
    {
        #region Constants

        #region Name for Directories
        /// <summary>
        /// Each value is a single folder name with no separators, so a caller joins it onto a
        /// parent path, for example with Path.Combine.
        /// </summary>
        public const string AcqData_Dir = "AcqData";
        public const string Result_Dir = "Results";
        public const string Reprocessing_Dir = "Reprocessing";
        /// <summary>
        /// Old naming convention for acquisition method directory
        /// </summary>
        public const string MethodAcq_Dir = "MethodAcq";
        public const string MethodDA_Dir = "MethodDA";
        /// <summary>
        /// AcqMethod and DaMethod reverse the word order of MethodAcq and MethodDA above; note that
        /// the value DaMethod has a lowercase a even though the constant name reads DAMethod.
        /// </summary>
        public const string AcqMethod_Dir = "AcqMethod";
        public const string DAMethod_Dir = "DaMethod";
        #endregion

        #region File names used in AcqData Directory

        /// <summary>
        /// Several names come in pairs whose constant names mark one as the data file and one as
        /// its schema, sharing a stem, for example MSScan.bin with MSScan.xsd and MSTS.xml with
        /// MSTS.xsd.
        /// </summary>
        public const string MSScan_BinaryFileName = "MSScan.bin";
        public const string MSScan_SchemaFileName = "MSScan.xsd";
        public const string MSProfile_DataFileName = "MSProfile.bin";
        public const string MSPeak_DataFileName = "MSPeak.bin";
        public const string MSCalibration_FileName = "MSMassCal.bin";
        public const string DefaultCalib_FileName = "DefaultMassCal.xml";
        public const string DefaultCalib_SchemaFileName = "DefaultMassCal.xsd";
        public const string UserCalBin_FileName = "MSUserCal.bin";
        public const string UserCalIndex_FileName = "MSUserCalIndex.bin";
        public const string MSTimeSegments_FileName = "MSTS.xml";
        public const string MSTimeSegments_SchemaFileName = "MSTS.xsd";
        public const string MSActualsDefinition_SchemaFileName = "MSActualDefs.xsd";
        public const string MSActualsDefinition_FileName = "MSActualDefs.xml";
        public const string MSPeriodicActuals_FileName = "MSPeriodicActuals.bin";
        public const string MSScanActuals_FileName = "MSScanActuals.bin";
        public const string MethodParamDefinition_SchemaFileName = "MethodParamDef.xsd";
        public const string MethodParamDefinition_FileName = "MethodParamDef.xml";
        public const string MethodParamChange_FileName = "MethodParamChange.bin";
        public const string Devices_SchemaFileName = "Devices.xsd";
        public const string Devices_FileName = "Devices.xml";
        public const string MSScan_XSpecific_SchemaFileName = "MSScan_XSpecific.xsd";
        public const string MSScan_XSpecific_FileName = "MSScan_XSpecific.bin";
        public const string MSTS_XSpecific_SchemaFileName = "MSTS_XSpecific.xsd";
        public const string MSTS_XSpecific_FileName = "MSTS_XSpecific.xml";
        public const string ImsFrame_BinaryFileName = "IMSFrame.bin";
        public const string ImsFrame_SchemaFileName = "IMSFrame.xsd";
         public const string ImsFrameMeth_FileName = "IMSFrameMeth.xml";
        public const string ImsDefaultCal_FileName = "DefaultImsCal.xml";
        public const string ImsOverrideCal_FileName = "OverrideImsCal.xml";
        // for backward compatibility to read acquisition VB file
        public const string Method_LogName = "Method.log";
        /// <summary>
        /// These are bare file names with no folder part; the caller decides which directory to
        /// look in.
        /// </summary>
        public const string Worklist_FileName = "Worklist.xml";
        public const string Contents_SchemaFileName = "Contents.xsd";
        public const string Contents_FileName = "Contents.xml";
        public const string DeviceConfig_FileName = "device_config.xml";
        /// <summary>
        /// The schema and the default mass list share the qtof calibration mass list stem; the
        /// install subfolder for them is QTOF_MassLists_InstallLocation below.
        /// </summary>
        public const string Calibration_Masslist_SchemaFileName = "qtof_calibration_mass_list.xsd";
        public const string QTOF_Default_Calibration_Masslist_FileName = "qtof_default_calibration_mass_list.xml";
        #endregion

        #region BackGround or Explore Directory under HomeDir
        /// <summary>
        /// Folder names under the user home directory; like the directory names above, each is a
        /// single path segment.
        /// </summary>
        public const string Qual_Dir = "Qual";
        public const string Bioconfirm_Dir = "Bioconfirm";
        public const string Quant_Dir = "Quant";
        public const string MetID_Dir = "MetID";
        public const string IMS_Browser_Dir = "ImsBrowser";
        public const string Profinder_dir = "Profinder";

        #endregion

        #region Letter and A4 Paper
        /// <summary>
        /// Paper size names are plain strings, so comparisons against them depend on exact spelling
        /// and case unless the caller compares case-insensitively.
        /// </summary>
        public const string Letter_Paper_Size = "Letter";
        public const string A4_Paper_Size = "A4";
        #endregion

        #region File extensions
        /// <summary>
        /// Each extension includes its leading dot, matching what Path.GetExtension returns, so the
        /// two can be compared directly.
        /// </summary>
        public const string ChromDirectory_FileExtn = ".cd";
        public const string Chromatogram_FileExtn = ".cg";
        public const string SpecDirectory_FileExtn = ".sd";
        public const string Spectrum_FileExtn = ".sp";
        public const string MetlinDB_FileExtn = ".mtl";
        public const string Pcdl_FileExtn = ".cdb";
        #endregion
        
        #region Registry Keys and paths

        // Path of key containing user data dir path
        public const string CustomerHome_RegKeyName = "CustomerHome";
        // Path of key "Agilent\\MassHunter" in hklm hive
        public const string CustomerHome_Location = "SOFTWARE\\Agilent\\MassHunter";
        // Path of key "Wow6432Node\\Agilent\\MassHunter" in hklm hive
        public const string CustomerHome_Location_64 = "SOFTWARE\\Wow6432Node\\Agilent\\MassHunter";
        // Keyname for the MassHunter install home folder (bin) and qtof masslist folder
        public const string InstallHome_RegKeyName = "Home";
        /// <summary>
        /// The doubled backslashes are C# escapes in a non-verbatim string, so each pair becomes a
        /// single backslash separator in the registry key path.
        /// </summary>
        public const string InstallHome_Location = "SOFTWARE\\Agilent\\MassHunter\\Workstation";
        // Folder name for QTOF masslist
        public const string QTOF_MassLists_InstallLocation = "Tune\\QTOF\\MassLists";
        // Folder name for IMS frame and defaultcal
        public const string IMS_DefaultCal_InstallLocation = "Tune\\IMS";
        /// <summary>
        /// Report Templates and Report Output contain spaces, so any command line built from paths
        /// that use them needs quoting.
        /// </summary>
        public const string Acquisition_DirName = "Acquisition";
        public const string ReportTemplates_DirName = "Report Templates";

        public const string ReportOutput_DirName = "Report Output";
        public const string Methods_Dir = "Methods";
        #endregion


        #endregion Constants

        #region Private constructor
        /// <summary>
        /// A private constructor together with sealed stops both creating instances and
        /// subclassing, which leaves the class as a pure holder of constants.
        /// </summary>
        private SharedMSStrings() { }
        #endregion
    }

}
