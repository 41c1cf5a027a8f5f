namespace Agilent.MassSpectrometry.DataAnalysis
{

    /// <summary>
    /// Summary description for IUIToolDisplay.
    /// </summary>
    public interface IUIToolDisplay
    {        
        /// <summary>
        /// gets whether this tool display allows calc calls
        /// </summary>
        bool CalcAllowed { get; }

        /// <summary>
        /// gets and sets the parameter sets used by this tool display
        /// </summary>
        PSetReferences[] ParameterSets { get; set; }

        /// <summary>
        /// calculates this tool display
        /// </summary>
        void Calculate();

        /// <summary>
        /// determines whether this tool display contains data
        /// </summary>
        bool HasData();

        /// <summary>
        /// refreshes data in this tool display
        /// </summary>
        void Refresh();

        /// <summary>
        /// resets this tool display
        /// </summary>
        void Reset();

        /// <summary>
        /// occurs when the context menu for this tool should be shown
        /// </summary>
        event UIUpdateContextMenuEventHandler ShowContextMenuEvent;
    }
}
