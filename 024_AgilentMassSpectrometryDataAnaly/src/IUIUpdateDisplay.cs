namespace Agilent.MassSpectrometry.DataAnalysis
{

    /// <summary>
    /// This interface is used to update objects that dislay information to User or allow information to be changed.
    /// </summary>
    public interface IUIUpdateDisplay
    {
        /// <summary>
        /// Causes an addition to be made of the IDataItem.
        /// </summary>
        void AddItem(IDataItem dataItem, bool initiatedHere);

        /// <summary>
        /// Causes an update to be made of the IDataItem.
        /// </summary>
        void UpdateItem(IDataActionItem dataActionItem, bool initiatedHere);

        /// <summary>
        /// Causes a highlight to be made of the IDataItem.
        /// </summary>
        [System.Obsolete]
        void ChangeHighlight(IDataItem dataItem, bool initiatedHere);

        /// <summary>
        /// Causes a display state change to be made of the IDataItem.
        /// </summary>
        [System.Obsolete]
        void ChangeDisplayState(IDataItem dataItem, bool initiatedHere);

        /// <summary>
        /// Causes a deletion to be made of the IDataItem.
        /// </summary>
        void DeleteItem(IDataItem dataItem);

        /// <summary>
        /// Causes all updating to be suspended.
        /// </summary>
        void Pause();

        /// <summary>
        /// Resets the display so no IDataItem objects are present.
        /// </summary>
        void Reset();

        /// <summary>
        /// Resumes all updating.  Prior to resuming, this method and Pause should
        /// cause updating to be coalesced so that only the last operation performs its
        /// updating.
        /// </summary>
        void Resume();

        /// <summary>
        /// Reorders the data items in this update display
        /// </summary>
        /// <param name="items">array of IDataItem that should indicate the new order</param>
        void Reorder(IDataItem[] items);

        /// <summary>
        /// Gets the title (as it would be displayed in a title bar)
        /// </summary>
        /// <returns>title string</returns>
        string GetTitle();

        /// <summary>
        /// Identifies if the update display has data (if applicable).
        /// </summary>
        /// <returns>true or false</returns>
        bool HasData();

        /// <summary>
        /// Gets whether this item has highlighted data or not.
        /// </summary>
        /// <returns>true or false</returns>
        bool HasHighlightedData();

        /// <summary>
        /// Public event when the highlight changes on a IUIUpdateDisplay.
        /// </summary>
        event UIUpdateHighlightEventHandler ChangeHighlightEvent;

        /// <summary>
        /// Public event when the Marked (Selected) rows change on a IUIUpdateDisplay.
        /// </summary>
        event UIUpdateMarkEventHandler ChangeMarkEvent;

        /// <summary>
        /// Public event when the Delete signal occurs on a IUIUpdateDisplay.
        /// </summary>
        event UIUpdateDeleteEventHandler DeleteEvent;

        /// <summary>
        /// Public event when the highlight set changes on a IUIUpdateDisplay.
        /// </summary>
        event UIUpdateHighlightManyEventHandler ChangeHighlightManyEvent;

        /// <summary>
        ///  Public event to request triggering of a context menu.
        /// </summary>
        event UIUpdateContextMenuEventHandler ShowContextMenuEvent;

        /// <summary>
        /// Public event when the highlight changes on a IUIUpdateDisplay.
        /// </summary>
        event UIUpdateHighlightPeaksEventHandler HighlightPeaksEvent;
    }
}
