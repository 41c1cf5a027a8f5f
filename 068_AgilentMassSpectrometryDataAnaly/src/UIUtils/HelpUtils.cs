/*
 * Maps help topics to HTML page names and opens them in the Quant help through the UIUtils2 help
 * helper. The CyvaVik compliance mode is looked up once, when the class initializes, and that
 * cached flag goes into every HelpRoot read and ShowQuantHtmlHelp call, so these members use
 * whichever help set matched the mode at that moment. GetSubFolder separately picks a language
 * subfolder from the current UI culture.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
  public static class HelpUtils
  {
    /// <summary>
    /// Topic page names for ShowQuantHtmlHelp; being static readonly, callers can read them but
    /// never reassign them.
    /// </summary>
    public static readonly string welcome = "Welcome.htm";
    public static readonly string user_validation_and_reason_dialog_box = "user_validation_and_reason_dialog_box.htm";
    public static readonly string add_or_remove_table_columns = "add_or_remove_table_columns.htm";
    public static readonly string enter_filter_criteria_dialog_box = "enter_filter_criteria_dialog_box.htm";
    public static readonly string print_preview_dialog_box = "print_preview_dialog_box.htm";
    public static readonly string Overview_Calibration_Curve_Window = "Overview_-_Calibration_Curve_Window.htm";
    public static readonly string Browse_the_acquisition_method = "Browse_the_acquisition_method.htm";
    public static readonly string Method_Error_List_Window = "Method_Error_List_Window.htm";
    public static readonly string integration_setup_dialog_box = "integration_setup_dialog_box.htm";
    public static readonly string Overview_Method_Tasks_Window = "Overview_-_Method_Tasks_Window.htm";
    public static readonly string Overview_Compound_Information_Window = "Overview_-_Compound_Information_Window.htm";
    public static readonly string auto_review_dialog_box = "auto_review_dialog_box.htm";
    public static readonly string Overview_Batch_Table_Window = "Overview_-_Batch_Table_Window.htm";
    public static readonly string outliers_dialog_box = "outliers_dialog_box.htm";
    public static readonly string Overview_Sample_Information_Window = "Overview_-_Sample_Information_Window.htm";
    public static readonly string Compounds_at_a_Glance_Manual_Integrate_window1 = "Compounds_at_a_Glance_-_Manual_Integrate_window1.htm";
    public static readonly string Compounds_at_a_Glance_Graphic_Settings_window = "Compounds_at_a_Glance_-_Graphic_Settings_window.htm";
    public static readonly string Overview_Compounds_at_a_Glance_Window = "Overview_-_Compounds_at_a_Glance_Window.htm";
    public static readonly string Overview_Task_Queue_Viewer = "Overview_-_Task_Queue_Viewer.htm";
    public static readonly string sample_type_dialog_box = "sample_type_dialog_box.htm";
    public static readonly string add_samples_dialog_box = "add_samples_dialog_box.htm";
    public static readonly string Tune_Evaluation_window = "Tune_Evaluation_window.htm";
    public static readonly string Edit_a_report_method = "Edit_a_report_method.htm";


    /// <summary>
    /// Set only by this initializer, so if the active compliance type changes later, IsCyvaVik,
    /// HelpRoot and ShowQuantHtmlHelp all keep using the mode found at type initialization.
    /// </summary>
    private static bool s_isCyvaVik = Quantitative.Compliance.ComplianceFactory.ComplianceName_CyvaVik == Quantitative.Compliance.ComplianceFactory.GetActiveType();


    /// <summary>
    /// Gets whether is CyvaVik mode or not.
    /// </summary>
    public static bool IsCyvaVik
    {
      get { return s_isCyvaVik; }
    }

    /// <summary>
    /// Folder of the Quant help pages.
    /// </summary>
    public static string HelpRoot
    {
      // Recomputed on each read from UIUtils2, but the mode argument is the cached flag, not a
      // fresh compliance lookup.
      get { return UIUtils2.HelpUtils.GetHelpRoot(s_isCyvaVik, "Quant"); }
    }

    /// <summary>
    /// Language folder under HelpRoot: empty for English, else the UI culture's language name.
    /// </summary>
    public static string GetSubFolder()
    {
      // For example, a German UI culture gives "de" and that is returned, while English gives "en"
      // and the invariant culture gives "iv", and both of those return an empty string.
      string lang = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
      return lang == "en" || lang == "iv" ? string.Empty : lang;
    }

    /// <summary>
    /// Shows HTML help with specified page.
    /// </summary>
    /// <param name="topic">HTML page to show</param>
    public static bool ShowQuantHtmlHelp(string topic)
    {
      // Always passes "Quant" as the product and the cached CyvaVik mode. The result of
      // ShowHtmlHelp is returned unchanged.
      return UIUtils2.HelpUtils.ShowHtmlHelp(s_isCyvaVik, UIUtils2.HelpUtils.IsWpf, "Quant", topic);
    }
  }
}
