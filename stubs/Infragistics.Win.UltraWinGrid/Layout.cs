// Stands in for the grid's layout objects (namespace Infragistics.Win.UltraWinGrid): layout, override, band, column,
// header, filters, sorted columns, rows and cells, and the grid's event arguments.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGridLayout
    {
        internal UltraGridLayout(UltraGrid grid)
        {
            Grid = grid;
            Bands = new BandsCollection(this);
            Bands.Add(new UltraGridBand(string.Empty, -1));
        }

        internal UltraGrid Grid { get; }

        public BandsCollection Bands { get; }

        public UltraGridOverride Override { get; } = new UltraGridOverride();

        public GroupByBox GroupByBox { get; } = new GroupByBox();

        public ViewStyle ViewStyle { get; set; }

        public ViewStyleBand ViewStyleBand { get; set; }

        public ScrollStyle ScrollStyle { get; set; }

        public ScrollBounds ScrollBounds { get; set; }

        public void PerformAutoResizeColumns(bool sizeHiddenColumns, PerformAutoSizeType type)
        {
            Grid.AutoResize();
        }
    }

    public class GroupByBox
    {
        public bool Hidden { get; set; }
    }

    public class UltraGridOverride
    {
        private DefaultableBoolean m_allowUpdate;

        internal UltraGrid Grid { get; set; }

        public DefaultableBoolean AllowUpdate
        {
            get { return m_allowUpdate; }
            set { m_allowUpdate = value; Grid?.Rebuild(); }
        }

        public DefaultableBoolean AllowDelete { get; set; }

        public DefaultableBoolean WrapHeaderText { get; set; }

        public CellClickAction CellClickAction { get; set; }

        public SelectType SelectTypeCell { get; set; }

        public AllowColMoving AllowColMoving { get; set; }

        public AllowColSizing AllowColSizing { get; set; }

        public HeaderClickAction HeaderClickAction { get; set; }

        public ColumnSizingArea ColumnSizingArea { get; set; }

        public Appearance CellAppearance { get; } = new Appearance();

        public Appearance HeaderAppearance { get; } = new Appearance();
    }

    public class BandsCollection : Collection<UltraGridBand>
    {
        private readonly UltraGridLayout m_layout;

        internal BandsCollection(UltraGridLayout layout)
        {
            m_layout = layout;
        }

        public UltraGridBand this[string key]
        {
            get { return this.First(b => string.Equals(b.Key, key, StringComparison.OrdinalIgnoreCase)); }
        }

        protected override void InsertItem(int index, UltraGridBand item)
        {
            item.Layout = m_layout;
            base.InsertItem(index, item);
        }
    }

    public class UltraGridBand
    {
        public UltraGridBand(string key, int parentIndex)
        {
            Key = key;
            Columns = new ColumnsCollection(this);
            SortedColumns = new SortedColumnsCollection(this);
            ColumnFilters = new ColumnFiltersCollection(this);
        }

        internal UltraGridLayout Layout { get; set; }

        public string Key { get; set; }

        public ColumnsCollection Columns { get; }

        public SortedColumnsCollection SortedColumns { get; }

        public ColumnFiltersCollection ColumnFilters { get; }

        internal void Changed()
        {
            Layout?.Grid?.Rebuild();
        }
    }

    public class ColumnsCollection : Collection<UltraGridColumn>
    {
        private readonly UltraGridBand m_band;

        internal ColumnsCollection(UltraGridBand band)
        {
            m_band = band;
        }

        public UltraGridColumn this[string key]
        {
            get { return this.First(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase)); }
        }

        public bool Exists(string key)
        {
            return this.Any(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase));
        }

        public UltraGridColumn Add(string key)
        {
            return Add(key, key);
        }

        public UltraGridColumn Add(string key, string caption)
        {
            var column = new UltraGridColumn(key);
            column.Header.Caption = caption;
            Add(column);
            return column;
        }

        protected override void InsertItem(int index, UltraGridColumn item)
        {
            item.Band = m_band;
            base.InsertItem(index, item);
            m_band.Changed();
        }
    }

    public class ColumnHeader
    {
        private readonly UltraGridColumn m_column;
        private string m_caption;

        internal ColumnHeader(UltraGridColumn column)
        {
            m_column = column;
        }

        public string Caption
        {
            get { return m_caption; }
            set { m_caption = value; m_column.Changed(); }
        }

        public int VisiblePosition { get; set; }
    }

    public class UltraGridColumn
    {
        private bool m_hidden;
        private ValueList m_valueList;
        private ColumnStyle m_style;
        private Activation m_activation;
        private string m_format;
        private int m_width;

        public UltraGridColumn(string key)
        {
            Key = key;
            Header = new ColumnHeader(this);
        }

        public string Key { get; }

        public UltraGridBand Band { get; internal set; }

        public ColumnHeader Header { get; }

        public PropertyDescriptor PropertyDescriptor { get; internal set; }

        public bool Hidden
        {
            get { return m_hidden; }
            set { m_hidden = value; Changed(); }
        }

        public ValueList ValueList
        {
            get { return m_valueList; }
            set { m_valueList = value; Changed(); }
        }

        public ColumnStyle Style
        {
            get { return m_style; }
            set { m_style = value; Changed(); }
        }

        public Activation CellActivation
        {
            get { return m_activation; }
            set { m_activation = value; Changed(); }
        }

        public string Format
        {
            get { return m_format; }
            set { m_format = value; Changed(); }
        }

        public int Width
        {
            get { return m_width; }
            set { m_width = value; Changed(); }
        }

        public CellClickAction CellClickAction { get; set; }

        public object MaxValue { get; set; }

        public object MinValue { get; set; }

        internal void Changed()
        {
            Band?.Changed();
        }
    }

    public class SortedColumnsCollection : Collection<UltraGridColumn>
    {
        private readonly UltraGridBand m_band;
        internal readonly Dictionary<UltraGridColumn, bool> Descending = new Dictionary<UltraGridColumn, bool>();
        internal readonly HashSet<UltraGridColumn> GroupBy = new HashSet<UltraGridColumn>();

        internal SortedColumnsCollection(UltraGridBand band)
        {
            m_band = band;
        }

        public int Add(string key, bool descending)
        {
            return Add(key, descending, false);
        }

        public int Add(string key, bool descending, bool groupBy)
        {
            UltraGridColumn column = m_band.Columns[key];
            Descending[column] = descending;
            if (groupBy)
            {
                GroupBy.Add(column);
            }
            Add(column);
            m_band.Changed();
            return Count - 1;
        }
    }

    public class FilterCondition
    {
        public FilterCondition(FilterComparisionOperator op, object value)
        {
            ComparisionOperator = op;
            CompareValue = value;
        }

        public FilterComparisionOperator ComparisionOperator { get; }

        public object CompareValue { get; }

        internal bool Accepts(object value)
        {
            string a = Convert.ToString(value), b = Convert.ToString(CompareValue);
            switch (ComparisionOperator)
            {
                case FilterComparisionOperator.Equals:
                    return Equals(value, CompareValue) || string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
                case FilterComparisionOperator.NotEquals:
                    return !(Equals(value, CompareValue) || string.Equals(a, b, StringComparison.OrdinalIgnoreCase));
                case FilterComparisionOperator.Contains:
                    return a.IndexOf(b, StringComparison.OrdinalIgnoreCase) >= 0;
                case FilterComparisionOperator.StartsWith:
                    return a.StartsWith(b, StringComparison.OrdinalIgnoreCase);
                default:
                    throw new NotSupportedException(ComparisionOperator.ToString());
            }
        }
    }

    public class FilterConditionsCollection : Collection<FilterCondition>
    {
        private readonly UltraGridBand m_band;

        internal FilterConditionsCollection(UltraGridBand band)
        {
            m_band = band;
        }

        public FilterCondition Add(FilterComparisionOperator op, object value)
        {
            var condition = new FilterCondition(op, value);
            Add(condition);
            m_band.Changed();
            return condition;
        }
    }

    public class ColumnFilter
    {
        internal ColumnFilter(UltraGridBand band, string key)
        {
            Key = key;
            FilterConditions = new FilterConditionsCollection(band);
        }

        internal string Key { get; }

        public FilterConditionsCollection FilterConditions { get; }
    }

    public class ColumnFiltersCollection
    {
        private readonly UltraGridBand m_band;
        private readonly Dictionary<string, ColumnFilter> m_filters = new Dictionary<string, ColumnFilter>(StringComparer.OrdinalIgnoreCase);

        internal ColumnFiltersCollection(UltraGridBand band)
        {
            m_band = band;
        }

        public ColumnFilter this[string key]
        {
            get
            {
                if (!m_filters.TryGetValue(key, out ColumnFilter filter))
                {
                    m_filters[key] = filter = new ColumnFilter(m_band, key);
                }
                return filter;
            }
        }

        internal IEnumerable<ColumnFilter> All
        {
            get { return m_filters.Values; }
        }
    }

    public class UltraGridRow
    {
        internal UltraGridRow(UltraGridBand band, object listObject)
        {
            Band = band;
            ListObject = listObject;
        }

        public UltraGridBand Band { get; }

        public object ListObject { get; }

        public bool Expanded { get; set; } = true;
    }

    public class UltraGridGroupByRow : UltraGridRow
    {
        internal UltraGridGroupByRow(UltraGridBand band, UltraGridColumn column, object value) : base(band, null)
        {
            Column = column;
            Value = value;
            Description = Convert.ToString(value);
        }

        public UltraGridColumn Column { get; }

        public object Value { get; }

        public string Description { get; set; }
    }

    public class UltraGridCell
    {
        internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
        {
            Row = row;
            Column = column;
        }

        public UltraGridRow Row { get; }

        public UltraGridColumn Column { get; }

        public object Value
        {
            get { return Column.PropertyDescriptor?.GetValue(Row.ListObject); }
        }
    }

    public class CellEventArgs : EventArgs
    {
        public CellEventArgs(UltraGridCell cell)
        {
            Cell = cell;
        }

        public UltraGridCell Cell { get; }
    }

    public delegate void CellEventHandler(object sender, CellEventArgs e);

    public class InitializeGroupByRowEventArgs : EventArgs
    {
        public InitializeGroupByRowEventArgs(UltraGridGroupByRow row)
        {
            Row = row;
        }

        public UltraGridGroupByRow Row { get; }
    }

    public delegate void InitializeGroupByRowEventHandler(object sender, InitializeGroupByRowEventArgs e);
}
