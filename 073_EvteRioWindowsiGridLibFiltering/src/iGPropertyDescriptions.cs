/*
 * Gathers the strings and default values used as attribute arguments on the manager's
 * designer-visible properties and events: category names, defaults, descriptions and one exception
 * message. Declaring them as const lets them appear inside attributes, which accept only
 * compile-time constants. cCustomConditionSuggestion and cFilterBoxFont are static readonly
 * instead, because neither a nullable enum nor a Font can be a constant, so those two cannot be
 * passed to an attribute directly.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib.Filtering {
    class PropertyCategories {
        public const string cGrid = "Grid";
        public const string cAppearance = "Appearance";
        public const string cBehavior = "Behavior";
        public const string cFilterBoxStyle = "Filter Box Style";
        public const string cUserInterface = "User Interface";
    }

    class PropertyDefaults {
        /// <summary>
        /// Milliseconds, as the matching description states: once this much time has passed while
        /// building the item list, the filter box is shown anyway.
        /// </summary>
        public const int cFilterBoxMaxDisplayDelay = 500;
        public const bool cBuildItemListInBackground = true;
        public const bool cReapplyFilterAfterEditing = false;
        public const bool cKeepAbsentCheckedItems = true;
        public const bool cProcessFrozenRows = false;
        public const bool cFilterBoxTitleBar = true;
        public const bool cShowInterfaceTips = false;
        /// <summary>
        /// Null means no operator is added automatically to an empty custom conditions list.
        /// </summary>
        public static readonly iGFilterConditionOperator? cCustomConditionSuggestion = null;

        /// <summary>
        /// Takes the standard Windows Forms control font as the filter box default.
        /// </summary>
        public static readonly Font cFilterBoxFont = Control.DefaultFont;
    }

    class PropertyDescriptions {
        /// <summary>
        /// Each description pairs by name with a PropertyDefaults entry and is shown in the
        /// property grid under the categories above.
        /// </summary>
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

    class EventCategories {
        public const string cAction = "Action";
        public const string cSetup = "Setup";
    }

    class EventDescriptions {
        /// <summary>
        /// These texts describe events grouped under the Action and Setup categories in
        /// EventCategories.
        /// </summary>
        public const string cFilterApplied = "Occurs after applying a filter to the target grid.";
        public const string cFilterBoxOpened = "Occurs after opening the filter box.";
        public const string cFilterBoxClosed = "Occurs after closing the filter box.";
        public const string cFilterBoxDynamicCaption = "Occurs when AutoFilterManager needs to get the caption of the filter box. Use this event to dynamically specify it.";
        public const string cCreateColFilterButton = "Occurs when AutoFilterManager is about to create the filter button for a column.";
    }

    class ExceptionMessages {
        /// <summary>
        /// Used when an operation needs a target grid and the manager has none.
        /// </summary>
        public const string cAFMIsntAttachedToGrid = "The AutoFilterManager isn't attached to a grid.";
    }
}
