// Strongly typed access to Properties/Resources.resx (the designer file is not in the repository).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Static accessor over this assembly's embedded resource set. Every member goes through the
    /// one ResourceManager below and passes Culture. Each property looks its value up again on
    /// every read rather than caching it.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Cached manager: null until ResourceManager is first read, then kept for the rest of the
        /// process.
        /// </summary>
        private static ResourceManager resourceMan;

        /// <summary>
        /// Builds the manager lazily on the first read and hands back that same instance
        /// afterwards, so all the properties below share one manager and its per-culture resource
        /// sets.
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    // The base name must equal the manifest name the .resx is embedded under. If
                    // it differs, lookups throw MissingManifestResourceException when no resource
                    // set is found for the requested culture or its neutral fallback. Satellite
                    // assemblies for other cultures are located relative to the assembly of this
                    // type.
                    resourceMan = new ResourceManager("Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Null by default, which makes every lookup use the calling thread's current UI culture.
        /// Since no property caches its string, setting this changes the result of every later
        /// read, including for callers that read the same property before.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// Each key string equals its property name. GetString returns null when the key is absent
        /// from the resource set. It throws InvalidOperationException when the entry exists but is
        /// not a string, so a value-type change in the .resx surfaces here at read time.
        /// </summary>
        internal static string Action_OpenBatch => ResourceManager.GetString("Action_OpenBatch", Culture);
        // Button images (Add, Delete): blank placeholders (no image resource is shipped).
        internal static System.Drawing.Bitmap Add => ResourceManager.GetObject("Add", Culture) as System.Drawing.Bitmap ?? new System.Drawing.Bitmap(16, 16);
        internal static string AuditTrailColumn_Action => ResourceManager.GetString("AuditTrailColumn_Action", Culture);
        internal static string AuditTrailColumn_Comment => ResourceManager.GetString("AuditTrailColumn_Comment", Culture);
        internal static string AuditTrailColumn_Exception => ResourceManager.GetString("AuditTrailColumn_Exception", Culture);
        internal static string AuditTrailColumn_ID => ResourceManager.GetString("AuditTrailColumn_ID", Culture);
        internal static string AuditTrailColumn_InSession => ResourceManager.GetString("AuditTrailColumn_InSession", Culture);
        internal static string AuditTrailColumn_Message => ResourceManager.GetString("AuditTrailColumn_Message", Culture);
        internal static string AuditTrailColumn_Name => ResourceManager.GetString("AuditTrailColumn_Name", Culture);
        internal static string AuditTrailColumn_Reason => ResourceManager.GetString("AuditTrailColumn_Reason", Culture);
        internal static string AuditTrailColumn_Succeeded => ResourceManager.GetString("AuditTrailColumn_Succeeded", Culture);
        internal static string AuditTrailColumn_Time => ResourceManager.GetString("AuditTrailColumn_Time", Culture);
        internal static string AuditTrailColumn_User => ResourceManager.GetString("AuditTrailColumn_User", Culture);
        internal static string AuditTrailStatus_Count => ResourceManager.GetString("AuditTrailStatus_Count", Culture);
        /// <summary>
        /// The key keeps the spelling Miniutes. The property name and the .resx key must stay
        /// identical, because a lookup with a differently spelled key returns null instead of
        /// failing.
        /// </summary>
        internal static string AxisLabel_Miniutes => ResourceManager.GetString("AxisLabel_Miniutes", Culture);
        internal static string AxisLabel_Seconds => ResourceManager.GetString("AxisLabel_Seconds", Culture);
        internal static string ButtonLabel_Close => ResourceManager.GetString("ButtonLabel_Close", Culture);
        internal static string ButtonLabel_NewBatch => ResourceManager.GetString("ButtonLabel_NewBatch", Culture);
        internal static string CloseBatch_Msg => ResourceManager.GetString("CloseBatch_Msg", Culture);
        internal static string CloseBatch_Title => ResourceManager.GetString("CloseBatch_Title", Culture);
        internal static string Compliance_AppName_Quant => ResourceManager.GetString("Compliance_AppName_Quant", Culture);
        internal static string ConsoleCopyright => ResourceManager.GetString("ConsoleCopyright", Culture);
        internal static string Customizer => ResourceManager.GetString("Customizer", Culture);
        /// <summary>
        /// GetObject yields null for a missing key, and the as-cast yields null for an entry that
        /// is not a Bitmap. Either way the ?? operator creates a new blank 16 by 16 bitmap on that
        /// read, so in the fallback case two reads return two separate objects.
        /// </summary>
        internal static System.Drawing.Bitmap Delete => ResourceManager.GetObject("Delete", Culture) as System.Drawing.Bitmap ?? new System.Drawing.Bitmap(16, 16);
        internal static string DialogTitle_RTCalibration => ResourceManager.GetString("DialogTitle_RTCalibration", Culture);
        internal static string DlgTitle_CopySamples => ResourceManager.GetString("DlgTitle_CopySamples", Culture);
        internal static string DlgTitle_ExportGraphics => ResourceManager.GetString("DlgTitle_ExportGraphics", Culture);
        internal static string DlgTitle_NewBatch => ResourceManager.GetString("DlgTitle_NewBatch", Culture);
        internal static string DlgTitle_OpenBatch => ResourceManager.GetString("DlgTitle_OpenBatch", Culture);
        internal static string DlgTitle_SaveBatchAs => ResourceManager.GetString("DlgTitle_SaveBatchAs", Culture);
        internal static string ErrMsg_DirectoryNotExists => ResourceManager.GetString("ErrMsg_DirectoryNotExists", Culture);
        internal static string ErrMsg_FileAlreadyExistsSpecifyDifferentPath => ResourceManager.GetString("ErrMsg_FileAlreadyExistsSpecifyDifferentPath", Culture);
        internal static string ErrMsg_PleaseEnterInteger => ResourceManager.GetString("ErrMsg_PleaseEnterInteger", Culture);
        internal static string ErrMsg_PleaseEnterNumber => ResourceManager.GetString("ErrMsg_PleaseEnterNumber", Culture);
        internal static string Exp_AcquisitionNotFinished => ResourceManager.GetString("Exp_AcquisitionNotFinished", Culture);
        internal static string Exp_FailedToReadFile => ResourceManager.GetString("Exp_FailedToReadFile", Culture);
        internal static string Exp_FileNotExist => ResourceManager.GetString("Exp_FileNotExist", Culture);
        internal static string FileType_AllFiles => ResourceManager.GetString("FileType_AllFiles", Culture);
        internal static string FileType_MethodFiles => ResourceManager.GetString("FileType_MethodFiles", Culture);
        internal static string FileType_Methods => ResourceManager.GetString("FileType_Methods", Culture);
        internal static string FileType_RTCalibrationFiles => ResourceManager.GetString("FileType_RTCalibrationFiles", Culture);
        internal static string Label_AllFiles => ResourceManager.GetString("Label_AllFiles", Culture);
        internal static string Label_AppFlavor => ResourceManager.GetString("Label_AppFlavor", Culture);
        internal static string Label_BatchFiles => ResourceManager.GetString("Label_BatchFiles", Culture);
        internal static string Label_BitmapFiles => ResourceManager.GetString("Label_BitmapFiles", Culture);
        internal static string Label_CSVFiles => ResourceManager.GetString("Label_CSVFiles", Culture);
        internal static string Label_ColumnSettingsFiles => ResourceManager.GetString("Label_ColumnSettingsFiles", Culture);
        internal static string Label_EnhancedMetafiles => ResourceManager.GetString("Label_EnhancedMetafiles", Culture);
        internal static string Label_EntireTable => ResourceManager.GetString("Label_EntireTable", Culture);
        internal static string Label_ExcelFiles => ResourceManager.GetString("Label_ExcelFiles", Culture);
        internal static string Label_ExportMode => ResourceManager.GetString("Label_ExportMode", Culture);
        internal static string Label_FixedGraphicsFiles => ResourceManager.GetString("Label_FixedGraphicsFiles", Culture);
        internal static string Label_Flavor => ResourceManager.GetString("Label_Flavor", Culture);
        internal static string Label_GraphicsSettingsFiles => ResourceManager.GetString("Label_GraphicsSettingsFiles", Culture);
        internal static string Label_Large => ResourceManager.GetString("Label_Large", Culture);
        internal static string Label_LayoutFiles => ResourceManager.GetString("Label_LayoutFiles", Culture);
        internal static string Label_LibraryFiles => ResourceManager.GetString("Label_LibraryFiles", Culture);
        internal static string Label_Medium => ResourceManager.GetString("Label_Medium", Culture);
        internal static string Label_MethodFiles => ResourceManager.GetString("Label_MethodFiles", Culture);
        internal static string Label_NoFill => ResourceManager.GetString("Label_NoFill", Culture);
        internal static string Label_OpenAsReadOnly => ResourceManager.GetString("Label_OpenAsReadOnly", Culture);
        internal static string Label_OpenExportedFile => ResourceManager.GetString("Label_OpenExportedFile", Culture);
        internal static string Label_PageNumber => ResourceManager.GetString("Label_PageNumber", Culture);
        internal static string Label_ReferenceLibraryFiles => ResourceManager.GetString("Label_ReferenceLibraryFiles", Culture);
        internal static string Label_SelectedRows => ResourceManager.GetString("Label_SelectedRows", Culture);
        internal static string Label_Small => ResourceManager.GetString("Label_Small", Culture);
        internal static string Label_TabDelimitedFiles => ResourceManager.GetString("Label_TabDelimitedFiles", Culture);
        internal static string Label_XMLFiles => ResourceManager.GetString("Label_XMLFiles", Culture);
        internal static string MessageBox_DefaultTitle => ResourceManager.GetString("MessageBox_DefaultTitle", Culture);
        internal static string Msg_CannotFindTheDataSearchingFor => ResourceManager.GetString("Msg_CannotFindTheDataSearchingFor", Culture);
        internal static string Msg_DirectoryExistsSpecifyDifferentName => ResourceManager.GetString("Msg_DirectoryExistsSpecifyDifferentName", Culture);
        internal static string Msg_EnterReasonToProceed => ResourceManager.GetString("Msg_EnterReasonToProceed", Culture);
        internal static string Msg_Error => ResourceManager.GetString("Msg_Error", Culture);
        internal static string Msg_FileExistsSpecifyDifferentName => ResourceManager.GetString("Msg_FileExistsSpecifyDifferentName", Culture);
        internal static string Msg_HasMessages => ResourceManager.GetString("Msg_HasMessages", Culture);
        internal static string Msg_InvalidFormula => ResourceManager.GetString("Msg_InvalidFormula", Culture);
        internal static string Msg_MethodNotExists => ResourceManager.GetString("Msg_MethodNotExists", Culture);
        internal static string Msg_MethodValidationErrors => ResourceManager.GetString("Msg_MethodValidationErrors", Culture);
        internal static string Msg_PleaseEnterValidNumber => ResourceManager.GetString("Msg_PleaseEnterValidNumber", Culture);
        internal static string Msg_PleaseSelectAValue => ResourceManager.GetString("Msg_PleaseSelectAValue", Culture);
        internal static string Msg_RefLibrarySaved => ResourceManager.GetString("Msg_RefLibrarySaved", Culture);
        internal static string Msg_RetrievingSampleNames => ResourceManager.GetString("Msg_RetrievingSampleNames", Culture);
        internal static string NumberFormatColumn_DisplayText => ResourceManager.GetString("NumberFormatColumn_DisplayText", Culture);
        internal static string NumberFormatColumn_Format => ResourceManager.GetString("NumberFormatColumn_Format", Culture);
        internal static string NumberFormatColumn_FormatPattern => ResourceManager.GetString("NumberFormatColumn_FormatPattern", Culture);
        internal static string NumberFormatColumn_Precision => ResourceManager.GetString("NumberFormatColumn_Precision", Culture);
        internal static string NumberFormat_Category => ResourceManager.GetString("NumberFormat_Category", Culture);
        internal static string OpenBatch_Msg => ResourceManager.GetString("OpenBatch_Msg", Culture);
        internal static string OpenBatch_Title => ResourceManager.GetString("OpenBatch_Title", Culture);
        // Menu images: blank placeholders (no image resource is shipped).
        internal static System.Drawing.Bitmap PRINT => ResourceManager.GetObject("PRINT", Culture) as System.Drawing.Bitmap ?? new System.Drawing.Bitmap(16, 16);
        /// <summary>
        /// Uses the same fallback as PRINT: a new blank 16 by 16 bitmap on each read when the entry
        /// is absent or not a Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PRINTPREVIEW => ResourceManager.GetObject("PRINTPREVIEW", Culture) as System.Drawing.Bitmap ?? new System.Drawing.Bitmap(16, 16);
        /// <summary>
        /// Members follow ordinal key order, where capitals sort before lower case. That is why
        /// PRINT and PRINTPREVIEW come ahead of keys beginning with Pe, and Label_CSVFiles ahead of
        /// Label_ColumnSettingsFiles.
        /// </summary>
        internal static string PeakDetectionAlgorithm_FeatureDeconvolution => ResourceManager.GetString("PeakDetectionAlgorithm_FeatureDeconvolution", Culture);
        internal static string PeakDetectionAlgorithm_SpectralDeconvolution => ResourceManager.GetString("PeakDetectionAlgorithm_SpectralDeconvolution", Culture);
        internal static string PeakDetectionAlgorithm_TICAnalysis => ResourceManager.GetString("PeakDetectionAlgorithm_TICAnalysis", Culture);
        internal static string PromptMsg_FileAlreadyExistsOverwrite => ResourceManager.GetString("PromptMsg_FileAlreadyExistsOverwrite", Culture);
        internal static string Prompt_AlreadyExistsReplaceIt => ResourceManager.GetString("Prompt_AlreadyExistsReplaceIt", Culture);
        internal static string Prompt_CloseApplication => ResourceManager.GetString("Prompt_CloseApplication", Culture);
        internal static string Prompt_MethodValidationErrorsOrWarnings_Continue => ResourceManager.GetString("Prompt_MethodValidationErrorsOrWarnings_Continue", Culture);
        internal static string Prompt_MethodValidationWarnings_Continue => ResourceManager.GetString("Prompt_MethodValidationWarnings_Continue", Culture);
        internal static string Prompt_SaveMethod => ResourceManager.GetString("Prompt_SaveMethod", Culture);
        internal static string RankPeakBy_Area => ResourceManager.GetString("RankPeakBy_Area", Culture);
        internal static string RankPeakBy_Height => ResourceManager.GetString("RankPeakBy_Height", Culture);
        internal static string RankPeakBy_None => ResourceManager.GetString("RankPeakBy_None", Culture);
        internal static string SaveBatch_Msg => ResourceManager.GetString("SaveBatch_Msg", Culture);
        internal static string SaveBatch_Prompt => ResourceManager.GetString("SaveBatch_Prompt", Culture);
        internal static string SaveBatch_Title => ResourceManager.GetString("SaveBatch_Title", Culture);
        internal static string SaveMethodAs_Title => ResourceManager.GetString("SaveMethodAs_Title", Culture);
        internal static string ScreeningType_Fast => ResourceManager.GetString("ScreeningType_Fast", Culture);
        internal static string ScreeningType_None => ResourceManager.GetString("ScreeningType_None", Culture);
        internal static string ScreeningType_Normal => ResourceManager.GetString("ScreeningType_Normal", Culture);
        internal static string Title_Export => ResourceManager.GetString("Title_Export", Culture);
        internal static string Title_RetrievingSampleNames => ResourceManager.GetString("Title_RetrievingSampleNames", Culture);
    }
}
