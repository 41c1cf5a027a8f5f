namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
	#region Common Dialogs
	#region Shell File Dialogs

	/// <summary>
	/// Indicates the type of file dialog i.e. new, open or save as
	/// </summary>
	public enum ShellFileDialogType
	{
        /// <summary>
        /// New
        /// </summary>
		New = 0,
        /// <summary>
        /// Open
        /// </summary>
		Open,
        /// <summary>
        /// SaveAs
        /// </summary>
		SaveAs,
        /// <summary>
        /// Save (the library and compliance file dialogs' name for SaveAs)
        /// </summary>
		Save = SaveAs
	}

    /// <summary>
    /// Indicates the mode of file dialog for the batch file (new, open or save as)
    /// </summary>
    public enum BatchFileDialogMode
    {
        /// <summary>
        /// Open
        /// </summary>
        Open = 0,
        /// <summary>
        /// SaveAs
        /// </summary>
        SaveAs = 1,
        /// <summary>
        /// New
        /// </summary>
        New = 2

    }

	#endregion //Shell File Dialogs

    #endregion //Common Dialogs
}
