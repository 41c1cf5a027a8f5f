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

        public UltraGrid Grid { get; }

        public BandsCollection Bands { get; }

        /// <summary>The designer's bands: the first replaces the empty band 0 the layout starts with.</summary>
        public BandsCollection BandsSerializer
        {
            get { return Bands; }
        }

        public UltraGridOverride Override { get; } = new UltraGridOverride();

        public Appearance Appearance { get; } = new Appearance();

        public UIElement UIElement { get; } = new UIElement();

        public TabNavigation TabNavigation { get; set; }

        /// <summary>The grid scrolls as one region.</summary>
        public List<RowScrollRegion> RowScrollRegions { get; } = new List<RowScrollRegion> { new RowScrollRegion() };

        public List<ColScrollRegion> ColScrollRegions { get; } = new List<ColScrollRegion> { new ColScrollRegion() };

        public GroupByBox GroupByBox { get; } = new GroupByBox();

        public ViewStyle ViewStyle { get; set; }

        public ViewStyleBand ViewStyleBand { get; set; }

        public ScrollStyle ScrollStyle { get; set; }

        public ScrollBounds ScrollBounds { get; set; }

        /// <summary>
        /// Both arguments are ignored here, and every column of the view is sized to fit all its
        /// cells. Infragistics instead honors whether hidden columns are sized and whether visible
        /// or all rows are measured.
        /// </summary>
        public void PerformAutoResizeColumns(bool sizeHiddenColumns, PerformAutoSizeType type)
        {
            Grid.AutoResize();
        }
    }

    public class RowScrollRegion
    {
        public UltraGridRow FirstRow { get; set; }
    }

    public class ColScrollRegion
    {
        public int Position { get; set; }
    }

    public class GroupByBox
    {
        public bool Hidden { get; set; }
    }

    /// <summary>
    /// Of these settings, only AllowUpdate reaches the grid in this stub, where False makes every
    /// column read-only. The others, and the appearances, are stored without effect, unlike
    /// Infragistics, where they change how the grid looks and behaves.
    /// </summary>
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

        public Appearance HeaderAppearance { get; set; } = new Appearance();

        public Appearance RowSelectorAppearance { get; } = new Appearance();

        public Appearance RowAppearance { get; } = new Appearance();

        public TipStyle TipStyleHeader { get; set; }

        public int CellPadding { get; set; }

        public int MinRowHeight { get; set; }

        public int DefaultRowHeight { get; set; }

        public HeaderStyle HeaderStyle { get; set; }

        public AllowAddNew AllowAddNew { get; set; }

        public DefaultableBoolean AllowRowFiltering { get; set; }

        public int MaxSelectedRows { get; set; }

        public DefaultableBoolean RowSelectors { get; set; }

        public SummaryDisplayAreas SummaryDisplayArea { get; set; }

        public RowSizing RowSizing { get; set; }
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

        public bool Exists(string key)
        {
            return this.Any(b => string.Equals(b.Key, key, StringComparison.OrdinalIgnoreCase));
        }

        protected override void InsertItem(int index, UltraGridBand item)
        {
            item.Layout = m_layout;
            if (Count == 1 && string.IsNullOrEmpty(this[0].Key) && this[0].Columns.Count == 0)
            {
                SetItem(0, item);
                return;
            }
            base.InsertItem(index, item);
        }
    }

    public class UltraGridBand
    {
        public UltraGridBand(string key, int parentIndex)
        {
            Key = key;
            Header = new BandHeader { DefaultCaption = () => Key };
            Columns = new ColumnsCollection(this);
            SortedColumns = new SortedColumnsCollection(this);
            ColumnFilters = new ColumnFiltersCollection(this);
        }

        public UltraGridLayout Layout { get; internal set; }

        public string Key { get; set; }

        public bool Hidden { get; set; }

        public bool HeaderVisible { get; set; }

        public bool CardView { get; set; }

        public HeaderBase Header { get; }

        /// <summary>
        /// Groups, and a column's Group, are only stored here. Unlike Infragistics, the grid in
        /// this stub lays out no group headers.
        /// </summary>
        public List<UltraGridGroup> Groups { get; } = new List<UltraGridGroup>();

        public bool GroupHeadersVisible { get; set; }

        /// <summary>The first shown column in visible-position order.</summary>
        public UltraGridColumn GetFirstVisibleCol(object colScrollRegion, bool includeNonActivable)
        {
            // The scroll region and the activable flag are ignored here, unlike Infragistics,
            // which takes both into account.
            return Columns.Where(c => !c.Hidden).OrderBy(c => c.Header.VisiblePosition).FirstOrDefault();
        }

        /// <summary>
        /// Does nothing in this stub, unlike Infragistics, which resizes the band's cards.
        /// </summary>
        public void PerformAutoResizeCards(bool a)
        {
        }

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

        public void AddRange(object[] columns)
        {
            foreach (UltraGridColumn column in columns)
            {
                Add(column);
            }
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
            // a column created with a sort indicator sorts the band
            if ((item.SortIndicator == SortIndicator.Ascending || item.SortIndicator == SortIndicator.Descending) && !m_band.SortedColumns.Contains(item))
            {
                m_band.SortedColumns.Add(item.Key, item.SortIndicator == SortIndicator.Descending);
            }
            m_band.Changed();
        }
    }

    public class HeaderBase
    {
        public TextOrientationInfo TextOrientation { get; set; }

        private string m_caption;

        /// <summary>The caption set, else the key of the band, column or group.</summary>
        public virtual string Caption
        {
            get { return m_caption ?? DefaultCaption?.Invoke() ?? string.Empty; }
            set { m_caption = value; Changed(); }
        }

        internal Func<string> DefaultCaption { get; set; }

        private int m_visiblePosition;

        public int VisiblePosition
        {
            get { return m_visiblePosition; }
            set { m_visiblePosition = value; Changed(); }
        }

        public Appearance Appearance { get; } = new Appearance();

        internal virtual void Changed()
        {
        }
    }

    public class TextOrientationInfo
    {
    }

    public class BandHeader : HeaderBase
    {
    }

    public class GroupHeader : HeaderBase
    {
    }

    public class UltraGridGroup
    {
        public string Key { get; set; }

        public HeaderBase Header { get; }

        public UltraGridGroup()
        {
            Header = new GroupHeader { DefaultCaption = () => Key };
        }
    }

    public enum VisibleRelation { Next, Previous }

    public class ColumnHeader : HeaderBase
    {
        internal ColumnHeader(UltraGridColumn column)
        {
            Column = column;
            DefaultCaption = () => column.Key;
        }

        public UltraGridColumn Column { get; }

        public UltraGridBand Band
        {
            get { return Column.Band; }
        }

        public int VisiblePositionWithinBand
        {
            get { return VisiblePosition; }
        }

        internal override void Changed()
        {
            Column.Changed();
        }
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

        public UltraGridColumn(string key, int a, object b, int sortIndex, SortIndicator sortIndicator, bool hidden) : this(key)
        {
            SortIndicator = sortIndicator;
            m_hidden = hidden;
        }

        public UltraGridGroup Group { get; set; }

        /// <summary>
        /// Never used for sorting here, where rows are compared with the default comparer.
        /// Infragistics sorts the column with this comparer when one is set.
        /// </summary>
        public System.Collections.IComparer SortComparer { get; set; }

        public IFormatProvider FormatInfo { get; set; }

        public Appearance CellAppearance { get; } = new Appearance();

        public EmbeddableEditorBase Editor { get; } = new EmbeddableEditorBase();

        public DefaultableBoolean CellMultiLine { get; set; }

        public SortIndicator SortIndicator { get; set; }

        public Type DataType
        {
            get { return PropertyDescriptor?.PropertyType ?? typeof(object); }
        }

        /// <summary>The next or previous shown column of the band in visible-position order.</summary>
        public UltraGridColumn GetRelatedVisibleColumn(VisibleRelation relation)
        {
            List<UltraGridColumn> shown = Band.Columns.Where(c => !c.Hidden).OrderBy(c => c.Header.VisiblePosition).ToList();
            int i = shown.IndexOf(this);
            switch (relation)
            {
                case VisibleRelation.Next: return i + 1 < shown.Count ? shown[i + 1] : null;
                default: return i > 0 ? shown[i - 1] : null;
            }
        }

        public void PerformAutoResize(PerformAutoSizeType type, bool a)
        {
            // Ignores both arguments and resizes every column of the view, unlike Infragistics,
            // which resizes only this column.
            Band?.Layout?.Grid?.AutoResize();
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

        public UltraGridColumn this[string key]
        {
            get { return this.First(c => c.Key == key); }
        }

        public bool Exists(string key)
        {
            return this.Any(c => c.Key == key);
        }

        public void Remove(string key)
        {
            UltraGridColumn column = this[key];
            Descending.Remove(column);
            GroupBy.Remove(column);
            Remove(column);
            m_band.Changed();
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
                    // Only four operators are handled, and any other throws here. Infragistics
                    // also evaluates the others, such as greater-than, less-than and like.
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

        public bool Selected { get; set; }

        public bool IsFilteredOut { get; set; }

        /// <summary>The row's position among the shown rows, or -1.</summary>
        public int VisibleIndex
        {
            get { return Band.Layout?.Grid?.Rows.IndexOf(this) ?? -1; }
        }

        public override bool Equals(object obj)
        {
            var other = obj as UltraGridRow;
            return other != null && other.GetType() == GetType() && ListObject != null && Equals(other.ListObject, ListObject);
        }

        public override int GetHashCode()
        {
            return ListObject?.GetHashCode() ?? base.GetHashCode();
        }

        public bool IsGroupByRow
        {
            get { return this is UltraGridGroupByRow; }
        }

        public UltraGridRow ParentRow { get; set; }

        public CellsCollection Cells
        {
            get { return new CellsCollection(this); }
        }
    }

    public class CellsCollection
    {
        private readonly UltraGridRow m_row;

        internal CellsCollection(UltraGridRow row)
        {
            m_row = row;
        }

        public UltraGridCell this[UltraGridColumn column]
        {
            get { return new UltraGridCell(m_row, column); }
        }

        public UltraGridCell this[string key]
        {
            get { return new UltraGridCell(m_row, m_row.Band.Columns[key]); }
        }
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

        /// <summary>
        /// Read-only in this stub, whereas in Infragistics a cell's Value can be set. Here values
        /// are written through SetValue or by editing in the view.
        /// </summary>
        public object Value
        {
            get { return Column.PropertyDescriptor?.GetValue(Row.ListObject); }
        }

        public UltraGridBand Band
        {
            get { return Row.Band; }
        }

        /// <summary>The value as shown: the value list's display text, else formatted by the column's format.</summary>
        public string Text
        {
            get
            {
                object value = Value;
                ValueListItem item = Column.ValueList?.ValueListItems.FirstOrDefault(x => Equals(x.DataValue, value));
                if (item != null)
                {
                    return item.DisplayText;
                }
                var formattable = value as IFormattable;
                if (formattable != null && Column.Format != null)
                {
                    return formattable.ToString(Column.Format, Column.FormatInfo);
                }
                return value is DBNull ? string.Empty : Convert.ToString(value, Column.FormatInfo as IFormatProvider);
            }
        }

        public bool IsInEditMode { get; internal set; }

        public bool CanEnterEditMode
        {
            get { return Column.CellActivation == Activation.AllowEdit; }
        }

        public EmbeddableEditorBase EditorResolved { get; internal set; }

        public ColumnStyle Style { get; set; }

        /// <summary>Writes the value to the bound item.</summary>
        public void SetValue(object value, bool suppressEvents)
        {
            Column.PropertyDescriptor?.SetValue(Row.ListObject, value);
        }

        public void Refresh()
        {
            Band.Layout?.Grid?.Invalidate();
        }

        public override bool Equals(object obj)
        {
            var other = obj as UltraGridCell;
            return other != null && other.Column == Column && Equals(other.Row.ListObject, Row.ListObject);
        }

        public override int GetHashCode()
        {
            return Column.GetHashCode();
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

namespace Infragistics.Win.UltraWinGrid
{
    public class HeaderUIElement : UIElement
    {
        public HeaderBase Header { get; set; }
    }

    public class CellDataErrorEventArgs : EventArgs
    {
        public bool RestoreOriginalValue { get; set; }

        public bool RaiseErrorEvent { get; set; } = true;
    }

    public class BeforeCellUpdateEventArgs : CancelEventArgs
    {
        public BeforeCellUpdateEventArgs(UltraGridCell cell, object newValue)
        {
            Cell = cell;
            NewValue = newValue;
        }

        public UltraGridCell Cell { get; }

        public object NewValue { get; }
    }

    public class FilterRowEventArgs : EventArgs
    {
        public FilterRowEventArgs(UltraGridRow row)
        {
            Row = row;
        }

        public UltraGridRow Row { get; }
    }

    public delegate void FilterRowEventHandler(object sender, FilterRowEventArgs e);

    public class BeforeCustomRowFilterDialogEventArgs : CancelEventArgs
    {
        public System.Windows.Forms.Form CustomRowFiltersDialog { get; } = new System.Windows.Forms.Form();
    }

    public delegate void BeforeCustomRowFilterDialogEventHandler(object sender, BeforeCustomRowFilterDialogEventArgs e);

    public class GridKeyActionMapping
    {
        public GridKeyActionMapping(System.Windows.Forms.Keys key, UltraGridAction action, UltraGridState disallowed, UltraGridState required, SpecialKeys disallowedKeys, SpecialKeys requiredKeys)
        {
            // The state and special-key arguments are dropped here, unlike Infragistics, which
            // keeps them as conditions for when the mapping applies.
            Key = key;
            Action = action;
        }

        public System.Windows.Forms.Keys Key { get; }

        public UltraGridAction Action { get; }
    }

    public class SelectedRowsCollection : List<UltraGridRow>
    {
    }

    public class SelectedCellsCollection : List<UltraGridCell>
    {
    }

    /// <summary>
    /// Nothing in this stub fills these lists from the view's selection, unlike Infragistics, where
    /// they follow the selected rows, cells and columns.
    /// </summary>
    public class Selected
    {
        public SelectedRowsCollection Rows { get; } = new SelectedRowsCollection();

        public SelectedCellsCollection Cells { get; } = new SelectedCellsCollection();

        public List<UltraGridColumn> Columns { get; } = new List<UltraGridColumn>();
    }

    /// <summary>The rows shown (group rows and data rows), in display order.</summary>
    public class RowsCollection : ReadOnlyCollection<UltraGridRow>
    {
        private readonly UltraGrid m_grid;

        internal RowsCollection(IList<UltraGridRow> rows, UltraGrid grid) : base(rows)
        {
            m_grid = grid;
        }

        /// <summary>Rebuilds the rows from the bound list (ReloadData).</summary>
        public void Refresh(RefreshRow action)
        {
            // The action is ignored, and the rows are always rebuilt from the bound list. In
            // Infragistics only ReloadData reloads, while the other actions refresh the display or
            // fire InitializeRow.
            m_grid.Rebuild();
        }

        /// <summary>The data rows that pass the filters.</summary>
        public int VisibleRowCount
        {
            get { return this.Count(r => !(r is UltraGridGroupByRow) && !r.IsFilteredOut); }
        }

        public void ExpandAll(bool preserveRowProperties)
        {
            foreach (UltraGridRow row in this)
            {
                // Only the flag changes, and the view keeps showing the same rows. Infragistics
                // hides or shows the child rows instead.
                row.Expanded = true;
            }
        }

        public void CollapseAll(bool preserveRowProperties)
        {
            foreach (UltraGridRow row in this)
            {
                row.Expanded = false;
            }
        }
    }
}

namespace Infragistics.Win.UltraWinGrid
{
    public class ProcessRowParams
    {
    }

    /// <summary>A row-by-row exporter that UltraGrid.Export drives.</summary>
    public interface IUltraGridExporter
    {
        void BeginExport(UltraGridLayout exportLayout, RowsCollection rows);

        void ProcessRow(UltraGridRow row, ProcessRowParams processRowParams);

        void EndExport(bool canceled);
    }
}
