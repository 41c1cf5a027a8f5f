using System;

namespace Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoySystemNames
{
    /*** DO NOT INCLUDE ANY OF THESE CONSTANTS IN OTHER CONSTANTS CLASSES.                        ***/
    /*** DO NOT ADD ANY CLASSES THAT ARE NOT CONSTANTS CLASSES TO THIS FILE.                      ***/
    /*** FURTHER, ORGANIZE THE ORDER OF CLASSES IN THIS FILE TO BE ALPHABETICAL.                  ***/
    /*** VIOLATION OF THESE RULES WILL RESULT IN EXTENSIVE RETYPING (AND RETESTING) FOR          ***/
    /*** MULTIPLE APPLICATIONS WHEN THEY ARE BEING BUILT OFF OF THIS COMPONENT.                   ***/

    /// <summary>
    /// Activity log related constants
    /// </summary>
    internal static class ActivityLogConstants
    {
        /// <summary>
        /// Key of the application title used in the activity log
        /// </summary>
        internal const string ApplicationTitleKey = @"ActivityLogApplicationTitle";
    }

    /// <summary>
    /// Date and time format strings
    /// </summary>
    internal static class DateTimeFormatStrings
    {
        /// <summary>
        /// Format of dates and times displayed in reports
        /// </summary>
        internal const string ReportDisplayDateFormatString = @"yyyy-MM-dd HH:mm:ssK";
    }

    //
    // Class: FileTypeIDs 
    //
    // FileTypeIDs static class is used to identify the supported methods and data types
    //  for the MassHunter LC/MS application. It exposes public constants.
    //  The fileSystemID string populated in the FileSystemInfo object associated with
    //  a single FileTypeEntry; likewise the fileFormatID string populated in the
    //  FileFormatInfo object associated with a single FileTypeEntry.
    //  This same set of FileTypeIDs is used universally for both.
    //
    //  DESIGN NOTES:
    //            The set of FileTypeIDs constants is application-specific.
    //  
    internal static class FileTypeIDs
    {
        // this list of constants must always be unique within the application
        // that uses a file(s)
        public const string Method               =   @"Method"; // DO NOT CHANGE THIS VALUE - the Core DLL sets a method type to this value
        /// <summary>
        /// Each value here must stay unique among FileTypeIDs, because one ID is used for both the
        /// file system entry and the file format entry.
        /// </summary>
        public const string QuantMethod          =   @"QuantMethod"; // not currently supported but included per the TallalorVoyFileTypeID documentation
        public const string QualMethod           =   @"QualMethod"; // not currently supported but included per the TallalorVoyFileTypeID documentation
        /// <summary>
        /// The constant is named Data but its value is "Datafile". Code that compares against the
        /// string must use "Datafile".
        /// </summary>
        public const string Data                 =   @"Datafile"; // historical reasons - use Datafile not Data
        public const string AllWorklists         =   @"AllWorklists"; // used by central Set filter for file save / load etc.
        public const string Worklist             =   @"Worklist"; // for cyvavik file saves
        public const string WorklistTemplate     =   @"WorklistTemplate"; // for cyvavik file saves
        public const string Study                =   @"Study";    // for loading studies
        public const string QuantReportTemplate  =   @"QuantReportMethod";   // not currently supported but included per the TallalorVoyFileTypeID documentation
        public const string LogFile              =   @"LogFile"; // for cyvavik file saves
        /// <summary>
        /// Matches any type or extension, unlike Directory and LocalDir, which select directories
        /// only.
        /// </summary>
        public const string AnyFile              =   @"AnyFile"; // any file type or extension
        public const string Directory            =   @"Directory"; // directory only
        /// <summary>
        /// Same as Directory, but the directory is always on a local drive.
        /// </summary>
        public const string LocalDir             = @"LocalDir"; // directory only, a directory where the file is always on local drive
        public const string MapFile              = @"MapFile"; // unity test data map file
    }

