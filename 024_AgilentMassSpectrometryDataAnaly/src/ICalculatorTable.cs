namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Calculator Table interface
    /// </summary>
    public interface ICalculatorTable
    {
        /// <summary>
        /// Displays the specified results.
        /// </summary>
        /// <param name="results">The results.</param>
        void Display(ICalculatorResults results);

        /// <summary>
        /// Occurs when [show context menu event].
        /// </summary>
        event UIUpdateContextMenuEventHandler ShowContextMenuEvent;
    }
}
