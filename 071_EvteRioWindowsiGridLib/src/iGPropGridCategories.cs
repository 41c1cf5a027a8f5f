/*
 * Holds a fixed set of category labels as compile-time string constants, grouped by grid area
 * (cells, column headers, footers, rows, row headers), so each label's text is written once and
 * referred to by name.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
    /// <summary>
    /// Only const members exist, so callers read them through the type name, and only code in this
    /// assembly can see them.
    /// </summary>
    internal class iGPropGridCategories
    {
        /// <summary>
        /// Because these are const, they can serve as attribute arguments, which C# requires to be
        /// constant, and each use gets the value at compile time.
        /// </summary>
        public const string cSelection = "Selection";
        public const string cGridAreas = "iGrid Areas";
        public const string cAppearance = "Appearance";
        public const string cBehavior = "Behavior";
        public const string cIdentification = "Identification";
        public const string cAppearanceAndBehavior = "Appearance and Behavior";
        public const string cData = "Data";
        public const string cDefaultSettings = "Default Settings";
        public const string cScrollBar = "Scroll Bars";

        public const string cCellAction = "Cell Action";
        public const string cCellAppearance = "Cell Appearance";
        public const string cCellMerging = "Cell Merging";
        public const string cCellMouse = "Cell Mouse";

        public const string cCols = "Columns";

        public const string cColHdrCombo = "Column Header Combo";

        public const string cColHdrAction = "Column Header Action";
        public const string cColHdrAppearance = "Column Header Appearance";
        public const string cColHdrMouse = "Column Header Mouse";

        public const string cEdit = "Editing";
        public const string cFooterCellAction = "Footer Cell Action";
        public const string cFooterCellAppearance = "Footer Cell Appearance";
        public const string cFooterMouse = "Footer Mouse";
        public const string cFooterRowHdrAppearance = "Footer Row Header Appearance";
        public const string cSortingAndGrouping = "Sorting and Grouping";
        public const string cLayout = "Layout";

        public const string cDragDrop = "Drag Drop";
        public const string cMisc = "Misc";
        public const string cRows = "Rows";

        public const string cRowHdrAction = "Row Header Action";
        public const string cRowHdrAppearance = "Row Header Appearance";
        public const string cRowHdrMouse = "Row Header Mouse";

        /// <summary>
        /// Hyphens and spaces are part of the value, so labels differing only in these are distinct
        /// strings.
        /// </summary>
        public const string cSearchAsType = "Search-as-Type";
        public const string cSummaries = "Summaries";
        public const string cToolTips = "ToolTips";
    }
}