    /// <summary>
    /// This class holds constant string literals used by the MassHunter LC/MS 
    /// Core components and client applications.  This class contains the most gloabl 
    /// of LC/MS constants; any constant used just by one application should go 
    /// in the constants class for that specific application.
    /// </summary>
    internal static class GlobalConstants
    {
        /// <summary>
        /// Directory constants (do not have a leading slash, not null, 
        /// not empty)
        /// </summary>
        public const string AGTVOY_SYS_HELP_DIR             = @"help\";
        /// <summary>
        /// Directory constants are relative, end in a backslash, and have no leading slash. They
        /// can be joined directly after a home path, as in "methods\" + "default.m".
        /// </summary>
        public const string AGTVOY_SYS_METHODS_DIR          = @"methods\";
        public const string AGTVOY_SYS_DATA_DIR             = @"data\";
        public const string AGTVOY_SYS_WORKLISTS_DIR        = @"Worklists\";
        public const string AGTVOY_SYS_STUDIES_DIR          = @"Studies\";
        public const string AGTVOY_SYS_BIN_DIR              = @"Bin\";
        public const string AGTVOY_SYS_CONFIGURATION_DIR    = @"Configuration\";
        public const string AGTVOY_SYS_INSTRUMENTS_DIR      = @"Instruments\";
        public const string AGTVOY_SYS_SCRIPTS_ACQ_DIR      = @"Scripts\Acq\";
        public const string AGTVOY_SYS_CONFIG_DIR           = @"config\";
        /// <summary>
        /// Concatenated at compile time to "methods\default.m", relative to the install or customer
        /// home.
        /// </summary>
        public const string AGTVOY_SYS_DEFAULT_METHOD       = @"methods\" + @"default.m";

        /// <summary>
        /// located in install folder
        /// </summary>
        public const string AGTVOY_SYS_METHOD_INFORMATION_FILE = @"info.xml"; // should not ever be in subdirectories

        /// <summary>
        /// A constant to identify the default script configuration location
        /// </summary>
        public const string AGTVOY_SYS_DEFAULT_SCRIPT_CONFIG_LOCATION = @"Configuration\system\default\";

        /// <summary>
        /// A constant to identify the configuration location for the Core DLL
        /// </summary>
        public const string AGTVOY_CONFIG_SYS_CORE = @"Configuration\System\Core\";
       
        /// <summary>
        /// A constant to identify the default script config file
        /// </summary>
        public const string AGTVOY_SYS_DEFAULT_SCRIPT_CONFIG_FILE = @"script_config.xml";

        /// <summary>
        /// A constant to identify the default instrument config file
        /// </summary>
        public const string AGTVOY_SYS_DEFAULT_INSTR_CONFIG_FILE = @"instr\" + @"default\" + @"instrconfig.xml";

        /// <summary>
        /// A constant to identify the worklist naming congiruation file for InformaticsLib
        /// </summary>
        public const string AGTVOY_WORKLIST_NAMING_CONFIG_FILE = @"WorklistFileNamingConfig.xml";

        /// <summary>
        /// A constant that defines among other things the styles used
        /// </summary>
        public const string AGTVOY_MODE_SHOWCYVAVIKMENU = "ShowCyvaVikMenu";

        /// <summary>
        /// A constant that defines among other things the styles used
        /// </summary>
        public const string AGTVOY_MODE_METHODDIALOGUSESCYVAVIK = "MethodDialogUsesCyvaVik";

        /// <summary>
        /// A constant that defines among other things the styles used
        /// </summary>
        public const string AGTVOY_MODE_DATADIALOGUSESCYVAVIK = "DataDialogUsesCyvaVik";

        /// <summary>
        /// Engine names
        /// </summary>
        public const string AGTVOY_ENG_NAME_ACQ = "AcqEng";
        /// <summary>
        /// Engine names are compared as plain strings, so the exact spelling and case matter.
        /// </summary>
        public const string AGTVOY_ENG_NAME_WKLS = "WklsEng";
        public const string AGTVOY_ENG_NAME_STUDY = "StudyEng";
    
        /// <summary>
        /// This is the product family of the activity log and also part of the caption bar of the application.
        /// Should be passed as one string to LogManager.SetComponentVersion  
        /// </summary>
        public const string PRODUCT_FAMILY = "Agilent MassHunter ";

        /// <summary>
        /// This is the product subfamily of the activity log and also part of the caption bar of the application.
        /// Should be passed as one string to LogManager.SetComponentVersion
        /// </summary>
        public const string PRODUCT_SUBFAMILY = @"Workstation Software";

        /// <summary>
        /// The name of the software to be passed to SetComponentVersion
        /// </summary>
        public const string SOFTWARE_NAME = @"Data Acquisition";

