namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI
{
  ///<summary>
  /// The supported dialog modes for file dialogs
  ///</summary>
  public enum FileDialogMode
  {
    /// <summary>
    /// Create a new file
    /// </summary>
    New,
    /// <summary>
    /// Open an existing file
    /// </summary>
    Open,
    /// <summary>
    /// Save as
    /// </summary>
    SaveAs,
  }
}
