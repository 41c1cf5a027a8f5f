/*
 * Description texts for the manager's designer-visible properties, kept const so they can be used
 * as attribute arguments. The names mirror PropertyDefaults wherever a default exists. The
 * UIStrings, FilterButtonColors and FilterBoxColors texts describe the nested option objects.
 */
namespace EvteRio.Windows.iGridLib.Filtering
{
  internal class PropertyDescriptions
  {
    public const string cGrid = "Target grid.";
    public const string cCustomConditionSuggestion = "A filter condition operator to automatically add to the filter box's custom conditions list if it is empty.";
    /// <summary>
    /// Pairs with PropertyDefaults.cFilterBoxMaxDisplayDelay, so by default the box is shown after
    /// at most 500 milliseconds of list building.
    /// </summary>
    public const string cFilterBoxMaxDisplayDelay = "Maximum time in milliseconds for building the item list after which the filter box is guaranteed to be shown.";
    /// <summary>
    /// Pairs with cBuildItemListInBackground, whose default is true.
    /// </summary>
    public const string cBuildItemListInBackground = "Specifies whether to build the filter box item list in the background thread not to block the UI.";
    public const string cReapplyFilterAfterEditing = "Filter is automatically applied after a cell has been edited.";
    /// <summary>
    /// Pairs with cKeepAbsentCheckedItems, whose default is true.
    /// </summary>
    public const string cKeepAbsentCheckedItems = "Items checked in a filter box earlier are always displayed even if the column doesn't contain them now.";
    public const string cProcessFrozenRows = "Frozen rows in target grid are processed by autofilter.";
    public const string cFilterBoxTitleBar = "The filter box has a title bar with caption and close button like a normal window.";
    public const string cUIStrings = "Standard strings used in the user interface.";
    public const string cFilterButtonColors = "The colors used to draw filter buttons.";
    public const string cFilterBoxColors = "The colors used to draw filter box.";
    public const string cShowInterfaceTips = "The tooltips for filter box controls should be displayed by default.";
    public const string cFilterBoxFont = "The font of the filter box.";
  }
}
