namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// When window shows an adjusted and/or reverted set of ranges it has
    /// to communicate that those ranges have changed so that any other dependent
    /// algorithms can update their own configuration information.  This ITpaIdManualPin
    /// object is the way in which ranges are communicated along with a appropriate
    /// flat 
    /// </summary>
    public interface IAdjustedExctrationRanges
    {
        /// <summary>
        /// Gets the adjusted ranges.
        /// </summary>
        /// <param name="itemId">id of the item for which to retrieve this information.</param>
        /// <returns>
        /// a range collection.
        /// </returns>
        RangeCollection GetAdjustedRanges( int itemId );

        /// <summary>
        /// Gets the item ids that have adjusted ranges.
        /// </summary>
        /// <value>within the associated object, which items are adjusted.</value>
        int[] GetItemIds();

        /// <summary>
        /// Does the specified compound have adjusted ranges.
        /// </summary>
        /// <param name="itemId">id of the item to check.</param>
        /// <returns>true indicates this specified object has adjusted ranges.</returns>
        bool HasAdjustedRanges( int itemId );

        /// <summary>
        /// If this value is true, the user has canceled adjusting (and possibly reloaded original data)
        /// This is likely so that, after the "possible update" to expectation ranges, yet another
        /// start and stop event is generated.  If the RBTT method or other test sees this value as
        /// true, it can simply "not" reprocess.  This, very likely, will allow a method to
        /// sit in batch mode to wait for a call from TPANnDone.
        /// </summary>
        bool IsUndoAdjustment { get; }
    }
}
