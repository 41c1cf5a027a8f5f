/*
 * Manages the grid's current cell and its selected cells and rows. The public SetCur* methods turn
 * keys or public indexes into an iGCellNavigator, adding 1 to column indexes, and pass it to
 * SetCurCellWithEventsEnsureVisible. That method maps merged cells to their root, updates fCurCell
 * through SetCurCellNoEvents, and then raises SelectionChanged and the current row, column and
 * cell changed events. Mouse input is split between mouse-down and mouse-up: a click on an already
 * selected item in a multi-select mode only sets fChangeSelectionOnMouseUp, and the toggle happens
 * on mouse-up. fBeginSelectWithShiftCell is the shift-range anchor shared by the keyboard and
 * mouse paths. The CurCellOn* methods keep fCurCell on the same cell when rows or columns are
 * added, removed, moved, cleared or sorted.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Security.Permissions;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using EvteRio.Windows.iGridLib.ExtendedXLib;
using EvteRio.Windows.iGridLib.XmlSerialization;
using EvteRio.Windows.iGridLib.Design;

namespace EvteRio.Windows.iGridLib
{
    public partial class iGrid : Control, ISupportInitialize, ICustomTypeDescriptor
    {
        #region ##### Public

        /// <summary>
        /// Converts the key to an index with ColKeyToIndex and hands it to the integer overload,
        /// which adds 1 to it.
        /// </summary>
        public void SetCurCol(string colKey)
        {
            SetCurCol(ColKeyToIndex(colKey, true));
        }

        /// <summary>
        /// Looks the row up by key and moves to it through the integer overload, so the same
        /// column-keeping rules apply.
        /// </summary>
        public void SetCurRow(string rowKey)
        {
            SetCurRow(RowKeyToIndex(rowKey, true));
        }

        /// <summary>
        /// Column indexes in fCurCell are one higher than the public ones, and
        /// CheckRaiseCurChangedEvents subtracts the 1 again when it builds event arguments.
        /// Example: public column 2 is stored as 3.
        /// </summary>
        public void SetCurCol(int colIndex)
        {
            CheckColIndex(colIndex);

            int newColIndex = colIndex + 1;
            // Choosing the column that is already current changes nothing and raises no events.
            if (fCurCell.ColIndex == newColIndex)
                return;

            int newRowIndex;
            // The current row is kept only when its cell in the target column can be selected.
            // Otherwise the row falls back to the first navigable cell of that column.
            if (!fCurCell.IsEmpty && CanSelectCell(fCurCell.RowIndex, GetColOrder(newColIndex), false))
            {
                newRowIndex = fCurCell.RowIndex;
            }
            else
            {
                newRowIndex = GetRowIndexOfFirstCellToNavigateInCol(newColIndex);
                // A negative result means the column has no navigable row, so row 0 is used.
                if (newRowIndex < 0)
                    newRowIndex = 0;
            }

            // Passing true marks the change as coming from code. The shift anchor is then reset
            // and ChangeSelectionOnCurCellChanged runs.
            SetCurCellWithEventsEnsureVisible(new iGCellNavigator(newRowIndex, newColIndex), true);
        }

        /// <summary>
        /// Moves to another row and keeps the current column when that column's cell in the new row
        /// can be selected. Otherwise it takes the first navigable column of the row.
        /// </summary>
        public void SetCurRow(int rowIndex)
        {
            CheckRowIndex(rowIndex);

            // If the specified row is already current then do nothing.
            if (fCurCell.RowIndex == rowIndex)
                return;

            int newColIndex;
            // GetColOrder turns the stored column index into a display order, which is what
            // CanSelectCell takes.
            if (!fCurCell.IsEmpty && CanSelectCell(rowIndex, GetColOrder(fCurCell.ColIndex), false))
            {
                newColIndex = fCurCell.ColIndex;
            }
            else
            {
                // The helper returns a display order, and fColIdxFromOrd maps it back to a column
                // index. A negative order means no navigable cell in the row, so column index 0 is
                // stored.
                int colOrder = GetColOrderOfFirstCellToNavigateInRow(rowIndex);
                if (colOrder < 0)
                    newColIndex = 0;
                else
                    newColIndex = fColIdxFromOrd[colOrder];
            }

            SetCurCellWithEventsEnsureVisible(new iGCellNavigator(rowIndex, newColIndex), true);
        }

        /// <summary>
        /// CheckCellIndexes is called after the column is shifted to the stored numbering.
        /// </summary>
        public void SetCurCell(int rowIndex, int colIndex)
        {
            int newColIndex = colIndex + 1;
            CheckCellIndexes(rowIndex, newColIndex);
            SetCurCellWithEventsEnsureVisible(new iGCellNavigator(rowIndex, newColIndex), true);
        }

        /// <summary>
        /// Both key lookups are given true as their second argument, and their results are used as
        /// they come back.
        /// </summary>
        public void SetCurCell(string rowKey, string colKey)
        {
            int newRowIndex = RowKeyToIndex(rowKey, true);
            int newColIndex = ColKeyToIndex(colKey, true);
            SetCurCellWithEventsEnsureVisible(new iGCellNavigator(newRowIndex, newColIndex), true);
        }

        /// <summary>
        /// The column is shifted by 1 before CheckColIndex, the same as in SetCurCell(int, int).
        /// </summary>
        public void SetCurCell(string rowKey, int colIndex)
        {
            int newRowIndex = RowKeyToIndex(rowKey, true);
            int newColIndex = colIndex + 1;
            CheckColIndex(newColIndex);
            SetCurCellWithEventsEnsureVisible(new iGCellNavigator(newRowIndex, newColIndex), true);
        }

        public void SetCurCell(int rowIndex, string colKey)
        {
            int newRowIndex = rowIndex;
            int newColIndex = ColKeyToIndex(colKey, true);
            SetCurCellWithEventsEnsureVisible(new iGCellNavigator(newRowIndex, newColIndex), true);
        }

        /// <summary>
        /// Goes through the full event path, so clearing the current cell still raises the changed
        /// events.
        /// </summary>
        private void SetCurCellToNone()
        {
            SetCurCellWithEventsEnsureVisible(iGCellNavigator.Empty, true);
        }

        #endregion

        #region ##### Internal and private

        /// <summary>
        /// fSelectedRows is searched with IndexOf, which returns the item's position or, when the
        /// row is absent, the complement of its insertion position. Each pass starts searching
        /// where the previous row was found or would go, which works because rows are visited in
        /// ascending order.
        /// </summary>
        private void SelectRangeOfRows(int rowIndex1, int rowIndex2, bool select)
        {
            int firstRowIndex, lastRowIndex;
            // The arguments may come in either order. Example: (9, 4) gives first 4 and last 9.
            GetMinMax(rowIndex1, rowIndex2, out firstRowIndex, out lastRowIndex);

            int index1 = fSelectedRows.IndexOf(firstRowIndex);
            for (; firstRowIndex <= lastRowIndex; firstRowIndex++)
            {
                // A negative result is complemented back to the insertion position. Example: ~2
                // becomes 2.
                int startIndex = index1 >= 0 ? index1 : ~index1;
                // Past the end of the list nothing is left to search, so the row would be appended
                // at position Count.
                if (startIndex < fSelectedRows.Count)
                    index1 = fSelectedRows.IndexOf(firstRowIndex, startIndex);
                else
                    index1 = ~fSelectedRows.Count;

                // Selected rows [2, 5] with range 3..4 selected: row 3 gets ~1 and is inserted at
                // 1, giving [2, 3, 5]. Row 4 then gets ~2 and is inserted at 2, giving [2, 3, 4,
                // 5].
                if (index1 >= 0)    // if item exists
                {
                    // After RemoveAt the next item moves into the same slot, so index1 is still a
                    // valid start for the next row.
                    if (!select)    // remove it if we do not select
                        fSelectedRows.RemoveAt(index1);
                }
                else
                {
                    // When deselecting, absent rows are skipped. When selecting, rows that
                    // CanSelectRow rejects are skipped.
                    if (select && CanSelectRow(firstRowIndex, true))    // Add it if we select and if selectable
                        fSelectedRows.Insert(firstRowIndex, ~index1);    // ~index1 = index as if the item is not found (BinarySearch result)
                }
            }
        }

        /// <summary>
        /// Selects or deselects every cell in the rectangle spanned by the two navigators. The
        /// rectangle is measured in display column order, not in column index.
        /// </summary>
        private void SelectRangeOfCells(iGCellNavigator navigator1, iGCellNavigator navigator2, bool select)
        {
            int firstRowIndex, lastRowIndex;
            GetMinMax(navigator1.RowIndex, navigator2.RowIndex, out firstRowIndex, out lastRowIndex);

            int firstColOrder, lastColOrder;
            // Column bounds use display order, so the rectangle matches what the user sees after
            // columns are reordered.
            GetMinMax(GetColOrder(navigator1.ColIndex), GetColOrder(navigator2.ColIndex), out firstColOrder, out lastColOrder);

            // Without merged cells each cell stands for itself, and the row-start index found in
            // fSelectedCells can narrow every search.
            if (fMergedCellCountAll == 0)  // speed-up
            {
                // Like IndexOf, IndexOfRow returns the position of the row's first item, or the
                // complement of the position where that row would start.
                int rowIndexIdx = fSelectedCells.IndexOfRow(firstRowIndex); // get the item index (bitwise not value) where first row starts.
                for (int rowIndexCur = firstRowIndex; rowIndexCur <= lastRowIndex; rowIndexCur++)
                {
                    int startIndex = (rowIndexIdx >= 0 ? rowIndexIdx : ~rowIndexIdx);   // In first iteration index of first row, others the result of last iteration
                    if (startIndex < fSelectedCells.Count)
                        rowIndexIdx = fSelectedCells.IndexOfRow(rowIndexCur, startIndex);   // ~startIndex is where in list would this item be if wouldn't be in list -> good when select at interval first row -1 last row +1
                    else
                        rowIndexIdx = ~fSelectedCells.Count;

                    // Columns are visited in display order and each order is mapped back to a
                    // column index for the navigator.
                    for (int colOrderCur = firstColOrder; colOrderCur <= lastColOrder; colOrderCur++)
                    {
                        iGCellNavigator cellNavigator = new iGCellNavigator(rowIndexCur, fColIdxFromOrd[colOrderCur]);
                        int index;   // index of the item
                        // When the row has no selected cells yet, rowIndexIdx (already
                        // complemented) serves as the cell's insertion position without a search.
                        if (rowIndexIdx >= 0)
                            index = fSelectedCells.IndexOf(cellNavigator, rowIndexIdx);
                        else
                            index = rowIndexIdx;

                        if (index >= 0)  // If item (cell) exists
                        {
                            if (!select) // Remove it if we do not select
                                fSelectedCells.RemoveAt(index);
                        }
                        else
                        {
                            if (select && CanSelectCell(rowIndexCur, colOrderCur, true))  // Add if we select and if selectable
                            {
                                fSelectedCells.Insert(cellNavigator, ~index);  // add the item -> insert way is the fastest because selecting from first to last row from first to last col gives sorted data -> no need for sorting in ~O(Ns.Log2(Ns)) = item insertion is much faster
                                // After the first insert into an empty row, the row has a start
                                // position. Later cells of the same row can then be searched from
                                // there.
                                if (rowIndexIdx < 0)
                                    rowIndexIdx = ~rowIndexIdx;   // save the position of first cell of the row
                            }
                        }
                    }
                }

                // The merged-cell path below is skipped.
                return;
            }

            // reached only if mergedcells
            for (int rowIndex = firstRowIndex; rowIndex <= lastRowIndex; rowIndex++)
            {
                // Every cell of the rectangle is mapped to its merged root, so a merged block is
                // added once. After the first insert, later visits find the root already present.
                // When deselecting, the first visit removes it and later visits find nothing to
                // do.
                for (int colOrder = firstColOrder; colOrder <= lastColOrder; colOrder++)
                {
                    // Convert to merged root if merged.

                    iGCellKindAsMerged cellKindAsMerged = GetCellKindAsMerged(rowIndex, fColIdxFromOrd[colOrder]);

                    // cellKindAsMerged was taken from the visited position before it is replaced
                    // by the root.
                    int rowIndexPassed = rowIndex;
                    int colOrderPassed = colOrder;

                    IfMergedCellSetRowColToRoot(ref rowIndexPassed, ref colOrderPassed);

                    int colIndexPassed = fColIdxFromOrd[colOrderPassed];

                    iGCellNavigator cellNavigator = new iGCellNavigator(rowIndexPassed, colIndexPassed);
                    
                    // This is a full IndexOf with no start position, because roots can lie outside
                    // the current row.
                    int index = fSelectedCells.IndexOf(cellNavigator);
                    if (index >= 0) // If item exists
                    {
                        if (!select)// Remove it if we do not select
                            fSelectedCells.RemoveAt(index);
                    }
                    else
                    {
                        if (select)
                        {
                            bool canSelect;

                            // Ordinary cells use CanSelectCell with true as the last argument.
                            // Merged blocks use the four-argument form below, after a visibility
                            // check.
                            if (cellKindAsMerged == iGCellKindAsMerged.Normal)
                            {
                                canSelect = CanSelectCell(rowIndexPassed, colOrderPassed, true);
                            }
                            else
                            {
                                bool oneOrMoreOfMergedRowsVisible = false;
                                bool oneOrMoreOfMergedColsVisible = false;

                                iGCellData rootCellData = GetCellDataInternal(rowIndexPassed, colIndexPassed);

                                int startIndex;
                                int endIndex;
                                int ignoredIndex;
                                    
                                // The start row is the larger of the root row and the range's
                                // first row, so only the part of the block inside the range is
                                // checked. Example: root row 4 and range starting at 5 give 5.
                                GetMinMax(rowIndexPassed, firstRowIndex, out ignoredIndex, out startIndex);
                                // The end row is the smaller of the block's last row and the
                                // range's last row. Example: root row 4 with SpanRows 3 ends at 6,
                                // and against range end 10 this gives 6.
                                GetMinMax(rowIndexPassed + rootCellData.SpanRows - 1, lastRowIndex, out endIndex, out ignoredIndex);
                                // A single visible row in the overlap is enough, so the loop stops
                                // at the first one.
                                for (int rowIndexCur = startIndex; rowIndexCur <= endIndex; rowIndexCur++)
                                {
                                    if (IsRowVisibleInternal(rowIndexCur))
                                    {
                                        oneOrMoreOfMergedRowsVisible = true;
                                        break;
                                    }
                                }

                                int startColOrder;
                                int endColOrder;
                                int ignoredColOrder;
                                    
                                // Columns are checked the same way as rows: the overlap between
                                // the block and the range, in display order.
                                GetMinMax(colOrderPassed, firstColOrder, out ignoredColOrder, out startColOrder);
                                GetMinMax(colOrderPassed + rootCellData.SpanCols - 1, lastColOrder, out endColOrder, out ignoredColOrder);
                                for (int colOrderCur = startColOrder; colOrderCur <= endColOrder; colOrderCur++)
                                {
                                    if (IsColVisible(fColIdxFromOrd[colOrderCur]))
                                    {
                                        oneOrMoreOfMergedColsVisible = true;
                                        break;
                                    }
                                }

                                // When the overlap has no visible row or no visible column, the
                                // result comes only from fSelectInvisibleCells.
                                if (oneOrMoreOfMergedRowsVisible && oneOrMoreOfMergedColsVisible)
                                    canSelect = CanSelectCell(rowIndexPassed, colOrderPassed, false, false);
                                else
                                    canSelect = fSelectInvisibleCells;
                            }

                            if (canSelect)
                                fSelectedCells.Insert(cellNavigator, ~index);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Nothing happens with no rows, in row mode, or when the selection mode allows at most one
        /// item.
        /// </summary>
        private void SelectAllCells()
        {
            if (fRowCount == 0 || fRowMode || fSelectionMode == iGSelectionMode.None
                || fSelectionMode == iGSelectionMode.One)
            {
                return;
            }

            fSelectedCells.Clear();
            // Reserves room for every cell, since at most fRowCount * fColCount cells can be
            // added.
            fSelectedCells.SetCapacity(fRowCount * fColCount);

            for (int rowIndex = 0; rowIndex < fRowCount; rowIndex++)
            {
                // The loop starts at column index 1, the first index the stored numbering gives a
                // public column (public 0 + 1).
                for (int colIndex = 1; colIndex < fColCount; colIndex++)
                {
                    // Cells are appended at position Count in row-then-column-index order, so no
                    // search is needed.
                    if (CanSelectCell(rowIndex, GetColOrder(colIndex), true))
                        fSelectedCells.Insert(new iGCellNavigator(rowIndex, colIndex), fSelectedCells.Count);
                }
            }

            // SelectionChanged is raised even when the selection was already complete.
            DoSelectionChanged();
            if (fRedraw)
                Invalidate();
        }

        /// <summary>
        /// Selects every row that CanSelectRow accepts. Whether row selection is allowed depends on
        /// fSelectionMode in row mode and on fRowSelectionInCellMode in cell mode.
        /// </summary>
        private void SelectAllRows()
        {
            if (fRowCount == 0)
                return;

            if (fRowMode)
            {
                if (fSelectionMode == iGSelectionMode.None || fSelectionMode == iGSelectionMode.One)
                    return;
            }
            else
            {
                if (fRowSelectionInCellMode == iGRowSelectionInCellModeTypes.None
                    || fRowSelectionInCellMode == iGRowSelectionInCellModeTypes.SingleRow)
                    return;
            }

            fSelectedRows.Clear();
            fSelectedRows.SetCapacity(fRowCount);

            for (int rowIndex = 0; rowIndex < fRowCount; rowIndex++)
            {
                // Rows are appended in ascending order, so each insert goes at the end of the
                // list.
                if (CanSelectRow(rowIndex, true))
                    fSelectedRows.Insert(rowIndex, fSelectedRows.Count);
            }

            DoSelectionChanged();
            if (fRedraw)
                Invalidate();
        }

        /// <summary>
        /// Returns true only when something was removed. With checkSelectionMode set, modes None
        /// and One keep their selection and false is returned.
        /// </summary>
        private bool DeselectAll(bool invalidate, bool generateEvent, bool checkSelectionMode)
        {
            if (checkSelectionMode)
            {
                if (fSelectionMode == iGSelectionMode.None || fSelectionMode == iGSelectionMode.One)
                    return false;
            }

            // Clears the row list in row mode and the cell list in cell mode.
            if (fRowMode)
                return DeselectAllRows(invalidate, generateEvent);
            else
                return DeselectAllCells(invalidate, generateEvent);
        }

        private void DeselectAllCells()
        {
            DeselectAllCells(true, true);
        }

        private void DeselectAllRows()
        {
            DeselectAllRows(true, true);
        }

        /// <summary>
        /// The affected area is invalidated before Clear, because InvalidateSelectedRows reads the
        /// list to find what to repaint.
        /// </summary>
        private bool DeselectAllRows(bool invalidate, bool generateEvent)
        {
            if (fSelectedRows.Count == 0)
                return false;

            if (fRedraw & invalidate)
                InvalidateSelectedRows();
            fSelectedRows.Clear();
            if (generateEvent)
                DoSelectionChanged();
            // The true result lets callers OR it into their own flag and raise SelectionChanged
            // once.
            return true;
        }

        private bool DeselectAllCells(bool invalidate, bool generateEvent)
        {
            if (fSelectedCells.Count == 0)
                return false;

            // Invalidation also comes before Clear here, because InvalidateSelectedCells reads the
            // first item.
            if (fRedraw & invalidate)
                InvalidateSelectedCells();
            fSelectedCells.Clear();
            if (generateEvent)
                DoSelectionChanged();
            return true;
        }

        /// <summary>
        /// Cell mode can hold selected rows as well as cells, so both are repainted there.
        /// </summary>
        private void InvalidateSelected()
        {
            if (fRowMode)
            {
                InvalidateSelectedRows();
            }
            else
            {
                InvalidateSelectedRows();
                InvalidateSelectedCells();
            }
        }

        private void InvalidateSelectedRows()
        {
            if (fSelectedRows.Count <= 0)
                return;

            // A single row is repainted alone. With more rows the whole control is invalidated
            // instead of each row separately.
            if (fSelectedRows.Count == 1)
                InvalidateRow(fSelectedRows.GetItem(0));
            else
                Invalidate();
        }

        private void InvalidateSelectedCells()
        {
            if (fSelectedCells.Count <= 0)
                return;

            // A single cell is repainted alone. With more cells the whole control is invalidated.
            if (fSelectedCells.Count == 1)
            {
                iGCellNavigator cellNavigator = fSelectedCells.GetItem(0);
                InvalidateCell(cellNavigator.RowIndex, cellNavigator.ColIndex);
            }
            else
                Invalidate();
        }

        /// <summary>
        /// Only mode One ties the selection to the current cell. The flag is ORed so that earlier
        /// changes are not lost, and nothing is invalidated here.
        /// </summary>
        private void ChangeSelectionOnCurCellChanged(ref bool raiseSelChanged)
        {
            if (fSelectionMode == iGSelectionMode.One)
            {
                if (!fCurCell.IsEmpty)
                    raiseSelChanged |= SetItemSelectedToTrue(fCurCell.RowIndex, fCurCell.ColIndex, false, false);
                else
                    raiseSelChanged |= DeselectAll(false, false, false);
            }
        }

        /// <summary>
        /// IncludeInSelect of the clicked column decides whether that column can be selected itself
        /// or whether another column of the row is picked.
        /// </summary>
        private bool ChangeSelectionAndCurCellOnMouseDownInCell(Keys modifierKeys)
        {
            int colIndex = GetColIndex(fMouseData.ColOrder);

            return ChangeSelectionAndCurCellOnMouseDownCore(fMouseData.RowIndex, colIndex,
                    GetColData(colIndex).IncludeInSelect, modifierKeys);
        }

        /// <summary>
        /// Passing -1 and false makes the core choose the column to select for this row.
        /// </summary>
        private void ChangeSelectionAndCurCellOnMouseDownInLevelArea(int rowIndex, Keys modifierKeys)
        {
            ChangeSelectionAndCurCellOnMouseDownCore(rowIndex, -1, false, modifierKeys);
        }

        /// <summary>
        /// In row mode, or when cell mode has no row selection, a header click acts like a click in
        /// the row. Otherwise it changes row selection only.
        /// </summary>
        private void ChangeSelectionAndCurCellOnMouseDownInRowHeader(Keys modifierKeys)
        {
            if (fRowMode)
            {
                ChangeSelectionAndCurCellOnMouseDownCore(fMouseData.RowIndex, -1, false, modifierKeys);
                return;
            }

            if (fRowSelectionInCellMode == iGRowSelectionInCellModeTypes.None)
            {
                ChangeSelectionAndCurCellOnMouseDownCore(fMouseData.RowIndex, -1, false, modifierKeys);
                return;
            }

            // Rows that cannot be selected ignore the header click completely.
            if (!CanSelectRow(fMouseData.RowIndex, false))
                return;

            ChangeRowSelectionOnRowHdrMouseDownInCellMode(fMouseData.RowIndex, (modifierKeys & Keys.Control) == Keys.Control,
                (modifierKeys & Keys.Shift) == Keys.Shift);
        }

        /// <summary>
        /// Returns true when the current cell moved. Returns false when no selectable column
        /// exists, the cell cannot be selected, or CurCellRowColChangeRequestAccepted returns
        /// false.
        /// </summary>
        private bool ChangeSelectionAndCurCellOnMouseDownCore(int rowIndex, int colIndex, bool isColIndexSpecified,
                Keys modifierKeys)
        {
            if (!isColIndexSpecified)
            {
                // A negative result means the row has no cell to select.
                colIndex = GetColIndexOfCellToSelectWhenNotIncludedInSelectionColIsClicked(rowIndex);
                if (colIndex < 0)
                    return false;

                int colOrder = GetColOrder(colIndex);
                // A merged substitute column is replaced by its root, so that the selection and
                // current cell use the root.
                IfMergedCellSetRowColToRoot(ref rowIndex, ref colOrder);
                colIndex = fColIdxFromOrd[colOrder];
            }
            else
            {
                // An explicitly clicked cell is checked with the four-argument CanSelectCell, the
                // form also used for merged blocks in SelectRangeOfCells.
                if (!CanSelectCell(rowIndex, GetColOrder(colIndex), false, false))
                    return false;
            }

            // Set cur cell first, then selection.
            if (CurCellRowColChangeRequestAccepted(rowIndex, colIndex, false))
            {
                // Selection is changed while fCurCell still holds the previous cell.
                // ChangeSelectionOnCellMouseDown uses it as the shift anchor and compares it with
                // the clicked cell.
                ChangeSelectionOnCellMouseDown(rowIndex, colIndex, (modifierKeys & Keys.Control) == Keys.Control,
                        (modifierKeys & Keys.Shift) == Keys.Shift, true);
                iGCellNavigator newCurCell = new iGCellNavigator(rowIndex, colIndex);
                // Passing false keeps the shift anchor and skips ChangeSelectionOnCurCellChanged,
                // since selection was just updated from the click.
                SetCurCellWithEventsEnsureVisible(newCurCell, false);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs after fCurCell has already moved by keyboard, with oldCurCell being the cell left.
        /// SelectionChanged is raised at the end when any step reported a change.
        /// </summary>
        internal void ChangeSelectionOnCurCellKeyboardChange(iGCellNavigator oldCurCell, bool control, bool shift)
        {
            bool raiseSelChanged = false;
            switch (fSelectionMode)
            {
                case iGSelectionMode.None:
                    fBeginSelectWithShiftCell = iGCellNavigator.Empty;
                    break;

                // Single-item mode always mirrors the current cell, or empties the selection when
                // there is no current cell.
                case iGSelectionMode.One:
                    fBeginSelectWithShiftCell = iGCellNavigator.Empty;
                    if (!fCurCell.IsEmpty)
                        raiseSelChanged = SetItemSelectedToTrue(fCurCell.RowIndex, fCurCell.ColIndex, false, true);
                    else
                        raiseSelChanged = DeselectAll(true, false, false);
                    break;

                case iGSelectionMode.MultiSimple:
                case iGSelectionMode.MultiExtended:

                    // In MultiExtended a plain move replaces the selection with the current cell.
                    // A Shift move without Ctrl first clears all selection so that only the new
                    // range remains.
                    if (fSelectionMode == iGSelectionMode.MultiExtended)
                    {
                        if (!shift && !control)
                        {
                            fBeginSelectWithShiftCell = iGCellNavigator.Empty;
                            if (!fCurCell.IsEmpty)
                                raiseSelChanged = SetItemSelectedToTrue(fCurCell.RowIndex, fCurCell.ColIndex, false, true);
                            break;
                        }
                        else
                        {
                            if (!control)
                                raiseSelChanged |= DeselectAll(true, false, false);
                        }
                    }

                    // A move without Shift, including a Ctrl move or any MultiSimple move, leaves
                    // the selection as it is and drops the anchor.
                    if (!shift)
                    {
                        fBeginSelectWithShiftCell = iGCellNavigator.Empty;
                        break;
                    }
                    else
                    {
                        if (fCurCell.IsEmpty)
                            return;

                        // && binds tighter than ||. Only the current cell is selected when there
                        // is no previous cell, or when the previous row is not a data row and no
                        // anchor exists yet.
                        if (oldCurCell.IsEmpty || GetRowDataInternal(oldCurCell.RowIndex).Type != iGRowType.Data
                                && fBeginSelectWithShiftCell.IsEmpty)
                            raiseSelChanged = SetItemSelectedToTrue(fCurCell.RowIndex, fCurCell.ColIndex, true, true);
                        else
                        {
                            if (fBeginSelectWithShiftCell.IsEmpty)
                                fBeginSelectWithShiftCell = oldCurCell;
                            SelectRange(fBeginSelectWithShiftCell, fCurCell, true);
                            raiseSelChanged = true;
                            // A range can cover any area, so the whole control is repainted.
                            Invalidate();
                        }
                    }
                    break;
            }

            if (raiseSelChanged)
                DoSelectionChanged();
        }

        /// <summary>
        /// Handles a row-header press when cell mode allows row selection. Shift extends from
        /// fLastSelectedInCellModeRowIndex, and Ctrl toggles only in MultipleRows mode.
        /// </summary>
        private void ChangeRowSelectionOnRowHdrMouseDownInCellMode(int rowIndex, bool ctrlPressed, bool shiftPressed)
        {
            if (fRowSelectionInCellMode == iGRowSelectionInCellModeTypes.None)
                return;

            bool raiseSelChanged = false;

            bool setCtrlRowSelected = ctrlPressed && fRowSelectionInCellMode == iGRowSelectionInCellModeTypes.MultipleRows;

            // The Shift range needs MultipleRows mode, a remembered anchor row (not negative) and
            // a data row under the cursor.
            if (shiftPressed && fRowSelectionInCellMode == iGRowSelectionInCellModeTypes.MultipleRows
                    && fLastSelectedInCellModeRowIndex >= 0 && GetRowDataInternal(rowIndex).Type == iGRowType.Data)
            {
                // The range takes the anchor's state. Example: if the anchor row is not selected,
                // Shift-click deselects every row between it and the clicked row.
                bool selectRangeTo = GetRowSelectedInternal(fLastSelectedInCellModeRowIndex);

                if (fLastSelectedInCellModeRowIndex != rowIndex)
                {
                    // Without Ctrl the range replaces the existing row selection. Clearing there
                    // skips invalidation and events because both follow below.
                    if (!setCtrlRowSelected)
                        DeselectAllRows(false, false);
                    SelectRangeOfRows(rowIndex, fLastSelectedInCellModeRowIndex, selectRangeTo);

                    raiseSelChanged = true;
                    Invalidate();
                }
            }
            else
            {
                bool isSelected = GetRowSelectedInternal(rowIndex);
                bool isOnlyRowSelected = isSelected && fSelectedRows.Count == 1;

                // Pressing an already selected row in MultipleRows mode waits for mouse-up, and
                // the Ctrl state is remembered for that later decision.
                if (isSelected && fRowSelectionInCellMode == iGRowSelectionInCellModeTypes.MultipleRows)
                {
                    fChangeSelectionOnMouseUp = true;
                    fCtrlWasPressedWhenMouseDown = ctrlPressed;
                }
                else
                {
                    // A plain click becomes the anchor for the next Shift click.
                    fLastSelectedInCellModeRowIndex = rowIndex;
                    // A row is deselected when Ctrl is held on a selected row, or when it is the
                    // only selected row. Example: with just row 3 selected, clicking row 3
                    // deselects it.
                    if (isSelected && setCtrlRowSelected || isOnlyRowSelected)
                    {
                        raiseSelChanged |= SetRowSelectedToFalse(rowIndex, true);
                    }
                    else
                    {
                        raiseSelChanged |= SetRowSelectedToTrue(rowIndex, setCtrlRowSelected, true);
                    }
                }
            }

            if (raiseSelChanged)
                DoSelectionChanged();
        }

        /// <summary>
        /// Finishes a row-header press that was deferred at mouse-down, using the Ctrl state saved
        /// then. In this code only ClearChangeSelectionOnMouseUpFlag resets
        /// fChangeSelectionOnMouseUp.
        /// </summary>
        private void ChangeRowSelectionOnRowHdrMouseUpInCellMode(int rowIndex)
        {
            if (!fChangeSelectionOnMouseUp)
                return;

            bool raiseSelChanged = false;
            bool setCtrlRowSelected = fCtrlWasPressedWhenMouseDown && fRowSelectionInCellMode == iGRowSelectionInCellModeTypes.MultipleRows;
            bool isSelected = GetRowSelectedInternal(rowIndex);
            bool isOnlyRowSelected = isSelected && fSelectedRows.Count == 1;

            fLastSelectedInCellModeRowIndex = rowIndex;
            // Same toggle rule as at mouse-down: deselect with Ctrl or when it is the only
            // selected row, otherwise select.
            if (isSelected && setCtrlRowSelected || isOnlyRowSelected)
            {
                raiseSelChanged |= SetRowSelectedToFalse(rowIndex, true);
            }
            else
            {
                raiseSelChanged |= SetRowSelectedToTrue(rowIndex, setCtrlRowSelected, true);
            }

            if (raiseSelChanged)
                DoSelectionChanged();
        }

        /// <summary>
        /// Applies a click on a cell to the selection. Shift selects a range from the anchor, and
        /// Ctrl in MultiExtended or any click in MultiSimple toggles. canDelayTillMouseUp lets a
        /// press on a selected item wait for mouse-up.
        /// </summary>
        private void ChangeSelectionOnCellMouseDown(int rowIndex, int colIndex, bool ctrlPressed, bool shiftPressed,
                bool canDelayTillMouseUp)
        {
            if (fSelectionMode == iGSelectionMode.None)
                return;

            bool raiseSelChanged = false;
            // MultiSimple always behaves as if Ctrl were held.
            bool setCtrlRowSelected = (ctrlPressed && fSelectionMode == iGSelectionMode.MultiExtended)
                        || fSelectionMode == iGSelectionMode.MultiSimple;

            iGCellNavigator cellNavigator = new iGCellNavigator(rowIndex, colIndex);

            // A Shift range needs a current cell, a multi-select mode and either an existing
            // anchor or a current cell on a data row.
            if (shiftPressed && !fCurCell.IsEmpty
                    && (fSelectionMode == iGSelectionMode.MultiExtended || fSelectionMode == iGSelectionMode.MultiSimple)
                    && (!fBeginSelectWithShiftCell.IsEmpty || GetRowDataInternal(fCurCell.RowIndex).Type == iGRowType.Data))
            {
                // The first Shift click anchors at the current cell, which has not moved yet at
                // this point.
                if (fBeginSelectWithShiftCell.IsEmpty)
                    fBeginSelectWithShiftCell = fCurCell;

                // The range copies the anchor's selected state, so a range started from a
                // deselected cell deselects.
                bool selectToNavigator = GetItemSelectedInternal(fBeginSelectWithShiftCell.RowIndex,
                        fBeginSelectWithShiftCell.ColIndex);

                // Shift-clicking the current cell itself leaves the selection unchanged.
                if (fCurCell != cellNavigator)
                {
                    if (!setCtrlRowSelected)
                        DeselectAll(false, false, false);
                    SelectRange(cellNavigator, fBeginSelectWithShiftCell, selectToNavigator);
                    raiseSelChanged = true;
                    Invalidate();
                }
            }
            else
            {
                // Any click without Shift drops the anchor.
                fBeginSelectWithShiftCell = iGCellNavigator.Empty;
                bool selected = GetItemSelectedInternal(cellNavigator.RowIndex, cellNavigator.ColIndex);
                // Waiting keeps a press on a selected item from changing selection until the
                // button is released.
                if (canDelayTillMouseUp && selected && (fSelectionMode == iGSelectionMode.MultiSimple
                        || fSelectionMode == iGSelectionMode.MultiExtended))
                {
                    fChangeSelectionOnMouseUp = true;
                    fCtrlWasPressedWhenMouseDown = ctrlPressed;
                }
                else
                {
                    // A selected cell is toggled off only in the Ctrl-like case. Otherwise the
                    // cell is selected, with setCtrlRowSelected passed on to
                    // SetItemSelectedToTrue.
                    if (selected && setCtrlRowSelected)
                        raiseSelChanged |= SetItemSelectedToFalse(rowIndex, colIndex, true);
                    else
                        raiseSelChanged |= SetItemSelectedToTrue(rowIndex, colIndex, setCtrlRowSelected, true);
                }
            }

            if (raiseSelChanged)
                DoSelectionChanged();
        }

        /// <summary>
        /// Column IncludeInSelect is read again here, so mouse-up resolves the column the same way
        /// mouse-down did.
        /// </summary>
        private void ChangeSelectionOnCellMouseUp()
        {
            int colIndex = GetColIndex(fMouseData.ColOrder);
            ChangeSelectionOnMouseUpInternal(fMouseData.RowIndex, colIndex,
                    GetColData(colIndex).IncludeInSelect);
        }

        private void ChangeSelectionOnLevelAreaMouseUp(int rowIndex)
        {
            ChangeSelectionOnMouseUpInternal(rowIndex, -1, false);
        }

        /// <summary>
        /// Routes mouse-up the same way ChangeSelectionAndCurCellOnMouseDownInRowHeader routes
        /// mouse-down, so a deferred change is finished by the matching handler.
        /// </summary>
        private void ChangeSelectionOnRowHdrMouseUp()
        {
            if (fRowMode)
            {
                ChangeSelectionOnMouseUpInternal(fMouseData.RowIndex, -1, false);
                return;
            }

            if (fRowSelectionInCellMode == iGRowSelectionInCellModeTypes.None)
            {
                ChangeSelectionOnMouseUpInternal(fMouseData.RowIndex, -1, false);
                return;
            }

            ChangeRowSelectionOnRowHdrMouseUpInCellMode(fMouseData.RowIndex);
        }

        /// <summary>
        /// Does nothing unless mouse-down set fChangeSelectionOnMouseUp. The column checks repeat
        /// those of mouse-down, so an item that became unselectable in between is left alone.
        /// </summary>
        private void ChangeSelectionOnMouseUpInternal(int rowIndex, int colIndex, bool isColIndexSpecified)
        {
            if (!fChangeSelectionOnMouseUp)
                return;

            if (!isColIndexSpecified)
            {
                colIndex = GetColIndexOfCellToSelectWhenNotIncludedInSelectionColIsClicked(rowIndex);
                if (colIndex < 0)
                    return;
            }
            else
            {
                if (!CanSelectCell(rowIndex, GetColOrder(colIndex), false))
                    return;
            }

            bool raiseSelChanged = false;
            // The Ctrl state comes from mouse-down, not from the keys held at release.
            bool setCtrlRowSelected = (fCtrlWasPressedWhenMouseDown && fSelectionMode == iGSelectionMode.MultiExtended)
                        || fSelectionMode == iGSelectionMode.MultiSimple;

            bool selected = GetItemSelectedInternal(rowIndex, colIndex);
            if (selected && setCtrlRowSelected)
                raiseSelChanged |= SetItemSelectedToFalse(rowIndex, colIndex, true);
            else
                raiseSelChanged |= SetItemSelectedToTrue(rowIndex, colIndex, setCtrlRowSelected, true);

            if (raiseSelChanged)
                DoSelectionChanged();
        }

        private void ClearChangeSelectionOnMouseUpFlag()
        {
            fChangeSelectionOnMouseUp = false;
        }

        /// <summary>
        /// Selected items and the current cell are repainted when focus changes, in both
        /// directions.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            InvalidateSelected();
            InvalidateCurrentCellOrRowIfNecessary();

            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            InvalidateSelected();
            InvalidateCurrentCellOrRowIfNecessary();
            // Losing focus ends any Shift range in progress.
            fBeginSelectWithShiftCell = iGCellNavigator.Empty;

            base.OnLostFocus(e);
        }

        internal void SetCurCellWithEventsEnsureVisible(iGCellNavigator newCurCell, bool initiatedFromCode)
        {
            SetCurCellWithEventsEnsureVisibleIfSpecified(newCurCell, initiatedFromCode, true);
        }

        /// <summary>
        /// Central path for moving the current cell. It saves fPrevCurCell first and raises
        /// SelectionChanged before the current row, column and cell changed events.
        /// </summary>
        internal void SetCurCellWithEventsEnsureVisibleIfSpecified(iGCellNavigator newCurCell,
                bool initiatedFromCode, bool ensureVisibleIfRedraw)
        {
            // If the specified cell is merged then use a root.
            if (!newCurCell.IsEmpty && GetCellKindAsMerged(newCurCell) == iGCellKindAsMerged.MergedNonRoot)
            {
                // Setting a non-root part of a merged block as current stores the block's root
                // instead.
                int rowIndex = newCurCell.RowIndex;
                int colOrder = GetColOrder(newCurCell.ColIndex);
                IfMergedCellSetRowColToRoot(ref rowIndex, ref colOrder);
                newCurCell = new iGCellNavigator(rowIndex, fColIdxFromOrd[colOrder]);
            }

            bool raiseSelectionChanged = false;
            fPrevCurCell = fCurCell;
            // initiatedFromCode is passed twice: changes from code reset the shift anchor and
            // resync selection, while mouse changes handle both themselves.
            SetCurCellNoEvents(newCurCell, initiatedFromCode, initiatedFromCode,
                ensureVisibleIfRedraw, ref raiseSelectionChanged);

            // CheckRaiseCurChangedEvents compares against fPrevCurCell, so setting the same cell
            // raises no change events.
            if (raiseSelectionChanged)
                DoSelectionChanged();

            // Raise cur changed events
            CheckRaiseCurChangedEvents();
        }

        /// <summary>
        /// Any edit is cancelled before the index checks and the equality test, so it is cancelled
        /// even when the same cell is set again.
        /// </summary>
        private void SetCurCellNoEvents(iGCellNavigator newCurCell, bool resetBeginWithShift,
                bool changeSelection, bool ensureVisibleIfRedraw, ref bool raiseSelChanged)
        {
            CancelAnyEdit();

            // Search-as-type is cancelled on a row change, but not while its filtering is active.
            if (!IsSearchAsTypeFilteringActive() && newCurCell.RowIndex != fCurCell.RowIndex)
            {
                CancelSearchAsType();
            }

            if (!newCurCell.IsEmpty)
            {
                CheckRowIndex(newCurCell.RowIndex);
                CheckColIndex(newCurCell.ColIndex);
                // EnsureVisibleCell runs before the equality test, so setting the current cell
                // again still scrolls it into view when redraw is on.
                if (fRedraw & ensureVisibleIfRedraw)
                    EnsureVisibleCell(newCurCell.RowIndex, newCurCell.ColIndex);
            }

            if (newCurCell == fCurCell)
                return;

            // The first call repaints the old current cell and the second repaints the new one.
            // Both must surround SetCurCellCore, because the helper reads fCurCell.
            InvalidateCurrentCellOrRowIfNecessary();
            SetCurCellCore(newCurCell);
            InvalidateCurrentCellOrRowIfNecessary();

            if (resetBeginWithShift)
                fBeginSelectWithShiftCell = iGCellNavigator.Empty;

            if (changeSelection)
                ChangeSelectionOnCurCellChanged(ref raiseSelChanged);
        }

        /// <summary>
        /// Stores the new current cell and records its row and display order in fEnterMergedCell*.
        /// Both fields are set to -1 when the cell is empty.
        /// </summary>
        private void SetCurCellCore(iGCellNavigator value)
        {
            if (!value.IsEmpty)
            {
                fEnterMergedCellRowIndex = value.RowIndex;
                fEnterMergedCellColOrder = GetColOrder(value.ColIndex);
            }
            else
            {
                fEnterMergedCellRowIndex = -1;
                fEnterMergedCellColOrder = -1;
            }
            fCurCell = value;
        }

        /// <summary>
        /// Rows rowIndex to rowIndex+count-1 were removed. A current cell inside them is cleared
        /// with events raised, and one after them shifts up. Example: current row 10 with 3 rows
        /// removed at 5 becomes 7.
        /// </summary>
        private void CurCellOnRowRemoved(int rowIndex, int count)
        {
            if (fCurCell.RowIndex >= rowIndex)
            {
                if (fCurCell.RowIndex < rowIndex + count)
                {
                    fPrevCurCell = fCurCell;
                    SetCurCellCore(iGCellNavigator.Empty);
                    CheckRaiseCurChangedEvents();
                }
                else
                {
                    // Only the index changes here, and no events are raised.
                    SetCurCellCore(new iGCellNavigator(fCurCell.RowIndex - count, fCurCell.ColIndex));
                }
            }
            fBeginSelectWithShiftCell = iGCellNavigator.Empty;
        }

        /// <summary>
        /// Rows inserted at or before the current row push it down. Example: current row 4 with 2
        /// rows inserted at 4 becomes 6.
        /// </summary>
        private void CurCellOnRowAdded(int rowIndex, int count)
        {
            if (fCurCell.RowIndex >= rowIndex)
            {
                SetCurCellCore(new iGCellNavigator(fCurCell.RowIndex + count, fCurCell.ColIndex));
            }
            fBeginSelectWithShiftCell = iGCellNavigator.Empty;
        }

        /// <summary>
        /// Same as CurCellOnRowRemoved but for column indexes in the stored numbering. Example:
        /// current column 6 with 2 columns removed at 3 becomes 4.
        /// </summary>
        private void CurCellOnColRemoved(int colIndex, int count)
        {
            if (fCurCell.ColIndex >= colIndex)
            {
                if (fCurCell.ColIndex < colIndex + count)
                {
                    fPrevCurCell = fCurCell;
                    SetCurCellCore(iGCellNavigator.Empty);
                    CheckRaiseCurChangedEvents();
                }
                else
                {
                    SetCurCellCore(new iGCellNavigator(fCurCell.RowIndex, fCurCell.ColIndex - count));
                }
            }
            fBeginSelectWithShiftCell = iGCellNavigator.Empty;
        }

        /// <summary>
        /// A current column at or after the insert position shifts right by count, without events.
        /// </summary>
        private void CurCellOnColAdded(int colIndex, int count)
        {
            if (fCurCell.ColIndex >= colIndex)
            {
                SetCurCellCore(new iGCellNavigator(fCurCell.RowIndex, fCurCell.ColIndex + count));
            }
            fBeginSelectWithShiftCell = iGCellNavigator.Empty;
        }

        /// <summary>
        /// Clears the current cell without raising change events.
        /// </summary>
        private void CurCellOnRowsClear()
        {
            SetCurCellCore(iGCellNavigator.Empty);
            fBeginSelectWithShiftCell = iGCellNavigator.Empty;
        }

        /// <summary>
        /// dstIndex is the final index of the first moved row. Rows in the block keep their offset.
        /// Example: source 2, count 3, destination 7 turns row 3 into 8.
        /// </summary>
        private void CurCellAfterRowsMove(int srcIndex, int count, int dstIndex)
        {
            if (!fCurCell.IsEmpty)
            {
                if (fCurCell.RowIndex >= srcIndex && fCurCell.RowIndex < srcIndex + count)
                {
                    SetCurCellCore(new iGCellNavigator(dstIndex + fCurCell.RowIndex - srcIndex, fCurCell.ColIndex));
                    return;
                }
                else
                {
                    // Moving down shifts the rows between the block and its destination up by
                    // count. Example: source 2, count 3, destination 7 turns row 5 into 2.
                    if (srcIndex < dstIndex)
                    {
                        if (fCurCell.RowIndex > srcIndex && fCurCell.RowIndex < dstIndex + count)
                        {
                            SetCurCellCore(new iGCellNavigator(fCurCell.RowIndex - count, fCurCell.ColIndex));
                            return;
                        }
                    }
                    else if (fCurCell.RowIndex < srcIndex && fCurCell.RowIndex >= dstIndex)
                    {
                        SetCurCellCore(new iGCellNavigator(fCurCell.RowIndex + count, fCurCell.ColIndex));
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Each map position holds the row that now sits at rowStartSortIndex plus that position,
        /// and InitialRowIndex is the row it came from. The current cell follows its row to the new
        /// position.
        /// </summary>
        private unsafe void CurCellOnSort(iGRowNavigatorMapItem[] map, int rowStartSortIndex)
        {
            if (!fCurCell.IsEmpty)
            {
                fixed (iGRowNavigatorMapItem* f = &map[0])
                {
                    // The scan stops at the first match found from the end. Example:
                    // rowStartSortIndex 10 with the current row 12 found at position 0 moves it to
                    // 10.
                    for (int newIndex = map.Length - 1; newIndex >= 0; newIndex--)
                    {
                        if (f[newIndex].InitialRowIndex == fCurCell.RowIndex)
                        {
                            SetCurCellCore(new iGCellNavigator(newIndex + rowStartSortIndex, fCurCell.ColIndex));
                            if (fRedraw)
                                EnsureVisibleRow(newIndex + rowStartSortIndex);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing while redraw is off or when no cell is current.
        /// </summary>
        private void InvalidateCurrentCellOrRowIfNecessary()
        {
            if (!fRedraw || fCurCell.IsEmpty)
                return;

            // The row header of the current row is repainted as well as the cell, when the header
            // is shown.
            if (fRowHeader.Visible)
                Invalidate(GetRowHdrBounds(fCurCell.RowIndex));

            // In row mode and on group rows the whole row is repainted, not just one cell.
            if (fRowMode || IsGroupRow(fCurCell.RowIndex))
                InvalidateRow(fCurCell.RowIndex);
            else
                InvalidateCell(fCurCell.RowIndex, fCurCell.ColIndex);
        }

        private void DoSelectionChanged()
        {
            OnSelectionChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Derived classes can override this to handle the event without subscribing. Subscribers
        /// are called only through this method.
        /// </summary>
        protected virtual void OnSelectionChanged(EventArgs e)
        {
            if (SelectionChanged != null)
                SelectionChanged(this, e);
        }

        /// <summary>
        /// Raises the row, column and cell changed events in that order, each only when its part
        /// differs from fPrevCurCell. An index of -1 becomes null in the arguments.
        /// </summary>
        private void CheckRaiseCurChangedEvents()
        {
            int? prevRow = null;
            int? curRow = null;
            if (fPrevCurCell.RowIndex != -1)
                prevRow = fPrevCurCell.RowIndex;
            if (fCurCell.RowIndex != -1)
                curRow = fCurCell.RowIndex;

            int? prevCol = null;
            int? curCol = null;
            // Columns are reported in public numbering by subtracting the stored 1. Example: (3,
            // 3) to (5, 3) raises a row event 3 to 5, no column event, and a cell event (3, 2) to
            // (5, 2).
            if (fPrevCurCell.ColIndex != -1)
                prevCol = fPrevCurCell.ColIndex - 1;
            if (fCurCell.ColIndex != -1)
                curCol = fCurCell.ColIndex - 1;

            if (fPrevCurCell.RowIndex != fCurCell.RowIndex)
            {
                iGCurRowChangedEventArgs e = new iGCurRowChangedEventArgs(prevRow, curRow);
                OnCurRowChanged(e);
            }

            if (fPrevCurCell.ColIndex != fCurCell.ColIndex)
            {
                iGCurColChangedEventArgs e = new iGCurColChangedEventArgs(prevCol, curCol);
                OnCurColChanged(e);
            }

            if (fPrevCurCell != fCurCell)
            {
                iGCurCellChangedEventArgs e = new iGCurCellChangedEventArgs(prevRow, prevCol, curRow, curCol);
                OnCurCellChanged(e);
            }
        }

        protected virtual void OnCurRowChangeRequest(iGCurRowChangeRequestEventArgs e)
        {
            if (CurRowChangeRequest != null)
                CurRowChangeRequest(this, e);
        }

        protected virtual void OnCurRowChanged(iGCurRowChangedEventArgs e)
        {
            if (CurRowChanged != null)
                CurRowChanged(this, e);
        }

        protected virtual void OnCurColChangeRequest(iGCurColChangeRequestEventArgs e)
        {
            if (CurColChangeRequest != null)
                CurColChangeRequest(this, e);
        }

        #endregion
    }
}
