namespace Agilent.MassSpectrometry.DataAnalysis
{

    /// <summary>
    /// Summary description for IUIRelativeQuantDisplay.
    /// </summary>
    public interface IUIRelativeQuantDisplay
    {
        //- events

        /// <summary>
        ///  Public event for when values change on the 'useInRelativeQuant' walkup.
        /// </summary>
        event UIUseInRelativeQuantChangedEventHandler RelativeQuantFlagChangedEvent;

        /// <summary>
        ///  Public event for when selected row (data set) changes between compounds on the 'useInRelativeQuant' walkup.
        /// </summary>
        event UIRelativeQuantChangeHighlightEventHandler RelativeQuantChangedHighlight;

        /// <summary>
        ///  Public event for when values change on the 'useInRelativeQuant' walkup for all compounds.
        /// </summary>
        event UIUseInRelativeQuantChangedForAllEventHandler RelativeQuantFlagChangedForAllEvent;
    }
}
