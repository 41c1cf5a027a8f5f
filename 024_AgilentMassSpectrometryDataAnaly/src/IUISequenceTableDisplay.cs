namespace Agilent.MassSpectrometry.DataAnalysis
{

    /// <summary>
    /// Summary description for IUISequenceTableDisplay.
    /// </summary>
    public interface IUISequenceTableDisplay
    {
        /// <summary>
        /// Gets the DataItem property of the IUISequenceTableDisplay object.
        /// </summary>
        IDataItem DataItem { get; }

        //- properties

        /// <summary>
        /// Gets/Sets the current sequence (contents).
        /// </summary>
        string CurrentSequence { get; set; }
    }
}
