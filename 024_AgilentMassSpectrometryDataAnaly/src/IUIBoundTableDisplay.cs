namespace Agilent.MassSpectrometry.DataAnalysis
{

    /// <summary>
    /// Summary description for IUIBoundTableDisplay.
    /// </summary>
    public interface IUIBoundTableDisplay
    {
        /// <summary>
        /// Gets the DataItem property of the IUIBoundTableDisplay object.
        /// </summary>
        IDataItem DataItem { get; }

        /// <summary>
        /// Shows Headers for compound PeakId, MassList and MassSpectrum sub tables.
        /// </summary>
        void ShowPeakHeaders();
    }
}