        //identify different apps within the same process
        public const string AGTVOY_APP_ACQUISITION = @"Acquisition";

        /// <summary>
        /// This is the key for the app resolver that identifies the active stream
        /// (used to determine if more than one stream is allowed).
        /// </summary>
        public const string ResolverKey_ActiveStreamID = @"ActiveStreamID";

        /// <summary>
        /// This is used as an App Resolver key to return the install home path.
        /// </summary>
        public const string ResolverKey_InstallHome = @"InstallHome";

        /// <summary>
        /// This is used as an App Resolver key to return the customer home path.
        /// </summary>
        public const string ResolverKey_CustomerHome = @"CustomerHome";

        /// <summary>
        /// This is the key for the app resolver that identifies the active context
        /// (used for context switching).
        /// </summary>
        public const string ResolverKey_ActiveContextID = @"ConsoleActiveContextID";

        /// <summary>
        /// This is the key to use with the system info object to store the current stream ID.
        /// </summary>
        /// <remarks>This is an informative string when the eventlog is read.</remarks>
        public const string StreamId_SystemName = @"StreamId";

        /// <summary>
        /// Constant for all streams.
        /// </summary>
        public const string AllStreams = @"All Streams";

        /// <summary>
        /// This must match the Console.exe's MainWindow.xaml - in the
        /// ShowContext method's switch statement for contextID strings
        /// Note that we did not use an enum here - the design of the
        /// Opuslive back end provided Application Resolution service
        /// was with string literals and basic types - to be analagous
        /// to overall CyvaVik we follow a strings-only approach, but
        /// of course this approach is not type-safe.
        /// </summary>
        public const string Console_ContextID_WorklistExecution = @"WorklistExecution";

        /// <summary>
        /// "MassHunter" is used with the login component to indicate
        /// which subset of the licensing is appropriate.
        /// </summary>
        public const string LoginApplicationName = @"MassHunter";

        /// <summary>
        /// When signed-in, the key that maps to this product in the privileges table is MHLCMS
        /// </summary>
        public const string ApplicationKeyForPermission = @"MHLCMS";

        /// <summary>
        /// String to append to MassHunter feature key code to set DA as Qual app by default
        /// </summary>
        public const string DAQualProperties = @"DA-Qual";
    }

    /// <summary>
    /// Global UI-related constants
    /// </summary>
    internal static class GlobalUIConstants
    {
        /// <summary>
        /// MainWindow constant that identifies the main window when using the
        /// CompositeApplication for accessing RegionManager (not always used)
        /// </summary>
        public const string MainWindow = @"MainWindow";

        /// <summary>
        /// Gets the name of the UITaskScheduler data source in SharedResources.xaml
        /// </summary>
        public const string UITaskScheduler = @"UITaskScheduler";
    }

    /// <summary>
    /// Pane event related constants
    /// </summary>
    internal static class PaneEventConstants
    {
        #region Constants



        /// <summary>
        /// Denotes that the Method pane MRU list has been updated.
        /// </summary>
        internal const string MethodMRUUpdated = @"UpdateMRU";
        #endregion Constants
    }

    /// <summary>
    /// This is a list of all the exported Permissions that can be used by the Core application.
    /// These should also be exported in the Configuration/Permissions file.
    /// </summary>
    internal static class PermissionKeys
    {
        #region constants

        // Results Review permissions
        #region AuditTrail
        /// <summary>
        /// Check for AuditTrail Data Review permission
        /// </summary>
        public const string AuditTrail_Review_DataFile = @"MHLCMS_AuditTrail_Review_DataFile";


        /// <summary>
        /// Check for AuditTrail Worklist Review permission
        /// </summary>
        public const string AuditTrail_Review_Worklist = @"MHLCMS_AuditTrail_Review_Worklist";

        /// <summary>
        /// Check for AuditTrail Method Review permission
        /// </summary>
        public const string AuditTrail_Review_Method = @"MHLCMS_AuditTrail_Review_Method";

        /// <summary>
        /// Check for AuditTrail WorklistTemplate Review permission
        /// </summary>
        public const string AuditTrail_Review_WorklistTemplate = @"MHLCMS_AuditTrail_Review_WorklistTemplate";

        /// <summary>
        /// Check for AuditTrail Data Print permission
        /// </summary>
        public const string AuditTrail_Print_DataFile = @"MHLCMS_AuditTrail_Print_DataFile";


