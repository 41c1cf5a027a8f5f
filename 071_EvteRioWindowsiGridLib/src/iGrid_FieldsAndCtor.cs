/*
 * Row and cell access goes through fRowsMap, which turns a grid row index into a page index and a
 * row index within that page, and then reads or writes the matching iGPage in fPages. The checked
 * setters first validate indexes. When the active sort depends on the changed property, they move
 * the row so the sorted order still holds, then write the value and invalidate the control while
 * fRedraw is set. The row index they return is the row's position after any move. Merged cells are
 * stored as a root cell with positive SpanCols/SpanRows, while covered cells hold zero or negative
 * offsets back to that root; every span change is validated before a core routine rewrites the
 * covered cells and the merge counters. Column moves reorder fColIdxFromOrd, remap the header span
 * map and raise ColOrderChanged, and smaller helpers map column orders to draw orders and to the
 * row-text area.
 */
using System;
using System.Drawing.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace EvteRio.Windows.iGridLib {
//****************************** METHODS ************************************

    public partial class iGrid : Control, ISupportInitialize, ICustomTypeDescriptor {

        /// <summary>
        /// Throws ArgumentException, not ArgumentOutOfRangeException, for an index outside
        /// 0..fRowCount-1; with fRowCount of 0 every index fails.
        /// </summary>
        internal void CheckRowIndex(int rowIndex) {

            if (rowIndex < 0 || rowIndex >= fRowCount)
                throw new ArgumentException(string.Format("Invalid row index: {0}.", rowIndex));
        }

        /// <summary>
        /// Validates the row range [rowIndex, rowIndex+count). For example, with fRowCount 10,
        /// rowIndex 8 and count 3 the end is 11, which exceeds 10, so it throws. The count check
        /// runs first, so a zero count is reported even when the index is also bad.
        /// </summary>
        private void CheckRowIndexAndCount(int rowIndex, int count, string countParamName) {

            if (count <= 0)
                throw new ArgumentOutOfRangeException(countParamName, "Value cannot be less than or equal to zero");
            if (rowIndex < 0 || rowIndex >= fRowCount)
                throw new ArgumentOutOfRangeException("rowIndex");
            if (rowIndex + count > fRowCount)
                throw new ArgumentException("Invalid row index or count");
        }

        /// <summary>
        /// The parameter name reported is always "value", whatever the caller's argument is called;
        /// a height of zero is accepted.
        /// </summary>
        internal static void CheckRowHeight(int height) {

            if (height < 0) {
                throw new ArgumentOutOfRangeException("value", "Height cannot be negative");
            }
        }

        /// <summary>
        /// The height is checked before the level, so the height error is the one reported when
        /// both values are negative.
        /// </summary>
        internal static void CheckRowData(int height, int level) {

            CheckRowHeight(height);
            CheckRowLevel(level);
        }

        internal static void CheckRowLevel(int level) {

            if (level < 0) {
                throw new ArgumentOutOfRangeException("value", "Level cannot be negative");
            }
        }

        /// <summary>
        /// Writes the level into the row's page slot; the repaint is skipped while fRedraw is
        /// false.
        /// </summary>
        internal void SetRowLevel(int rowIndex, int value) {

            CheckRowIndex(rowIndex);
            CheckRowLevel(value);
            iGRowNavigator rNav = fRowsMap[rowIndex];
            fPages[rNav.PageIndex].SetRowLevel(rNav.RowIndex, value);
            
            if (fRedraw) {
                Invalidate();
            }
        }

        /// <summary>
        /// fNotSortableRowCount counts rows whose Sortable flag is false, so the early return on an
        /// unchanged flag keeps the counter from being moved twice for the same row. Unlike the
        /// level setter, this one does not invalidate.
        /// </summary>
        internal void SetRowSortable(int rowIndex, bool value) {

            CheckRowIndex(rowIndex);
            iGRowNavigator rNav = fRowsMap[rowIndex];
            if (fPages[rNav.PageIndex].GetRowData(rNav.RowIndex).Sortable == value) {
                return;
            }
            if (value) {
                fNotSortableRowCount--;
            } else {
                fNotSortableRowCount++;
            }
            fPages[rNav.PageIndex].SetRowSortable(rNav.RowIndex, value);
        }

        /// <summary>
        /// Writes only when the flag actually changes; no counter and no repaint are involved.
        /// </summary>
        internal void SetRowSelectable(int rowIndex, bool value) {

            CheckRowIndex(rowIndex);
            iGRowNavigator rNav = fRowsMap[rowIndex];
            if (fPages[rNav.PageIndex].GetRowData(rNav.RowIndex).Selectable == value) {
                return;
            }
            fPages[rNav.PageIndex].SetRowSelectable(rNav.RowIndex, value);
        }

        internal void SetRowTreeButton(int rowIndex, iGTreeButtonState value) {

            CheckRowIndex(rowIndex);
            iGRowNavigator rNav = fRowsMap[rowIndex];
            fPages[rNav.PageIndex].SetRowTreeButton(rNav.RowIndex, value);
            if (fRedraw) {
                Invalidate();
            }
        }

        /// <summary>
        /// No index check and no repaint here; the caller must pass a valid row index and
        /// invalidate the control itself if needed.
        /// </summary>
        internal void SetRowLevelAndExpandedInternal(int rowIndex, int level, bool expanded) {

            iGRowNavigator rNav = fRowsMap[rowIndex];
            fPages[rNav.PageIndex].SetRowLevelAndExpanded(rNav.RowIndex, level, expanded);
        }

        /// <summary>
        /// Same contract as the method above: the index is not checked and nothing is invalidated.
        /// </summary>
        internal void SetRowExpandedInternal(int rowIndex, bool value) {

            iGRowNavigator rNav = fRowsMap[rowIndex];
            fPages[rNav.PageIndex].SetRowExpanded(rNav.RowIndex, value);
        }

        /// <summary>
        /// Checked entry point; the unchecked variant below serves callers that have already
        /// validated the index.
        /// </summary>
        internal void SetRowCellStyle(int rowIndex, iGCellStyle value) {

            CheckRowIndex(rowIndex);
            SetRowCellStyleInternal(rowIndex, value);
        }

        internal void SetRowCellStyleInternal(int rowIndex, iGCellStyle value) {

            iGRowNavigator rNav = fRowsMap[rowIndex];
            fPages[rNav.PageIndex].SetRowCellStyle(rNav.RowIndex, value);
            if (fRedraw) {
                Invalidate();
            }
        }

        /// <summary>
        /// The row is checked before the column, so when both indexes are bad the row error is the
        /// one reported.
        /// </summary>
        internal void CheckCellIndexes(int rowIndex, int colIndex) {

            CheckRowIndex(rowIndex);
            CheckColIndex(colIndex);
        }

        /// <summary>
        /// Unchecked read through the row map; callers are responsible for passing valid indexes.
        /// </summary>
        internal iGCellData GetCellDataInternal(int rowIndex, int colIndex) {

            iGRowNavigator rNav = fRowsMap[rowIndex];
            return fPages[rNav.PageIndex].GetCellData(rNav.RowIndex, colIndex);
        }

        internal iGCellData GetCellData(int rowIndex, int colIndex) {

            CheckRowIndex(rowIndex);
            CheckColIndex(colIndex);
            return GetCellDataInternal(rowIndex, colIndex);
        }

        /// <summary>
        /// Cells covered by a merge store zero or negative offsets to their root in
        /// SpanCols/SpanRows, and this accessor reports such values as 1. For example, a cell one
        /// row below a root stores SpanCols 0 and SpanRows -1, and is returned with 1 and 1.
        /// </summary>
        internal iGCellData GetCellDataPublicSpanProps(int rowIndex, int colIndex) {

            CheckRowIndex(rowIndex);
            CheckColIndex(colIndex);
            iGCellData cellData = GetCellDataInternal(rowIndex, colIndex);
            if (cellData.SpanCols < 1) {
                cellData.SpanCols = 1;
            }
            if (cellData.SpanRows < 1) {
                cellData.SpanRows = 1;
            }
            return cellData;
        }

        /// <summary>
        /// Writes the whole cell record, spans included, without checks or span bookkeeping, so
        /// callers must make the spans consistent first.
        /// </summary>
        internal void SetCellDataInternalAndInvalidateGrid(int rowIndex, int colIndex, iGCellData value) {

            iGRowNavigator rNav = fRowsMap[rowIndex];
            fPages[rNav.PageIndex].SetCellData(rNav.RowIndex, colIndex, value);
            if (fRedraw) {
                Invalidate();
            }
        }

        /// <summary>
        /// Aligns the span fields of a full cell record with the merge layout before it is written.
        /// For a root or plain cell, a changed span is validated and applied through the core
        /// routines, which update the covered neighbours and the counters. For a covered cell, only
        /// a 1x1 request is accepted, and the stored offsets are copied back so that the write
        /// keeps the cell covered.
        /// </summary>
        private void CorrectCellPatternDataToSet(int rowIndex, int colIndex, ref iGCellData newCellData) {

            iGCellData oldCellData = GetCellDataInternal(rowIndex, colIndex);
            // Both spans at least 1 means the cell is a root or an ordinary cell, not one covered
            // by a merge.
            if (oldCellData.SpanCols >= 1 && oldCellData.SpanRows >= 1) {
                if (newCellData.SpanCols != oldCellData.SpanCols) {
                    CheckCellSpanColsValueCanSet(rowIndex, colIndex, newCellData.SpanCols);
                    SetCellSpanColsCore(rowIndex, colIndex, newCellData.SpanCols);
                }
                if (newCellData.SpanRows != oldCellData.SpanRows) {
                    CheckCellSpanRowsValueCanSet(rowIndex, colIndex, newCellData.SpanRows);
                    SetCellSpanRowsCore(rowIndex, colIndex, newCellData.SpanRows);
                }
            } else {
                if (newCellData.SpanCols != 1 || newCellData.SpanRows != 1) {
                    throw new ArgumentException("Merged cells cannot overlap");
                }
                newCellData.SpanCols = oldCellData.SpanCols;
                newCellData.SpanRows = oldCellData.SpanRows;
            }
        }

        /// <summary>
        /// Order matters here. The row is relocated first because OnCellSortParamChanged updates
        /// rowIndex to the row's new position, and the span correction and the write then use that
        /// position.
        /// </summary>
        internal void SetCellPatternAndInvalidateGrid(int rowIndex, int colIndex, iGCellData cellData) {

            CheckCellIndexes(rowIndex, colIndex);

            // Every sort type that reads a cell's value, text, style or image can be affected by a
            // full cell pattern, so all of them are tested.
            if (NeedIndexAdjustAfterValueChange(rowIndex, colIndex, iGSortType.Custom | iGSortType.CellFont | iGSortType.CellBackColor | iGSortType.CellForeColor | iGSortType.CellImageIndex | iGSortType.CellTextCaseSensitive | iGSortType.CellText | iGSortType.CellValue)) {
                OnCellSortParamChanged(ref rowIndex, colIndex, cellData);
            }

            CorrectCellPatternDataToSet(rowIndex, colIndex, ref cellData);
            SetCellDataInternalAndInvalidateGrid(rowIndex, colIndex, cellData);
        }

        /// <summary>
        /// Keeps a sorted grid sorted after one cell changes. It builds the row's cells with the
        /// new cell substituted and compares them with the previous and the next row under the
        /// current sort keys. If either pair is out of order, GetRowBeforeToInsert finds the
        /// insertion point, the row is moved, and rowIndex is updated by reference. For example,
        /// with ascending values 1, 3, 5 and the 3 changed to 6, the edited row compares greater
        /// than the 5 below it, so it is moved.
        /// </summary>
        internal void OnCellSortParamChanged(ref int rowIndex, int colIndex, iGCellData newCellData) {

            iGSortData[] gridSortData = iGSortObject.GetData(fSortObject);
            // Without sort data nothing is moved and rowIndex stays as passed.
            if (gridSortData == null) {
                return;
            }

            iGCellData[] cellsData = new iGCellData[fColCount];
            GetRowCells(rowIndex, cellsData);
            cellsData[colIndex] = newCellData;

            bool relocate = false;
            // The last argument tells IsOrderOfTwoRowsRight which row of the pair is the edited
            // one; 2 means the second, so the substituted cells replace the second row's stored
            // cells.
            if (rowIndex > 0) {
                relocate = !IsOrderOfTwoRowsRight(rowIndex - 1, rowIndex, gridSortData, cellsData, 2);
            }

            // Here the edited row is the first of the pair; this check runs only when the
            // comparison with the previous row found no problem.
            if (!relocate && rowIndex < fRowCount - 1) {
                relocate = !IsOrderOfTwoRowsRight(rowIndex, rowIndex + 1, gridSortData, cellsData, 1);
            }

            if (relocate) {
                iGRowData rowData = GetRowDataInternal(rowIndex);
                int dstRowBefore = GetRowBeforeToInsert(rowData.Type,
                    rowData.CellStyle,
                    cellsData,
                    rowIndex,
                    fFrozenRowCount,
                    fSortFrozenRows);
                // Converts the insertion point returned above into the destination index that
                // MoveRowsInternal takes.
                int dsti = GetDstIndexFromRowBefore(rowIndex, /*cRowMoveDirAfter*/1, dstRowBefore);
                MoveRowsInternal(rowIndex, 1, dsti);
                rowIndex = dsti;
            }
        }

        /// <summary>
        /// Compares two rows key by key over sortData. A cellsDataRowNo of 1 takes row 1's cells
        /// from cellsData and row 2's from its page; any other value does the reverse. It returns
        /// false when a key compares greater than zero and true when none does; a key comparing
        /// below zero does not end the loop.
        /// </summary>
        private bool IsOrderOfTwoRowsRight(int rowIndex1, int rowIndex2, iGSortData[] sortData, iGCellData[] cellsData, int cellsDataRowNo) {

            iGRowNavigator rowAndPage = fRowsMap[rowIndex1];
            iGPage page = fPages[rowAndPage.PageIndex];
            iGCellStyle rowStyle = page.GetRowData(rowAndPage.RowIndex).CellStyle;
            iGRowNavigator rowAndPage2 = fRowsMap[rowIndex2];
            iGPage page2 = fPages[rowAndPage2.PageIndex];
            iGCellStyle rowStyle2 = page2.GetRowData(rowAndPage2.RowIndex).CellStyle;

            for (int sortDataIdx = 0; sortDataIdx < sortData.Length; sortDataIdx++) {

                int colIndex = sortData[sortDataIdx].ColIndex;

                iGCellData cellData1, cellData2;
                if (cellsDataRowNo == 1) {
                    cellData1 = cellsData[colIndex];
                    cellData2 = page2.GetCellData(rowAndPage2.RowIndex, colIndex);
                } else {
                    cellData1 = page.GetCellData(rowAndPage.RowIndex, colIndex);
                    cellData2 = cellsData[colIndex];
                }

                int compRes = iGCellsComparer.CompareCells(
                    this,
                    sortData,
                    sortDataIdx,
                    cellData1,
                    cellData2,
                    rowStyle,
                    rowStyle2,
                    rowIndex1,
                    rowIndex2,
                    rowIndex1,
                    rowIndex2,
                    false,
                    false);

                if (compRes > 0) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Sets a cell value and returns the row's index afterwards, which differs from the
        /// argument when the change moved the row in a sorted grid. When
        /// modifyAuxValueAndImageIndex is set and a drop-down editor is resolved from the cell, row
        /// and column styles, the matching item becomes the aux value and its image index becomes
        /// the cell's image. Each of those calls may move the row again, which is why rowIndex is
        /// reassigned from their results.
        /// </summary>
        internal int SetCellValueAndInvalidateGrid(
            int rowIndex,
            int colIndex,
            object value,
            bool ensureVisible,
            bool modifyAuxValueAndImageIndex,
            bool recalcSummaries) {

            CheckCellIndexes(rowIndex, colIndex);

            if (NeedIndexAdjustAfterValueChange(
                    rowIndex,
                    colIndex,
                    iGSortType.Custom | iGSortType.CellTextCaseSensitive | iGSortType.CellText | iGSortType.CellValue)) {

                // The record carrying the new value goes to the sort check before the value is
                // stored, so the move is decided on the new value.
                iGCellData cellData = GetCellDataInternal(rowIndex, colIndex);
                cellData.Value = value;
                OnCellSortParamChanged(ref rowIndex, colIndex, cellData);
            }

            // rowIndex may have changed above, so the navigator is looked up only now.
            iGRowNavigator rNav = fRowsMap[rowIndex];
            iGPage page = fPages[rNav.PageIndex];
            page.SetCellValue(rNav.RowIndex, colIndex, value);
            if (modifyAuxValueAndImageIndex) {
                iGCellStyle cellStyle = page.GetCellData(rNav.RowIndex, colIndex).Style;
                iGCellStyle rowStyle = page.GetRowData(rNav.RowIndex).CellStyle;
                iGCellStyle colStyle = fColDatas[colIndex].CellStyle;
                IiGDropDownControl dropDownControl = GetPropFromStyles_DropDownControl(cellStyle, rowStyle, colStyle);
                iGCellDrawType drawType = GetPropFromStyles_DrawType(cellStyle, rowStyle, colStyle);
                if (CanEditCellWithDropDown(drawType, dropDownControl)) {
                    object auxValue = dropDownControl.GetItemByValue(value, false);
                    rowIndex = SetCellAuxValueAndInvalidateGrid(rowIndex, colIndex, auxValue, ensureVisible);
                    // The image index is updated only when the drop-down has an item for the
                    // value; a null item is still stored as the aux value.
                    if (auxValue != null) {
                        rowIndex = SetCellImageIndexAndInvalidateGrid(rowIndex, colIndex, dropDownControl.GetItemImageIndex(auxValue), ensureVisible);
                    }
                }
            }
            // Summaries are recomputed before the row is scrolled into view and the control is
            // invalidated.
            if (recalcSummaries) {
                UpdateSummariesInternal();
            }
            if (ensureVisible) {
                EnsureVisibleRow(rowIndex);
            }
            if (fRedraw) {
                Invalidate();
            }
            return rowIndex;
        }

        internal void SetCellAuxValueInternal(int rowIndex, int colIndex, object value) {

            iGRowNavigator rNav = fRowsMap[rowIndex];
            fPages[rNav.PageIndex].SetCellAuxValue(rNav.RowIndex, colIndex, value);
        }

        /// <summary>
        /// Returns the row's index after any sort relocation.
        /// </summary>
        internal int SetCellAuxValueAndInvalidateGrid(int rowIndex, int colIndex, object value, bool ensureVisible) {

            CheckCellIndexes(rowIndex, colIndex);

            bool sortParamChanged = NeedIndexAdjustAfterValueChange(rowIndex, colIndex, iGSortType.Custom | iGSortType.CellAuxValue);

            // A text sort also counts as affected when the cell is edited with a drop-down, so
            // changing the aux value can move the row in that case too.
            if (!sortParamChanged &&
                NeedIndexAdjustAfterValueChange(rowIndex, colIndex, iGSortType.CellTextCaseSensitive | iGSortType.CellText) &&
                CanEditCellWithDropDown(rowIndex, colIndex)) {
                sortParamChanged = true;
            }

            if (sortParamChanged) {
                iGCellData cellData = GetCellDataInternal(rowIndex, colIndex);
                cellData.AuxValue = value;
                OnCellSortParamChanged(ref rowIndex, colIndex, cellData);
            }

            SetCellAuxValueInternal(rowIndex, colIndex, value);

            if (fRedraw) {
                Invalidate();
            }

            if (ensureVisible) {
                EnsureVisibleRow(rowIndex);
            }
            return rowIndex;
        }

        internal void SetCellImageIndexInternal(int rowIndex, int colIndex, int value) {

            iGRowNavigator rNav = fRowsMap[rowIndex];
            fPages[rNav.PageIndex].SetCellImageIndex(rNav.RowIndex, colIndex, value);
        }

        /// <summary>
        /// Follows the same steps as the aux value setter: sort check with the new image index,
        /// write at the possibly new row, repaint, then scroll.
        /// </summary>
        internal int SetCellImageIndexAndInvalidateGrid(int rowIndex, int colIndex, int value, bool ensureVisible) {

            CheckCellIndexes(rowIndex, colIndex);

            if (NeedIndexAdjustAfterValueChange(rowIndex, colIndex, iGSortType.Custom | iGSortType.CellImageIndex)) {
                iGCellData cellData = GetCellDataInternal(rowIndex, colIndex);
                cellData.ImageIndex = value;
                OnCellSortParamChanged(ref rowIndex, colIndex, cellData);
            }

            SetCellImageIndexInternal(rowIndex, colIndex, value);

            if (fRedraw) {
                Invalidate();
            }

            if (ensureVisible) {
                EnsureVisibleRow(rowIndex);
            }
            return rowIndex;
        }

        internal void SetCellStyleInternal(int rowIndex, int colIndex, iGCellStyle value) {

            iGRowNavigator rNav = fRowsMap[rowIndex];
            fPages[rNav.PageIndex].SetCellStyle(rNav.RowIndex, colIndex, value);
        }

        internal int SetCellStyleAndInvalidateGrid(int rowIndex, int colIndex, iGCellStyle value, bool ensureVisible) {

            CheckCellIndexes(rowIndex, colIndex);

            // Only the sort types that depend on style (font, colors or custom) trigger
            // relocation.
            if (NeedIndexAdjustAfterValueChange(rowIndex, colIndex,
                iGSortType.Custom | iGSortType.CellFont | iGSortType.CellBackColor | iGSortType.CellForeColor)) {
                iGCellData cellData = GetCellDataInternal(rowIndex, colIndex);
                cellData.Style = value;
                OnCellSortParamChanged(ref rowIndex, colIndex, cellData);
            }

            SetCellStyleInternal(rowIndex, colIndex, value);
            if (fRedraw) {
                Invalidate();
            }
            if (ensureVisible) {
                EnsureVisibleRow(rowIndex);
            }
            return rowIndex;
        }

        /// <summary>
        /// Public path for changing a horizontal span: index and value checks, a no-op when the
        /// value is unchanged, layout validation, then the core update. The early return matters
        /// because the core routine moves its counters on the assumption that the span actually
        /// changes.
        /// </summary>
        internal void SetCellSpanCols(int rowIndex, int colIndex, int value) {

            CheckCellIndexes(rowIndex, colIndex);
            CheckSpanColsValue(value);

            iGCellData cellData = GetCellDataInternal(rowIndex, colIndex);
            if (cellData.SpanCols == value) {
                return;
            }

            CheckCellSpanColsValueCanSet(rowIndex, colIndex, value);

            SetCellSpanColsCore(rowIndex, colIndex, value);
        }

        /// <summary>
        /// Spans run in display order, so the range starts at the column's order, not its index.
        /// For example, with fColCount 5, order 3 and value 3, the span would end at order 5, so it
        /// throws.
        /// </summary>
        private void CheckCellSpanColsValueCanSet(int rowIndex, int colIndex, int value) {

            int order = GetColOrder(colIndex);
            iGCellData cellData = GetCellDataInternal(rowIndex, colIndex);
            if (order + value - 1 >= fColCount) {
                throw new ArgumentException("Invalid column index or count");
            }
            // A covered cell cannot itself become a root.
            if (cellData.SpanCols < 1 || cellData.SpanRows < 1) {
                throw new ArgumentException("Merged cells cannot overlap");
            }
            // A frozen area edge cannot break up merged cells
            if (fFrozenColCount > 1 && value > 1) { // only if having frozen area and merging two columns are considered
                // For example, with fFrozenColCount 3, order 2 and value 2 cover orders 2 and 3,
                // crossing the frozen edge, so it throws.
                if (order < fFrozenColCount && order + value - 1 >= fFrozenColCount) {
                    throw new ArgumentException("Frozen area edge cannot break merged cells");
                }
            }
            // Only the newly covered columns are checked: those from the current span up to value,
            // across the current row span. Each of them must be a plain 1x1 cell, neither a root
            // nor a covered cell of another merge.
            if (value > 1 && value > cellData.SpanCols) {
                for (int i = cellData.SpanCols; i < value; i++) {
                    for (int j = 0; j < cellData.SpanRows; j++) {
                        iGCellData curCellData = GetCellDataInternal(rowIndex + j, fColIdxFromOrd[order + i]);
                        if (curCellData.SpanCols != 1 || curCellData.SpanRows != 1) {
                            throw new ArgumentException("Merged cells cannot overlap");
                        }
                    }
                }
            }
            // The span may lie wholly inside or wholly outside the row-text orders, but may not
            // cross either edge. With row text on orders 2..4: order 1 with value 2 covers order 2
            // and throws; order 4 with value 2 reaches order 5 and throws; order 2 with value 3
            // stays inside and passes.
            if (value > 1 && IsRowTextDisplayed()) {
                // Check if the new merged cell span will cover any row text cells
                int order2 = order + value - 1;
                if (order < fRowTextStartColNear && fRowTextStartColNear <= order2) {
                    throw new ArgumentException("Row text cells and merged cells cannot overlap");
                }
                int rowTextEndColOrder = GetRowTextEndColOrder();
                if (order <= rowTextEndColOrder && rowTextEndColOrder < order2) {
                    throw new ArgumentException("Row text cells and merged cells cannot overlap");
                }
            }
        }

        /// <summary>
        /// Rewrites the cells between the old and the new span, then the root, and updates the
        /// merge counters; both callers here reach it only after validation and only when value
        /// differs from the current span. Shrinking resets the released cells to 1x1. Growing
        /// writes the negative column and row offsets to the root into each newly covered cell; for
        /// example, the cell two columns right of and one row below the root gets -2 and -1.
        /// </summary>
        private void SetCellSpanColsCore(int rowIndex, int colIndex, int value) {

            int order = GetColOrder(colIndex);
            iGCellData cellData = GetCellDataInternal(rowIndex, colIndex);

            if (value < cellData.SpanCols) {
                for (int i = value; i < cellData.SpanCols; i++) {
                    int curColIndex = fColIdxFromOrd[order + i];
                    for (int j = 0; j < cellData.SpanRows; j++) {
                        SetCellSpanColsRowsInternalNoRedraw(rowIndex + j, curColIndex, /*valueCols*/1, /*valueRows*/1);
                    }
                }
            } else {
                for (int i = cellData.SpanCols; i < value; i++) {
                    int curColIndex = fColIdxFromOrd[order + i];
                    for (int j = 0; j < cellData.SpanRows; j++) {
                        SetCellSpanColsRowsInternalNoRedraw(rowIndex + j, curColIndex, -i, -j);
                    }
                }
            }

            SetCellSpanColsInternalNoRedraw(rowIndex, colIndex, value);
            // fMergedCells and fMergedCellCountAll track roots that have any span above 1. With a
            // row span of 1, going from one column to more adds the root, and going back to one
            // removes it; with a larger row span the cell is already listed. The spans read at the
            // start of the method serve as the old values here.
            if (cellData.SpanRows == 1) {
                if (cellData.SpanCols == 1) {
                    fMergedCellCountAll++;
                    fMergedCells.Add(new iGCellNavigator(rowIndex, colIndex));
                } else if (value == 1) {
                    fMergedCellCountAll--;
                    fMergedCells.Remove(new iGCellNavigator(rowIndex, colIndex));
                }
            }
            // fMergedCellCountHorz counts roots spanning more than one column; it rises when the
            // old span was 1 and falls when the new one is 1.
            if (cellData.SpanCols == 1) {
                fMergedCellCountHorz++;
            } else {
                if (value == 1) {
                    fMergedCellCountHorz--;
                }
            }
        }

        /// <summary>
        /// Vertical counterpart of SetCellSpanCols, with the same early return for an unchanged
        /// value.
        /// </summary>
        internal void SetCellSpanRows(int rowIndex, int colIndex, int value) {

            CheckCellIndexes(rowIndex, colIndex);
            CheckSpanRowsValue(value);

            iGCellData cellData = GetCellDataInternal(rowIndex, colIndex);
            if (cellData.SpanRows == value) {
                return;
            }

            CheckCellSpanRowsValueCanSet(rowIndex, colIndex, value);

            SetCellSpanRowsCore(rowIndex, colIndex, value);
        }

        /// <summary>
        /// Rows span by row index, so the end is rowIndex + value - 1. For example, with fRowCount
        /// 10, rowIndex 8 and value 3, the span would end at row 10, so it throws.
        /// </summary>
        private void CheckCellSpanRowsValueCanSet(int rowIndex, int colIndex, int value) {

            int order = GetColOrder(colIndex);
            iGCellData cellData = GetCellDataInternal(rowIndex, colIndex);
            if (rowIndex + value - 1 >= fRowCount) {
                throw new ArgumentException("Invalid row index or count");
            }
            if (cellData.SpanCols < 1 || cellData.SpanRows < 1) {
                throw new ArgumentException("Merged cells cannot overlap");
            }
            // A frozen area edge cannot break up merged cells
            if (fFrozenRowCount > 0 && value > 1) { // only if having frozen area and merging two rows are considered
                // For example, with fFrozenRowCount 2, rowIndex 1 and value 2 cover rows 1 and 2,
                // so it throws.
                if (rowIndex < fFrozenRowCount && rowIndex + value - 1 >= fFrozenRowCount) {
                    throw new ArgumentException("Frozen area edge cannot break merged cells");
                }
            }
            if (value > 1 && value > cellData.SpanRows) {
                for (int i = cellData.SpanRows; i < value; i++) {
                    int curRowIndex = rowIndex + i;
                    // A group row may not fall into the newly covered rows.
                    if (IsGroupRow(curRowIndex)) {
                        throw new ArgumentException("Group rows cannot break merged cells");
                    }
                    // Each newly covered cell, across the current column span in display order,
                    // must be a plain 1x1 cell.
                    for (int j = 0; j < cellData.SpanCols; j++) {
                        iGCellData curCellData = GetCellDataInternal(curRowIndex, fColIdxFromOrd[order + j]);
                        if (curCellData.SpanCols != 1 || curCellData.SpanRows != 1) {
                            throw new ArgumentException("Merged cells cannot overlap");
                        }
                    }
                }
            }
            // Unlike the column check, any vertical merge whose root column lies in the row-text
            // orders is rejected, whatever its length.
            if (value > 1 && IsRowTextDisplayed() &&
                order >= fRowTextStartColNear && order <= GetRowTextEndColOrder()) {
                // Check if the new merged cell span will cover any row text cells
                throw new ArgumentException("Row text cells and merged cells cannot overlap");
            }
        }

        /// <summary>
        /// Mirror of SetCellSpanColsCore with rows and columns swapped. Released cells become 1x1,
        /// newly covered ones get their negative column and row offsets, and the root gets the new
        /// span. fMergedCells, fMergedCellCountAll and fMergedCellCountVert are then updated from
        /// the spans read at the start.
        /// </summary>
        private void SetCellSpanRowsCore(int rowIndex, int colIndex, int value) {

            int order = GetColOrder(colIndex);
            iGCellData cellData = GetCellDataInternal(rowIndex, colIndex);

            if (value < cellData.SpanRows) {
                for (int j = 0; j < cellData.SpanCols; j++) {
                    int curColIndex = fColIdxFromOrd[order + j];
                    for (int i = value; i < cellData.SpanRows; i++) {
                        SetCellSpanColsRowsInternalNoRedraw(rowIndex + i, curColIndex, /*valueCols*/1, /*valueRows*/1);
                    }
                }
            } else {
                for (int j = 0; j < cellData.SpanCols; j++) {
                    int curColIndex = fColIdxFromOrd[order + j];
                    for (int i = cellData.SpanRows; i < value; i++) {
                        SetCellSpanColsRowsInternalNoRedraw(rowIndex + i, curColIndex, -j, -i);
                    }
                }
            }

            SetCellSpanRowsInternalNoRedraw(rowIndex, colIndex, value);
            if (cellData.SpanCols == 1) {
                if (cellData.SpanRows == 1) {
                    fMergedCellCountAll++;
                    fMergedCells.Add(new iGCellNavigator(rowIndex, colIndex));
                } else if (value == 1) {
                    fMergedCellCountAll--;
                    fMergedCells.Remove(new iGCellNavigator(rowIndex, colIndex));
                }
            }
            if (cellData.SpanRows == 1) {
                fMergedCellCountVert++;
            } else {
                if (value == 1) {
                    fMergedCellCountVert--;
                }
            }
        }

        /// <summary>
        /// Single-field span writers used by the span routines; they neither validate nor
        /// invalidate.
        /// </summary>
        private void SetCellSpanColsInternalNoRedraw(int rowIndex, int colIndex, int value) {

            iGRowNavigator rNav = fRowsMap[rowIndex];
            fPages[rNav.PageIndex].SetCellSpanCols(rNav.RowIndex, colIndex, value);
        }

        private void SetCellSpanRowsInternalNoRedraw(int rowIndex, int colIndex, int value) {

            iGRowNavigator rNav = fRowsMap[rowIndex];
            fPages[rNav.PageIndex].SetCellSpanRows(rNav.RowIndex, colIndex, value);
        }

        /// <summary>
        /// Writes both span fields of a covered or released cell in one page call.
        /// </summary>
        private void SetCellSpanColsRowsInternalNoRedraw(int rowIndex, int colIndex, int valueCols, int valueRows) {

            iGRowNavigator rNav = fRowsMap[rowIndex];
            fPages[rNav.PageIndex].SetCellSpanColsRows(rNav.RowIndex, colIndex, valueCols, valueRows);
        }

        /// <summary>
        /// When columns auto-resize, a change in a column's sizing permission clears the cached old
        /// widths through NullOldColWidths.
        /// </summary>
        private void OnColAllowSizingChanged(bool allowSizingNew, bool allowSizingOld) {

            if (fAutoResizeCols && allowSizingNew != allowSizingOld) {
                NullOldColWidths();
            }
        }

        /// <summary>
        /// Width limits are checked before the styles, so a bad width is reported first; both the
        /// cell style and the header style are required.
        /// </summary>
        private void CheckColData(iGColData value) {

            CheckColWidth(value.Width, value.MinWidth, value.MaxWidth);
            if (value.CellStyle == null || value.ColHdrStyle == null) {
                throw new ArgumentNullException("Style cannot be null");
            }
        }

        /// <summary>
        /// Same range rule as for rows; the count's parameter name is always reported as "count".
        /// </summary>
        private void CheckColIndexAndCount(int colIndex, int count, string colIndexParamName) {

            if (count <= 0) {
                throw new ArgumentOutOfRangeException("count", "Value cannot be less than or equal to zero");
            }
            if (colIndex < 0 || colIndex >= fColCount) {
                throw new ArgumentOutOfRangeException(colIndexParamName);
            }
            if (colIndex + count > fColCount) {
                throw new ArgumentException("Invalid column index or count", colIndexParamName);
            }
        }

        /// <summary>
        /// Moves count entries starting at srcOrder so that the first one ends up at dstOrder,
        /// shifting the entries in between. For example, with [a,b,c,d,e], srcOrder 1, dstOrder 3
        /// and count 2, b and c are saved, d and e shift to orders 1..2, and b and c go to 3..4,
        /// giving [a,d,e,b,c]. Array.Copy handles the overlapping shift within one array.
        /// </summary>
        private void MoveColsInColIdxFromOrdArray(int[] colIdxFromOrd, int srcOrder, int dstOrder, int count) {

            // Shift columns not moving.
            int[] tempArray = new int[count];
            Array.Copy(colIdxFromOrd, srcOrder, tempArray, 0, count);
            if (srcOrder > dstOrder) { // dstOrder < srcOrder
                Array.Copy(colIdxFromOrd, dstOrder, colIdxFromOrd, dstOrder + count, srcOrder - dstOrder);
            } else {
                Array.Copy(colIdxFromOrd, srcOrder + count, colIdxFromOrd, srcOrder, dstOrder - srcOrder);
            }

            // copy moving columns
            Array.Copy(tempArray, 0, colIdxFromOrd, dstOrder, count);
        }

        /// <summary>
        /// fHeaderSpanMap holds, for header row i and column index j at i*fColCount+j, a key of the
        /// same form: i*fColCount plus a column index. A move can change which column comes first
        /// in display order within a header span, so keys naming the old first column are rewritten
        /// to the new one. This must run before fColIdxFromOrd is reordered, because it reads the
        /// old order.
        /// </summary>
        private void AdjustSpanColsInMergedColHdrs(int srcOrder, int dstOrder, int count) {

            // Header row 0 is never remapped, so a single header row needs no work.
            if (fHeaderRowCount <= 1) { return; }

            int fromHeaderRowIndex = 1;
            // When several columns move and some header row has a span rooted at srcOrder exactly
            // count wide, remapping starts below the first such row.
            if (count > 1) {
                for (int i = 1; i < fHeaderRowCount; i++) {
                    if (Span__IsRoot(iGGridSection.Header, i, srcOrder)) {
                        if (Span__CalcSpanColsFarInternal(iGGridSection.Header, i, srcOrder) == count) {
                            fromHeaderRowIndex = i + 1;
                            break;
                        }
                    }
                }
            }

            // Find the changes caused by the moved columns and reflect them in the map.
            Dictionary<int, int> oldNewIndicesMap = new Dictionary<int, int>();
            int firstOrder;
            int newFirstColIndex;
            // newFirstColIndex is the column that will sit at firstOrder after the move: the first
            // moved column when moving left, or the column right after the block when moving
            // right. For example, with [a,b,c,d,e], srcOrder 1, count 2 and dstOrder 3, firstOrder
            // is 1, and d, at old order 3, ends up at order 1.
            if (dstOrder < srcOrder) {
                firstOrder = dstOrder;
                newFirstColIndex = fColIdxFromOrd[srcOrder];
            } else {
                firstOrder = srcOrder;
                newFirstColIndex = fColIdxFromOrd[srcOrder + count];
            }
            for (int i = fromHeaderRowIndex; i < fHeaderRowCount; i++) {
                if (Span__IsRoot(iGGridSection.Header, i, firstOrder)) {
                    if (Span__CalcSpanColsFarInternal(iGGridSection.Header, i, firstOrder) > 1) {
                        int oldIndex = fHeaderSpanMap[i * fColCount + fColIdxFromOrd[firstOrder]];
                        int newIndex = i * fColCount + newFirstColIndex;
                        oldNewIndicesMap.Add(oldIndex, newIndex);
                        // The rows covered by this span are skipped using its row count.
                        i += Span__CalcSpanRowsFarInternal(iGGridSection.Header, i, firstOrder) - 1;
                    }
                }
            }
            // The second pass rewrites every entry in the affected header rows whose key was
            // recorded, across all columns.
            for (int i = fromHeaderRowIndex; i < fHeaderRowCount; i++) {
                for (int j = 0; j < fColCount; j++) {
                    int curIndex = fHeaderSpanMap[i * fColCount + j];
                    int newIndex;
                    if (oldNewIndicesMap.TryGetValue(curIndex, out newIndex)) {
                        fHeaderSpanMap[i * fColCount + j] = newIndex;
                    }
                }
            }
        }

        /// <summary>
        /// Order matters here. Editing is cancelled first, and the header span map is adjusted
        /// while fColIdxFromOrd still holds the old order. Only then is the order array changed,
        /// the cached widths, visible-column and grouping variables refreshed, the grid redrawn and
        /// ColOrderChanged raised.
        /// </summary>
        private void MoveColsInternal(int srcOrder, int dstOrder, int count) {

            CancelAnyEdit();

            // Handle HeaderSpanMap
            AdjustSpanColsInMergedColHdrs(srcOrder, dstOrder, count);

            MoveColsInColIdxFromOrdArray(fColIdxFromOrd, srcOrder, dstOrder, count);

            NullOldColWidths();
            UpdateLastVisibleColVars();
            UpdateDisplayCellValuesInGroupsVars();
            InvalidateGridAndAdjustScrollBarsIfRedraw();
            DoColOrderChanged(srcOrder, dstOrder, count);
        }

        /// <summary>
        /// Validates both ranges, asks CanMoveCols for the block's constraints and CanPlaceColsTo
        /// for the target, and only then moves. A maxInd of -1 means no range limit; otherwise
        /// dstOrder must lie between maxInd and minInd inclusive.
        /// </summary>
        internal void MoveCols(int srcOrder, int dstOrder, int count) {

            CheckColIndexAndCount(srcOrder, count, "srcOrder");
            CheckColIndexAndCount(dstOrder, count, "dstOrder");

            // Equal orders are a no-op and raise no event.
            if (srcOrder == dstOrder) { return; }

            int maxInd, minInd;
            bool[] isGolumnFixed;
            string message;
            if (!CanMoveCols(srcOrder, count, out maxInd, out minInd, out isGolumnFixed, out message)) {
                throw new ArgumentException(message);
            }
            if (maxInd != -1) {
                if (dstOrder < maxInd || minInd < dstOrder) {
                    throw new ArgumentException("Invalid source or destination order");
                }
            }
            if (!CanPlaceColsTo(srcOrder, dstOrder, count, isGolumnFixed, out message)) {
                throw new ArgumentException(message);
            }
            MoveColsInternal(srcOrder, dstOrder, count);
        }

        internal void CheckColIndex(int colIndex) {

            if (colIndex < 0 || colIndex >= fColCount) {
                throw new ArgumentException(string.Format("Invalid column index: {0}.", colIndex - 1));
            }
        }

        private void DoColOrderChanged(int srcOrder, int dstOrder, int count) {

            iGColOrderChangedEventArgs e = new iGColOrderChangedEventArgs(srcOrder, dstOrder, count);
            OnColOrderChanged(e);
        }

        /// <summary>
        /// Override point for derived controls; the event is raised only when handlers are
        /// attached.
        /// </summary>
        protected virtual void OnColOrderChanged(iGColOrderChangedEventArgs e) {

            ColOrderChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Draw order puts order 0 last and shifts the other orders down by one, while negative
        /// orders pass through unchanged. For example, with fColCount 5, order 0 becomes 4 and
        /// order 3 becomes 2.
        /// </summary>
        private int ColOrderToDrawColOrder(int colOrder) {

            if (colOrder < 0) {
                return colOrder;
            }
            if (colOrder == 0) {
                return fColCount - 1;
            }
            return colOrder - 1;
        }

        /// <summary>
        /// Inverse of ColOrderToDrawColOrder: with fColCount 5, draw order 4 maps back to 0 and
        /// draw order 2 maps to 3.
        /// </summary>
        internal int DrawColOrderToColOrder(int colDrawOrder) {

            if (colDrawOrder < 0) {
                return colDrawOrder;
            }
            if (colDrawOrder == fColCount - 1) {
                return 0;
            }
            return colDrawOrder + 1;
        }

        private bool IsExtraCol(int colOrderOrIndex) {

            return colOrderOrIndex < 1;
        }

        /// <summary>
        /// Orders below 1 are RowText when row text is drawn and Auxiliary otherwise; orders inside
        /// the row-text range are AboveRowText, and all others are Normal.
        /// </summary>
        private iGColDisposition GetColDisposition(int colOrder, bool isRowTextDrawn) {

            if (colOrder < 1) {
                if (isRowTextDrawn) { return iGColDisposition.RowText; }
                return iGColDisposition.Auxiliary;
            }
            if (isRowTextDrawn &&
                colOrder >= fRowTextStartColNear && colOrder <= GetRowTextEndColOrder()) {
                return iGColDisposition.AboveRowText;
            }
            return iGColDisposition.Normal;
        }

        private iGColDisposition GetColDisposition(int colOrder) {

            return GetColDisposition(colOrder, IsRowTextDisplayed());
        }

        private bool IsRowTextEnabled(bool rowMode, bool rowTextVisible) {

            return rowMode && rowTextVisible;
        }

        private bool IsRowTextEnabled() {

            return IsRowTextEnabled(fRowMode, fRowTextVisible);
        }

        /// <summary>
        /// Parameterised form for testing proposed settings before they are stored. Row text shows
        /// when it is enabled, its start order lies within the columns, and the start does not
        /// exceed its end order.
        /// </summary>
        private bool IsRowTextDisplayed(bool rowMode, bool rowTextVisible,
            int rowTextStartColNear, int rowTextEndColFar, int colCount) {

            return (IsRowTextEnabled(rowMode, rowTextVisible) &&
                rowTextStartColNear < colCount &&
                rowTextStartColNear <= GetRowTextEndColOrder(rowTextEndColFar, colCount));
        }

        private bool IsRowTextDisplayed() {

            return IsRowTextEnabled() && fRowTextStartColNear < fColCount &&
                fRowTextStartColNear <= GetRowTextEndColOrder();
        }

        /// <summary>
        /// The far value counts the columns left out at the far end; for example, colCount 6 with
        /// far 1 gives end order 4.
        /// </summary>
        private int GetRowTextEndColOrder(int rowTextEndColFar, int colCount) {

            return colCount - rowTextEndColFar - 1;
        }

        private int GetRowTextEndColOrder() {

            return fColCount - fRowTextEndColFar - 1;
        }

        /// <summary>
        /// Clamps the row-text end to the last visible column order, and returns 0 when
        /// fLastVisibleColIndex is 0 or less.
        /// </summary>
        private int GetRowTextEndVisibleColOrder() {

            if (fLastVisibleColIndex <= 0) { return 0; }
            int rowTextEndColOrder = GetRowTextEndColOrder();
            if (rowTextEndColOrder > fLastVisibleColOrder) { return fLastVisibleColOrder; }
            return rowTextEndColOrder;
        }

        /// <summary>
        /// Returns the first visible column order within the row-text range, or int.MinValue when
        /// none is visible; callers must test for that value.
        /// </summary>
        private int GetRowTextStartVisibleColOrder() {

            int rowTextEndColOrder = GetRowTextEndColOrder();
            for (int colOrder = fRowTextStartColNear; colOrder <= rowTextEndColOrder; colOrder++) {
                int colIndex = GetColIndex(colOrder);
                if (IsColVisible(colIndex)) {
                    return colOrder;
                }
            }
            return int.MinValue;
        }

        /// <summary>
        /// Checks proposed settings so that the frozen edge does not fall strictly inside the
        /// row-text range. For example, with start 2, colCount 6 and far 1 (end order 4), a frozen
        /// count of 3 throws because 2 &lt; 3 and 3 &lt; 5, while a frozen count of 5 passes.
        /// </summary>
        private void CheckRowTextCellsOverlapWithFrozenCols(bool rowMode, bool rowTextVisible,
            int rowTextStartColNear, int rowTextEndColFar, int frozenColCount, int colCount) {

            if (frozenColCount > 1) { // only if having frozen area is considered
                if (IsRowTextDisplayed(rowMode, rowTextVisible,
                    rowTextStartColNear, rowTextEndColFar, colCount)) {
                    if (rowTextStartColNear < frozenColCount &&
                        frozenColCount < colCount - rowTextEndColFar) {
                        throw new ArgumentException("The frozen column area cannot overlap with row text cells");
                    }
                }
            }
        }

        /// <summary>
        /// Checks proposed row-text settings against the existing merges, together with a pending
        /// change of colCountDelta columns at colCountDeltaOrder. The check is skipped when there
        /// are no merged cells or when row text would not show.
        /// </summary>
        private void CheckRowTextCellsOverlapWithMergedCells(bool rowMode, bool rowTextVisible,
            int rowTextStartColNear, int rowTextEndColFar, int colCountDeltaOrder, int colCountDelta) {

            if (fMergedCellCountAll > 0 && IsRowTextDisplayed(rowMode, rowTextVisible,
                rowTextStartColNear, rowTextEndColFar, fColCount + colCountDelta) &&
                WillMergedCellsIntersectRowTexts(rowTextStartColNear, rowTextEndColFar,
                fColIdxFromOrd, colCountDeltaOrder, colCountDelta)) {
                throw new ArgumentException("Row text cells and merged cells cannot overlap");
            }
        }

        internal bool IsColVisible(int colIndex) {

            return IsColVisible(
                fColDatas[colIndex].Visible,
                fColDatas[colIndex].ShowWhenGrouped,
                colIndex);
        }

        /// <summary>
        /// Visibility is taken from the column's flags, with withCheckPages passed as true.
        /// </summary>
        internal bool IsColVisible(bool colDataVisible, bool colDataShowWhenGrouped, int colIndex) {

            return IsColVisible(colDataVisible, colDataShowWhenGrouped, colIndex, /*withCheckPages*/true);
        }
    }
}
