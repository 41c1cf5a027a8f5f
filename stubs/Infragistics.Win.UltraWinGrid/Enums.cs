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

    public enum ScrollBounds { ScrollToLastItem, ScrollToFill }

    public enum PerformAutoSizeType { None, VisibleRows, AllRowsInBand }

    public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }

    public enum ColumnStyle { Default, Edit, EditButton, CheckBox, DropDown, DropDownList, DropDownValidate, Button, Integer, IntegerNonNegative, IntegerNonNegativeWithSpin, IntegerPositive, Double, DoubleNonNegative, WrapText, Date, DateTime }

    public enum FilterComparisionOperator { Equals, NotEquals, LessThan, LessThanOrEqualTo, GreaterThan, GreaterThanOrEqualTo, Like, NotLike, Contains, DoesNotContain, StartsWith, EndsWith }
}
