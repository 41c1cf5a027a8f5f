namespace Agilent.MassSpectrometry.DataAnalysis
{

    /// <summary>
    /// Summary description for IUICompareSequenceDisplay.
    /// </summary>
    public interface IUICompareSequenceDisplay
    {
        /// <summary>
        /// returns a value indicating whether this display contain the DataItem
        /// </summary>
        bool ContainsAll(IDataItem[] items);
    }
}
