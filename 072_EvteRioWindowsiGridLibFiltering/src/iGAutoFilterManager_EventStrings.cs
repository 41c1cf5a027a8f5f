/*
 * Holds string constants naming the categories and descriptions of the auto filter manager's
 * events. Because they are const, they can be used as attribute arguments.
 */
namespace EvteRio.Windows.iGridLib.Filtering
{
	internal class EventCategories
	{
		public const string cAction = "Action";
		public const string cSetup = "Setup";
	}

	internal class EventDescriptions
	{
		public const string cFilterApplied = "Occurs after applying a filter to the target grid.";
		public const string cFilterBoxOpened = "Occurs after opening the filter box.";
		public const string cFilterBoxClosed = "Occurs after closing the filter box.";
		/// <summary>
		/// The text names the event through which the filter box caption can be supplied
		/// dynamically.
		/// </summary>
		public const string cFilterBoxDynamicCaption = "Occurs when AutoFilterManager needs to get the caption of the filter box. Use this event to dynamically specify it.";
		public const string cCreateColFilterButton = "Occurs when AutoFilterManager is about to create the filter button for a column.";
	}
}