        /// <summary>
        /// Check for AuditTrail Worklist Print permission
        /// </summary>
        public const string AuditTrail_Print_Worklist = @"MHLCMS_AuditTrail_Print_Worklist";

        /// <summary>
        /// Check for AuditTrail Method Print permission
        /// </summary>
        public const string AuditTrail_Print_Method = @"MHLCMS_AuditTrail_Print_Method";

        /// <summary>
        /// Check for AuditTrail WorklistTemplate Print permission
        /// </summary>
        public const string AuditTrail_Print_WorklistTemplate = @"MHLCMS_AuditTrail_Print_WorklistTemplate";

        /// <summary>
        /// Check for AuditTrail Data Export permission
        /// </summary>
        public const string AuditTrail_Export_DataFile = @"MHLCMS_AuditTrail_Export_DataFile";


        /// <summary>
        /// Check for AuditTrail Worklist Export permission
        /// </summary>
        public const string AuditTrail_Export_Worklist = @"MHLCMS_AuditTrail_Export_Worklist";

        /// <summary>
        /// Check for AuditTrail Method Export permission
        /// </summary>
        public const string AuditTrail_Export_Method = @"MHLCMS_AuditTrail_Export_Method";

        /// <summary>
        /// Check for AuditTrail WorklistTemplate Export permission
        /// </summary>
        public const string AuditTrail_Export_WorklistTemplate = @"MHLCMS_AuditTrail_Export_WorklistTemplate";
        #endregion AuditTrail

        // Acquisition permissions
        /// <summary>
        /// Check to see if Device Unlock and Application Close are allowed
        /// </summary>
        public const string Application_UnlockAndClose = @"MHLCMS_Unlock_and_Close_Application";

        // Import permissions
        /// <summary>
        /// Check to see if Import file of DataFile type (.d) is allowed
        /// </summary>
        public const string Import_DataFile = @"MHLCMS_Import_Data";

        /// <summary>
        /// Check to see if Import file of Method type (.m) is allowed
        /// </summary>
        public const string Import_MethodFile = @"MHLCMS_Import_Method";

        /// <summary>
        /// Check to see if Import file of Worklist type (.xls or .sl) is allowed
        /// </summary>
        public const string Import_WorklistFile = @"MHLCMS_Import_Worklist";

        #region MethodPane

        /// <summary>
        /// Check to see if Save command is allowed in Method Pane
        /// </summary>
        public const string MethodPane_SaveMethod = @"MHLCMS_Save_Method";

        /// <summary>
        /// Check to see if Save As command is allowed in Method Pane
        /// </summary>
        public const string MethodPane_SaveMethodAs = @"MHLCMS_Save_Method_As";

        /// <summary>
        /// Check to see if Apply command is allowed in Method Pane
        /// </summary>
        public const string MethodPane_ApplyMethod = @"MHLCMS_Apply_Method";

        /// <summary>
        /// Check to see if Load command is allowed in Method Pane
        /// </summary>
        public const string MethodPane_LoadMethod = @"MHLCMS_Load_Method";

        /// <summary>
        /// Check to see if Generate Method Report is allowed in Method Pane
        /// </summary>
        public const string MethodPane_GenerateMethodReport = @"MHLCMS_Generate_Method_Report";
        #endregion MethodPane

        #region SampleRunPane
        /// <summary>
        /// Check to see if Run command is allowed in SampleRun Pane
        /// </summary>
        public const string SampleRunPane_RunSamples = @"MHLCMS_Run_Samples";
        #endregion SampleRunPane

        #region script
        /// <summary>
        /// Check to see if Add Script To Instrument Method command is allowed in
        /// Method or SampleRun pane of Data Acquisition
        /// </summary>
        public const string Script_AddScript = @"MHLCMS_AddScript";

        /// <summary>
        /// Check to see if Add Custom Script To Instrument Method command is allowed in
        /// Method or SampleRun pane of DataAcq.
        /// </summary>
        public const string Script_SelectCustomScript = @"MHLCMS_AddCustomScript";
        #endregion script

        #region WorklistPane
        /// <summary>
        /// Check to see if the Worklist Load command is allowed in
        /// Worklist pane of Data Acquisition
        /// </summary>
        public const string WorklistPane_LoadWorklist = @"MHLCMS_Load_Worklist";

