// Stands in for the grid control (namespace Infragistics.Win.UltraWinGrid): a DataGridView in virtual mode over the
// bound list. Band 0 takes a column for each property of the list's items (columns added before binding keep their
// captions and settings); rows pass the band's column filters, are sorted by its sorted columns and, for a group-by
// sorted column, are shown under a group row that InitializeGroupByRow describes. Edits are converted to the
// property's type, written to the item and reported by AfterCellUpdate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGridBase : Control, ISupportInitialize
    {
        private bool m_initializing;

        private int m_updates;

        /// <summary>A rebuild was asked for during an update.</summary>
        internal bool RebuildPending { get; set; }

        /// <summary>True while initializing or between BeginUpdate and EndUpdate (a rebuild asked for then is done at EndUpdate).</summary>
        internal bool Initializing
        {
            get { return m_initializing || m_updates > 0; }
        }

        void ISupportInitialize.BeginInit()
        {
            m_initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            m_initializing = false;
            OnEndInit();
        }

        internal virtual void OnEndInit()
        {
        }

        public UltraGridLayout DisplayLayout { get; protected set; }

        public void BeginUpdate()
        {
            m_updates++;
            SuspendLayout();
        }

        public void EndUpdate()
        {
            ResumeLayout();
            if (m_updates > 0 && --m_updates == 0 && RebuildPending)
            {
                RebuildPending = false;
                OnEndInit();
            }
            Invalidate();
        }
    }

    public class UltraGrid : UltraGridBase
    {
        private readonly DataGridView m_view;
        private readonly List<UltraGridRow> m_rows = new List<UltraGridRow>();
        private readonly List<UltraGridColumn> m_shown = new List<UltraGridColumn>();
        private object m_dataSource;
        private string m_dataMember;
        private bool m_rebuilding;
        private Font m_groupFont;
        private Infragistics.Win.ToolTip m_tooltip;
        private IBindingList m_boundList;

        public UltraGrid()
        {
            DisplayLayout = new UltraGridLayout(this);
            DisplayLayout.Override.Grid = this;
            m_view = new DataGridView
            {
                Name = "m_view",
                Dock = DockStyle.Fill,
                VirtualMode = true,
                AutoGenerateColumns = false,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                BackgroundColor = SystemColors.Window,
            };
            m_view.CellValueNeeded += OnCellValueNeeded;
            m_view.CellValuePushed += OnCellValuePushed;
            m_view.CellValidating += OnCellValidating;
            m_view.CellBeginEdit += OnCellBeginEdit;
            m_view.CellEndEdit += (s, e) => OnAfterExitEditMode();
            m_view.CellFormatting += OnCellFormatting;
            m_view.DataError += (s, e) => e.ThrowException = false;
            Controls.Add(m_view);
        }

        public object DataSource
        {
            get { return m_dataSource; }
            set { m_dataSource = value; Rebuild(); }
        }

        /// <summary>Binds the data source and its member at once (a data set's table: band 0 is named after it).</summary>
        public void SetDataBinding(object dataSource, string dataMember)
        {
            m_dataSource = dataSource;
            m_dataMember = dataMember;
            Rebuild();
        }

        /// <summary>The rows shown (group rows and data rows), in display order.</summary>
        public RowsCollection Rows
        {
            get { return new RowsCollection(m_rows, this); }
        }

        /// <summary>
        /// UseFlatMode, DrawFilter and KeyActionMappings are stored without effect here.
        /// Infragistics draws flat, consults the draw filter while drawing and maps keys to
        /// actions.
        /// </summary>
        public DefaultableBoolean UseFlatMode { get; set; }

        public IUIElementDrawFilter DrawFilter { get; set; }

        public List<GridKeyActionMapping> KeyActionMappings { get; } = new List<GridKeyActionMapping>();

        public Selected Selected { get; } = new Selected();

        public Infragistics.Win.ToolTip TooltipTool
        {
            get { return m_tooltip ?? (m_tooltip = new Infragistics.Win.ToolTip(this)); }
        }

        public UIElement ControlUIElement { get; } = new UIElement();

        /// <summary>The cell of the view's current cell, in edit mode while the view edits it.</summary>
        public UltraGridCell ActiveCell
        {
            get
            {
                DataGridViewCell current = m_view.CurrentCell;
                if (current == null || current.RowIndex >= m_rows.Count || m_rows[current.RowIndex] is UltraGridGroupByRow)
                {
                    return null;
                }
                var cell = new UltraGridCell(m_rows[current.RowIndex], m_shown[current.ColumnIndex]);
                cell.IsInEditMode = m_view.IsCurrentCellInEditMode;
                return cell;
            }
        }

        public UltraGridRow ActiveRow
        {
            get { return ActiveCell?.Row; }
        }

        public UltraGridState CurrentState
        {
            // Only edit mode is reported here, unlike Infragistics, whose state combines flags for
            // the active row, cell, selection and more.
            get { return m_view.IsCurrentCellInEditMode ? UltraGridState.InEdit : UltraGridState.None; }
        }

        public bool PerformAction(UltraGridAction action)
        {
            switch (action)
            {
                case UltraGridAction.EnterEditMode:
                case UltraGridAction.DropDown:
                    // DropDown only enters edit mode here, whereas Infragistics opens the cell's
                    // drop-down.
                    return m_view.BeginEdit(true);
                case UltraGridAction.ExitEditMode:
                    return m_view.EndEdit();
                case UltraGridAction.ToggleEditMode:
                    return m_view.IsCurrentCellInEditMode ? m_view.EndEdit() : m_view.BeginEdit(true);
            }
            // Any other action does nothing and returns false here, unlike Infragistics, which
            // performs navigation, selection and other actions.
            return false;
        }

        /// <summary>Hands the exporter every data row of the bound list in display order, with IsFilteredOut set.</summary>
        public void Export(IUltraGridExporter exporter)
        {
            exporter.BeginExport(DisplayLayout, Rows);
            foreach (UltraGridRow row in ExportRows())
            {
                exporter.ProcessRow(row, new ProcessRowParams());
            }
            exporter.EndExport(false);
        }

        /// <summary>The data rows shown, followed by the rows the column filters leave out (marked IsFilteredOut).</summary>
        internal List<UltraGridRow> ExportRows()
        {
            List<UltraGridRow> rows = m_rows.Where(r => !(r is UltraGridGroupByRow)).ToList();
            IList list = GetList();
            if (list != null)
            {
                var shown = new HashSet<object>(rows.Select(r => r.ListObject));
                UltraGridBand band = DisplayLayout.Bands[0];
                rows.AddRange(list.Cast<object>().Where(x => !shown.Contains(x)).Select(x => new UltraGridRow(band, x) { IsFilteredOut = true }));
            }
            return rows;
        }

        public UltraGridRow GetRowFromPrintRow(UltraGridRow row)
        {
            // Returns its argument unchanged, unlike Infragistics, which maps a row of a print
            // layout to the grid's own row.
            return row;
        }

        public event FilterRowEventHandler FilterRow;

        /// <summary>
        /// Never raised in this stub, unlike Infragistics, which raises it before showing its
        /// custom row filter dialog.
        /// </summary>
        public event BeforeCustomRowFilterDialogEventHandler BeforeCustomRowFilterDialog;

        /// <summary>
        /// Never called here. Infragistics raises CellDataError when an edited value cannot be
        /// stored, while in this stub an unconvertible value cancels validation and the view's data
        /// errors are swallowed.
        /// </summary>
        protected virtual void OnCellDataError(CellDataErrorEventArgs e)
        {
        }

        protected virtual void OnBeforeEnterEditMode(CancelEventArgs e)
        {
        }

        protected virtual void OnBeforeCellUpdate(BeforeCellUpdateEventArgs e)
        {
        }

        /// <summary>
        /// Never called in this stub, unlike Infragistics, which raises AfterCellListCloseUp when a
        /// cell's drop-down list closes.
        /// </summary>
        protected virtual void OnAfterCellListCloseUp(CellEventArgs e)
        {
        }

        protected virtual void OnAfterExitEditMode()
        {
        }

        public event CellEventHandler AfterCellUpdate;

        public event InitializeGroupByRowEventHandler InitializeGroupByRow;

        internal override void OnEndInit()
        {
            Rebuild();
        }

        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            base.OnInvalidated(e);
            m_view.Invalidate();
        }

        internal void AutoResize()
        {
            m_view.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        internal void Rebuild()
        {
            if (Initializing || m_rebuilding)
            {
                RebuildPending |= Initializing;
                return;
            }
            m_rebuilding = true;
            try
            {
                UltraGridBand band = DisplayLayout.Bands[0];
                IList list = GetList();
                var bindingList = m_dataSource as IBindingList ?? list as IBindingList;
                if (bindingList != m_boundList)
                {
                    if (m_boundList != null)
                    {
                        m_boundList.ListChanged -= OnListChanged;
                    }
                    m_boundList = bindingList;
                    if (m_boundList != null)
                    {
                        m_boundList.ListChanged += OnListChanged;
                    }
                }
                if (list != null)
                {
                    var typed = list as ITypedList;
                    Type itemType = typed == null ? GetItemType(list) : null;
                    if (string.IsNullOrEmpty(band.Key))
                    {
                        band.Key = typed != null ? typed.GetListName(null) : itemType.Name;
                    }
                    foreach (PropertyDescriptor pd in typed != null ? typed.GetItemProperties(null) : TypeDescriptor.GetProperties(itemType))
                    {
                        // a relation of a data view is a child band, not a column
                        if (typed != null && pd.PropertyType == typeof(IBindingList))
                        {
                            AddChildBand(typed, new[] { pd }, 0);
                            continue;
                        }
                        if (!band.Columns.Exists(pd.Name))
                        {
                            band.Columns.Add(pd.Name);
                        }
                        band.Columns[pd.Name].PropertyDescriptor = pd;
                    }
                }
                BuildColumns(band);
                BuildRows(band, list);
            }
            finally
            {
                m_rebuilding = false;
            }
        }

        /// <summary>
        /// Lays out the child band of a relation (key: the relation name) with a column per property of its rows, and its own
        /// child bands once each. The view shows the rows of band 0 only.
        /// </summary>
        private void AddChildBand(ITypedList typed, PropertyDescriptor[] accessors, int parentIndex)
        {
            string key = accessors[accessors.Length - 1].Name;
            if (DisplayLayout.Bands.Exists(key))
            {
                return;
            }
            var band = new UltraGridBand(key, parentIndex);
            DisplayLayout.Bands.Add(band);
            foreach (PropertyDescriptor pd in typed.GetItemProperties(accessors))
            {
                if (pd.PropertyType == typeof(IBindingList))
                {
                    AddChildBand(typed, accessors.Concat(new[] { pd }).ToArray(), DisplayLayout.Bands.IndexOf(band));
                    continue;
                }
                band.Columns.Add(pd.Name).PropertyDescriptor = pd;
            }
        }

        /// <summary>The bound list: a list, a list source's list, or a data set's table named by DataMember.</summary>
        private IList GetList()
        {
            var set = m_dataSource as System.Data.DataSet;
            if (set != null && !string.IsNullOrEmpty(m_dataMember))
            {
                return set.Tables[m_dataMember].DefaultView;
            }
            // a binding source over a data set's table: its DataMember, else the table that band 0 is named after
            // (Mono's BindingSource drops a DataMember set before a data set type), also when only the type is set yet
            var binding = m_dataSource as BindingSource;
            if (binding != null)
            {
                var type = binding.DataSource as Type;
                var data = type != null && typeof(System.Data.DataSet).IsAssignableFrom(type) ? (System.Data.DataSet)Activator.CreateInstance(type) : binding.DataSource as System.Data.DataSet;
                string member = string.IsNullOrEmpty(binding.DataMember) ? DisplayLayout.Bands[0].Key : binding.DataMember;
                if (data != null && !string.IsNullOrEmpty(member) && data.Tables.Contains(member))
                {
                    return data.Tables[member].DefaultView;
                }
            }
            var source = m_dataSource as IListSource;
            return source != null ? source.GetList() : m_dataSource as IList;
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.Reset || e.ListChangedType == ListChangedType.ItemAdded || e.ListChangedType == ListChangedType.ItemDeleted || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
            {
                Rebuild();
            }
        }

        /// <summary>A cell enters edit mode unless it is a group row or OnBeforeEnterEditMode cancels.</summary>
        private void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (m_rows[e.RowIndex] is UltraGridGroupByRow)
            {
                e.Cancel = true;
                return;
            }
            var args = new CancelEventArgs();
            OnBeforeEnterEditMode(args);
            e.Cancel = args.Cancel;
        }

        private static Type GetItemType(IList list)
        {
            Type type = list.GetType();
            Type generic = type.GetInterfaces().Concat(new[] { type }).FirstOrDefault(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IList<>));
            if (generic != null)
            {
                return generic.GetGenericArguments()[0];
            }
            return type.IsArray ? type.GetElementType() : list.Count > 0 && list[0] != null ? list[0].GetType() : typeof(object);
        }

        private void BuildColumns(UltraGridBand band)
        {
            bool readOnly = DisplayLayout.Override.AllowUpdate == DefaultableBoolean.False;
            m_view.Columns.Clear();
            m_shown.Clear();
            foreach (UltraGridColumn c in band.Columns.Where(x => !x.Hidden).OrderBy(x => x.Header.VisiblePosition))
            {
                Type type = c.PropertyDescriptor?.PropertyType;
                DataGridViewColumn column;
                if (c.ValueList != null)
                {
                    column = new DataGridViewComboBoxColumn
                    {
                        DataSource = c.ValueList.ValueListItems.ToList(),
                        ValueMember = "DataValue",
                        DisplayMember = "DisplayText",
                        DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing,
                    };
                }
                else if (c.Style == ColumnStyle.CheckBox || type == typeof(bool))
                {
                    column = new DataGridViewCheckBoxColumn();
                }
                else
                {
                    column = new DataGridViewTextBoxColumn { ValueType = type };
                }
                column.Name = c.Key;
                column.HeaderText = c.Header.Caption;
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.ReadOnly = readOnly || c.CellActivation != Activation.AllowEdit || c.PropertyDescriptor == null || c.PropertyDescriptor.IsReadOnly;
                if (c.Width > 0)
                {
                    column.Width = c.Width;
                }
                if (c.Format != null)
                {
                    column.DefaultCellStyle.Format = c.Format;
                }
                m_view.Columns.Add(column);
                m_shown.Add(c);
            }
        }

        private void BuildRows(UltraGridBand band, IList list)
        {
            m_rows.Clear();
            var filtered = new List<UltraGridRow>();
            if (list != null)
            {
                List<ColumnFilter> filters = band.ColumnFilters.All.Where(f => band.Columns.Exists(f.Key) && f.FilterConditions.Count > 0).ToList();
                List<UltraGridColumn> sorted = band.SortedColumns.Where(c => c.PropertyDescriptor != null).ToList();
                IEnumerable<object> items = list.Cast<object>().Where(item =>
                {
                    bool shown = filters.All(f => f.FilterConditions.All(x => x.Accepts(band.Columns[f.Key].PropertyDescriptor?.GetValue(item))));
                    filtered.Add(new UltraGridRow(band, item) { IsFilteredOut = !shown });
                    return shown;
                }).ToList();
                List<object> ordered = items.OrderBy(x => x, Comparer<object>.Create((a, b) =>
                {
                    foreach (UltraGridColumn c in sorted)
                    {
                        int r = Comparer.Default.Compare(c.PropertyDescriptor.GetValue(a), c.PropertyDescriptor.GetValue(b));
                        if (r != 0)
                        {
                            return band.SortedColumns.Descending[c] ? -r : r;
                        }
                    }
                    return 0;
                })).ToList();
                // Only the first group-by column groups rows here, unlike Infragistics, which
                // nests a level of group rows for each group-by column.
                UltraGridColumn groupBy = sorted.FirstOrDefault(c => band.SortedColumns.GroupBy.Contains(c));
                UltraGridGroupByRow group = null;
                foreach (object item in ordered)
                {
                    if (groupBy != null)
                    {
                        object value = groupBy.PropertyDescriptor.GetValue(item);
                        if (group == null || !Equals(group.Value, value))
                        {
                            group = new UltraGridGroupByRow(band, groupBy, value);
                            InitializeGroupByRow?.Invoke(this, new InitializeGroupByRowEventArgs(group));
                            m_rows.Add(group);
                        }
                        if (!group.Expanded)
                        {
                            continue;
                        }
                    }
                    m_rows.Add(new UltraGridRow(band, item));
                }
            }
            m_view.RowCount = 0;
            if (m_view.Columns.Count > 0)
            {
                m_view.RowCount = m_rows.Count;
            }
            m_view.Invalidate();
            // each row's filter result is reported once the shown rows are in place
            foreach (UltraGridRow row in filtered)
            {
                FilterRow?.Invoke(this, new FilterRowEventArgs(row));
            }
        }

        private void OnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            UltraGridRow row = m_rows[e.RowIndex];
            var group = row as UltraGridGroupByRow;
            if (group != null)
            {
                e.Value = e.ColumnIndex == 0 ? group.Description : null;
                return;
            }
            PropertyDescriptor pd = m_shown[e.ColumnIndex].PropertyDescriptor;
            e.Value = pd?.GetValue(row.ListObject);
        }

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (m_rows[e.RowIndex] is UltraGridGroupByRow)
            {
                e.CellStyle.BackColor = SystemColors.ControlLight;
                e.CellStyle.Font = m_groupFont ?? (m_groupFont = new Font(m_view.Font, FontStyle.Bold));
                return;
            }
            // a value-list cell shows the display text of the item that holds its value
            ValueList list = m_shown[e.ColumnIndex].ValueList;
            ValueListItem item = list?.ValueListItems.FirstOrDefault(x => Equals(x.DataValue, e.Value) || (e.Value != null && x.DataValue != null && x.DataValue.ToString() == e.Value.ToString()));
            if (item != null)
            {
                e.Value = item.DisplayText;
                e.FormattingApplied = true;
            }
        }

        /// <summary>Converts an edited value to the column's property type; false when it does not convert or is out of the column's range.</summary>
        private static bool TryConvert(UltraGridColumn column, object value, out object result)
        {
            result = value is DBNull ? null : value;
            PropertyDescriptor pd = column.PropertyDescriptor;
            try
            {
                if (result is string && pd.PropertyType != typeof(string))
                {
                    result = ((string)result).Length == 0 && Nullable.GetUnderlyingType(pd.PropertyType) != null
                        ? null : pd.Converter.ConvertFromString((string)result);
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is NotSupportedException || ex.InnerException is FormatException || ex.InnerException is OverflowException)
            {
                return false;
            }
            if (result != null && (column.Style == ColumnStyle.IntegerNonNegative || column.Style == ColumnStyle.IntegerNonNegativeWithSpin || column.Style == ColumnStyle.DoubleNonNegative || column.MaxValue != null || column.MinValue != null))
            {
                double number = Convert.ToDouble(result);
                if ((column.Style != ColumnStyle.Default && column.Style != ColumnStyle.DropDownList && number < 0) ||
                    (column.MaxValue != null && number > Convert.ToDouble(column.MaxValue)) ||
                    (column.MinValue != null && number < Convert.ToDouble(column.MinValue)))
                {
                    return false;
                }
            }
            return true;
        }

        private void OnCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            UltraGridColumn column = m_shown[e.ColumnIndex];
            if (m_view.IsCurrentCellInEditMode && column.ValueList == null && column.PropertyDescriptor != null)
            {
                e.Cancel = !TryConvert(column, e.FormattedValue, out _);
            }
        }

        private void OnCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            UltraGridRow row = m_rows[e.RowIndex];
            UltraGridColumn column = m_shown[e.ColumnIndex];
            if (row is UltraGridGroupByRow || column.PropertyDescriptor == null || !TryConvert(column, e.Value, out object value))
            {
                return;
            }
            var before = new BeforeCellUpdateEventArgs(new UltraGridCell(row, column), value);
            OnBeforeCellUpdate(before);
            if (before.Cancel)
            {
                return;
            }
            column.PropertyDescriptor.SetValue(row.ListObject, value);
            AfterCellUpdate?.Invoke(this, new CellEventArgs(new UltraGridCell(row, column)));
        }
    }
}
