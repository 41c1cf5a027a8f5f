namespace Agilent.MassSpectrometry.DataAnalysis
{

    /// <summary>
    /// Summary description for IUIStructureDisplay.
    /// </summary>
    public interface IUIStructureDisplay
    {
        /// <summary>
        /// Gets the data item.
        /// </summary>
        IDataItem DataItem { get; }

        /// <summary>
        /// Toggles if the highlighted hit or the 'best' hit is displayed.
        /// </summary>
        bool ShowHighlightedHit { get; set; }

        /// <summary>
        /// Copies to clipboard.
        /// </summary>
        void Copy();

        /// <summary>
        /// Switches display orientation of alternating monosaccharide units
        /// </summary>
        void SwitchGlycanDirection();
    }
}
