/*
 * Manages cell merging and the grid's two scroll bars for the partial iGrid control. A merge is
 * recorded in fMergedCells by its root cell, whose SpanRows or SpanCols is above 1. Non-root cells
 * carry span values below 1, which IfMergedCellSetRowColToRoot adds to a position to reach the
 * root. The fMergedCellCount counters let callers skip merge work when nothing is merged.
 * MergeCellsInCols builds vertical merges from runs of equal values, and UnmergeCellsInCols and
 * UnmergeAllCells reverse them, each inside BeginUpdate/EndUpdate. For scrolling, AdjustScrollBars
 * recomputes frozen sizes, derives the scrollable and client sizes, decides which bars show and
 * then configures the vertical bar.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
namespace EvteRio.Windows.iGridLib
{
    public partial class iGrid : Control, ISupportInitialize, ICustomTypeDescriptor
    {
        #region iGrid MergedCells

        /// <summary>
        /// Role of a cell in merging, as derived by GetCellKindAsMerged from the cell's two span
        /// values.
        /// </summary>
        enum iGCellKindAsMerged
        {
            Normal,
            MergedRoot,
            MergedNonRoot
        }

        /// <summary>
        /// Reads the navigator's row and column index and defers to the index-based overload.
        /// </summary>
        private iGCellKindAsMerged GetCellKindAsMerged(iGCellNavigator cell)
        {
            return GetCellKindAsMerged(cell.RowIndex, cell.ColIndex);
        }

        /// <summary>
        /// Normal needs both spans equal to 1, and MergedRoot needs either span above 1. Everything
        /// else is MergedNonRoot, meaning both spans are at most 1 and at least one is below 1.
        /// </summary>
        private iGCellKindAsMerged GetCellKindAsMerged(int rowIndex, int colIndex)
        {
            iGCellData cellData = GetCellDataInternal(rowIndex, colIndex);

            if(cellData.SpanCols == 1 && cellData.SpanRows == 1) return iGCellKindAsMerged.Normal;
            // A cell with SpanCols 1 and SpanRows 0 matches neither test and falls through to
            // MergedNonRoot.
            if(cellData.SpanCols > 1 || cellData.SpanRows > 1) return iGCellKindAsMerged.MergedRoot;
            return iGCellKindAsMerged.MergedNonRoot;
        }

        /// <summary>
        /// Extra width a merged root gains from the columns it spans to its right, walked by
        /// display order through fColIdxFromOrd. The root's own width is not included and hidden
        /// columns add nothing. Example: a root at order 2 with spanCols 3 sums orders 3 and 4, and
        /// if order 4 is hidden only order 3 counts. A spanCols of 1 returns 0.
        /// </summary>
        private int MergedCellExpandWidthDelta(int colOrder, int spanCols)
        {
            int widthDelta = 0;
            for(int colOrdDelta = 1; colOrdDelta < spanCols; colOrdDelta++)
            {
                int colIndex = fColIdxFromOrd[colOrder + colOrdDelta];
                if(IsColVisible(colIndex))
                    widthDelta += fColDatas[colIndex].Width;
            }
            return widthDelta;
        }

        /// <summary>
        /// Row counterpart of MergedCellExpandWidthDelta. It adds the heights of rows below the
        /// root within the span that pass the visible, parent-expanded and filter checks, walking
        /// by row index rather than through an order map.
        /// </summary>
        private int MergedCellExpandHeightDelta(int rowIndex, int spanRows)
        {
            int heightDelta = 0;
            for(int rowIdxDelta = 1; rowIdxDelta < spanRows; rowIdxDelta++)
            {
                iGRowData rowData = GetRowDataInternal(rowIndex + rowIdxDelta);
                if(IsRowVisibleInternal(rowData.Visible, rowData.VisibleParentExpanded, rowData.VisibleFiltered))
                    heightDelta += rowData.Height;
            }
            return heightDelta;
        }

        /// <summary>
        /// Returns the display order of the rightmost visible column in the span. It falls back to
        /// the root's own order when no following column is visible, even if the root column is
        /// hidden. Example: colOrder 2, spanCols 3, order 3 visible and order 4 hidden gives 3.
        /// </summary>
        private int MergedCellLastVisibleColOrder(int colOrder, int spanCols)
        {
            int lastVisibleColOrder = colOrder;
            for(int colOrdDelta = 1; colOrdDelta < spanCols; colOrdDelta++)
            {
                int colIndex = fColIdxFromOrd[colOrder + colOrdDelta];
                if(IsColVisible(colIndex))
                    lastVisibleColOrder = colOrder + colOrdDelta;
            }
            return lastVisibleColOrder;
        }

        /// <summary>
        /// Returns the index of the last visible row in the span, or rowIndex itself when no row
        /// after the root is visible.
        /// </summary>
        private int MergedCellLastVisibleRowIndex(int rowIndex, int spanRows)
        {
            int lastVisibleColIndex = rowIndex;
            for(int rowIdxDelta = 1; rowIdxDelta < spanRows; rowIdxDelta++)
            {
                iGRowData rowData = GetRowDataInternal(rowIndex + rowIdxDelta);
                if(IsRowVisibleInternal(rowData.Visible, rowData.VisibleParentExpanded, rowData.VisibleFiltered))
                    lastVisibleColIndex = rowIndex + rowIdxDelta;
            }
            return lastVisibleColIndex;
        }

        // returns the row and col order of the merged cell that contains the row and col order of the not merged cell
        private void IfMergedCellSetRowColToRoot(ref int rowIndex, ref int colOrder)
        {
            // Skipped entirely when no merged cells exist. Otherwise spans below 1 are treated as
            // offsets back to the root: a cell at order 5 with SpanCols -2 moves to order 3, and
            // SpanRows 0 leaves the row unchanged. Spans of 1 or more leave the position as it is.
            if(fMergedCellCountAll > 0)
            {
                // Span data is keyed by column index, so the order is mapped to an index for the
                // lookup, while the adjustment itself stays in order space.
                iGCellData cellData = GetCellDataInternal(rowIndex, fColIdxFromOrd[colOrder]);
                if(cellData.SpanCols < 1)
                    colOrder = colOrder + cellData.SpanCols;
                if(cellData.SpanRows < 1)
                    rowIndex = rowIndex + cellData.SpanRows;
            }
        }

        #region Standard usage: assigning merged cells in rows and columns by providing row / column indexes

        #region Index to column index helpers

        /// <summary>
        /// Returns true at once when no vertically merged cells exist. Otherwise it raises
        /// UnmergeCellsRequired and returns whatever CellsUnmerged holds after the handlers run, so
        /// the caller's sort or group action depends on that value.
        /// </summary>
        private bool CheckUnmergeCellsSortGroup(iGUnmergeCellsRequiredReason reason, int colIndex)
        {
            bool cellsUnmerged = true;
            if(fMergedCellCountVert > 0)
            {
                iGUnmergeCellsRequiredEventArgs e =
                    new iGUnmergeCellsRequiredEventArgs(false, reason,
                                                        colIndex);
                OnUnmergeCellsRequired(e);
                cellsUnmerged = e.CellsUnmerged;
            }
            return cellsUnmerged;
        }

        /// <summary>
        /// Tests whether a row-text column range would cut through existing merged cells after a
        /// column count change. Each merged cell's order comes from the supplied colIdxFromOrd map
        /// and is shifted by colCountDelta when it sits at or after colCountDeltaOrder. This lets
        /// the test run against a layout given by the arguments rather than the current one.
        /// </summary>
        private bool WillMergedCellsIntersectRowTexts(int rowTextStartColNear, int rowTextEndColFar, int[] colIdxFromOrd,
                                                      int colCountDeltaOrder, int colCountDelta)
        {
            // The end order is computed for the column count after the change, fColCount plus
            // colCountDelta.
            int rowTextEndColOrder = GetRowTextEndColOrder(rowTextEndColFar, fColCount + colCountDelta);
            for(int mergedCellIdx = 0; mergedCellIdx < fMergedCells.Count; mergedCellIdx++)
            {
                iGCellNavigator mergedCell = fMergedCells.GetItem(mergedCellIdx);
                iGCellData cellData = GetCellDataInternal(mergedCell.RowIndex, mergedCell.ColIndex);
                int cellColOrder = GetColOrder(mergedCell.ColIndex, colIdxFromOrd);
                if(cellColOrder >= colCountDeltaOrder)
                    cellColOrder += colCountDelta;
                // A horizontal merge conflicts only when a range boundary falls strictly inside
                // it. Example: a cell spanning orders 2 to 4 with a start at 3 gives 2 < 3 <= 4
                // and returns true. A start of 2 with an end of 4 encloses the cell and fails both
                // tests.
                if(cellData.SpanCols > 1)
                {
                    int cellRightColOrder = cellColOrder + cellData.SpanCols - 1;
                    if(cellColOrder < rowTextStartColNear && rowTextStartColNear <= cellRightColOrder)
                        return true;
                    if(cellColOrder <= rowTextEndColOrder && rowTextEndColOrder < cellRightColOrder)
                        return true;
                }
                // A vertical merge conflicts whenever its root column order lies within the range,
                // boundaries included.
                if(cellData.SpanRows > 1 && cellColOrder >= rowTextStartColNear && cellColOrder <= rowTextEndColOrder)
                    return true;
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Creates one public wrapper over fMergedCells on the first read and returns that same
        /// instance on later reads.
        /// </summary>
        [Browsable(false)]
        public iGSelectedCellsCollection MergedCells
        {
            get
            {
                if(fMergedCellsPublicCollection == null)
                    fMergedCellsPublicCollection = new iGSelectedCellsCollection(this, fMergedCells);
                return fMergedCellsPublicCollection;
            }
        }

        #region public void MergeCellsInCols(int colIndex...

        /// <summary>
        /// Single-column overloads wrap their arguments in arrays. A one-element style array
        /// holding null means no style is set, because the core applies a style only when the
        /// selected entry is not null.
        /// </summary>
        public void MergeCellsInCols(int colIndex)
        {
            MergeCellsInCols(new[] {colIndex}, new iGCellStyle[1]);
        }

        public void MergeCellsInCols(int colIndex, iGCellStyle mergedCellStyle)
        {
            MergeCellsInCols(new[] {colIndex}, new[] {mergedCellStyle});
        }

        public void MergeCellsInCols(string colKey)
        {
            MergeCellsInCols(new[] {colKey}, new iGCellStyle[1]);
        }

        public void MergeCellsInCols(string colKey, iGCellStyle mergedCellStyle)
        {
            MergeCellsInCols(new[] {colKey}, new[] {mergedCellStyle});
        }

        #endregion

        #region public void MergeCellsInCols(int[] colIndexes ...

        /// <summary>
        /// Array overloads pass a one-element style array. The core reuses the last style entry for
        /// every column beyond the array's length, so that one style applies to all listed columns.
        /// </summary>
        public void MergeCellsInCols(int[] colIndexes)
        {
            MergeCellsInCols(colIndexes, new iGCellStyle[1]);
        }

        public void MergeCellsInCols(int[] colIndexes, iGCellStyle mergedCellStyle)
        {
            MergeCellsInCols(colIndexes, new[] {mergedCellStyle});
        }

        public void MergeCellsInCols(string[] colKeys)
        {
            MergeCellsInCols(colKeys, new iGCellStyle[1]);
        }

        public void MergeCellsInCols(string[] colKeys, iGCellStyle mergedCellStyle)
        {
            MergeCellsInCols(colKeys, new[] {mergedCellStyle});
        }

        #endregion

        /// <summary>
        /// Subtracts 1 from the index ColKeyToIndex returns, because the int-array core adds 1 back
        /// before validating. Keys thus end up on the same path as the int overloads.
        /// </summary>
        public void MergeCellsInCols(string[] colKeys, iGCellStyle[] mergedCellStyles)
        {
            int[] colIndexes = new int[colKeys.Length];
            for(int colKeysIdx = 0; colKeysIdx < colKeys.Length; colKeysIdx++)
            {
                colIndexes[colKeysIdx] = ColKeyToIndex(colKeys[colKeysIdx], true) - 1;
            }
            MergeCellsInCols(colIndexes, mergedCellStyles);
        }

        public void MergeCellsInCols(int[] colIndexes, iGCellStyle[] mergedCellStyles)
        {
            // An empty list is rejected before any state is touched.
            if(colIndexes.Length == 0)
                throw new ArgumentException("Column array must contain values", "columns");
            // Each index is shifted by one to the form CheckColIndex and the data helpers use,
            // validated, and translated to a display order for the overlap and row-text checks.
            int[] colOrderList = new int[colIndexes.Length];
            for(int colListIdx = 0; colListIdx < colIndexes.Length; colListIdx++)
            {
                int colIndex = colIndexes[colListIdx] + 1;
                CheckColIndex(colIndex);
                colOrderList[colListIdx] = GetColOrder(colIndex);
            }
            // Rejects the call if any requested column falls inside the column range of any
            // existing merged cell, regardless of rows. A column that already holds a merge
            // therefore cannot be merged again until it is unmerged.
            for(int mergedCellIdx = 0; mergedCellIdx < fMergedCells.Count; mergedCellIdx++)
            {
                iGCellNavigator mergedCell = fMergedCells.GetItem(mergedCellIdx);
                iGCellData cellData = GetCellDataInternal(mergedCell.RowIndex, mergedCell.ColIndex);
                int cellColOrder = GetColOrder(mergedCell.ColIndex);
                for(int colIdx = cellColOrder; colIdx <= cellColOrder + cellData.SpanCols - 1; colIdx++)
                {
                    if(Array.IndexOf(colOrderList, colIdx) > -1)
                        throw new ArgumentException("Merged cells cannot overlap", "columns");
                }
            }
            // When row text is shown, none of the requested columns may lie within its order
            // range, boundaries included.
            if (IsRowTextDisplayed())
            {
                int rowTextEndColOrder = GetRowTextEndColOrder();
                for(int colListIdx = 0; colListIdx < colIndexes.Length; colListIdx++)
                {
                    int colOrderIdx = colOrderList[colListIdx];
                    if(colOrderIdx >= fRowTextStartColNear && colOrderIdx <= rowTextEndColOrder)
                        throw new ArgumentException("Row text cells and merged cells cannot overlap");
                }
            }
            // With fewer than two rows there is nothing to merge, so the call returns after
            // validation without starting an update.
            if(fRowCount < 2)
            {
                return;
            }
            BeginUpdate();
            // Columns are processed in the order given. A run in a later column continues only
            // while every earlier listed column also keeps its value, so merges nest inside the
            // merges of earlier columns.
            for(int colListIdx = 0; colListIdx < colIndexes.Length; colListIdx++)
            {
                // Holds the run's starting values for this column and each earlier listed one.
                // fromRowIndex stays null while no run is open.
                object[] prevColValues = new object[colListIdx + 1];
                int? fromRowIndex = null;
                iGCellStyle mergedCellStyle = null;
                if(mergedCellStyles != null)
                {
                    // Style entries pair with columns by position, and columns beyond the array
                    // reuse the last entry.
                    int mergedCellStyleIdx = (colListIdx < mergedCellStyles.Length)
                                                 ? colListIdx
                                                 : mergedCellStyles.Length - 1;
                    mergedCellStyle = mergedCellStyles[mergedCellStyleIdx];
                }
                // The loop runs one past the last row, so rowIdx == fRowCount acts as a sentinel
                // that closes the final run.
                for(int rowIdx = 0; rowIdx <= fRowCount; rowIdx++)
                {
                    bool addMergedCell = false;
                    bool setCurrentValues = false;
                    // The sentinel and group rows close any open run without opening a new one.
                    // The next data row then starts fresh, so runs never cross a group row.
                    if(rowIdx == fRowCount || IsGroupRow(rowIdx))
                    {
                        if(fromRowIndex != null)
                            addMergedCell = true;
                    }
                    else if(fromRowIndex == null)
                    {
                        setCurrentValues = true;
                    }
                    else
                    {
                        // Compares the current row with the run's starting values, from this
                        // column back to the first listed one. Static Equals is used, so two nulls
                        // count as equal. Any difference ends the run and starts a new one at this
                        // row. Example: a first column X,Y,Y and a second column A,A,B give three
                        // one-row runs in the second column, because row 1 differs in the first
                        // column.
                        for(int prevColIdx = colListIdx; prevColIdx >= 0; prevColIdx--)
                        {
                            if(!Equals(GetCellDataInternal(rowIdx, colIndexes[prevColIdx] + 1).Value, prevColValues[prevColIdx]))
                            {
                                addMergedCell = true;
                                setCurrentValues = true;
                                break;
                            }
                        }
                    }
                    if(addMergedCell)
                    {
                        // The run covers fromRowIndex up to the row before rowIdx. A span is set
                        // only when it is at least 2, but the style is applied to one-row runs
                        // too. Example: values A,A,A,B give a span of 3 at row 0 and leave row 3
                        // as a one-row run.
                        int spanRows = rowIdx - fromRowIndex.Value;
                        int colIndex = colIndexes[colListIdx] + 1;
                        if(spanRows > 1)
                            SetCellSpanRowsCore(fromRowIndex.Value, colIndex, spanRows);
                        if(mergedCellStyle != null)
                            SetCellStyleInternal(fromRowIndex.Value, colIndex, mergedCellStyle);
                        fromRowIndex = null;
                    }
                    if(setCurrentValues)
                    {
                        // Opening a run records the current values of this column and all earlier
                        // listed columns for later comparison.
                        fromRowIndex = rowIdx;
                        for(int prevColIdx = 0; prevColIdx <= colListIdx; prevColIdx++)
                            prevColValues[prevColIdx] = GetCellDataInternal(rowIdx, colIndexes[prevColIdx] + 1).Value;
                    }
                }
            }
            EndUpdate();
        }

        #region public void UnmergeCellsInCols(int colIndex ...

        /// <summary>
        /// These overloads default clearCellStyles to false and convert keys the same way as the
        /// merge overloads.
        /// </summary>
        public void UnmergeCellsInCols(int colIndex)
        {
            UnmergeCellsInCols(new[] {colIndex}, false);
        }

        public void UnmergeCellsInCols(int colIndex, bool clearCellStyles)
        {
            UnmergeCellsInCols(new[] {colIndex}, clearCellStyles);
        }

        public void UnmergeCellsInCols(string colKey)
        {
            UnmergeCellsInCols(new[] {colKey}, false);
        }

        public void UnmergeCellsInCols(string colKey, bool clearCellStyles)
        {
            UnmergeCellsInCols(new[] {colKey}, clearCellStyles);
        }

        #endregion

        #region public void UnmergeCellsInCols(int[] colIndexes ...

        public void UnmergeCellsInCols(int[] colIndexes)
        {
            UnmergeCellsInCols(colIndexes, false);
        }

        public void UnmergeCellsInCols(string[] colKeys)
        {
            UnmergeCellsInCols(colKeys, false);
        }

        public void UnmergeCellsInCols(string[] colKeys, bool clearCellStyles)
        {
            int[] colIndexes = new int[colKeys.Length];
            for(int colKeysIdx = 0; colKeysIdx < colKeys.Length; colKeysIdx++)
            {
                colIndexes[colKeysIdx] = ColKeyToIndex(colKeys[colKeysIdx], true) - 1;
            }
            UnmergeCellsInCols(colIndexes, clearCellStyles);
        }

        public void UnmergeCellsInCols(int[] colIndexes, bool clearCellStyles)
        {
            if(colIndexes.Length == 0)
                throw new ArgumentException("Column array must contain values", "columns");
            // Every index is validated before any change, so one bad entry leaves all columns
            // untouched.
            for(int colIdxIdx = 0; colIdxIdx < colIndexes.Length; colIdxIdx++)
            {
                CheckColIndex(colIndexes[colIdxIdx] + 1);
            }
            // Fewer than two rows returns after validation, as in MergeCellsInCols.
            if(fRowCount < 2)
            {
                return;
            }
            BeginUpdate();
            // Only vertical spans are reset here, and this walk leaves SpanCols values as they
            // are.
            for(int colListIdx = 0; colListIdx < colIndexes.Length; colListIdx++)
            {
                int colIndex = colIndexes[colListIdx] + 1;
                int rowIdx = 0;
                // Walks each column from top to bottom. A cell with SpanRows above 1 is reset to 1
                // and the walk advances by its span value; otherwise it steps one row.
                while(rowIdx < fRowCount)
                {
                    iGCellData cellData = GetCellDataInternal(rowIdx, colIndex);
                    bool mergedCellFound = false;
                    if(cellData.SpanRows > 1)
                    {
                        mergedCellFound = true;
                        SetCellSpanRowsCore(rowIdx, colIndex, 1);
                    }
                    // With clearCellStyles set, the style of each cell the walk lands on is
                    // cleared, whether or not that cell was merged.
                    if(clearCellStyles)
                        SetCellStyleAndInvalidateGrid(rowIdx, colIndex, null, false);
                    rowIdx += (mergedCellFound)
                                  ? cellData.SpanRows
                                  : 1;
                }
            }
            EndUpdate();
        }

        #endregion

        #region public void UnmergeAllCells(...

        /// <summary>
        /// Defaults to keeping cell styles.
        /// </summary>
        public void UnmergeAllCells()
        {
            UnmergeAllCells(false);
        }

        public void UnmergeAllCells(bool clearCellStyles)
        {
            // Returns immediately when no merged cells are counted.
            if(fMergedCellCountAll == 0)
                return;
            BeginUpdate();
            // Each root's full rectangle is reset to 1 by 1 through the no-redraw setter. Rows are
            // taken by index and columns by display order starting at the root's order.
            for(int mergedCellIdx = 0; mergedCellIdx < fMergedCells.Count; mergedCellIdx++)
            {
                iGCellNavigator mergedCell = fMergedCells.GetItem(mergedCellIdx);
                iGCellData cellData = GetCellDataInternal(mergedCell.RowIndex, mergedCell.ColIndex);
                int cellColOrder = GetColOrder(mergedCell.ColIndex);
                for(int cellRowIdx = 0; cellRowIdx < cellData.SpanRows; cellRowIdx++)
                {
                    int spanRowRowIdx = mergedCell.RowIndex + cellRowIdx;
                    for(int cellColIdx = 0; cellColIdx < cellData.SpanCols; cellColIdx++)
                    {
                        int spanRowColIdx = fColIdxFromOrd[cellColOrder + cellColIdx];
                        SetCellSpanColsRowsInternalNoRedraw(spanRowRowIdx, spanRowColIdx, 1, 1);
                        if(clearCellStyles)
                            SetCellStyleAndInvalidateGrid(spanRowRowIdx, spanRowColIdx, null, false);
                    }
                }
            }
            // The list and all three counters are cleared together afterwards, so
            // IfMergedCellSetRowColToRoot and CheckUnmergeCellsSortGroup see no merges.
            fMergedCells.Clear();
            fMergedCellCountAll = 0;
            fMergedCellCountHorz = 0;
            fMergedCellCountVert = 0;
            EndUpdate();
        }
        #endregion
        #endregion

        #region iGrid - UnmergeCellsRequired
        [Category("Cell Merging")]
        [Description("Occurs when iGrid must unmerge cells to complete the user action.")]
        public event iGUnmergeCellsRequiredEventHandler UnmergeCellsRequired;

        /// <summary>
        /// Raises UnmergeCellsRequired only when a handler is attached. Derived classes can
        /// override this method to act on the request.
        /// </summary>
        protected virtual void OnUnmergeCellsRequired(iGUnmergeCellsRequiredEventArgs e)
        {
            if(UnmergeCellsRequired != null) UnmergeCellsRequired(this, e);
        }
        #endregion

        #endregion

        #region VScrollBar and HScrollBar

        #region Init Methods

        /// <summary>
        /// Creates both bars, hides them, sets their small change, attaches the handlers and adds
        /// the bars as child controls. Hiding comes before attaching, so the value and maximum
        /// resets in the hide methods do not reach the handlers attached here. The vertical bar
        /// uses a small change of 16; the horizontal bar uses cDefaultHScrollSmallChange.
        /// </summary>
        private void InitializeScrollBars()
        {
            fVScrollBar = new iGVScrollBar(false, false, true);
            HideVScrollBar();
            fVScrollBar.SmallChange = 16;
            AttachVScrollBarEventHandlers();
            Controls.Add(fVScrollBar);
            fHScrollBar = new iGHScrollBar(false, false, true);
            HideHScrollBar();
            fHScrollBar.SmallChange = cDefaultHScrollSmallChange;
            AttachHScrollBarEventHandlers();
            Controls.Add(fHScrollBar);
        }

        #endregion

        #region Attack and Detach Event Handlers

        /// <summary>
        /// Subscribes the grid to the vertical bar's value, invalidation, mouse, scroll, thickness
        /// and custom-button events, and both bars share the AutoScroll mouse handlers.
        /// DetachVScrollBarEventHandlers removes the same set, so the two lists must change
        /// together.
        /// </summary>
        private void AttachVScrollBarEventHandlers()
        {
            fVScrollBar.ValueChanging += fVScrollBar_ValueChanging;
            fVScrollBar.ValueChanged += fVScrollBar_ValueChanged;
            fVScrollBar.Invalidated += fVScrollBar_Invalidated;
            fVScrollBar.MouseDown    += AutoScroll_OnScrollBarMouseDown;
            fVScrollBar.MouseMove    += AutoScroll_OnScrollBarMouseMove;
            fVScrollBar.Scroll += fVScrollBar_Scroll;
            fVScrollBar.ThicknessChanged += fVScrollBar_ThicknessChanged;
            fVScrollBar.CustomButtonClick += VScrollBar_CustomButtonClick;
            fVScrollBar.CustomButtonDrawBackground += VScrollBar_CustomButtonDrawBackground;
            fVScrollBar.CustomButtonDrawForeground += VScrollBar_CustomButtonDrawForeground;
            fVScrollBar.CustomButtonMouseDown += VScrollBar_CustomButtonMouseDown;
            fVScrollBar.CustomButtonMouseUp += VScrollBar_CustomButtonMouseUp;
            fVScrollBar.CustomButtonMouseEnter += VScrollBar_CustomButtonMouseEnter;
            fVScrollBar.CustomButtonMouseLeave += VScrollBar_CustomButtonMouseLeave;
            fVScrollBar.CustomButtonMouseMove += VScrollBar_CustomButtonMouseMove;
        }

        /// <summary>
        /// Horizontal counterpart with the same event set; keep it matched with
        /// DetachHScrollBarEventHandlers.
        /// </summary>
        private void AttachHScrollBarEventHandlers()
        {
            fHScrollBar.ValueChanging += fHScrollBar_ValueChanging;
            fHScrollBar.ValueChanged += fHScrollBar_ValueChanged;
            fHScrollBar.Invalidated += fHScrollBar_Invalidated;
            fHScrollBar.MouseDown    += AutoScroll_OnScrollBarMouseDown;
            fHScrollBar.MouseMove    += AutoScroll_OnScrollBarMouseMove;
            fHScrollBar.Scroll += fHScrollBar_Scroll;
            fHScrollBar.ThicknessChanged += fHScrollBar_ThicknessChanged;
            fHScrollBar.CustomButtonClick += HScrollBar_CustomButtonClick;
            fHScrollBar.CustomButtonDrawBackground += HScrollBar_CustomButtonDrawBackground;
            fHScrollBar.CustomButtonDrawForeground += HScrollBar_CustomButtonDrawForeground;
            fHScrollBar.CustomButtonMouseDown += HScrollBar_CustomButtonMouseDown;
            fHScrollBar.CustomButtonMouseUp += HScrollBar_CustomButtonMouseUp;
            fHScrollBar.CustomButtonMouseEnter += HScrollBar_CustomButtonMouseEnter;
            fHScrollBar.CustomButtonMouseLeave += HScrollBar_CustomButtonMouseLeave;
            fHScrollBar.CustomButtonMouseMove += HScrollBar_CustomButtonMouseMove;
        }

        /// <summary>
        /// Unsubscribes what AttachVScrollBarEventHandlers adds. Any handler left out of this list
        /// stays attached to the bar.
        /// </summary>
        private void DetachVScrollBarEventHandlers()
        {
            fVScrollBar.ValueChanging -= fVScrollBar_ValueChanging;
            fVScrollBar.ValueChanged -= fVScrollBar_ValueChanged;
            fVScrollBar.Invalidated -= fVScrollBar_Invalidated;
            fVScrollBar.MouseDown    -= AutoScroll_OnScrollBarMouseDown;
            fVScrollBar.MouseMove    -= AutoScroll_OnScrollBarMouseMove;
            fVScrollBar.Scroll -= fVScrollBar_Scroll;
            fVScrollBar.ThicknessChanged -= fVScrollBar_ThicknessChanged;
            fVScrollBar.CustomButtonClick -= VScrollBar_CustomButtonClick;
            fVScrollBar.CustomButtonDrawBackground -= VScrollBar_CustomButtonDrawBackground;
            fVScrollBar.CustomButtonDrawForeground -= VScrollBar_CustomButtonDrawForeground;
            fVScrollBar.CustomButtonMouseDown -= VScrollBar_CustomButtonMouseDown;
            fVScrollBar.CustomButtonMouseUp -= VScrollBar_CustomButtonMouseUp;
            fVScrollBar.CustomButtonMouseEnter -= VScrollBar_CustomButtonMouseEnter;
            fVScrollBar.CustomButtonMouseLeave -= VScrollBar_CustomButtonMouseLeave;
            fVScrollBar.CustomButtonMouseMove -= VScrollBar_CustomButtonMouseMove;
        }

        private void DetachHScrollBarEventHandlers()
        {
            fHScrollBar.ValueChanging -= fHScrollBar_ValueChanging;
            fHScrollBar.ValueChanged -= fHScrollBar_ValueChanged;
            fHScrollBar.Invalidated -= fHScrollBar_Invalidated;
            fHScrollBar.MouseDown -= AutoScroll_OnScrollBarMouseDown;
            fHScrollBar.MouseMove -= AutoScroll_OnScrollBarMouseMove;
            fHScrollBar.Scroll -= fHScrollBar_Scroll;
            fHScrollBar.ThicknessChanged -= fHScrollBar_ThicknessChanged;
            fHScrollBar.CustomButtonClick -= HScrollBar_CustomButtonClick;
            fHScrollBar.CustomButtonDrawBackground -= HScrollBar_CustomButtonDrawBackground;
            fHScrollBar.CustomButtonDrawForeground -= HScrollBar_CustomButtonDrawForeground;
            fHScrollBar.CustomButtonMouseDown -= HScrollBar_CustomButtonMouseDown;
            fHScrollBar.CustomButtonMouseUp -= HScrollBar_CustomButtonMouseUp;
            fHScrollBar.CustomButtonMouseEnter -= HScrollBar_CustomButtonMouseEnter;
            fHScrollBar.CustomButtonMouseLeave -= HScrollBar_CustomButtonMouseLeave;
            fHScrollBar.CustomButtonMouseMove -= HScrollBar_CustomButtonMouseMove;
        }
        
        #endregion

        #region ScrollBar Visiblity Methods

        /// <summary>
        /// Updates the control's Visible and the cached fHScrollBarVisible only on a real change,
        /// and then raises the visibility-changed event once. GetHScrollBarHeight reads the cached
        /// flag, not the control.
        /// </summary>
        private void SetHScrollBarVisible(bool value)
        {
            if (fHScrollBarVisible != value)
            {
                fHScrollBar.Visible = value;
                fHScrollBarVisible = value;
                OnHScrollBarVisibleChanged(EventArgs.Empty);
            }
        }
        
        /// <summary>
        /// Vertical counterpart. GetVScrollBarWidth relies on fVScrollBarVisible staying in step
        /// with this method.
        /// </summary>
        private void SetVScrollBarVisible(bool value)
        {
            if (fVScrollBarVisible != value)
            {
                fVScrollBar.Visible = value;
                fVScrollBarVisible = value;
                OnVScrollBarVisibleChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Resets the position to 0 with native scrolling suppressed and sets the maximum to 0. The
        /// bar stays visible only in Always mode, and cells are marked not horizontally scrollable,
        /// so CanScrollHorz is false even while the bar is shown.
        /// </summary>
        private void HideHScrollBar()
        {
            SetHScrollBarValue(0, true);
            fHScrollBar.Maximum = 0;
            SetHScrollBarVisible(fHScrollBarVisibility == iGScrollBarVisibility.Always);
            fAreCellsSrollableHorz = false;
        }

        /// <summary>
        /// Vertical counterpart that also clears the viewport's first-row state before dropping the
        /// maximum to 0.
        /// </summary>
        private void HideVScrollBar()
        {
            NullViewportFirstRowVars();
            NullVScrollBar();
            fVScrollBar.Maximum = 0;
            SetVScrollBarVisible(fVScrollBarVisibility == iGScrollBarVisibility.Always);
            fAreCellsSrollableVert = false;
        }

        /// <summary>
        /// Stores the flag before assigning Value, so it is already set when any handler runs
        /// during the assignment. The flag is not reset here and stays until the next call.
        /// </summary>
        private void SetHScrollBarValue(int value, bool prohibitNativeScrollWindow)
        {
            fProhibitNativeScrollWindow = prohibitNativeScrollWindow;
            fHScrollBar.Value = value;
        }

        private void SetVScrollBarValue(int value, bool prohibitNativeScrollWindow)
        {
            fProhibitNativeScrollWindow = prohibitNativeScrollWindow;
            fVScrollBar.Value = value;
        }

        /// <summary>
        /// Reports whether rows overflow the viewport, as set by SetVScrollBarVisibility and
        /// HideVScrollBar, independent of whether the bar is shown.
        /// </summary>
        private bool IsScrollableVert()
        {
            return fAreCellsSrollableVert;
        }

        private bool IsScrollableHorz()
        {
            return fAreCellsSrollableHorz;
        }

        /// <summary>
        /// Also requires the bar to be enabled, so a disabled bar blocks scrolling even when the
        /// content overflows.
        /// </summary>
        private bool CanScrollVert()
        {
            return fAreCellsSrollableVert && fVScrollBar.Enabled;
        }

        private bool CanScrollHorz()
        {
            return fAreCellsSrollableHorz && fHScrollBar.Enabled;
        }

        /// <summary>
        /// While redrawing is off or the grid is hidden, visibility is computed from the current
        /// sizes instead of being read from the bar controls. Otherwise the controls' Visible
        /// values are returned.
        /// </summary>
        internal void GetScrollBarsVisible(out bool hScrollVisible, out bool vScrollVisible)
        {
            if(!fRedraw || !Visible)
            {
                int borderSize = GetEffectiveBorderWidth();
                int scrollableWidth;
                int scrollableHeight;
                int clientWidth;
                int clientHeight;
                GetScrollableCellsAndClientAreaSize(borderSize, out scrollableWidth, out scrollableHeight, out clientWidth, out clientHeight);
                GetScrollBarsVisible(out hScrollVisible, out vScrollVisible, ref clientWidth, ref clientHeight, scrollableWidth, scrollableHeight);
            }
            else
            {
                hScrollVisible = fHScrollBar.Visible;
                vScrollVisible = fVScrollBar.Visible;
            }
        }

        /// <summary>
        /// Decides both bars together, since each takes space from the other. Example: content 500
        /// wide and 1000 high in a 510 by 400 area gets no horizontal bar at first. The vertical
        /// bar is needed, and a width of 17 leaves 493, so the horizontal bar becomes needed and
        /// the client height shrinks by its height. clientWidth and clientHeight return the
        /// remaining area.
        /// </summary>
        private void GetScrollBarsVisible(out bool hScrollVisible, out bool vScrollVisible, ref int clientWidth, ref int clientHeight, int width, int height)
        {
            hScrollVisible = GetScrollBarVisible(width, clientWidth, fHScrollBarVisibility);
            vScrollVisible = GetScrollBarVisible(height, clientHeight, fVScrollBarVisibility);
            if(hScrollVisible)
            {
                clientHeight = clientHeight - fHScrollBar.Height;
                vScrollVisible = GetScrollBarVisible(height, clientHeight, fVScrollBarVisibility);
            }
            if(vScrollVisible)
            {
                clientWidth = clientWidth - fVScrollBar.Width;
                if(!hScrollVisible)
                {
                    hScrollVisible = GetScrollBarVisible(width, clientWidth, fHScrollBarVisibility);
                    if(hScrollVisible) clientHeight = clientHeight - fHScrollBar.Height;
                }
            }
        }

        /// <summary>
        /// Compares the total height of visible rows with the control height minus the header size
        /// and both borders.
        /// </summary>
        internal bool GetVScrollBarVisible(int headerSize, int borderSize)
        {
            return GetScrollBarVisible(fVisibleRowsHeight, Height - headerSize - 2 * borderSize, fVScrollBarVisibility);
        }

        /// <summary>
        /// Hide always wins and Always shows the bar. Otherwise the bar appears only when size
        /// strictly exceeds visibleSize, so content that exactly fills the area needs no bar.
        /// </summary>
        private bool GetScrollBarVisible(int size, int visibleSize, iGScrollBarVisibility visibility)
        {
            return (size > visibleSize || visibility == iGScrollBarVisibility.Always) &&
                   visibility != iGScrollBarVisibility.Hide;
        }

        /// <summary>
        /// Width taken by the vertical bar: its Width when the cached flag says visible, otherwise
        /// 0.
        /// </summary>
        private int GetVScrollBarWidth()
        {
            return GetVScrollBarWidth(fVScrollBarVisible);
        }

        private int GetVScrollBarWidth(bool vScrollBarVisible)
        {
            return (vScrollBarVisible)
                       ? fVScrollBar.Width
                       : 0;
        }

        private int GetHScrollBarHeight()
        {
            return GetHScrollBarHeight(fHScrollBarVisible);
        }

        private int GetHScrollBarHeight(bool hScrollBarVisible)
        {
            return (hScrollBarVisible)
                       ? fHScrollBar.Height
                       : 0;
        }

        /// <summary>
        /// Order matters here. Frozen sizes must be current before the scrollable and client sizes
        /// are derived from them, and visibility is decided before either bar is configured with
        /// the reduced client size.
        /// </summary>
        internal void AdjustScrollBars()
        {
            SetFrozenAreaSizes();
            int borderSize = GetEffectiveBorderWidth();
            int scrollableWidth;
            int scrollableHeight;
            int clientWidth;
            int clientHeight;
            GetScrollableCellsAndClientAreaSize(borderSize, out scrollableWidth, out scrollableHeight, out clientWidth, out clientHeight);
            bool hScrollBarVisible;
            bool vScrollBarVisible;
            GetScrollBarsVisible(out hScrollBarVisible, out vScrollBarVisible, ref clientWidth, ref clientHeight, scrollableWidth, scrollableHeight);
            SetVScrollBarVisibility(vScrollBarVisible, hScrollBarVisible, scrollableHeight, clientHeight, borderSize);
            SetHScrollBarVisibility(hScrollBarVisible, vScrollBarVisible, scrollableWidth, clientWidth, borderSize);
        }

        #endregion

        #region Set Visibility, Size, Layout

        /// <summary>
        /// Recomputes the frozen area's size from the heights of visible rows among the first
        /// fFrozenRowCount rows and the widths of visible columns among the first fFrozenColCount
        /// display orders. Both loops are bounded by the actual row and column counts.
        /// </summary>
        private void SetFrozenAreaSizes()
        {
            fFrozenRowsHeight = 0;
            for(int rowIdx = 0; rowIdx < fFrozenRowCount && rowIdx < fRowCount; rowIdx++)
            {
                iGRowData rowData = GetRowDataInternal(rowIdx);
                if(IsRowVisibleInternal(rowData.Visible, rowData.VisibleParentExpanded, rowData.VisibleFiltered))
                    fFrozenRowsHeight += rowData.Height;
            }
            fFrozenColsWidth = 0;
            fFrozenVisibleColCount = 0;
            for(int colIdx = 0; colIdx < fFrozenColCount && colIdx < fColCount; colIdx++)
            {
                // The display order is mapped through fColIdxFromOrd before the column data is
                // read.
                int colOrder = fColIdxFromOrd[colIdx];
                iGColData colData = fColDatas[colOrder];
                if(IsColVisible(colData.Visible, colData.ShowWhenGrouped, colOrder))
                {
                    fFrozenColsWidth += colData.Width;
                    fFrozenVisibleColCount++;
                }
            }
            // The group-level extra width is added only when at least one frozen column is
            // visible.
            if (fFrozenVisibleColCount > 0)
            {
                fFrozenColsWidth += GetGroupLevelsExtraWidth();
            }
        }

        /// <summary>
        /// Scrollable sizes exclude the frozen part and include the trailing margins. Client sizes
        /// subtract borders on both sides, the header and footer, the frozen part and the row
        /// header. Scroll bar thickness is not removed here; GetScrollBarsVisible does that.
        /// </summary>
        private void GetScrollableCellsAndClientAreaSize(int borderSize, out int scrollableWidth,
                                                         out int scrollableHeight, out int clientWidth, out int clientHeight)
        {
            scrollableHeight = fVisibleRowsHeight - fFrozenRowsHeight + fMarginAfterLastRow;
            scrollableWidth = fVisibleColsWidth - fFrozenColsWidth + fMarginAfterLastCol;
            
            clientHeight = Height - GetHeaderAreaHeight() - GetFooterAreaHeight() - 2 * borderSize - fFrozenRowsHeight;
            clientWidth = Width - 2 * borderSize - fFrozenColsWidth - fRowHeader.EffectiveWidth();
        }

        /// <summary>
        /// With redraw on, this applies the bar's range, position, layout and visibility; with
        /// redraw off, it only narrows fRedrawOffVScrollBarMaxValue.
        /// </summary>
        private void SetVScrollBarVisibility(bool vScrollBarVisible, bool hScrollBarVisible, int scrollableRowsHeight, int scrollableAreaHeight, int borderSize)
        {
            int scrollableDeltaHeight = scrollableRowsHeight - scrollableAreaHeight;
            if (fRedraw)
            {
                if (scrollableDeltaHeight > 0)
                {
                    // Viewport first-row state is cleared only on the transition into the
                    // scrollable state.
                    if (!fAreCellsSrollableVert)
                    {
                        NullViewportFirstRowVars();
                        fAreCellsSrollableVert = true;
                    }
                    // Maximum and LargeChange are set so that Maximum minus LargeChange plus 1
                    // equals the overflow. Example: rows 1000 high in a 400 area give Maximum 999,
                    // LargeChange 400 and an overflow of 600. A current Value above 600 is then
                    // pulled back to 600 with native scrolling suppressed.
                    fVScrollBar.Maximum = scrollableRowsHeight - 1;
                    fVScrollBar.LargeChange = scrollableAreaHeight;
                    if (fVScrollBar.Value > scrollableDeltaHeight)
                    {
                        SetVScrollBarValue(scrollableDeltaHeight, true);
                    }
                }
                else
                {
                    // Without overflow the scroll state is reset, and the bar may still be shown
                    // below when visibility is Always.
                    HideVScrollBar();
                }
                if (vScrollBarVisible)
                {
                    fVScrollBar.Top = borderSize;
                    LayoutVScrollBar(borderSize, hScrollBarVisible);
                    // A shown bar is locked when LargeChange is 0 or the cells cannot scroll, for
                    // example in Always mode with short content.
                    fVScrollBar.Locked = (fVScrollBar.LargeChange == 0) || !fAreCellsSrollableVert;
                    SetVScrollBarVisible(true);
                }
                else
                {
                    SetVScrollBarVisible(false);
                }
            }
            else
            {
                // While redraw is off the bar is not touched. The recorded maximum only shrinks
                // across calls and drops to 0 when nothing overflows.
                if (scrollableDeltaHeight > 0)
                    fRedrawOffVScrollBarMaxValue = Math.Min(fRedrawOffVScrollBarMaxValue, scrollableDeltaHeight);
                else
                    fRedrawOffVScrollBarMaxValue = 0;
            }
        }
        #endregion
        #endregion // VScrollBar and HScrollBar

        #region iGrids' native dynamic formatting, cell paint events

        #region Column Header
        /// <summary>
        /// The Category and Description attributes group these column header events and describe
        /// them in the designer's event list.
        /// </summary>
        [Category("Column Header Appearance")]
        [Description("Occurs when the background of a custom draw column header is redrawn.")]
        public event iGCustomDrawColHdrEventHandler CustomDrawColHdrBackground;

        [Category("Column Header Appearance")]
        [Description("Occurs when the grid needs the width enough to display the contents of a custom draw column header without clipping.")]
        public event iGCustomDrawColHdrGetWidthEventHandler CustomDrawColHdrGetWidth;
        
        [Category("Column Header Appearance")]
        [Description("Occurs when the grid needs the height enough to display the contents of a custom draw column header without clipping.")]
        public event iGCustomDrawColHdrGetHeightEventHandler CustomDrawColHdrGetHeight;

        [Category("Column Header Appearance")]
        [Description("Occurs when iGrid determines the font, background and foreground colors of a column header while drawing. Allows you to adjust the colors and font dynamically.")]
        public event iGColHdrDynamicFormattingEventHandler ColHdrDynamicFormatting;
        #endregion

        #endregion
    }
}
