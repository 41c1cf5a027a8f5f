namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Summary description for IUIFormulaResultsDisplay.
    /// </summary>
    public interface IUIFormulaResultsDisplay
    {
        /// <summary>
        /// Identifies the event that is raised when indicating a different formula hit
        /// row has been selected.
        /// </summary>
        event UIFormulaSelectedChangedEventHandler ChangeSelectedFormulaEvent;

        /// <summary>
        /// Identifies the collection of masses to highlight in the view
        /// (the unit masses from the selected matching formula result hit).
        /// </summary>
        int[] HighlightedMassData { get; }
    }
}
