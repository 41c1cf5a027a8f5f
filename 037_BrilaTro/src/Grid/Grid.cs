/*
 * Extends the iGrid control into a list view of bound objects: each row's Tag holds an item, and
 * cell text, editing and sorting are resolved through reflection on that item, through a DataRow
 * column, or through the cell's own plain value. GetValue, IsCellReadOnly and SetValue share one
 * lookup rule: take the column key up to the first space, then try a DataRow column, then a public
 * property. The display, copy, paste, fill and sort paths all read or write through these methods.
 * Keyboard shortcuts and two context menus drive clipboard work, freezing, hiding and searching.
 * Selection hooks select a whole row when its first cell is selected, and a left-drag on that
 * first column moves the selected rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using BrilaTro.Extensions;
using BrilaTro.Grid.Dialogs;

namespace BrilaTro.Grid
{
    /// <summary>
    /// Several methods treat column index 0 as the row-number column added by AddRowNumberColumn:
    /// SelectRow, the row drag in OnCellMouseDown, select-all in OnColHdrClick, and the row
    /// expansion in OnSelectionChanged. A grid without that column applies the same behavior to
    /// whatever column sits at index 0.
    /// </summary>
    public class Grid : iGrid
    {
        /// <summary>
        /// Column key that marks the row-number column. GetValue returns the 1-based row number for
        /// it, IsCellReadOnly reports it read-only, SetupColumnSorting makes it unsortable, and the
        /// header menu's Hide item skips it.
        /// </summary>
        public const string RowNumberKey = "RowNumber";

        /// <summary>
        /// Menu shown on a right-click over a cell. InitLayout points it at DefaultCellContextMenu,
        /// and MergeContextMenu appends extra items to whichever menu it holds.
        /// </summary>
        public ContextMenuStrip CellContextMenu;
        public ContextMenuStrip DefaultCellContextMenu;
        public ContextMenuStrip ColHeaderContextMenu;
        /// <summary>
        /// Last mouse-down position in a cell or header. Header menu items use its X to find the
        /// column they act on.
        /// </summary>
        private Point _mouseDownPoint;

        public iGProgressBarCellManager ProgressBarCellManager;

        /// <summary>
        /// When true, the next paint with at least one row auto-sizes all columns and then clears
        /// this flag.
        /// </summary>
        public bool IsAutoWidthRequired = true;

        /// <summary>
        /// Raised after the row order changes through MoveSelectedRows, the end of a row drag,
        /// FreezeRows or SortColumn.
        /// </summary>
        public EventHandler RowOrderChanged;

        /// <summary>
        /// Raised after fill-down, paste or clear change cells without going through the in-place
        /// editor.
        /// </summary>
        public EventHandler AfterCommitWithoutEdit;

        /// <summary>
        /// Raised at the end of the default cell menu's Opening handler, after item states are set,
        /// with that menu as sender.
        /// </summary>
        public EventHandler ContextMenuOpening;

        /// <summary>
        /// Consulted first by IsCellReadOnly. A handler that sets Cancel makes the cell read-only
        /// whatever else applies.
        /// </summary>
        public GridCanEditEventHandler OnCanEdit;

        /// <summary>
        /// Pending range while a selection is being dragged, in (column Order, row index)
        /// coordinates. Both rectangles are set in OnSelectionChanging, tint cells in
        /// GetForeAndBackColor, and are emptied when the selection ends.
        /// </summary>
        Rectangle _selectingSelection = Rectangle.Empty;
        Rectangle _selectingHighlight = Rectangle.Empty;

        /// <summary>
        /// Row index where a left-drag on a selected first-column cell started, or -1 when no row
        /// drag is running.
        /// </summary>
        int _movingRow = -1;
        bool _isSingleRowHeader;

        /// <summary>
        /// The active style tints the header under the right-click menu. The normal style is
        /// restored on every header when that menu closes.
        /// </summary>
        private iGColHdrStyle _hdrActive;
        private iGColHdrStyle _hdrNormal;

        /// <summary>
        /// The header menu's Freeze column item, kept so its check mark can follow the clicked
        /// column.
        /// </summary>
        private ToolStripMenuItem _tsmiFreezeColumn;

        public Grid() { }

        /// <summary>
        /// Anchor cell for Ctrl+Shift+arrow range selection. It is recorded when Shift is pressed
        /// and read by SelectCells.
        /// </summary>
        iGCell _shiftKeyDownCell;

        /// <summary>
        /// Applies the grid's look and behavior when layout starts, then builds the menus and
        /// header styles. SetupEditContextMenu must run before CellContextMenu is assigned, because
        /// it is the call that creates DefaultCellContextMenu.
        /// </summary>
        protected override void InitLayout()
        {
            base.InitLayout();

            BorderStyle = iGBorderStyle.Flat;
            LayoutObject.Flags = iGLayoutFlags.AllowRowSizing | iGLayoutFlags.AllowRowCellBorders | iGLayoutFlags.ShadowTopLeft | iGLayoutFlags.ShadowRightBottom |
                iGLayoutFlags.ShowRowHdrToolTips | iGLayoutFlags.ShowColRowCorner;

            // With HighlightSelCells off, selected cells get their tint from GetForeAndBackColor
            // during dynamic formatting.
            SelectionMode = iGSelectionMode.MultiExtended;
            HighlightSelCells = false;
            Appearance = iGControlPaintAppearance.Office2010;
            ImmediateRowResizing = false;
            SelCellsBackColor = Color.DodgerBlue;
            SelCellsForeColor = Color.Black;
            SelCellsBackColorNoFocus = Color.DodgerBlue;
            SelCellsForeColorNoFocus = Color.Black;
            EnsureVisibleAutoVScroll = true;
            EnsureVisibleAutoHScroll = true;

            ProgressBarCellManager = new iGProgressBarCellManager();
            SetupEditContextMenu();
            CellContextMenu = DefaultCellContextMenu;
            SetupColHeaderContextMenu();
            SetupColumnStyles();
            SetupColumnSorting();
        }

        /// <summary>
        /// Inserts the row-number column at index 0 and display order 0, and makes it the frozen
        /// column. AllowMoving is false, which also keeps FreezeColumns and HideColumns away from
        /// it. Its text comes from GetValue, which gives row index + 1.
        /// </summary>
        public void AddRowNumberColumn()
        {
            var c = Cols.Insert(0);
            c.Width = 30;
            c.Text = "#";
            c.Order = 0;
            c.AllowMoving = false;
            c.SortType = iGSortType.Custom;
            // The frozen column count becomes exactly 1, replacing any earlier count.
            FrozenArea.ColCount = 1;
            c.Key = RowNumberKey;
            c.Tag = null;
            c.ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
            c.CellStyle.TextAlign = iGContentAlignment.MiddleRight;
        }

        /// <summary>
        /// True turns off both scroll bars and hides the row-number column if it exists. False
        /// restores automatic scroll bars and shows the column again.
        /// </summary>
        public bool IsSingleRowHeader
        {
            get => _isSingleRowHeader;

            set
            {
                _isSingleRowHeader = value;
                VScrollBar.Visibility = _isSingleRowHeader ? iGScrollBarVisibility.Never : iGScrollBarVisibility.Auto;
                HScrollBar.Visibility = _isSingleRowHeader ? iGScrollBarVisibility.Never : iGScrollBarVisibility.Auto;

                if (Cols.KeyExists(RowNumberKey))
                    Cols[RowNumberKey].Visible = !_isSingleRowHeader;
            }
        }

        /// <summary>
        /// Selects row 0 and makes its item current. On an empty grid SelectRow does nothing, and
        /// the method returns before it reads Rows[0].
        /// </summary>
        public void SelectFirstRow()
        {
            SelectRow(0);

            if (Rows.Count < 1)
                return;

            SetCurrentItem(Rows[0].Tag);
        }

        /// <summary>
        /// Selects only the cell in column 0, and OnSelectionChanged then extends the selection to
        /// the whole row. An index past the last row, or a grid with no columns, is ignored.
        /// </summary>
        public void SelectRow(int r)
        {
            if (Rows.Count - 1 < r || Cols.Count < 1)
                return;

            Rows[r].Cells[0].Selected = true;
        }

        #region Read Tag from Rows

        /// <summary>
        /// Returns set of "Tag" objects
        /// </summary>
        public T[] GetItems<T>()
        {
            // Casts every row's Tag to T in row order, including rows whose DataRow fails
            // IsDataRowValid.
            return Rows.Cast<iGRow>().Select(r => (T)r.Tag).ToArray();
        }

        public T GetCurrentItem<T>()
        {
            // Without a current cell the index is -1, so GetItem returns default(T).
            return GetItem<T>(CurCell?.RowIndex ?? -1);
        }

        /// <summary>
        /// Returns default(T) for an index outside 0..Rows.Count-1 or for a row whose DataRow is
        /// not valid; otherwise it returns the Tag cast to T. Example: with 3 rows, index 3 gives
        /// default.
        /// </summary>
        public T GetItem<T>(int index)
        {
            if (index < 0)
                return default;

            if (index >= Rows.Count)
                return default;

            if (!IsDataRowValid(index))
                return default;

            return (T)Rows[index].Tag;
        }

        public bool IsDataRowValid(int index)
        {
            return IsDataRowValid(Rows[index]);
        }

        /// <summary>
        /// Any Tag that is not a DataRow, null included, counts as valid. Only DataRow tags are
        /// checked, through IsValid.
        /// </summary>
        public bool IsDataRowValid(iGRow row)
        {
            if (!(row.Tag is DataRow dr))
                return true;

            return dr.IsValid();
        }

        /// <summary>
        /// Maps each distinct selected row, in ascending order, through GetItem. Invalid rows
        /// therefore produce default(T) entries instead of being dropped.
        /// </summary>
        public T[] GetSelectedItems<T>()
        {
            return SelectedCellsRows.Select(GetItem<T>).ToArray();
        }

        #endregion Read Tag from Rows

        /// <summary>
        /// Shifts every selected row by i positions, negative for up and positive for down. Nothing
        /// happens while StaySorted is on, or when the leading row's target would fall below 0 or
        /// above Rows.Count.
        /// </summary>
        public void MoveSelectedRows(int i)
        {
            if (StaySorted)
                return;

            int[] sel = SelectedCellsRows;

            if (i > -1) //if we are moving down, then we should reverse
            {
                // Trace: with rows 4 and 5 selected and i=1, sel becomes 5,4 and i becomes 2, so
                // row 5 goes to Move(7) and then row 4 to Move(6).
                sel = sel.Reverse().ToArray();
                i++;
            }

            // The first row in processing order decides whether the move is allowed: the top row
            // when moving up, the bottom row when moving down.
            int firstRow = sel[0] + i;

            if (firstRow < 0)
                return;

            if (firstRow > Rows.Count)
                return;

            foreach (int row in sel)
                Rows[row].Move(row + i);

            RowOrderChanged?.Invoke(this, EventArgs.Empty);

            // The sort spec is cleared so that it no longer claims to describe the manual row
            // order.
            SortObject.Clear();
        }

        public void RestoreLayoutFromText(string text)
        {
            try
            {
                // An empty layout string means no saved widths, so auto width is requested. A
                // layout that fails to apply also falls back to auto width. Set before the text is
                // applied: applying it can paint the grid (scroll bars shown or hidden).
                IsAutoWidthRequired = string.IsNullOrEmpty(text);

                LayoutObject.Text = text;

                // A layout that hides every column would leave nothing visible, so the first
                // column in the collection is shown again.
                if (Cols.Cast<iGCol>().All(c => !c.Visible) && Cols.Count > 0)
                    Cols.Cast<iGCol>().First().Visible = true;
            }
            catch { IsAutoWidthRequired = true; }
        }

        /// <summary>
        /// Auto width runs on the first paint that has rows, so widths are measured against real
        /// contents. An empty grid keeps the flag set until rows arrive.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (IsAutoWidthRequired && Rows.Count > 0)
            {
                Cols.AutoWidth();
                IsAutoWidthRequired = false;
            }

            base.OnPaint(e);
        }

        private ContextMenuStrip _mergedContextMenu;

        /// <summary>
        /// Remembers the merged menu and appends its items, after a separator, to the current cell
        /// menu. Each call adds one more separator and another set of items.
        /// </summary>
        public void MergeContextMenu(ContextMenuStrip contextMenu)
        {
            _mergedContextMenu = contextMenu;

            CellContextMenu.Items.Add(new ToolStripSeparator());

            CellContextMenu.Items.AddRange(contextMenu.Items.Cast<ToolStripItem>().ToArray());
        }

        //stash
        #region StashData and other stuff

        public void Add(object item)
        {
            // Adds one row whose Tag is the item. The cell text is then produced by GetValue
            // through OnCellDynamicContents.
            Rows.Add().Tag = item;
        }

        public void AddRange(IEnumerable<object> items)
        {
            foreach (object item in items)
                Add(item);
        }

        /// <summary>
        /// Finds rows whose Tag equals one of the items (Join compares with Equals and GetHashCode)
        /// and removes them from the highest index down, so each removal leaves the remaining
        /// indexes valid. Example: matches at 2 and 5 remove row 5 first, then row 2. Items not
        /// found in the grid are ignored.
        /// </summary>
        public void Remove(IEnumerable<object> items)
        {
            Rows
                .Cast<iGRow>()
                .Join(items, r => r.Tag, i => i, (r, i) => r.Index)
                .OrderByDescending(i => i)
                .ToList()
                .ForEach(i => Rows.RemoveAt(i));
        }

        /// <summary>
        /// Moves the current cell offset rows in the same column, wrapping at both ends, and leaves
        /// only that cell selected. It returns false when there is no row to go to. Example with 10
        /// rows: row 0 with offset -1 gives r=-1, which wraps to 9; row 9 with +1 gives 10, which
        /// wraps to 0. With no current cell, r starts from -1, so +1 lands on row 0.
        /// </summary>
        public bool Navigate(int offset)
        {
            int r = (CurCell?.RowIndex ?? -1) + offset;
            int c = CurCell?.ColIndex ?? 0;

            // A column index at or past Cols.Count ends the move. This includes a grid with no
            // columns, where c defaults to 0.
            if (c >= Cols.Count) return false;

            if (r < 0)
                r = Rows.Count + r;

            // Still negative after wrapping means the offset reaches back further than the grid
            // has rows, for example an empty grid with offset -1.
            if (r < 0)
                return false;

            if (r >= Rows.Count)
                r = 0;

            // Reached only on an empty grid, where wrapping to row 0 still lands outside.
            if (r >= Rows.Count)
                return false;

            CurCell = Cells[r, c];
            PerformAction(iGActions.DeselectAllCells);
            CurCell.Selected = true;

            Invalidate();

            return true;
        }

        /// <summary>
        /// Removes all rows and ignores any exception thrown by the removal.
        /// </summary>
        public void Clear()
        {
            try { Rows.RemoveRange(0, Rows.Count); }
            catch { }
        }

        /// <summary>
        /// Matches by reference (object ==), unlike Remove and SetSelectedItems, which use Equals.
        /// Returns null when no row holds the object.
        /// </summary>
        public iGRow FindItemRow(object obj)
        {
            return Rows.Cast<iGRow>().FirstOrDefault(r => r.Tag == obj);
        }

        public event EventHandler FrozenColumnChanged;

        protected virtual void OnFrozenColumnChanged()
        {
            FrozenColumnChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A right-click on an already selected cell keeps the whole selection, so the context menu
        /// acts on it. On any other cell the selection collapses to that cell, which also becomes
        /// current.
        /// </summary>
        private void RightClickSelect(iGCellMouseDownEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            iGCell cell = Cells[e.RowIndex, e.ColIndex];
            if (cell.Selected)
                return;

            PerformAction(iGActions.DeselectAllCells);
            (CurCell = cell).Selected = true;
        }

        /// <summary>
        /// Enter inside the cell editor commits the edit, lets the base handler run, moves one row
        /// down (Shift+Enter moves up), and reopens the editor there if that cell is editable, so
        /// values can be typed down a column.
        /// </summary>
        protected override void OnTextBoxKeyDown(iGTextBoxKeyDownEventArgs e)
        {
            if (e.KeyValue == Keys.Return)
            {
                CommitEditCurCell();
                base.OnTextBoxKeyDown(e);
                Navigate(e.Shift ? -1 : 1);

                if (CurCell != null && CanEdit(CurCell))
                    RequestEditCurCell();
            }
            else
                base.OnTextBoxKeyDown(e);
        }

        /// <summary>
        /// Enter or Shift+Enter while the grid itself has focus commits any pending edit and moves
        /// the current cell. Only the Shift case reopens the editor at the new cell.
        /// </summary>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            if (e.KeyCode == Keys.Return && (ModifierKeys == Keys.None || ModifierKeys == Keys.Shift))
            {
                CommitEditCurCell();
                Navigate(e.Shift ? -1 : 1);
                if (e.Shift && CurCell != null && CanEdit(CurCell))
                    RequestEditCurCell();
            }
        }

        /// <summary>
        /// While a row drag is running, the grid's default selection start is turned off, so
        /// pointer motion moves rows instead of starting a new selection.
        /// </summary>
        protected override void OnSelectionStartChange(iGSelectionStartEndChangeEventArgs e)
        {
            Invalidate(true);
            e.DoDefault = _movingRow < 0;
            base.OnSelectionStartChange(e);
        }

        /// <summary>
        /// Ending a selection clears both pending rectangles and repaints everything, which removes
        /// the drag tint.
        /// </summary>
        protected override void OnSelectionEndChange(iGSelectionStartEndChangeEventArgs e)
        {
            Invalidate(true);
            _selectingSelection = Rectangle.Empty;
            _selectingHighlight = Rectangle.Empty;
            base.OnSelectionEndChange(e);
        }

        protected override void OnCurCellChangeRequest(iGCurCellChangeRequestEventArgs e)
        {
            Invalidate(true);
            base.OnCurCellChangeRequest(e);
        }

        /// <summary>
        /// Converts the changing range into display-order coordinates and repaints the old and new
        /// highlight areas. Orders and row indexes are normalized with Min and Max, so a drag from
        /// (order 4, row 5) to (order 2, row 3) gives Rectangle(2, 3, 3, 3).
        /// </summary>
        protected override void OnSelectionChanging(iGSelectionChangingEventArgs e)
        {
            base.OnSelectionChanging(e);

            int colOrder1 = Math.Min(
                Cols.FromIndex(e.ColIndex1).Order,
                Cols.FromIndex(e.ColIndex2).Order);

            int colOrder2 = Math.Max(
                Cols.FromIndex(e.ColIndex1).Order,
                Cols.FromIndex(e.ColIndex2).Order);

            int index1 = Math.Min(e.RowIndex1, e.RowIndex2);
            int index2 = Math.Max(e.RowIndex1, e.RowIndex2);

            // The old highlight area is repainted before the rectangles change, so its tint is
            // removed.
            InvalidateCells(_selectingHighlight);

            _selectingSelection = new Rectangle(colOrder1, index1, colOrder2 - colOrder1 + 1, index2 - index1 + 1);
            // When the leftmost column is the row-number column, the highlight widens to the last
            // column, so a drag over row numbers tints whole rows. The selection rectangle keeps
            // the dragged width.
            if (Cols[colOrder1].Key == RowNumberKey)
                colOrder2 = Cols.Count - 1;
            _selectingHighlight = new Rectangle(colOrder1, index1, colOrder2 - colOrder1 + 1, index2 - index1 + 1);
            InvalidateCells(_selectingHighlight);
        }

        #endregion StashData and other stuff

        #region Refresh

        /// <summary>
        /// Repaints the row holding obj, found by reference through FindItemRow. An unknown object
        /// gives -1, and nothing is repainted.
        /// </summary>
        public void InvalidateRow(object obj)
        {
            iGRow row = FindItemRow(obj);
            InvalidateRow(row?.Index ?? -1);
        }

        public void InvalidateRow(int index)
        {
            if (index < 0 || index > Rows.Count - 1)
                return;

            iGRow row = Rows[index];
            InvalidateRow(row);
        }

        /// <summary>
        /// Invalidates a strip built from the row header's bounds, widened to the control's full
        /// width, with child controls included.
        /// </summary>
        public void InvalidateRow(iGRow row)
        {
            if (row == null)
                return;

            Rectangle r = row.HdrBounds;
            r.Width = Width;

            Invalidate(r, true);
        }

        #endregion Refresh

        #region Styling

        /// <summary>
        /// Picks a cell's back color in layers and derives a contrasting fore color from it. It
        /// starts from white, or from the enum value's GridEnumColor blended with white. The
        /// pending-drag or selection tints then replace that color, and a search hit is blended
        /// toward yellow on top.
        /// </summary>
        private void GetForeAndBackColor(iGCellDynamicFormattingEventArgs e)
        {
            Color backColor = Color.White;

            iGCell cell = Cells[e.RowIndex, e.ColIndex];
            object value = GetValue(cell.RowIndex, cell.ColIndex);

            Type type = cell.Col.CellStyle.ValueType;

            if (type != null && type.IsEnumType() && value != null)
            {
                // The enum member is looked up by the value's text. A combined or undefined value
                // has no member of that name, so FirstOrDefault yields null and the color stays
                // white.
                GridEnumColorAttribute att = ((type.IsNullableType() ? type.GetNullableUnderlyingType() : type).GetMember(string.Format("{0}", value))).FirstOrDefault()?.GetCustomAttribute<GridEnumColorAttribute>();

                if (att != null)
                {
                    backColor = Color.FromName(att.ColorName).Blend(Color.White, 0.7);
                }
            }

            Color c = SelCellsBackColor;

            // Cells inside the pending selection get the selection color at alpha 50. Cells only
            // in the wider highlight get alpha 85, so the cells added by the row-number widening
            // show a stronger tint.
            if (_selectingSelection.Contains(new Point(cell.Col.Order, cell.RowIndex)))
                backColor = Color.FromArgb(50, c.R, c.G, c.B);
            else if (_selectingHighlight.Contains(new Point(cell.Col.Order, cell.RowIndex)))
                backColor = Color.FromArgb(85, c.R, c.G, c.B);
            else
            {
                // Outside the pending drag, three kinds of cells get the lighter alpha-50 tint:
                // row-number cells of highlighted rows, selected cells, and row-number cells of
                // rows that have any selected cell.
                Color smallSelection = Color.FromArgb(50, c.R, c.G, c.B);
                if (cell.ColKey == RowNumberKey && _selectingHighlight.Contains(new Point(_selectingHighlight.Left, cell.RowIndex)))
                    backColor = smallSelection;
                else if (cell.Selected)
                    backColor = smallSelection;
                else if (cell.ColKey == RowNumberKey && SelectedCellsRows.Contains(cell.RowIndex))
                    backColor = smallSelection;
            }

            // Cells whose lower-cased text contains TextToFind are blended half-way toward yellow,
            // on top of any other tint.
            if (!string.IsNullOrWhiteSpace(TextToFind) && cell.Text.ToLower().Contains(TextToFind))
                backColor = backColor.Blend(Color.Yellow, 0.5);

            #region Fix cell editor colors

            // Each formatting pass sets the column's text editor to the system window colors, so
            // the in-place editor shows those colors whatever tint the cell gets.
            if (cell.Col.CellStyle.CustomEditor is MyCellTextEditor ceditor)
            {
                ceditor.TextBox.BackColor = SystemColors.Window;
                ceditor.TextBox.ForeColor = SystemColors.WindowText;
            }

            #endregion Fix cell editor colors

            e.BackColor = backColor;
            // ContrastColor derives the text color from the final back color.
            e.ForeColor = backColor.ContrastColor();
        }

        /// <summary>
        /// Repaints each cell in a (display order, row) rectangle, clamped to existing rows and
        /// columns. It also repaints each row's row-number cell when that column exists.
        /// </summary>
        private void InvalidateCells(Rectangle rect)
        {
            int index = Cols.KeyExists(RowNumberKey) ? Cols[RowNumberKey].Order : -1;

            for (int ri = rect.Top; ri <= Math.Min(rect.Bottom, Rows.Count - 1); ri++)
            {
                for (int ci = rect.Left; ci <= Math.Min(rect.Right, Cols.Count - 1); ci++)
                {
                    var col = Cols.FromOrder(ci);
                    Invalidate(Cells[ri, col.Key].Bounds);
                }

                if (index >= 0)
                    Invalidate(Cells[ri, RowNumberKey].Bounds);
            }
        }

        /// <summary>
        /// Ctrl+double-click on any column divider auto-sizes every column. Without Ctrl, only the
        /// base behavior runs.
        /// </summary>
        protected override void OnColDividerDoubleClick(iGColDividerDoubleClickEventArgs e)
        {
            base.OnColDividerDoubleClick(e);

            if (!ModifierKeys.HasFlag(Keys.Control))
                return;

            Cols.AutoWidth();
        }

        #endregion Styling

        #region Sorting

        /// <summary>
        /// Compares two rows on one column using GetValue. The first type case that both values
        /// share decides: double, int, enum, string, bool or DateTime. Mixed or other types fall
        /// through to the null rule at the end.
        /// </summary>
        private void SortOnValue(iGCustomSortEventArgs e)
        {
            object value1 = GetValue(e.RowIndex1, e.ColIndex);
            object value2 = GetValue(e.RowIndex2, e.ColIndex);

            if (value1 is double)
            {
                double d1 = (double)value1;

                if (value2 is double)
                {
                    double d2 = (double)value2;

                    // NaN and infinities sort as -1e300, before ordinary values. Example: NaN
                    // against 5 gives Sign(-1e300 - 5) = -1.
                    if (double.IsNaN(d1) || double.IsInfinity(d1))
                        d1 = -1e300;

                    if (double.IsNaN(d2) || double.IsInfinity(d2))
                        d2 = -1e300;

                    e.Result = Math.Sign(d1 - d2);
                    return;
                }
            }

            if (value1 is int)
            {
                int i1 = (int)value1;

                if (value2 is int)
                {
                    int i2 = (int)value2;

                    e.Result = i1 - i2;
                    return;
                }
            }

            if (value1 is Enum enum1)
            {
                if (value2 is Enum enum2)
                {
                    // Each enum is converted to its underlying integral value before subtracting,
                    // so values order by number, not by name.
                    object o1 = Convert.ChangeType(enum1, enum1.GetTypeCode());
                    object o2 = Convert.ChangeType(enum2, enum2.GetTypeCode());

                    e.Result = (int)o1 - (int)o2;
                    return;
                }
            }

            if (value1 is string s1)
            {
                if (value2 is string s2)
                {
                    // Ordinal comparison is case-sensitive and by character code, so "B" sorts
                    // before "a".
                    e.Result = string.CompareOrdinal(s1, s2);
                    return;
                }
            }

            if (value1 is bool)
            {
                bool b1 = (bool)value1;

                if (value2 is bool)
                {
                    bool b2 = (bool)value2;

                    // false sorts before true.
                    e.Result = (b1 ? 1 : 0) - (b2 ? 1 : 0);
                    return;
                }
            }

            if (value1 is DateTime)
            {
                var d1 = (DateTime)value1;

                if (value2 is DateTime)
                {
                    var d2 = (DateTime)value2;

                    e.Result = DateTime.Compare(d1, d2);
                    return;
                }
            }

            // Fallback: two nulls are equal, a null sorts before any value, and two non-null
            // values of different or unhandled types count as equal.
            e.Result =
                value1 == null && value2 == null
                ? 0
                : value1 != null
                    ? value2 != null
                        ? 0
                        : 1
                    : -1;
        }

        #endregion Sorting

        #region Values

        /// <summary>
        /// Reads GridToolTipAttribute from the PropertyInfo that AddColumn stores in the column
        /// Tag. Columns without a PropertyInfo, such as the row-number column, get no tooltip.
        /// </summary>
        public string GetColumnHeaderToolTip(int c)
        {
            var prop = Cols[c].Tag as PropertyInfo;

            if (prop == null)
                return null;

            return prop.GetCustomAttribute<GridToolTipAttribute>()?.Value;
        }

        /// <summary>
        /// Returns what a cell is bound to. It returns null for a key-less column, for the
        /// row-number column, and for a row with no item whose cell holds only a plain value.
        /// Otherwise it returns the cell's own value or, when that is null, the row item.
        /// OnBeforeCommitEdit uses this to tell bound cells from plain ones.
        /// </summary>
        public object GetObject(int r, int c)
        {
            var key = Cols[c].Key?.Split(new[] { ' ' }).FirstOrDefault();
            if (key == null) return null;

            if (string.Equals(key, RowNumberKey)) return null;

            object value = Cells[r, c].Value;
            // IsSystemOrEnum decides whether a cell value is plain data rather than an object
            // whose properties are read.
            bool cellIsSafe = value == null || value.GetType().IsSystemOrEnum();

            object item = GetItem<object>(r);

            if (item == null && cellIsSafe)
                return null;

            return value ?? item;
        }

        /// <summary>
        /// Resolves a cell's value. The key is the column key up to the first space. Row-number
        /// cells give index+1, and a row without an item gives the cell's own value. Otherwise the
        /// source is the cell value, or the row item when that is null. An invalid DataRow gives
        /// null, and a DataRow column with the key gives its value, with DBNull returned as null.
        /// Any other source reads the public property named by the key, giving null when there is
        /// none. Example: key "Name extra" reads property Name.
        /// </summary>
        public object GetValue(int r, int c)
        {
            var key = Cols[c].Key?.Split(new[] { ' ' }).FirstOrDefault();
            if (key == null) return null;

            if (string.Equals(key, RowNumberKey)) return r + 1;

            object value = Cells[r, c].Value;
            bool cellIsSafe = value == null || value.GetType().IsSystemOrEnum();

            object item = GetItem<object>(r);

            if (item == null && cellIsSafe)
                return value;

            object instance = value ?? item;

            if (instance is DataRow dr)
            {
                if (!dr.IsValid())
                    return null;

                // A DataRow without a matching column falls through to the property lookup on the
                // DataRow object itself.
                if (dr.Table.Columns.Contains(key))
                {
                    if (!dr.IsNull(key))
                        return dr[key];
                    return null;
                }
            }

            var result = instance.GetType().GetProperty(key)?.GetValue(instance, null);

            if (result is DateTime)
            {
                var d1 = (DateTime)result;

                // Dates before 1 January 1650 are returned as null, so they display and copy as
                // empty.
                if (d1 < new DateTime(1650, 1, 1))
                    return null;
            }

            return result;
        }

        /// <summary>
        /// Fills in the displayed text. Early dates are blank, and enum values show their
        /// GridEnumFriendlyName or their name. Check cells get a check state from the bool value,
        /// with null shown unchecked. Everything else goes through the column's format string.
        /// Example: FormatString "N2" and 3.14159 build "{0:N2}", which gives 3.14 in the current
        /// culture's notation.
        /// </summary>
        private void GetValue(iGCellDynamicContentsEventArgs e)
        {
            iGCol col = Cols[e.ColIndex];

            object value = GetValue(e.RowIndex, e.ColIndex);

            if (value is DateTime)
            {
                var date = (DateTime)value;

                if (date < new DateTime(1650, 1, 1))
                {
                    e.Text = null;
                    return;
                }
            }

            Type type = col.CellStyle.ValueType;

            if (type != null && type.IsEnumType() && value != null)
            {
                MemberInfo member = ((type.IsNullableType() ? type.GetNullableUnderlyingType() : type).GetMember(string.Format("{0}", value))).FirstOrDefault();

                var att = member?.GetCustomAttribute<GridEnumFriendlyNameAttribute>();
                e.Text = att == null ? string.Format("{0}", value) : att.FriendlyName;
                return;
            }
            else if (col.CellStyle.Type == iGCellType.Check)
            {
                e.Text = string.Format("{0}", value);
                e.CheckState = (value as bool? ?? false) ? CheckState.Checked : CheckState.Unchecked;
                return;
            }

            e.Text =
                string.IsNullOrWhiteSpace(col.CellStyle.FormatString)
                ? string.Format("{0}", value)
                : string.Format("{0:" + col.CellStyle.FormatString + "}", value);
        }

        /// <summary>
        /// Decides editability in a fixed order where the first rule that applies wins: OnCanEdit
        /// cancel, grid ReadOnly, cell ReadOnly, column ReadOnly, row-number column. After those,
        /// an unbound plain cell is editable and a writable DataRow column is editable. A bound
        /// object is editable only if it has a public property with a setter named by the key.
        /// </summary>
        public bool IsCellReadOnly(int r, int c)
        {
            var args = new GridCanEditEventArgs(r, c);

            if (OnCanEdit != null)
            {
                OnCanEdit(this, args);

                if (args.Cancel)
                    return true;
            }

            if (ReadOnly)
                return true;

            if (Rows[r].Cells[c].ReadOnly == iGBool.True)
                return true;

            iGCol col = Cols[c];

            if (col.CellStyle.ReadOnly == iGBool.True)
                return true;

            var key = col.Key?.Split(new[] { ' ' }).FirstOrDefault();
            // A column without a key is editable, and its value lives in the cell.
            if (key == null) return false;

            if (string.Equals(key, RowNumberKey)) return true;

            object value = Cells[r, c].Value;
            bool cellIsSafe = value == null || value.GetType().IsSystemOrEnum();

            object item = GetItem<object>(r);

            if (item == null && cellIsSafe)
                return false;

            object instance = value ?? item;

            if (instance is DataRow dr && dr.Table.Columns.Contains(col.Key) && !dr.Table.Columns[col.Key].ReadOnly)
                return false;

            PropertyInfo prop = instance.GetType().GetProperty(key);

            if (prop == null)
                return true;

            if (prop.SetMethod == null)
                return true;

            return false;
        }

        /// <summary>
        /// Writes a value back to where GetValue reads it, and does nothing for read-only cells.
        /// Plain cells take the value directly, and DataRow columns receive it with null stored as
        /// DBNull. Object properties are set through reflection after conversion.
        /// </summary>
        private void SetValue(int r, int c, object newValue)
        {
            if (IsCellReadOnly(r, c))
                return;

            object value = Cells[r, c].Value;
            bool cellIsSafe = value == null || value.GetType().IsSystemOrEnum();

            object item = GetItem<object>(r);

            if (item == null && cellIsSafe)
            {
                Cells[r, c].Value = newValue;
                return;
            }

            object instance = value ?? item;

            // Local helper that calls a public parameterless SetModified method on the bound
            // object when one exists. DataRow instances are skipped.
            void SetModified()
            {
                if (instance is DataRow)
                    return;

                instance.GetType().GetMethod("SetModified")?.Invoke(instance, new object[] { });
            }

            if (instance == null)
            {
                Cells[r, c].Value = newValue;
                return;
            }

            var key = Cols[c].Key?.Split(new[] { ' ' }).FirstOrDefault();

            if (instance is DataRow dr && dr.Table.Columns.Contains(key))
            {
                dr[key] = newValue ?? DBNull.Value;
                return;
            }

            PropertyInfo prop = instance.GetType().GetProperty(key);

            if (prop == null)
                return;

            if (prop.SetMethod == null)
                return;

            #region try to set value

            try
            {
                // Nullable properties are converted to their underlying type.
                var propertyType = prop.PropertyType.GetNullableUnderlyingType() ?? prop.PropertyType;

                // Enum values are parsed from their text, so a name or a number string both work.
                // A parsed number with no defined member becomes the enum's zero value, and a null
                // value is ignored.
                if (propertyType.IsEnum)
                {
                    if (newValue == null)
                        return;

                    var curvalue = prop.GetValue(instance);
                    var newenumvalue = Enum.Parse(propertyType, string.Format("{0}", newValue));
                    if (!propertyType.IsEnumDefined(newenumvalue))
                        newenumvalue = Activator.CreateInstance(propertyType);

                    // SetModified is called only when the value changes, but the enum property is
                    // written either way.
                    if (!Equals(curvalue, newenumvalue))
                        SetModified();

                    prop.SetValue(instance, newenumvalue);
                }
                else
                {
                    object curvalue = prop.GetValue(instance);
                    // Convert.ChangeType turns typed or pasted text into the property type, for
                    // example "42" into 42 for an int. A failed conversion throws, and the outer
                    // catch leaves the property unchanged.
                    object converted = newValue == null ? null : Convert.ChangeType(newValue, propertyType);

                    // Equal values are not written and do not mark the object modified. An
                    // exception from SetModified does not stop the write.
                    if (!Equals(curvalue, converted))
                    {
                        try
                        {
                            SetModified();
                        }
                        catch { }

                        prop.SetValue(instance, converted);
                    }
                }
            }
            catch
            {
            }

            #endregion try to set value
        }

        #endregion Values

        #region Handlers

        /// <summary>
        /// Maps key combinations to grid commands, using the same shortcuts as the default cell
        /// menu. Ctrl+arrow jumps to the first or last row or column, and with Shift extends the
        /// selection from the anchor. Only these arrow cases mark the key handled, and only when a
        /// current cell exists.
        /// </summary>
        private void ShortcutEditKeys(KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.F | Keys.Control:
                    SearchTextToFind(0, 0);
                    break;
                case Keys.F3:
                    SearchTextToFind(1, 1);
                    break;
                case Keys.F3 | Keys.Shift:
                    SearchTextToFind(-1, -1);
                    break;
                case Keys.A | Keys.Control:
                    SelectAllCells();
                    break;
                case Keys.T | Keys.Control:
                    FreezeColumns(SelectedCellsColumns);
                    break;
                case Keys.T | Keys.Shift | Keys.Control:
                    FreezeRows(SelectedCellsRows);
                    break;
                case Keys.C | Keys.Control:
                case Keys.C | Keys.Shift | Keys.Control:
                case Keys.Insert | Keys.Control:
                case Keys.Insert | Keys.Shift | Keys.Control:
                    CopyToClipboard(e.Shift);
                    break;
                case Keys.X | Keys.Control:
                case Keys.Delete | Keys.Shift:
                    CopyToClipboard(false);
                    ClearSelection();
                    break;
                case Keys.V | Keys.Control:
                case Keys.Insert | Keys.Shift:
                    Paste();
                    break;
                case Keys.D | Keys.Control:
                    FillDown();
                    break;
                case Keys.Delete:
                    ClearSelection();
                    break;
                case Keys.Down | Keys.Control:
                case Keys.Down | Keys.Shift | Keys.Control:
                    if (CurCell == null) break;
                    SelectCells(Cells[Rows.Count - 1, CurCell.ColIndex]);
                    e.Handled = true;
                    break;
                case Keys.Right | Keys.Control:
                case Keys.Right | Keys.Shift | Keys.Control:
                    if (CurCell == null) break;
                    SelectCells(Cells[CurCell.RowIndex, Cols.Count - 1]);
                    e.Handled = true;
                    break;
                case Keys.Up | Keys.Control:
                case Keys.Up | Keys.Shift | Keys.Control:
                    if (CurCell == null) break;
                    SelectCells(Cells[0, CurCell.ColIndex]);
                    e.Handled = true;
                    break;
                case Keys.Left | Keys.Control:
                case Keys.Left | Keys.Shift | Keys.Control:
                    if (CurCell == null) break;
                    SelectCells(Cells[CurCell.RowIndex, 0]);
                    e.Handled = true;
                    break;
                // Pressing Shift alone records the current cell as the anchor for later
                // Ctrl+Shift+arrow ranges.
                case Keys.ShiftKey | Keys.Shift:
                    _shiftKeyDownCell = CurCell;
                    break;
            }
        }

        /// <summary>
        /// Search text read by SearchTextToFind and by GetForeAndBackColor, which tints matching
        /// cells.
        /// </summary>
        public string TextToFind;

        /// <summary>
        /// With no search text, or with direction 0 (Ctrl+F), it creates a SearchForm for this grid
        /// inside a using block. Otherwise it scans rows from the current row plus startOffset in
        /// the given direction, wrapping at both ends, and makes the first matching cell of the
        /// first matching row current. Example: with 5 rows and current row 4, F3 starts at 5,
        /// wraps to 0, then checks 1, 2 and so on.
        /// </summary>
        public void SearchTextToFind(int direction, int startOffset)
        {
            if (string.IsNullOrWhiteSpace(TextToFind) || direction == 0)
                using (new SearchForm(this))
                { }
            else
            {
                if (string.IsNullOrWhiteSpace(TextToFind))
                {
                    Invalidate();
                    return;
                }

                int startRowIndex = (CurCell?.RowIndex ?? 0) + startOffset;

                // At most Rows.Count rows are checked, so a search with no hit stops after one lap
                // and leaves the current cell unchanged.
                for (int i = 0; i < Rows.Count; i++)
                {
                    if (startRowIndex >= Rows.Count)
                        startRowIndex = 0;

                    if (startRowIndex < 0)
                        startRowIndex = Rows.Count - 1;

                    iGCell cell = Rows[startRowIndex].Cells.Cast<iGCell>().FirstOrDefault(c => c.Text.ToLower().Contains(TextToFind));

                    startRowIndex += direction;

                    if (cell == null)
                        continue;

                    CurCell = cell;
                    break;
                }

                Invalidate();
            }
        }

        /// <summary>
        /// Hides the given columns except those that cannot be moved, such as the row-number
        /// column.
        /// </summary>
        private void HideColumns(params int[] colIdxs)
        {
            foreach (iGCol c in colIdxs.Select(c => Cols[c]).Where(c => c.AllowMoving).OrderBy(c => c.Order).ToArray())
                c.Visible = false;
        }

        /// <summary>
        /// Toggles the frozen state of the given movable columns, decided by the leftmost one. If
        /// it is outside the frozen area, each given unfrozen column is moved to the end of the
        /// frozen area and the count grows. Otherwise each given frozen column is given the last
        /// frozen order and the count shrinks. FrozenColumnChanged is raised in both cases.
        /// </summary>
        private void FreezeColumns(params int[] colIdxs)
        {
            iGCol[] cols = colIdxs.Select(c => Cols[c]).Where(c => c.AllowMoving).OrderBy(c => c.Order).ToArray();

            if (cols.Length == 0) return;

            if (cols[0].Order >= FrozenArea.ColCount)
            {
                iGCol[] freeze = cols.Where(c => c.Order >= FrozenArea.ColCount).ToArray();

                for (int i = 0; i < freeze.Length; i++)
                {
                    // A column is not reordered when its target order would be 0.
                    if (FrozenArea.ColCount + i > 0)
                        freeze[i].Order = FrozenArea.ColCount + i;
                }
                FrozenArea.ColCount += freeze.Length;
            }
            else
            {
                iGCol[] unfreeze = cols.Where(c => c.Order < FrozenArea.ColCount).ToArray();

                for (int i = 0; i < unfreeze.Length; i++)
                {
                    if (FrozenArea.ColCount - i > 0)
                        unfreeze[i].Order = FrozenArea.ColCount - 1;
                }
                FrozenArea.ColCount -= unfreeze.Length;
            }

            OnFrozenColumnChanged();
        }

        /// <summary>
        /// Toggles frozen rows, decided by the first given row. Freezing moves each unfrozen row
        /// directly below the frozen rows, in order. Unfreezing moves each frozen row to index
        /// RowCount, and i subtracts the rows already moved. Example: with 3 frozen rows and rows 0
        /// and 1 given, Rows[0].Move(3) runs, then Rows[1-1].Move(3), and the count becomes 1.
        /// </summary>
        private void FreezeRows(params int[] rows)
        {
            if (rows.Length == 0) return;

            if (rows[0] >= FrozenArea.RowCount)
            {
                int[] freeze = rows.Where(r => r >= FrozenArea.RowCount).ToArray();

                for (int i = 0; i < freeze.Length; i++)
                    Rows[freeze[i]].Move(FrozenArea.RowCount + i);

                FrozenArea.RowCount += freeze.Length;
            }
            else
            {
                int[] unfreeze = rows.Where(r => r < FrozenArea.RowCount).ToArray();

                int i = 0;
                for (int r = 0; r < unfreeze.Length; r++)
                    Rows[unfreeze[r] - i++].Move(FrozenArea.RowCount);

                FrozenArea.RowCount -= unfreeze.Length;
            }

            RowOrderChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Runs the grid's select-all and then clears DisableOnSelectionChanged in the finally
        /// block, even if the action throws.
        /// </summary>
        private void SelectAllCells()
        {
            try
            {
                PerformAction(iGActions.SelectAllCells);
            }
            finally
            {
                DisableOnSelectionChanged = false;
            }
        }

        /// <summary>
        /// Selects the index rectangle between the anchor and the target cell and makes the target
        /// current. Without Shift, or with no anchor, the target becomes the anchor, so only the
        /// target is selected. Example: anchor (2,1) and target (7,1) with Shift select rows 2–7 of
        /// column 1. Columns are taken by index, not display order.
        /// </summary>
        private void SelectCells(iGCell cell)
        {
            if ((ModifierKeys & Keys.Shift) != Keys.Shift || _shiftKeyDownCell == null)
                _shiftKeyDownCell = cell;

            CurCell = cell;
            PerformAction(iGActions.DeselectAllCells);

            int startRow = Math.Min(_shiftKeyDownCell.RowIndex, cell.RowIndex);
            int endRow = Math.Max(_shiftKeyDownCell.RowIndex, cell.RowIndex);

            int startCol = Math.Min(_shiftKeyDownCell.ColIndex, cell.ColIndex);
            int endCol = Math.Max(_shiftKeyDownCell.ColIndex, cell.ColIndex);

            for (int r = startRow; r <= endRow; r++)
                for (int c = startCol; c <= endCol; c++)
                    Cells[r, c].Selected = true;
        }

        private bool CanEdit(iGCell cell)
        {
            return !IsCellReadOnly(cell.RowIndex, cell.ColIndex);
        }

        /// <summary>
        /// RequestEdit handler: the editor opens only for cells that IsCellReadOnly allows.
        /// </summary>
        private void CanEdit(iGRequestEditEventArgs e)
        {
            e.DoDefault = !IsCellReadOnly(e.RowIndex, e.ColIndex);
        }

        /// <summary>
        /// Sends the committed value to the bound item or the cell through SetValue.
        /// </summary>
        private void CommitEdit(iGBeforeCommitEditEventArgs e)
        {
            SetValue(e.RowIndex, e.ColIndex, e.NewValue);
        }

        #endregion Handlers

        #region Context menu

        /// <summary>
        /// Builds DefaultCellContextMenu and its Opening handler. The handler finds items by their
        /// Text, so renaming an item also needs the matching case label changed.
        /// </summary>
        private void SetupEditContextMenu()
        {
            DefaultCellContextMenu = new ContextMenuStrip();
            DefaultCellContextMenu.Opening += ((sender, args) =>
            {
                // Edit commands need the grid to be writable and at least one selected cell to
                // pass CanEdit.
                bool anyEditing = !ReadOnly && SelectedCells.Cast<iGCell>().Any(CanEdit);

                foreach (ToolStripItem item in DefaultCellContextMenu.Items)
                {
                    item.Enabled = true;
                    switch (item.Text)
                    {
                        case "Freeze row":
                            int[] rows = SelectedCellsRows;
                            if (rows.Length < 1)
                            {
                                item.Enabled = false;
                                break;
                            }
                            (item as ToolStripMenuItem).Checked = rows[0] < FrozenArea.RowCount;
                            break;

                        case "Freeze column":
                            iGCol[] cols = SelectedCellsColumns.Select(c => Cols[c]).OrderBy(c => c.Order).ToArray();
                            if (cols.Length < 1)
                            {
                                item.Enabled = false;
                                break;
                            }

                            (item as ToolStripMenuItem).Checked = cols[0].Order < FrozenArea.ColCount;
                            break;

                        case "Hide column(s)":
                            if (SelectedCellsColumns.Select(c => Cols[c]).OrderBy(c => c.Order).ToArray().Length < 1)
                            {
                                item.Enabled = false;
                                break;
                            }
                            break;
                    }

                    if (!anyEditing)
                    {
                        switch (item.Text)
                        {
                            case "Cut":
                            case "Paste":
                            case "Fill down":
                            case "Clear":
                                item.Enabled = false;
                                break;
                        }
                    }

                    // Paste also needs text on the clipboard, and Fill down needs at least two
                    // selected rows.
                    if (!Clipboard.ContainsText() && item.Text == "Paste")
                        item.Enabled = false;

                    if (TenGridExtensions.SelectedCellsRows(this).Count < 2 && item.Text == "Fill down")
                        item.Enabled = false;
                }

                ContextMenuOpening?.Invoke(DefaultCellContextMenu, EventArgs.Empty);
            });

            var miSep = new ToolStripMenuItem();
            DefaultCellContextMenu.Items.Add(miSep);
            miSep.Text = "Freeze row";
            miSep.Tag = true;
            miSep.ShortcutKeys = Keys.T | Keys.Shift | Keys.Control;
            // The shortcut keys set on these items match the cases handled in ShortcutEditKeys.
            miSep.Click += ((sender, args) => FreezeRows(SelectedCellsRows));

            miSep = new ToolStripMenuItem();
            DefaultCellContextMenu.Items.Add(miSep);
            miSep.Text = "Freeze column";
            miSep.Tag = true;
            miSep.ShortcutKeys = Keys.T | Keys.Control;
            miSep.Click += ((sender, args) => FreezeColumns(SelectedCellsColumns));

            miSep = new ToolStripMenuItem();
            DefaultCellContextMenu.Items.Add(miSep);
            miSep.Text = "Hide column(s)";
            miSep.Tag = true;
            miSep.Click += ((sender, args) => HideColumns(SelectedCellsColumns));

            DefaultCellContextMenu.Items.Add(new ToolStripSeparator());

            miSep = new ToolStripMenuItem();
            DefaultCellContextMenu.Items.Add(miSep);
            miSep.Text = "Cut";
            miSep.Tag = true;
            miSep.ShortcutKeys = Keys.X | Keys.Control;
            miSep.Click += ((sender, args) =>
            {
                CopyToClipboard(false);
                ClearSelection();
            });

            miSep = new ToolStripMenuItem();
            DefaultCellContextMenu.Items.Add(miSep);
            miSep.Text = "Copy";
            miSep.Tag = false;
            miSep.ShortcutKeys = Keys.C | Keys.Control;
            miSep.Click += ((sender, args) => CopyToClipboard(false));

            miSep = new ToolStripMenuItem();
            DefaultCellContextMenu.Items.Add(miSep);
            miSep.Text = "Copy with header";
            miSep.Tag = false;
            miSep.ShortcutKeys = Keys.C | Keys.Shift | Keys.Control;
            miSep.Click += ((sender, args) => CopyToClipboard(true));

            miSep = new ToolStripMenuItem();
            DefaultCellContextMenu.Items.Add(miSep);
            miSep.Text = "Paste";
            miSep.Tag = true;
            miSep.ShortcutKeys = Keys.V | Keys.Control;
            miSep.Click += ((sender, args) => Paste());

            miSep = new ToolStripMenuItem();
            DefaultCellContextMenu.Items.Add(miSep);
            miSep.Text = "Clear";
            miSep.Tag = true;
            miSep.ShortcutKeys = Keys.Delete;
            miSep.Click += ((sender, args) => ClearSelection());

            DefaultCellContextMenu.Items.Add(new ToolStripSeparator());

            miSep = new ToolStripMenuItem();
            DefaultCellContextMenu.Items.Add(miSep);
            miSep.Text = "Select all";
            miSep.Tag = false;
            miSep.ShortcutKeys = Keys.A | Keys.Control;
            miSep.Click += ((sender, args) => SelectAllCells());

            miSep = new ToolStripMenuItem();
            DefaultCellContextMenu.Items.Add(miSep);
            miSep.Text = "Fill down";
            miSep.Tag = true;
            miSep.ShortcutKeys = Keys.D | Keys.Control;
            miSep.Click += ((sender, args) => FillDown());

            miSep = new ToolStripMenuItem();
            DefaultCellContextMenu.Items.Add(miSep);
            miSep.Text = "Find text";
            miSep.Tag = true;
            miSep.ShortcutKeys = Keys.F | Keys.Control;
            miSep.Click += ((sender, args) => SearchTextToFind(0, 0));
        }

        /// <summary>
        /// Builds the header menu. Its items act on the column under the X of _mouseDownPoint,
        /// which OnColHdrMouseDown sets. Closing the menu returns every header to the normal style.
        /// </summary>
        private void SetupColHeaderContextMenu()
        {
            ColHeaderContextMenu = new ContextMenuStrip();
            ColHeaderContextMenu.Closed += ((sender, args) =>
            {
                foreach (iGCol col in Cols)
                    col.ColHdrStyle = _hdrNormal;
                Invalidate();
            });

            ToolStripMenuItem miSep = new ToolStripMenuItem();
            ColHeaderContextMenu.Items.Add(miSep);
            miSep.Text = "Sort";
            miSep.Font = new Font(miSep.Font, FontStyle.Bold);
            miSep.Click += ((sender, args) =>
            {
                var ea = _mouseDownPoint;
                iGCol h = Cols.FromX(ea.X);
                SortColumn(h);
            });

            miSep = new ToolStripMenuItem();
            ColHeaderContextMenu.Items.Add(miSep);
            miSep.Text = "Auto width all columns";
            miSep.Click += ((sender, args) => Cols.AutoWidth());

            miSep = _tsmiFreezeColumn = new ToolStripMenuItem();
            ColHeaderContextMenu.Items.Add(miSep);
            miSep.Text = "Freeze column";
            miSep.Click += ((sender, args) =>
            {
                var ea = _mouseDownPoint;
                iGCol h = Cols.FromX(ea.X);
                if (h == null) return;
                FreezeColumns(h.Index);
            });

            ColHeaderContextMenu.Items.Add(new ToolStripSeparator());

            miSep = new ToolStripMenuItem();
            ColHeaderContextMenu.Items.Add(miSep);
            miSep.Text = "Show/Hide columns ...";
            miSep.Click += ((sender, args) =>
            {
                var form = new ChooseColumnsForm(this);
                form.ShowDialog(Form.ActiveForm);
            });

            miSep = new ToolStripMenuItem();
            ColHeaderContextMenu.Items.Add(miSep);
            miSep.Text = "Hide empty columns";
            miSep.Click += ((sender, args) =>
            {
                // A visible column stays visible only if some row formats to non-blank text with
                // the column's format string. An empty grid changes nothing.
                if (Rows.Count < 1)
                    return;

                foreach (iGCol col in Cols)
                {
                    if (!col.Visible)
                        continue;

                    string format = col.CellStyle.FormatString;
                    // An empty format string gives "{0:}", which formats the value with its
                    // default text.
                    format = "{0:" + format + "}";

                    string firstShownValue = Rows
                        .Cast<iGRow>()
                        .Select(rw => string.Format(format, GetValue(rw.Index, col.Index)))
                        .FirstOrDefault(tx => !string.IsNullOrWhiteSpace(tx));

                    col.Visible = !string.IsNullOrWhiteSpace(firstShownValue);

                    // Shown columns narrower than 5 pixels are auto-sized so they do not stay
                    // collapsed.
                    if (col.Width < 5)
                        col.AutoWidth(false);
                }
            });

            miSep = new ToolStripMenuItem();
            ColHeaderContextMenu.Items.Add(miSep);
            miSep.Text = "Show all columns";
            miSep.Click += ((sender, args) =>
            {
                foreach (iGCol col in Cols)
                {
                    col.Visible = true;
                    if (col.Width < 5)
                        col.AutoWidth(false);
                }
            });

            miSep = new ToolStripMenuItem();
            ColHeaderContextMenu.Items.Add(miSep);
            miSep.Text = "Hide";
            miSep.Click += ((sender, args) =>
            {
                var ea = _mouseDownPoint;
                iGCol h = Cols.FromX(ea.X);
                if (h == null) return;
                // The row-number column cannot be hidden from this item.
                if (string.Equals(h.Key, RowNumberKey)) return;
                h.Visible = false;
            });
        }

        /// <summary>
        /// Sorts by col, toggling the direction when the column is already in the sort spec and
        /// using ascending otherwise. Without Ctrl the spec is replaced; with Ctrl the column is
        /// appended as a further key. Example: when sorted by A ascending, double-clicking A makes
        /// the order descending, and A is re-added as the only key.
        /// </summary>
        public void SortColumn(iGCol col)
        {
            if (string.IsNullOrEmpty(col?.Key)) return;

            if (string.Equals(col.Key, RowNumberKey)) return;

            iGSortOrder order = iGSortOrder.Ascending;

            int index = SortObject.IndexOf(col.Key);
            if (index > -1)
            {
                order =
                    SortObject[index].SortOrder == iGSortOrder.Ascending
                    ? iGSortOrder.Descending
                    : iGSortOrder.Ascending;

                SortObject.RemoveAt(index);
            }

            if ((ModifierKeys & Keys.Control) != Keys.Control)
                SortObject.Clear();

            SortObject.Add(col.Key, order);

            #region fix sorting

            // A temporary IndexKey column holding each row's current position is added as the last
            // sort key, so rows that compare equal keep their present order. The column is removed
            // after sorting.
            Cols.Add("IndexKey", "IndexKey").CellStyle = new iGCellStyle()
            {
                ValueType = typeof(int)
            };

            for (int i = 0; i < Rows.Count; i++)
                Cells[i, "IndexKey"].Value = i;

            SortObject.Add("IndexKey", iGSortOrder.Ascending);

            Sort();

            Cols.RemoveAt("IndexKey");

            #endregion fix sorting

            RowOrderChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A right-click on a cell opens the cell menu at the cursor. Negative column indexes do
        /// not open it.
        /// </summary>
        private void ShowCellContextMenu(iGCellMouseDownEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            if (e.ColIndex < 0)
                return;

            CellContextMenu.Show(Cursor.Position);
        }

        /// <summary>
        /// Gives the right-clicked header the active style and resets all other headers. It then
        /// sets the Freeze column check from whether that column is frozen, and shows the menu.
        /// </summary>
        private void ShowColHeaderContextMenu(iGColHdrMouseDownEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            if (e.ColIndex < 0)
                return;

            iGCol col = Cols[e.ColIndex];
            col.ColHdrStyle = _hdrActive;
            foreach (iGCol c in Cols)
                c.ColHdrStyle = _hdrNormal;

            Cols[e.ColIndex].ColHdrStyle = _hdrActive;
            Invalidate();

            _tsmiFreezeColumn.Checked = col.Order < FrozenArea.ColCount;

            ColHeaderContextMenu.Show(Cursor.Position);
        }

        #endregion Context menu

        #region Setup additional properties

        /// <summary>
        /// Makes every existing column custom-sorted except the row-number column, which becomes
        /// unsortable. Only columns present at the time of the call are affected.
        /// </summary>
        public void SetupColumnSorting()
        {
            foreach (iGCol c in Cols)
                c.SortType = string.Equals(c.Key, RowNumberKey) ? iGSortType.None : iGSortType.Custom;
        }

        /// <summary>
        /// Creates the two header styles. The active style's back color is white blended toward
        /// DodgerBlue.
        /// </summary>
        private void SetupColumnStyles()
        {
            _hdrActive = new iGColHdrStyle();
            _hdrActive.TextAlign = iGContentAlignment.MiddleCenter;

            var hdrColor = Color.White;
            hdrColor = hdrColor.Blend(Color.DodgerBlue, 0.3);

            _hdrActive.BackColor = hdrColor;

            _hdrNormal = new iGColHdrStyle();
            _hdrNormal.TextAlign = iGContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// Copies the top selected row's value in each selected column into every row down to the
        /// last selected row, skipping read-only cells. Rows between selected rows are filled too.
        /// Example: with rows 2, 3 and 5 selected, row 2's value goes to rows 3, 4 and 5.
        /// </summary>
        private void FillDown()
        {
            if (IsEditing)
                return;

            int[] rows = SelectedCellsRows;
            if (rows.Length < 2) return; //need at least 2 rows

            int[] colIdxs = SelectedCellsColumns;
            if (colIdxs.Length < 1) return;

            // Every selected column is filled.
            foreach (int colAt in colIdxs)
            {
                int i = colAt;
                int r1 = rows.First();

                iGCell cell = Cells[r1, i];
                // The source value is read through GetValue, so it is the bound item's value, and
                // SetValue converts it for each target.
                object value = GetValue(cell.RowIndex, cell.ColIndex);

                for (int rowAt = r1 + 1; rowAt <= rows.Last(); rowAt++)
                {
                    if (IsCellReadOnly(rowAt, i))
                        continue; //don't write

                    SetValue(rowAt, i, value);
                }
            }

            Invalidate();

            AfterCommitWithoutEdit?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Outside the editor, parses clipboard text as tab-separated lines. It writes them over
        /// the grid starting at the first selected row and the leftmost selected column, walking
        /// columns by display order.
        /// </summary>
        private void Paste()
        {
            if (IsEditing)
            {
                // While editing, the clipboard text passed through NoBreakNoTab replaces the
                // editor's selected text.
                TextBox.SelectedText = Clipboard.GetText(TextDataFormat.UnicodeText).NoBreakNoTab();
                return;
            }

            string result = Clipboard.GetText(TextDataFormat.UnicodeText).TrimEnd();

            // When the text contains CR, LF is dropped and CR splits the lines, so CRLF and CR
            // endings both work. Text with only LF stays a single line.
            if (result.Contains("\r"))
                result = result.Replace("\n", string.Empty);

            string[] rows = result.Split('\r');

            int rowCount = rows.Length;
            int colCount = 0;

            var items = new List<List<string>>();

            foreach (string row in rows)
            {
                string[] fields = row.Split('\t');
                items.Add(fields.ToList());
                colCount = Math.Max(colCount, fields.Length);
            }

            // Short lines are padded with empty fields so every line has colCount fields.
            foreach (List<string> row in items)
            {
                while (row.Count < colCount)
                    row.Add(string.Empty);
            }

            int[] curRowIndexes = SelectedCellsRows;

            if (curRowIndexes.Length < 1)
                return;

            int[] curColIndexes = SelectedCellsColumns;

            if (curColIndexes.Length < 1)
                return;

            // A single selected cell takes the full clipboard block, while a larger selection
            // clips the block to the selection's size. Example: a 2×3 clipboard pasted onto one
            // cell writes 2 rows of 3 columns; onto a 2×2 selection it writes 2×2.
            if (curColIndexes.Length * curRowIndexes.Length == 1)
            {
                colCount = Math.Max(colCount, curColIndexes.Length);
                rowCount = Math.Max(rowCount, curRowIndexes.Length);
            }
            else
            {
                colCount = Math.Min(colCount, curColIndexes.Length);
                rowCount = Math.Min(rowCount, curRowIndexes.Length);
            }

            int posRow = 0;

            // A one-line clipboard repeats down every row of the selected span, because posRow
            // stays 0. A multi-line clipboard covers as many rows as it has lines. Example: "x"
            // with rows 2–5 selected writes x into rows 2, 3, 4 and 5.
            int loopCount = rows.Length == 1
                ? curRowIndexes.Last() - curRowIndexes.First() + 1
                : rows.Length;

            for (int r = curRowIndexes.First(); r < curRowIndexes.First() + loopCount; r++)
            {
                int posCol = 0;
                for (int c = 0; c < colCount; c++)
                {
                    iGCol col1 = Cols[curColIndexes[0]];
                    // The target column is the one at display order (first column's order + c).
                    // Past the last order it becomes Cols.Count and is skipped, as are rows beyond
                    // the grid and read-only cells.
                    int c2 = Cols.FromOrder(col1.Order + c)?.Index ?? Cols.Count;

                    if (c2 < Cols.Count && r < Rows.Count && !IsCellReadOnly(r, c2))
                        SetValue(r, c2, items[posRow][posCol]);

                    if (++posCol > colCount)
                        break;
                }

                if (rows.Length > 1)
                    posRow++;

                if (posRow >= rowCount)
                    break;
            }

            Invalidate();

            AfterCommitWithoutEdit?.Invoke(this, EventArgs.Empty);
        }

        #region Copy / Clipboard

        /// <summary>
        /// While editing, copies the editor's selected text. Otherwise it copies the span from the
        /// first to the last selected row across the selected columns, in display order, as
        /// tab-separated lines with an optional header line. Unselected cells inside the span give
        /// empty fields, so the columns stay aligned.
        /// </summary>
        public void CopyToClipboard(bool includeHeaders = false)
        {
            if (IsEditing)
            {
                if (string.IsNullOrWhiteSpace(TextBox.SelectedText))
                    Clipboard.Clear();
                else
                    Clipboard.SetText(TextBox.SelectedText);

                return;
            }

            var clipboardText = string.Empty;
            int[] rows = SelectedCellsRows;

            if (rows.Length < 1)
                return;

            int[] colIdxs = SelectedCellsColumns;

            if (colIdxs.Length < 1)
                return;

            bool added = false;

            if (includeHeaders)
            {
                bool anyColumn = false;
                foreach (int c in colIdxs)
                {
                    iGCol col = Cols[c];
                    clipboardText += col.Text?.ToString();
                    clipboardText += "\t";
                    anyColumn = true;
                }

                // The trailing tab of each line is cut here, and the final newline after the loop.
                if (anyColumn)
                    clipboardText = clipboardText.Substring(0, clipboardText.Length - 1);

                clipboardText += Environment.NewLine;
                added = true;
            }

            for (int rowAt = rows.First(); rowAt <= rows.Last(); rowAt++)
            {
                bool anyColumn = false;
                foreach (int c in colIdxs)
                {
                    iGCol col = Cols[c];

                    if (Cells[rowAt, col.Index].Selected)
                        clipboardText += GetValue(rowAt, col.Index)?.ToString();

                    clipboardText += "\t";
                    anyColumn = true;
                }

                if (anyColumn)
                    clipboardText = clipboardText.Substring(0, clipboardText.Length - 1);

                clipboardText += Environment.NewLine;
                added = true;
            }

            if (added)
                clipboardText = clipboardText.Substring(0, clipboardText.Length - Environment.NewLine.Length);

            // Blank output clears the clipboard instead of setting empty text.
            if (string.IsNullOrWhiteSpace(clipboardText))
                Clipboard.Clear();
            else
                Clipboard.SetText(clipboardText, TextDataFormat.UnicodeText);

            Invalidate();
        }

        /// <summary>
        /// In the editor, selects one character when nothing is selected. Otherwise it sets each
        /// visible selected cell between the first and last selected rows to null through SetValue,
        /// which leaves read-only cells untouched.
        /// </summary>
        private void ClearSelection()
        {
            if (IsEditing)
            {
                if (TextBox.SelectionLength == 0)
                    TextBox.SelectionLength = 1;

                return;
            }

            int[] rows = SelectedCellsRows;
            if (rows.Length < 1) return;

            int[] colIdxs = SelectedCellsColumns;
            if (colIdxs.Length < 1) return;

            for (int rowAt = rows.First(); rowAt <= rows.Last(); rowAt++)
            {
                foreach (int colAt in colIdxs)
                {
                    // Hidden columns are skipped, so clearing never
                    // touches data the user cannot see.
                    if (Cols[colAt].Visible && Cells[rowAt, colAt].Selected)
                        SetValue(rowAt, colAt, null);
                }
            }

            Invalidate();

            AfterCommitWithoutEdit?.Invoke(this, EventArgs.Empty);
        }

        #endregion Copy / Clipboard

        #endregion Setup additional properties

        #region iGrid events

        #region Column headers

        protected override void OnRequestColHdrToolTipText(iGRequestColHdrToolTipTextEventArgs e)
        {
            // A null text from GetColumnHeaderToolTip means the header has no tooltip.
            e.Text = GetColumnHeaderToolTip(e.ColIndex);

            base.OnRequestColHdrToolTipText(e);
        }

        protected override void OnColHdrDoubleClick(iGColHdrDoubleClickEventArgs e)
        {
            // Double-clicking a header sorts by that column; holding Ctrl adds it to the current
            // sort.
            SortColumn(Cols[e.ColIndex]);

            base.OnColHdrDoubleClick(e);
        }

        protected override void OnColHdrMouseDown(iGColHdrMouseDownEventArgs e)
        {
            // The position is stored before the menu opens, because the header menu items read it
            // when clicked.
            _mouseDownPoint = e.MousePos;
            ShowColHeaderContextMenu(e);
            base.OnColHdrMouseDown(e);
        }

        #endregion Column headers

        /// <summary>
        /// Stores the position, adjusts the selection and opens the menu on a right-click. A left
        /// press on an already selected cell in column 0 starts a row drag, and any other left
        /// press cancels one.
        /// </summary>
        protected override void OnCellMouseDown(iGCellMouseDownEventArgs e)
        {
            _mouseDownPoint = e.MousePos;
            RightClickSelect(e);
            ShowCellContextMenu(e);

            if (e.Button == MouseButtons.Left)
            {
                if (e.ColIndex == 0 && Cells[e.RowIndex, 0].Selected)
                    _movingRow = e.RowIndex;
                else
                    _movingRow = -1;
            }

            base.OnCellMouseDown(e);
        }

        /// <summary>
        /// The header of column 0 selects everything. Any other header selects all cells of its
        /// column with selection handling and drawing held off, then raises SelectionChanged once.
        /// DoDefault is cleared so the grid's own click handling is not applied.
        /// </summary>
        protected override void OnColHdrClick(iGColHdrClickEventArgs e)
        {
            if (e.ColIndex == 0) //select all
            {
                PerformAction(iGActions.SelectAllCells);
                return;
            }

            PerformAction(iGActions.DeselectAllCells);

            DisableOnSelectionChanged = true;

            BeginUpdate();

            try
            {
                foreach (iGCell c in Cols[e.ColIndex].Cells)
                    c.Selected = true;

                base.OnSelectionChanged(e);
            }
            finally
            {
                DisableOnSelectionChanged = false;
                EndUpdate();
            }

            e.DoDefault = false;

            base.OnColHdrClick(e);
        }

        protected override void OnCustomSort(iGCustomSortEventArgs e)
        {
            // Only real row pairs are compared; other calls leave the result to the base handler.
            if (e.RowIndex1 > -1 && e.RowIndex2 > -1)
                SortOnValue(e);

            base.OnCustomSort(e);
        }

        protected override void OnCellDynamicFormatting(iGCellDynamicFormattingEventArgs e)
        {
            GetForeAndBackColor(e);
            base.OnCellDynamicFormatting(e);
        }

        protected override void OnCellDynamicContents(iGCellDynamicContentsEventArgs e)
        {
            GetValue(e);
            base.OnCellDynamicContents(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            ShortcutEditKeys(e);
            base.OnKeyDown(e);
        }

        protected override void OnRequestEdit(iGRequestEditEventArgs e)
        {
            CanEdit(e);
            base.OnRequestEdit(e);
        }

        /// <summary>
        /// Check cells toggle the current bound value instead of using the editor's value. The
        /// value is then written through SetValue. For cells bound to an item, NewValue is set back
        /// to the cell's old value, so the cell keeps its own value and the display keeps coming
        /// from the item.
        /// </summary>
        protected override void OnBeforeCommitEdit(iGBeforeCommitEditEventArgs e)
        {
            iGCell cell = Cells[e.RowIndex, e.ColIndex];

            // A null bound value counts as false, so the first click checks the box.
            if (cell.EffectiveType == iGCellType.Check)
                e.NewValue = !(bool)(GetValue(e.RowIndex, e.ColIndex) ?? false);

            object value = cell.Value;
            object item = GetObject(e.RowIndex, e.ColIndex);

            CommitEdit(e);

            if (item != null)
                e.NewValue = value;

            base.OnBeforeCommitEdit(e);
        }

        /// <summary>
        /// Distinct column indexes of the selected cells, ordered by display order rather than by
        /// index.
        /// </summary>
        private int[] SelectedCellsColumns
        {
            get
            {
                return
                    SelectedCells.Cast<iGCell>()
                        .Select(c => c.ColIndex)
                        .Distinct()
                        .OrderBy(r => r)
                        .ToArray()
                        .Select(i => Cols[i])
                        .OrderBy(c => c.Order)
                        .Select(c => c.Index)
                        .ToArray();
            }
        }

        /// <summary>
        /// Reentrancy guard for OnSelectionChanged, also set while OnColHdrClick selects a whole
        /// column.
        /// </summary>
        public bool DisableOnSelectionChanged { get; set; }

        /// <summary>
        /// Expands the selection to whole rows: every row whose column-0 cell is selected gets all
        /// its cells selected. After a drag move, the selection is first reset to the moved rows'
        /// first cells. The guard flag keeps the changes made here from re-entering, and the
        /// finally block clears it.
        /// </summary>
        protected override void OnSelectionChanged(EventArgs e)
        {
            if (DisableOnSelectionChanged)
                return;

            DisableOnSelectionChanged = true;

            try
            {
                if (_movingRows != null)
                {
                    PerformAction(iGActions.DeselectAllCells);

                    foreach (int row in _movingRows)
                        Cells[row, 0].Selected = true;

                    _movingRows = null;
                }

                for (int r = 0; r < Rows.Count; r++)
                {
                    if (Cells[r, 0].Selected)
                    {
                        foreach (iGCell c in Rows[r].Cells.Cast<iGCell>().Where(c => !c.Selected))
                            c.Selected = true;
                    }
                }

                base.OnSelectionChanged(e);
            }
            finally
            {
                DisableOnSelectionChanged = false;
            }
        }

        protected override void OnCellMouseUp(iGCellMouseUpEventArgs e)
        {
            // Releasing the button after a row drag reports the new order once.
            if (_movingRow >= 0)
                RowOrderChanged?.Invoke(this, EventArgs.Empty);

            _movingRow = -1;

            base.OnCellMouseUp(e);
        }

        private int[] _movingRows;

        /// <summary>
        /// During a row drag, moves the selected rows by the distance from the last drag row to the
        /// row under the pointer. _movingRows keeps the moved rows so OnSelectionChanged can
        /// reselect them, and _movingRow follows the pointer. Example: dragging from row 4 onto row
        /// 6 calls MoveSelectedRows(2).
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            iGCell cell = null;
            try
            {
                // Hit-testing errors are ignored and treated as no cell.
                cell = Cells?.FromPoint(e.X, e.Y);
            }
            catch { }

            if (cell != null && e.Button == MouseButtons.Left && _movingRow > -1 && _movingRow != cell.RowIndex)
            {
                iGCell startCell;
                iGCell endCell;
                Rectangle startBounds;
                Rectangle endBounds;

                GetStartEndCells(out startCell, out startBounds, out endCell, out endBounds);

                // Scrolls up by the top row's height when the top selected row is less than three
                // rows below the start cell reported by GetStartEndCells. Scrolls down by the
                // bottom row's height when the bottom selected row is at or past one row above the
                // end cell.
                if (SelectedCellsRows.First() < startCell.RowIndex + 3)
                    VScrollBar.Value -= Rows[SelectedCellsRows.First()].Height;

                if (SelectedCellsRows.Last() > endCell.RowIndex - 2)
                    VScrollBar.Value += Rows[SelectedCellsRows.Last()].Height;

                MoveSelectedRows(cell.RowIndex - _movingRow);
                _movingRows = SelectedCellsRows;
                _movingRow = cell.RowIndex;
            }

            base.OnMouseMove(e);
        }

        #endregion iGrid events

        /// <summary>
        /// Distinct row indexes of the selected cells in ascending order.
        /// </summary>
        private int[] SelectedCellsRows =>
            SelectedCells.Cast<iGCell>()
                .Select(c => c.RowIndex)
                .Distinct()
                .OrderBy(r => r)
                .ToArray();

        #region Update Rows

        /// <summary>
        /// Replaces the grid's rows with one row per object, added through AddItems, which
        /// re-sorts. A null argument leaves the grid empty.
        /// </summary>
        public void SetItems(IEnumerable<object> objects)
        {
            Clear();

            if (objects == null)
                return;

            IEnumerable<object> remainder =
                Rows
                .Cast<iGRow>()
                .Except(objects, r => r.Tag, o => o, null)
                .OrderByDescending(r => r.Index)
                .ToArray();

            foreach (iGRow r in remainder)
                Rows.RemoveAt(r.Index);

            IEnumerable<object> adds =
                objects.Except(Rows.Cast<iGRow>(), o => o, r => r.Tag, null);

            AddItems(adds);
        }

        /// <summary>
        /// Appends rows inside BeginUpdate and EndUpdate and re-applies the current sort, ignoring
        /// sort exceptions. It then restores the horizontal scroll position.
        /// </summary>
        public void AddItems(IEnumerable<object> objects)
        {
            int hsb = HScrollBar.Value;

            BeginUpdate();

            AddRange(objects);

            try
            {
                Sort();
            }
            catch { }

            EndUpdate();

            HScrollBar.Value = hsb;
        }

        public void SetSelectedItems(object selectedObject)
        {
            SetSelectedItems(new[] { selectedObject });
        }

        /// <summary>
        /// Clears the selection, then selects each row whose Tag equals one of the objects, matched
        /// by an Equals-based join. The rows are scrolled into view with maxRow first and minRow
        /// last, so the topmost one ends up visible. A null argument or no matches leave nothing
        /// selected.
        /// </summary>
        public void SetSelectedItems(IEnumerable<object> selectedObjects)
        {
            PerformAction(iGActions.DeselectAllCells);

            if (selectedObjects == null)
                return;

            iGRow[] selectedRows =
                selectedObjects
                .Join(Rows.Cast<iGRow>(), s => s, r => r.Tag, (s, r) => r)
                .ToArray();

            if (selectedRows.Length == 0)
                return;

            int minRow = selectedRows.Select(r => r.Index).Min(r => r);
            int maxRow = selectedRows.Select(r => r.Index).Max(r => r);

            foreach (iGRow row in selectedRows)
                SelectRow(row.Index);

            // Uses the current cell's column, or else the column first in display order.
            int col = CurCell?.ColIndex ?? Cols.FromOrder(0).Index;
            Cells[maxRow, col].EnsureVisible();
            Cells[minRow, col].EnsureVisible();
        }

        /// <summary>
        /// Makes the first row holding obj, matched by reference, current in the current column (or
        /// column 0). When obj is already current or not found, the horizontal scroll position is
        /// restored; after a move it is left where the grid put it.
        /// </summary>
        public void SetCurrentItem(object obj)
        {
            int hScroll = HScrollBar.Value;

            for (int i = 0; i < Rows.Count; i++)
            {
                if (Rows[i].Tag == obj)
                {
                    if (CurCell?.Row.Tag == obj)
                        break;

                    CurCell = Cells[i, CurCell?.ColIndex ?? 0];

                    return;
                }
            }

            try
            {
                HScrollBar.Value = hScroll;
            }
            catch { }
        }

        #endregion Update Rows

        #region Add Columns

        /// <summary>
        /// Adds one column per public property of T that carries GridColumnAttribute, in the order
        /// GetProperties returns. Title, read-only state, format and alignment come from the
        /// matching attributes.
        /// </summary>
        public void SetupColumns<T>(bool includeRowNumberColumn)
        {
            if (includeRowNumberColumn)
                AddRowNumberColumn();

            Type t = typeof(T);

            foreach (PropertyInfo prop in t.GetProperties())
            {
                var displayAttribute = prop.GetCustomAttribute<GridColumnAttribute>();

                if (displayAttribute != null)
                    AddColumn(t, prop.Name, displayAttribute.Value, prop.GetCustomAttribute<GridReadOnlyAttribute>() != null, prop.GetCustomAttribute<GridFormatAttribute>()?.Value, prop.GetCustomAttribute<GridContentAlignAttribute>()?.Value);
            }
        }

        /// <summary>
        /// Adds a column bound to the property named key; an unknown name adds nothing. Columns are
        /// read-only unless readOnly is false. Key is the property name that GetValue and SetValue
        /// resolve at run time, and Tag keeps the PropertyInfo for tooltips.
        /// </summary>
        public void AddColumn(Type type, string key, string title, bool readOnly = true, string format = null, iGContentAlignment? alignment = null)
        {
            PropertyInfo prop = type.GetProperty(key);

            if (prop == null)
                return;

            iGCol col = Cols.Add();
            col.Text = title;
            col.Key = key;
            col.Tag = prop;

            if (readOnly)
                col.CellStyle.ReadOnly = iGBool.True;

            if (!string.IsNullOrWhiteSpace(format))
                col.CellStyle.FormatString = format;

            col.CellStyle.TextAlign = alignment ?? iGContentAlignment.MiddleLeft;
            Type propType = prop.PropertyType;
            col.ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
            col.CellStyle.ValueType = propType.GetNullableUnderlyingType() ?? propType;
            col.SortType = iGSortType.Custom;

            // Bool properties become centered check cells and skip the text editor and drop-down
            // setup.
            if (propType.IsBoolType())
            {
                col.CellStyle.Type = iGCellType.Check;
                col.CellStyle.ImageAlign = iGContentAlignment.MiddleCenter;
                return;
            }

            col.CellStyle.Type = iGCellType.Text;

            col.CellStyle.CustomEditor = new MyCellTextEditor();

            // Numeric non-enum types are right-aligned, overriding any alignment passed in.
            if (propType.IsNumericType() && !propType.IsEnumType()) col.CellStyle.TextAlign = iGContentAlignment.MiddleRight;

            if (propType.IsEnumType())
            {
                Type type2 = propType.GetNullableUnderlyingType() ?? propType;

                var dropDownControl = new iGDropDownList();
                col.CellStyle.DropDownControl = dropDownControl;
                // Enum columns are edited through a drop-down list whose items show each value's
                // friendly name and color where these are set.
                col.CellStyle.TypeFlags = iGCellTypeFlags.DropDownControlEditOnly;

                foreach (object o in Enum.GetValues(type2).Cast<object>().Distinct()) // each value once: aliases share a value
                {
                    MemberInfo member = (type2.GetMember(string.Format("{0}", o))).First();

                    GridEnumColorAttribute att = member.GetCustomAttribute<GridEnumColorAttribute>();
                    GridEnumFriendlyNameAttribute att2 = member.GetCustomAttribute<GridEnumFriendlyNameAttribute>();

                    iGDropDownListItem item = dropDownControl.Items.Add(o);

                    if (att != null)
                    {
                        // Item colors use the same blend with white as the cell backgrounds in
                        // GetForeAndBackColor.
                        item.BackColor = Color.FromName(att.ColorName).Blend(Color.White, 0.7);
                        item.ForeColor = item.BackColor.ContrastColor();
                    }

                    if (att2 != null)
                    {
                        item.Text = att2.FriendlyName;
                    }
                }
            }
        }

        #endregion Add Columns

        /// <summary>
        /// Passed to OnCanEdit with the cell's row and column index. Setting Cancel makes
        /// IsCellReadOnly report the cell as read-only.
        /// </summary>
        public class GridCanEditEventArgs : EventArgs
        {
            public readonly int RowIndex;
            public readonly int ColIndex;
            public bool Cancel;

            public GridCanEditEventArgs(int rowIndex, int colIndex)
            {
                RowIndex = rowIndex;
                ColIndex = colIndex;
                Cancel = false;
            }
        }

        /// <summary>
        /// Signature of the OnCanEdit handler.
        /// </summary>
        public delegate void GridCanEditEventHandler(object sender, GridCanEditEventArgs e);
    }
}
