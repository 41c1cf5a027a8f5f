/*
 * Description texts for the autofilter manager's events, one per event. They are const strings so
 * they can be passed as attribute arguments, which accept only compile-time constants.
 */
namespace EvteRio.Windows.iGridLib.Filtering
{
  internal class EventDescriptions
  {
    public const string cFilterApplied = "Occurs after applying a filter to the target grid.";
    public const string cFilterBoxOpened = "Occurs after opening the filter box.";
    public const string cFilterBoxClosed = "Occurs after closing the filter box.";
    public const string cFilterBoxDynamicCaption = "Occurs when AutoFilterManager needs to get the caption of the filter box. Use this event to dynamically specify it.";
    public const string cCreateColFilterButton = "Occurs when AutoFilterManager is about to create the filter button for a column.";
  }
}