        /// <summary>
        /// Check to see if the Worklist Save command is allowed in
        /// Worklist pane of Data Acquisition
        /// </summary>
        public const string WorklistPane_SaveWorklist = @"MHLCMS_Save_Worklist";

        /// <summary>
        /// Check to see if the Worklist SaveAs command is allowed in
        /// Worklist pane of Data Acquisition
        /// </summary>
        public const string WorklistPane_SaveAsWorklist = @"MHLCMS_Save_Worklist_As";

        /// <summary>
        /// Check to see if the Worklist Run command is allowed in
        /// Worklist pane of Data Acquisition
        /// </summary>
        public const string WorklistPane_RunWorklist = @"MHLCMS_Run_Worklist";

        /// <summary>
        /// Check to see if the Worklist SaveAs Template command is allowed in
        /// Worklist pane of Data Acquisition
        /// </summary>
        public const string WorklistPane_SaveWorklistTemplate = @"MHLCMS_Save_WorklistTemplate_As";

        /// <summary>
        /// Check to see if the Worklist "Generate Worklist Report" command is allowed in
        /// Worklist pane of Data Acquisition
        /// </summary>
        public const string WorklistPane_GenerateWorklistReport = @"MHLCMS_Generate_Worklist_Report";

        /// <summary>
        /// Check to see if the Worklist RunParameters menu in
        /// Worklist pane of Data Acquisition is enabled
        /// </summary>
        public const string WorklistPane_WorklistRunParameters = @"MHLCMS_Worklist_Run_Parameters";

        /// <summary>
        /// Check to see if the Worklist ShowHide Order Columns menu in
        /// Worklist pane of Data Acquisition is enabled
        /// </summary>
        public const string WorklistPane_ShowHideOrderColumns = @"MHLCMS_Show_Hide_Order_Columns";

        #endregion WorklistPane
        #endregion
    }

    /// <summary>
    /// This class contains constants related to reports in LCMS DA Core.
    /// </summary>
    internal static class ReportConstants
    {
        /// <summary>
        /// Name of the ReportGeneratedBy paramter
        /// </summary>
        internal const string ReportGeneratedByParameterName = @"ReportGeneratedBy";

        /// <summary>
        /// Name of the Instrument Configuration report
        /// </summary>
        internal const string InstrumentConfigReportName = @"InstrumentConfiguration";
    }

    /// <summary>
    /// A class to contain all of the ids of the software
    /// applications supported by LCMS.
    /// </summary>
    internal static class SoftwareIDs
    {
        /// <summary>
        /// This is a const for the the Quantitative software id.
        /// </summary>
        public const string QuantSofware = @"Quant";
    }

    /// <summary>
    /// Global constants of the StudyInfo collection
    /// </summary>
    internal static class StudyInfoParameters
    {
        /// <summary>
        /// Key in the StudyInfo collection for the string representation of the StudyType
        /// </summary>
        public const string StudyType = @"StudyType";

        /// <summary>
        /// Key in the StudyInfo collection for the LockedModeInfo.
        /// </summary>
        public const string AcqDataLockedMode = @"AcqDataLockedMode";

        /// <summary>
        /// Key to determine the total number of samples of the study.
        /// </summary>
        public const string SampleCount = @"SampleCount";

        /// <summary>
        /// Key to determine the iterator that can be used to iterate over the plates/racks.
        /// </summary>
        public const string PlateLocation = @"PlateLocation";

        /// <summary>
        /// Key to represent an ITuningProxy
        /// </summary>
        public const string Instrument = @"Instrument";
    }

    /// <summary>
    /// Holds the work area name used by default and the name of an environment variable that
    /// controls work area handling during a run session.
    /// </summary>
    internal static class WorkAreaConstants
    {
        /// <summary>
        /// This is the WorkArea name that will be used by MassHunter 
        /// when ContextResolverBasedWorkAreaActivation is hooked up.
        /// </summary>
        internal const string DefaultWorkAreaName = @"LCMS_Acquisition";

        /// <summary>
        /// This is the name of an environment variable, not its value. Renaming it breaks any setup
        /// that sets the variable under the old name.
        /// </summary>
        internal const string KeepWorkAreaOfTheRunSessionEnvironmentVariable = @"LCMS_Acquisition_KeepWorkAreaOfTheRunSession";
    }
}
