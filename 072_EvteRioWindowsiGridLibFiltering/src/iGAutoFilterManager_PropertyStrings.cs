/*
 * Supplies the designer category names, default values and description texts for the auto filter
 * manager's properties. The defaults and descriptions are paired by name; for example,
 * cFilterBoxMaxDisplayDelay is 500 and its description states that the value is in milliseconds.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib.Filtering
{
	internal class PropertyCategories
	{
		public const string cGrid = "Grid";
		public const string cAppearance = "Appearance";
		public const string cBehavior = "Behavior";
		public const string cFilterBoxStyle = "Filter Box Style";
		public const string cUserInterface = "User Interface";
	}

	internal class PropertyDefaults
	{
		/// <summary>
		/// A null value means no operator is suggested for an empty custom conditions list. The
		/// field is static readonly rather than const because a nullable enum cannot be a constant.
		/// </summary>
		public static readonly iGFilterConditionOperator? cCustomConditionSuggestion = null;
		/// <summary>
		/// This is measured in milliseconds, so the filter box appears within half a second even if
		/// the item list is still being built.
		/// </summary>
		public const int cFilterBoxMaxDisplayDelay = 500;
		public const bool cBuildItemListInBackground = true;
		public const bool cReapplyFilterAfterEditing = false;
		/// <summary>
		/// With this true, items that were checked earlier stay listed even after the column no
		/// longer contains them.
		/// </summary>
		public const bool cKeepAbsentCheckedItems = true;
		public const bool cProcessFrozenRows = false;
		public const bool cFilterBoxTitleBar = true;
		public const bool cShowInterfaceTips = false;
		/// <summary>
		/// This is static readonly because a Font is a reference type and cannot be const. It is
		/// read from Control.DefaultFont once, when this class is initialized.
		/// </summary>
		public static readonly Font cFilterBoxFont = Control.DefaultFont;
	}

	internal class PropertyDescriptions
	{
		public const string cGrid = "Target grid.";

		public const string cCustomConditionSuggestion = "A filter condition operator to automatically add to the filter box's custom conditions list if it is empty.";
		public const string cFilterBoxMaxDisplayDelay = "Maximum time in milliseconds for building the item list after which the filter box is guaranteed to be shown.";
		public const string cBuildItemListInBackground = "Specifies whether to build the filter box item list in the background thread not to block the UI.";
		public const string cReapplyFilterAfterEditing = "Filter is automatically applied after a cell has been edited.";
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
