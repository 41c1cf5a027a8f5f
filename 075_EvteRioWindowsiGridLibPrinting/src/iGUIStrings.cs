/*
 * Holds the user-interface texts of the printing add-on in two groups: the print preview window
 * and its warnings. Each text starts with an English default that a caller may overwrite through
 * its setter.
 */
namespace EvteRio.Windows.iGridLib.Printing
{
  /// <summary>The texts of the printing add-on: the print preview window and its warnings.</summary>
  public sealed class iGUIStrings
  {
    /// <summary>
    /// Get-only and created with the owner, so the group object itself cannot be replaced, while
    /// each text inside it can still be set.
    /// </summary>
    public iGUIStringsPrintPreview PrintPreview { get; } = new iGUIStringsPrintPreview();
    public iGUIStringsWarnings Warnings { get; } = new iGUIStringsWarnings();
  }

  /// <summary>The caption, tool tips and labels of the print preview window.</summary>
  public sealed class iGUIStringsPrintPreview
  {
    public string Caption { get; set; } = "Print Preview";
    public string PrintButtonTip { get; set; } = "Print";
    public string PrintDialogButtonTip { get; set; } = "Print...";
    public string PageSetupButtonTip { get; set; } = "Page Setup";
    public string ZoomInButtonTip { get; set; } = "Zoom In";
    public string ZoomOutButtonTip { get; set; } = "Zoom Out";
    public string ZoomDropDownButtonTip { get; set; } = "Zoom";
    public string ZoomAutoMenuItemText { get; set; } = "Auto";
    /// <summary>
    /// There is one tip for each page-count layout, for counts 1, 2, 3, 4 and 6, with no five-page
    /// entry.
    /// </summary>
    public string ViewPages1ButtonTip { get; set; } = "One Page";
    public string ViewPages2ButtonTip { get; set; } = "Two Pages";
    public string ViewPages3ButtonTip { get; set; } = "Three Pages";
    public string ViewPages4ButtonTip { get; set; } = "Four Pages";
    public string ViewPages6ButtonTip { get; set; } = "Six Pages";
    public string FirstPageButtonTip { get; set; } = "First Page";
    public string PreviousPageButtonTip { get; set; } = "Previous Page";
    public string NextPageButtonTip { get; set; } = "Next Page";
    public string LastPageButtonTip { get; set; } = "Last Page";
    public string PageLabelText { get; set; } = "Page";
    public string CurrentPageTextBoxTip { get; set; } = "Current Page";
    public string OfPagesLabelText { get; set; } = "of";
  }

  /// <summary>The warnings the printing add-on shows.</summary>
  public sealed class iGUIStringsWarnings
  {
    /// <summary>
    /// This Caption is separate from the print preview Caption, so the warning title and the window
    /// title can be changed independently.
    /// </summary>
    public string Caption { get; set; } = "Warning";
    public string PageMarginsOutOfPrintableArea { get; set; } = "The page margins are outside the printable area of the page. Continue?";
  }
}
