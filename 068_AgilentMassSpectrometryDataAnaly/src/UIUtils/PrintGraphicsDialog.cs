namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    /// <summary>
    /// DialogResult indicates whether user has selected to print the graph, cancel printing the graph or apply configure graphic settings
    /// </summary>
    public enum PrintGraphicsDialogResult
    {
        /// <summary>
        /// Error
        /// </summary>
        Error = 0,
        /// <summary>
        /// Print
        /// </summary>
        Print,
        /// <summary>
        /// Cancel
        /// </summary>
        Cancel,
        /// <summary>
        /// Apply
        /// </summary>
        Apply,
        /// <summary>
        /// The print dialog's own names for Print and Apply
        /// </summary>
        OK = Print,
        APPLY = Apply
    }

    /// <summary>
    /// Indicates the rendering methods
    /// </summary>
    public enum PrintPlotZoomType
    {
        /// <summary>
        /// FitToSheet
        /// </summary>
        FitToSheet = 0,
        /// <summary>
        /// FitTo Sheet Width
        /// </summary>
        FitToSheetWidth = 1,
        /// <summary>
        /// AdjustTo
        /// </summary>
        AdjustTo =2,
        /// <summary>
        /// FitTo
        /// </summary>
        FitTo = 3
    }

}
