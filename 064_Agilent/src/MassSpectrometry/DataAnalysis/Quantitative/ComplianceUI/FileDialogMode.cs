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
    /// <summary>
    /// Save an existing file
    /// </summary>
    Save,
    /// <summary>
    /// Read a file without changing it
    /// </summary>
    Read,
    /// <summary>
    /// Open an analysis file
    /// </summary>
    OpenAnalysis,
    /// <summary>
    /// Save an analysis file
    /// </summary>
    SaveAnalysis,
    /// <summary>
    /// Save a batch
    /// </summary>
    SaveBatch,
    /// <summary>
    /// Save a file
    /// </summary>
    FileSave,
  }
}
