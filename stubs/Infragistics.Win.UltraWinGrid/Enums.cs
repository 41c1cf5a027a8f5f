// Stands in for the grid's layout enumerations (namespace Infragistics.Win.UltraWinGrid); the grid stand-in acts on
// ColumnStyle, Activation and FilterComparisionOperator and keeps the others as set.
namespace Infragistics.Win.UltraWinGrid
{
    public enum ViewStyle { SingleBand, MultiBand }

    public enum ViewStyleBand { Vertical, Horizontal, OutlookGroupBy }

    public enum CellClickAction { Default, Edit, RowSelect, CellSelect, EditAndSelectText }

    public enum SelectType { Default, None, Single, Extended, SingleAutoDrag, ExtendedAutoDrag }

    public enum AllowColMoving { Default, NotAllowed, WithinBand, WithinGroup }

    public enum AllowColSizing { Default, None, Free, Synchronized }

    public enum HeaderClickAction { Default, Select, SortSingle, SortMulti, ExternalSortSingle, ExternalSortMulti }

    public enum ColumnSizingArea { Default, HeadersOnly, CellsOnly, EntireColumn }

    public enum ScrollStyle { Deferred, Immediate }

    public enum RefreshRow { ReloadData }

    public enum ScrollBounds { ScrollToLastItem, ScrollToFill }

    public enum PerformAutoSizeType { None, VisibleRows, AllRowsInBand }

    public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }

    public enum ColumnStyle { Default, Edit, EditButton, CheckBox, DropDown, DropDownList, DropDownValidate, Button, Integer, IntegerNonNegative, IntegerNonNegativeWithSpin, IntegerPositive, Double, DoubleNonNegative, WrapText, Date, DateTime, URL, Link, FormattedTextEditor }

    public enum FilterComparisionOperator { Equals, NotEquals, LessThan, LessThanOrEqualTo, GreaterThan, GreaterThanOrEqualTo, Like, NotLike, Contains, DoesNotContain, StartsWith, EndsWith }
}

namespace Infragistics.Win.UltraWinGrid
{
    public enum TabNavigation { NextCell, NextControl, NextControlOnLastCell }

    public enum TipStyle { Default, Show, Hide }

    public enum AllowAddNew { Default, No, Yes, TemplateOnBottom, TemplateOnTop, FixedAddRowOnTop, FixedAddRowOnBottom }

    public enum RowSizing { Default, Fixed, Free, Sychronized, AutoFixed, AutoFree }

    [System.Flags]
    public enum SummaryDisplayAreas { Default = 0, None = 1, Top = 2, Bottom = 4, InGroupByRows = 8, GroupByRowsFooter = 16 }

    public enum SortIndicator { Default, None, Ascending, Descending, Disabled }

    public enum UltraGridAction { EnterEditMode, ExitEditMode, ToggleEditMode, DropDown }

    [System.Flags]
    public enum UltraGridState { None = 0, InEdit = 1, NoCellActivation = 2 }
}

namespace Infragistics.Win
{
    public enum HeaderStyle { Default, Standard, WindowsXPCommand, XPThemed, WindowsVista }

    [System.Flags]
    public enum SpecialKeys { None = 0, Shift = 1, Ctrl = 2, Alt = 4 }

    [System.Flags]
    public enum DrawPhase { None = 0, BeforeDrawBackColor = 1, BeforeDrawImageBackground = 2, BeforeDrawForeground = 4, AfterDrawElement = 8 }

    public enum AlphaBlendMode { Standard, Disabled, CompositeBackgroundIndependent }

    public enum ToolTipImage { Default, None, Info, Warning, Error, Custom }

    public enum ToolTipDisplayStyle { Default, Standard, BalloonTip, Office2007 }
}
