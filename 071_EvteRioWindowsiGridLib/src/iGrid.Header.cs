/*
 * Manages the grid header: an array of header rows plus a row-major array of column header cells
 * with a parallel span map. Each span map entry holds a flat index (row × column count + column):
 * an unmerged cell holds its own index, and merged cells share the index of their group's anchor
 * cell. Adding or removing header rows or columns rebuilds both cell arrays together, rewriting
 * span values for the new width so that merges survive. Layout helpers derive the header, group
 * box and extra-cell rectangles from border, scrollbar and row header widths. The column-move
 * checks read the header, footer and body merge data and refuse moves that would split a merged
 * group. Most setters repaint only while fRedraw is set.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;

namespace EvteRio.Windows.iGridLib {
    public partial class iGrid {
	
        #region Public Properties ****************************************************************

        /// <summary>
        /// Accesses the iGrid's header's properties.
        /// </summary>
        [Category("iGrid Areas"),
        Description("The set of properties which allow you to set up the header."),
        TypeConverter("EvteRio.Windows.iGridLib.Design.iGExpandableTypeConverter, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public iGHeader Header {
            get { return fHeader; }
        }

        /// <summary>
        /// Designer convention: ShouldSerializeHeader and ResetHeader are found by name, so the
        /// header is written to designer code only when changed and can be reset from the property
        /// grid.
        /// </summary>
        private bool ShouldSerializeHeader() {
            return iGInternalInfrastructure.IsComplexPropertyModified(Header);
        }
        private void ResetHeader() {
            iGInternalInfrastructure.ResetComplexProperty(this.Header);
        }

        /// <summary>
        /// Sums only the rows marked visible. With no header rows the sum is 0.
        /// </summary>
        internal int HeaderVisibleRowsTotalHeight {
            get {
                int h = 0;
                for (int i = 0; i < fHeaderRowCount; i++)
                    if (fHeaderRows[i].Visible) h += fHeaderRows[i].Height;
                return h;
            }
            set {
                if (value <= 0)
                    throw new ArgumentOutOfRangeException("value", "Value cannot be less than or equal to zero");
                int h = HeaderVisibleRowsTotalHeight;
                if (value == h) return;
                // Counts visible rows so that the height difference can be spread among them. If
                // none are visible nothing changes, which avoids dividing by zero.
                int nv = 0;
                for (int i = 0; i < fHeaderRowCount; i++)
                    if (fHeaderRows[i].Visible) nv++;
                if (nv == 0) return;
                // Integer division puts the remainder on row 0. Example: growing from 40 to 47
                // with two visible rows gives each row +3 and row 0 another +1.
                int d = (value - h) / nv;
                fHeaderRows[0].Height += (value - h) % nv;
                for (int i = 0; i < fHeaderRowCount; i++)
                    fHeaderRows[i].Height += d;
                InvalidateGridAndAdjustScrollBarsIfRedraw();
            }
        }

        /// <summary>
        /// Specifies whether the header is visible.
        /// </summary>
        internal bool HeaderVisible {
            get { return fHeaderVisible; }
            set {
                if (fHeaderVisible == value)
                    return;
                fHeaderVisible = value;
                // When column auto-resize is on, the new visibility is passed in so the columns
                // are re-sized for the changed header before repainting.
                if (fAutoResizeCols)
                    DoAutoResizeCols(0, 0, false, value, false);
                InvalidateGridAndAdjustScrollBarsIfRedraw();
            }
        }

        internal iGPenStyle HeaderVGridLinesStyle {
            get { return fHeaderVGridLinesStyle; }
            set {
                if (value == null)
                    throw new ArgumentNullException();
                // An equal style returns early, so the width check and the repaint run only for a
                // new value.
                if (object.Equals(fHeaderVGridLinesStyle, value))
                    return;
                if (value.Width < 0)
                    throw new ArgumentOutOfRangeException();
                fHeaderVGridLinesStyle = value;
                if (fRedraw) Invalidate();
            }
        }

        internal iGPenStyle HeaderHGridLinesStyle {
            get { return fHeaderHGridLinesStyle; }
            set {
                if (value == null)
                    throw new ArgumentNullException();
                if (object.Equals(fHeaderHGridLinesStyle, value))
                    return;
                if (value.Width < 0)
                    throw new ArgumentOutOfRangeException();
                fHeaderHGridLinesStyle = value;
                if (fRedraw) Invalidate();
            }
        }

        #endregion Public Properties
        #region Public Methods *******************************************************************
        #endregion Public Methods
        #region Internal Methods *****************************************************************

        /// <summary>
        /// Starts from the column header area, moves its left edge past the row header and shrinks
        /// the width by the same amount. For right-to-left it mirrors X against the control width:
        /// Width 500, X 40, width 440 gives X 20.
        /// </summary>
        private System.Drawing.Rectangle GetColumnHeadersAreaBoundsNoRowHdr(bool rightToLeft) {
            System.Drawing.Rectangle rect = GetColumnHeadersAreaBounds_NoRightToLeft();
            int rhl = GetRowHeaderAreaLeft_NoRighToLeft() + fRowHeader.EffectiveWidth();
            rect.Width -= rhl - rect.Left;
            rect.X = rhl;
            if (rightToLeft)
                rect.X = this.Width - rect.X - rect.Width;
            return rect;
        }

        private System.Drawing.Rectangle GetColumnHeadersAreaBounds_NoRightToLeft() {
            int bw = GetEffectiveBorderWidth();
            int x = GetRowHeaderAreaLeft_NoRighToLeft();
            int y = GetColumnHeaderAreaTopEdge();
            int width = Width - bw - x;
            // The height is capped by the space left below the header top, so the rectangle never
            // extends past the bottom border.
            int height = Math.Min(HeaderVisibleRowsTotalHeight, Height - bw - y);
            return new System.Drawing.Rectangle(x, y, width, height);
        }

        private int GetHeaderAreaTop() {
            return GetEffectiveBorderWidth();
        }

        private int GetColumnHeaderAreaTopEdge() {
            // Column header rows start below the group box, which itself sits directly under the
            // top border.
            return GetHeaderAreaTop() + GetGroupBoxHeight();
        }

        internal int GetHeaderAreaHeight() {
            // The group box height is included because it belongs to the header area.
            if (fHeaderVisible)
                return HeaderVisibleRowsTotalHeight + GetGroupBoxHeight();
            else
                return 0;
        }

        internal System.Drawing.Rectangle GetHeaderAreaBounds() {
            int height = GetHeaderAreaHeight();
            int bw = GetEffectiveBorderWidth();
            int x = bw;
            int width = Width - 2 * bw;
            // Only a visible vertical scrollbar narrows the header; in right-to-left mode X is
            // shifted as well.
            if (fVScrollBar.Visible) {
                width -= fVScrollBar.Width;
                if (RightToLeft == RightToLeft.Yes)
                    x += Width - width;
            }
            return new System.Drawing.Rectangle(x, bw, width, height);
        }

        /// <summary>
        /// Covers the part of the column header rows to the right of the last visible column, below
        /// the group box. In right-to-left mode it is placed at the left, after the border and the
        /// scrollbar.
        /// </summary>
        private System.Drawing.Rectangle GetHeaderExtraCellBounds(bool rightToLeft) {
            int bw = GetEffectiveBorderWidth();
            int rhw = fRowHeader.EffectiveWidth();
            int vbw = GetVScrollBarWidth();
            int hh = GetHeaderAreaHeight();
            int gh = GetGroupBoxHeight();
            return new System.Drawing.Rectangle(rightToLeft ? vbw + bw : bw + rhw + fVisibleColsWidth, bw + gh, Width - 2 * bw - rhw - vbw - fVisibleColsWidth, hh - gh);
        }

        internal void CheckColHdrIndexes(int rowIndex, int colIndex) {
            CheckHeaderRowIndex(rowIndex);
            CheckColIndex(colIndex);
        }

        internal void CheckHeaderRowIndex(int rowIndex) {
            if (rowIndex >= fHeaderRowCount || rowIndex < 0)
                throw new ArgumentOutOfRangeException();
        }

        /// <summary>
        /// A negative start or a non-positive count raises ArgumentOutOfRangeException. A range
        /// running past the last header row raises ArgumentException instead.
        /// </summary>
        private void CheckHeaderRowIndexAndCount(int rowIndex, int rowCount) {
            if (rowIndex < 0 || rowCount <= 0)
                throw new ArgumentOutOfRangeException();
            if (rowIndex + rowCount > fHeaderRowCount)
                throw new ArgumentException("Invalid row index or count");
        }

        /// <summary>
        /// Returns -1 when no header row is visible, as does GetHeaderLastVisibleRowIndex.
        /// </summary>
        private int GetHeaderFirstVisibleRowIndex() {
            for (int i = 0; i < fHeaderRowCount; i++)
                if (fHeaderRows[i].Visible)
                    return i;
            return -1;
        }

        private int GetHeaderLastVisibleRowIndex() {
            for (int i = fHeaderRowCount - 1; i >= 0; i--)
                if (fHeaderRows[i].Visible)
                    return i;
            return -1;
        }

        private bool ShallHeaderAutoHeightOnEvent(iGAutoHeightEvents @event) {
            // The events are a bit-flag set, so any shared bit triggers auto-height.
            return ((fHeaderAutoHeightEvents & @event) != 0);
        }

        internal void AutoHeightHeaderOnEvent(iGAutoHeightEvents @event, bool adjustScrollBarsIfRedraw) {
            // While redraw is off, the work is only recorded in
            // fAutoHeightHeaderWhenSetRedrawToTrue so it can run once redraw is turned back on.
            if (ShallHeaderAutoHeightOnEvent(@event)) {
                if (fRedraw)
                    AutoHeightHeader(adjustScrollBarsIfRedraw);
                else
                    fAutoHeightHeaderWhenSetRedrawToTrue = true;
            }
        }

        internal int GetColIndexOfMergedColHdrs(int rowIndex, int colOrder) {
            // The display order is converted to a column index to find the cell's span entry, and
            // the anchor's flat index modulo the column count gives the anchor's column. Example:
            // 5 columns, anchor index 7 gives column 2.
            return fHeaderSpanMap[rowIndex * fColCount + fColIdxFromOrd[colOrder]] % fColCount;
        }

        internal System.Drawing.Font GetHeaderFont() {
            if (fHeaderFont == null)
                return this.Font;
            else
                return fHeaderFont;
        }

        internal void InvalidateHeaderIfRedraw() {
            if (fRedraw) {
                Invalidate(GetHeaderAreaBounds());
            }
        }
        /// <summary>
        /// Growing delegates to AddHeaderRows. Shrinking truncates all three arrays; because the
        /// cells are stored row by row, this keeps exactly the first newRowCount rows.
        /// </summary>
        internal void SetHeaderRowCount(int newRowCount) {
            if (fHeaderRowCount == newRowCount) return;
            if (newRowCount > fHeaderRowCount) {
                AddHeaderRows(newRowCount - fHeaderRowCount);
            }
            else {
                Array.Resize(ref fHeaderRows, newRowCount);
                int newColHdrCount = newRowCount * fColCount;
                Array.Resize(ref fColHdrs, newColHdrCount);
                Array.Resize(ref fHeaderSpanMap, newColHdrCount);
                fHeaderRowCount = newRowCount;
                InvalidateGridAndAdjustScrollBarsIfRedraw();
            }
        }

        /// <summary>
        /// Requires fColCount to be set already. Builds one visible row of height 19, with every
        /// span entry pointing at itself so that nothing is merged.
        /// </summary>
        internal void CreateHeaderData() {
            fHeaderRowCount = 1;
            int count = fColCount * fHeaderRowCount;
            fHeaderRows = new iGHdrRowData[fHeaderRowCount];
            fHeaderSpanMap = new int[count];
            fColHdrs = new iGColHdrData[count];
            for (int i = 0; i < fHeaderRowCount; i++) {
                fHeaderRows[i] = new iGHdrRowData(19, true);
            }
            for (int i = 0; i < count; i++) {
                fHeaderSpanMap[i] = i;
                fColHdrs[i] = new iGColHdrData(null, -1);
            }
        }

        internal int AddHeaderRows(int count) {
            return AddHeaderRows(count, new iGHdrRowPattern());
        }
        /// <summary>
        /// New rows are appended after the existing ones, so the flat indices already in the span
        /// map stay valid. Each new cell gets the default column's header and maps to itself. The
        /// return value is the index of the first added row: with 2 rows and count 3, it returns 2.
        /// </summary>
        internal int AddHeaderRows(int count, iGHdrRowPattern headerRowPattern) {
            if (headerRowPattern == null) throw new ArgumentNullException();
            fHeaderRowCount += count;
            int colCount = fColCount * fHeaderRowCount;
            // add header rows
            int i;
            iGHdrRowData[] rowsData = new iGHdrRowData[fHeaderRowCount];
            Array.Copy(fHeaderRows, 0, rowsData, 0, (fHeaderRowCount - count));
            for (i = fHeaderRowCount - count; i < fHeaderRowCount; i++) {
                rowsData[i] = headerRowPattern.fData;
            }
            fHeaderRows = rowsData;
            // add cell data and span map for the column headers
            iGColHdrData[] cells = new iGColHdrData[colCount];
            int[] spanMap = new int[colCount];
            Array.Copy(fColHdrs, 0, cells, 0, (colCount - count * fColCount));
            Array.Copy(fHeaderSpanMap, 0, spanMap, 0, (colCount - count * fColCount));
            for (i = colCount - count * fColCount; i < colCount; i++) {
                cells[i] = fDefaultCol.ColHdr;
                spanMap[i] = i;
            }
            fHeaderSpanMap = spanMap;
            fColHdrs = cells;
            InvalidateGridAndAdjustScrollBarsIfRedraw();
            return fHeaderRowCount - count;
        }

        internal void RemoveHeaderRowRange(int rowIndex, int count) {
            CheckHeaderRowIndex(rowIndex);
            if (count == 0) return;
            if (count < 0)
                throw new ArgumentOutOfRangeException();
            // Row 0 can never be removed; a rowIndex of 0 throws even though it passed the index
            // check.
            if (rowIndex < 1)
                throw new ArgumentOutOfRangeException();
            int newHeaderRowCount = fHeaderRowCount - count;
            // remove header rows
            iGHdrRowData[] rowsData = new iGHdrRowData[newHeaderRowCount];
            Array.Copy(fHeaderRows, rowsData, rowIndex);
            // Rows after the removed block move up by count positions.
            for (int i = 0; i < fHeaderRowCount - rowIndex - count; i++) {
                rowsData[rowIndex + i] = fHeaderRows[rowIndex + i + count];
            }
            fHeaderRows = rowsData;
            // remove columns of the removed rows
            int newColHdrCount = newHeaderRowCount * fColCount;
            iGColHdrData[] colHdrs = new iGColHdrData[newColHdrCount];
            Array.Copy(fColHdrs, colHdrs, (rowIndex * fColCount));
            for (int i = 0; i < fHeaderRowCount - rowIndex - count; i++) {
                for (int j = 0; j < fColCount; j++) {
                    colHdrs[(rowIndex + i) * fColCount + j] = fColHdrs[(rowIndex + i + count) * fColCount + j];
                }
            }
            fColHdrs = colHdrs;
            // remove span map
            int[] spanMap = new int[newColHdrCount];
            Array.Copy(fHeaderSpanMap, spanMap, rowIndex * fColCount);
            // Span values at or beyond the end of the removed block are shifted down by count ×
            // column count. Example: 4 columns, removing rows 1–2 makes value 13 become 5.
            int rowIndexNCcount = (rowIndex + count) * fColCount;
            for (int i = 0; i < fHeaderRowCount - rowIndex - count; i++) {
                for (int j = 0; j < fColCount; j++) {
                    int val = fHeaderSpanMap[(rowIndex + i + count) * fColCount + j];
                    if (val >= rowIndexNCcount)
                        val -= count * fColCount;
                    spanMap[(rowIndex + i) * fColCount + j] = val;
                }
            }
            fHeaderSpanMap = spanMap;
            fHeaderRowCount = newHeaderRowCount;
            // Auto-height runs first without adjusting scrollbars, because the following
            // invalidation adjusts them.
            AutoHeightHeaderOnEvent(iGAutoHeightEvents.OnRemoveRow, false);
            InvalidateGridAndAdjustScrollBarsIfRedraw();
        }

        /// <summary>
        /// Returns true only when the height actually changed, so callers can skip follow-up work.
        /// </summary>
        internal bool SetHeaderRowHeight(int rowIndex, int value, bool adjustScrollBarsIfRedraw) {
            CheckHeaderRowIndex(rowIndex);
            CheckRowHeight(value);
            if (fHeaderRows[rowIndex].Height == value)
                return false;
            fHeaderRows[rowIndex].Height = value;
            if (fAutoResizeCols)
                DoAutoResizeCols(0, 0, false, false, false);
            InvalidateGridAndAdjustScrollBarsIfRedraw(adjustScrollBarsIfRedraw);
            return true;
        }

        internal void SetHeaderRowVisible(int rowIndex, bool value) {
            CheckHeaderRowIndex(rowIndex);
            if (fHeaderRows[rowIndex].Visible == value)
                return;
            fHeaderRows[rowIndex].Visible = value;
            if (fAutoResizeCols)
                DoAutoResizeCols(0, 0, false, false, false);
            InvalidateGridAndAdjustScrollBarsIfRedraw();
        }

        internal void SetHeaderRow(int rowIndex, iGHdrRowData value) {
            CheckHeaderRowIndex(rowIndex);
            CheckRowHeight(value.Height);
            iGHdrRowData oldVal = fHeaderRows[rowIndex];
            fHeaderRows[rowIndex] = value;
            // Scrollbars are adjusted only when the height or visibility changed, since only those
            // affect layout.
            InvalidateGridAndAdjustScrollBarsIfRedraw(oldVal.Height != value.Height || oldVal.Visible != value.Visible);
        }

        /// <summary>
        /// Writes without index checks, validation or repaint; callers must ensure rowIndex is in
        /// range.
        /// </summary>
        internal void SetHeaderRowDirect(int rowIndex, iGHdrRowData value) {
            fHeaderRows[rowIndex] = value;
        }

        internal iGHdrRowData GetHeaderRow(int rowIndex) {
            CheckHeaderRowIndex(rowIndex);
            return fHeaderRows[rowIndex];
        }

        internal void SetColHdrValueAndInvalidateGrid(int rowIndex, int colIndex, Object value) {
            CheckColHdrIndexes(rowIndex, colIndex);
            // Cells are addressed row-major: row × column count + column.
            int i = rowIndex * fColCount + colIndex;
            fColHdrs[i].Value = value;
            // Value and image changes refresh the group box column header sizes; auxiliary value
            // and style changes do not.
            UpdateGroupBoxColHdrSizes();
            if (fRedraw) Invalidate();
        }

        internal void SetColHdrAuxValueAndInvalidateGrid(int rowIndex, int colIndex, Object value) {
            CheckColHdrIndexes(rowIndex, colIndex);
            int i = rowIndex * fColCount + colIndex;
            fColHdrs[i].AuxValue = value;
            if (fRedraw) Invalidate();
        }

        internal void SetColHdrStyle(int rowIndex, int colIndex, iGColHdrStyle value) {
            CheckColHdrIndexes(rowIndex, colIndex);
            int i = rowIndex * fColCount + colIndex;
            // Stores the style without repainting.
            fColHdrs[i].Style = value;
        }

        internal void SetColHdrImageIndexAndInvalidateGrid(int rowIndex, int colIndex, int imageIndex) {
            CheckColHdrIndexes(rowIndex, colIndex);
            int i = rowIndex * fColCount + colIndex;
            fColHdrs[i].ImageIndex = imageIndex;
            UpdateGroupBoxColHdrSizes();
            if (fRedraw) Invalidate();
        }

        internal void SetColHdrDataAndInvalidateGrid(int rowIndex, int colIndex, iGColHdrData colHdrData) {
            CheckColHdrIndexes(rowIndex, colIndex);
            fColHdrs[rowIndex * fColCount + colIndex] = colHdrData;
            // After the cell data is replaced, its SpanCols and SpanRows are re-applied so that
            // the span map matches the new data.
            Span__PropertySpanColsSet(iGGridSection.Header, rowIndex, colIndex, colHdrData.SpanCols);
            Span__PropertySpanRowsSet(iGGridSection.Header, rowIndex, colIndex, colHdrData.SpanRows);
            UpdateGroupBoxColHdrSizes();
            if (fRedraw) Invalidate();
        }

        internal iGColHdrData GetColHdrData(int rowIndex, int colIndex) {
            CheckColHdrIndexes(rowIndex, colIndex);
            return GetColHdrDataInternal(rowIndex, colIndex);
        }

        /// <summary>
        /// Performs no bounds checks; GetColHdrData validates and then calls this.
        /// </summary>
        internal iGColHdrData GetColHdrDataInternal(int rowIndex, int colIndex) {
            return fColHdrs[rowIndex * fColCount + colIndex];
        }

        /// <summary>
        /// Called after fColCount already includes the count new columns. In each header row, the
        /// inserted columns get fresh self-mapped entries, taking cells[j - colBefore] when given
        /// (the same cells for every row) and empty cells otherwise. The old cells are copied in
        /// order. If there is no span map yet, every cell is treated as new.
        /// </summary>
        private void HeaderOnColAdded(iGColHdrData[] cells, int colBefore, int count) {
            iGColHdrData emptyCell = new iGColHdrData(null, -1);
            int newCellrowCount = fColCount * fHeaderRowCount;
            int[] spanMap = new int[newCellrowCount];
            iGColHdrData[] colHdrs = new iGColHdrData[newCellrowCount];
            int oldColCount = fColCount - count;
            int cn = 0;
            int oi = 0;
            int diff = oldColCount - colBefore;
            for (int i = 0; i < fHeaderRowCount; i++) {
                for (int j = 0; j < fColCount; j++) {
                    if (fHeaderSpanMap == null || (j >= colBefore && j < colBefore + count)) {
                        spanMap[cn] = cn;
                        if (cells != null)
                            colHdrs[cn] = cells[j - colBefore];
                        else
                            colHdrs[cn] = emptyCell;
                    }
                    else {
                        int g = fHeaderSpanMap[oi];
                        // Re-bases an old flat index to the wider layout. (g + diff) / oldColCount
                        // equals the anchor's row, plus 1 when its column is at or after
                        // colBefore. Example: 4 old columns, insert 1 before column 2, g = 7 (row
                        // 1, column 3) gives 7 + 2 = 9, which is row 1, column 4 of 5.
                        g += (g + diff) / oldColCount * count;
                        spanMap[cn] = g;
                        colHdrs[cn] = fColHdrs[oi];
                        oi++;
                    }
                    cn++;
                }
            }
            fHeaderSpanMap = spanMap;
            fColHdrs = colHdrs;
        }

        /// <summary>
        /// Called after fColCount has already dropped by count. j walks the old flat index of each
        /// surviving cell and skips the removed block when k reaches colIndex. o walks the new
        /// index.
        /// </summary>
        private void HeaderOnColRemoved(int colIndex, int count) {
            int newRowHeaderColCount = fColCount * fHeaderRowCount;
            int[] spanMap = new int[newRowHeaderColCount];
            iGColHdrData[] colHdrs = new iGColHdrData[newRowHeaderColCount];
            int j2 = colIndex + count;
            int oldColCount = fColCount + count;
            int o = 0;
            int j = 0;
            if (fColCount > 0) {
                for (int i = 0; i < fHeaderRowCount; i++) {
                    for (int k = 0; ; k++) {
                        if (k == colIndex)
                            j += count;
                        if (k >= fColCount)
                            break;
                        int g = fHeaderSpanMap[j];
                        int h = g % oldColCount;
                        // The anchor lies in a removed column. The first surviving column after
                        // the block takes over the anchor's data and becomes the new anchor
                        // column, so the merge survives.
                        if (h >= colIndex && h < j2) {
                            if (k == colIndex) {
                                colHdrs[o] = fColHdrs[g];
                            }
                            g -= (h - colIndex);
                        }
                        else {
                            colHdrs[o] = fColHdrs[j];
                            // Anchors after the removed block move left by count. The next step
                            // subtracts count per row to convert the old row offset to the
                            // narrower width. Example: 5 columns, removing columns 1–2, old g = 6
                            // (row 1, column 1) seen at new column 1 becomes 4, which is row 1,
                            // column 1 of 3.
                            if (h >= j2)
                                g -= count;
                        }
                        g -= (g / oldColCount) * count;
                        spanMap[o] = g;
                        o++;
                        j++;
                    }
                }
            }
            fHeaderSpanMap = spanMap;
            fColHdrs = colHdrs;
        }

        private bool ColRangeContainsNonMoveableCols(int colOrder, int colCount) {
            for (int i = colOrder + colCount - 1; i >= colOrder; i--)
                if (!fColDatas[fColIdxFromOrd[i]].AllowMoving) return true;
            return false;
        }

        private bool ColRangeContainsNonGroupableCols(int colOrder, int colCount) {
            for (int i = colOrder + colCount - 1; i >= colOrder; i--)
                if (!fColDatas[fColIdxFromOrd[i]].AllowGrouping) return true;
            return false;
        }

        internal bool ColContainsRowText(int colIndex) {
            // The near bound applies unless fRowTextStartColNear is 1, and the far bound unless
            // fRowTextEndColFar is 0. Example: 5 columns, near 2, far 1 means orders 2 and 3
            // contain row text.
            bool containsRowText = false;
            if (IsRowTextDisplayed()) {
                int colOrder = GetColOrder(colIndex);
                bool nearEnabled = (fRowTextStartColNear == 1);
                bool farEnabled = (fRowTextEndColFar == 0);
                if (nearEnabled && farEnabled)
                    containsRowText = true;
                else if (nearEnabled)
                    containsRowText = (colOrder < fColCount - fRowTextEndColFar);
                else if (farEnabled)
                    containsRowText = (fRowTextStartColNear <= colOrder);
                else
                    containsRowText = (fRowTextStartColNear <= colOrder && colOrder < fColCount - fRowTextEndColFar);
            }
            return containsRowText;
        }

        /// <summary>
        /// Decides whether columns at orders srcOrder to srcOrder + srcCount - 1 may be dragged.
        /// The move fails if the range includes the row text column or a non-moveable column, or if
        /// it would split body, footer or header merges. rowsMap marks header rows where the range
        /// is not merged with a neighbour. dstStartOrder and dstEndOrder bound where the range may
        /// go.
        /// </summary>
        internal bool CanMoveCols(int srcOrder, int srcCount, out int dstStartOrder, out int dstEndOrder, out bool[] rowsMap, out string reasonCantMove) {
            CheckColIndexAndCount(srcOrder, srcCount, "srcOrder");
            dstStartOrder = -1;
            dstEndOrder = -1;
            rowsMap = null;
            reasonCantMove = null;
            if (IsExtraCol(srcOrder)) {  // can't move row text col
                reasonCantMove = "Cannot move row text column";
                return false;
            }
            if (ColRangeContainsNonMoveableCols(srcOrder, srcCount)) {
                reasonCantMove = "Cannot move non-moveable columns";
                return false;
            }
            int srcColIdx = fColIdxFromOrd[srcOrder];
            int? leftColIdx = null;
            if (srcOrder > 0) leftColIdx = fColIdxFromOrd[srcOrder - 1];
            int lastSrcColIdx = fColIdxFromOrd[srcOrder + srcCount - 1];
            int? rightColIdx = null;
            if (srcOrder + srcCount < fColCount)
                rightColIdx = fColIdxFromOrd[srcOrder + srcCount];
            // check merged cells (for cells which are spanned to other columns)
            if (fMergedCellCountHorz > 0) {
                if (srcColIdx > 0) {
                    for (int i = 0; i < fRowCount; i++) {
                        if (GetCellDataInternal(i, srcColIdx).SpanCols < 0) {
                            // break
                            reasonCantMove = "Cannot break merged cells";
                            return false;
                        }
                    }
                }
                if (rightColIdx != null) {
                    for (int i = 0; i < fRowCount; i++) {
                        if (GetCellDataInternal(i, (int)rightColIdx).SpanCols < 0) {
                            // break
                            reasonCantMove = "Cannot break merged cells";
                            return false;
                        }
                    }
                }
            }
            int offset = 0;
            for (int i = 0; i < fFooterRowCount; i++) {
                // A footer row where the first source column shares an anchor with its left
                // neighbour, or the last with its right neighbour, would be split.
                if (leftColIdx != null && fFooterSpanMap[offset + (int)leftColIdx] == fFooterSpanMap[offset + srcColIdx]) {
                    // split
                    reasonCantMove = "Cannot break merged cells";
                    return false;
                }
                if (rightColIdx != null && fFooterSpanMap[offset + lastSrcColIdx] == fFooterSpanMap[offset + (int)rightColIdx]) {
                    // split
                    reasonCantMove = "Cannot break merged cells";
                    return false;
                }
                offset += fColCount;
            }
            int offset2 = 0;
            int maxLeftCount = Int32.MaxValue;
            int maxRightCount = Int32.MaxValue;
            dstStartOrder = 0;
            dstEndOrder = fColCount - 1;
            rowsMap = new bool[fHeaderRowCount];
            for (int i = 0; i < fHeaderRowCount; i++, offset2 += fColCount) {
                if (leftColIdx != null) {
                    int g = fHeaderSpanMap[offset2 + srcColIdx];   // current interval
                    // When the source is merged with its left neighbour in this header row, the
                    // whole range must lie inside that merge. The range may then move only within
                    // it. The loops measure how far the merge extends right and left of srcOrder,
                    // keeping the smallest extent over all such rows.
                    if (g == fHeaderSpanMap[offset2 + (int)leftColIdx]) {
                        if (fHeaderSpanMap[offset2 + lastSrcColIdx] != g) {
                            // split
                            rowsMap = null;
                            reasonCantMove = "Cannot break merged cells";
                            return false;
                        }
                        if (rightColIdx != null) {
                            int j = 1;
                            int c = srcOrder + j;
                            while (j <= maxRightCount) {
                                if (fHeaderSpanMap[offset2 + fColIdxFromOrd[c]] != g) break;
                                j++;
                                c++;
                                if (c >= fColCount) break;
                            }
                            maxRightCount = j - 1;
                        }
                        else
                            maxRightCount = 0;
                        int l = 1;
                        int ci = srcOrder - l;
                        while (l <= maxLeftCount) {
                            if (fHeaderSpanMap[offset2 + fColIdxFromOrd[ci]] != g) break;
                            l++;
                            ci--;
                            if (ci < 0) break;
                        }
                        maxLeftCount = l - 1;
                        continue;
                    }
                }
                if (rightColIdx != null) {
                    int f = fHeaderSpanMap[offset2 + lastSrcColIdx];
                    // When merged only with the right neighbour, the range cannot move left
                    // (maxLeftCount 0) and may move right only as far as the merge reaches.
                    if (f == fHeaderSpanMap[offset2 + (int)rightColIdx]) {
                        if (fHeaderSpanMap[offset2 + srcColIdx] != f) {
                            // split
                            rowsMap = null;
                            reasonCantMove = "Cannot break merged cells";
                            return false;
                        }
                        maxLeftCount = 0;
                        int i2 = 1;
                        int b = srcOrder + i2;
                        while (i2 <= maxRightCount) {
                            if (fHeaderSpanMap[offset2 + fColIdxFromOrd[b]] != f) break;
                            i2++;
                            b++;
                            if (b >= fColCount) break;
                        }
                        maxRightCount = i2 - 1;
                        continue;
                    }
                }
                // This row has no merge across the range edges, so later boundary checks must
                // examine it.
                rowsMap[i] = true;
            }
            // When any row restricted the move, the bounds become the merge's first order and the
            // last start order at which the range still fits. Example: merge at orders 1–3, source
            // order 2, count 1 gives 1 to 3.
            if (maxLeftCount != Int32.MaxValue) {
                dstStartOrder = srcOrder - maxLeftCount;
                dstEndOrder = srcOrder + maxRightCount + 1 - srcCount;
            }
            // Order 0 is never offered as a destination, and fewer than two candidate orders fail.
            if (dstStartOrder < 1)
                dstStartOrder = 1;
            if (dstStartOrder >= dstEndOrder) {
                reasonCantMove = "Invalid source or destination order";
                return false;
            }
            return true;
        }

        internal bool CanPlaceColsTo(int srcOrder, int dstOrder, int count, bool[] rowsMap, out string reasonCantPlace) {
            CheckColIndexAndCount(srcOrder, count, "srcOrder");
            CheckColIndexAndCount(dstOrder, count, "dstOrder");
            reasonCantPlace = null;
            // The columns that shift aside to make room must also be moveable.
            if (srcOrder <= dstOrder) {
                if (ColRangeContainsNonMoveableCols(srcOrder + count, dstOrder - srcOrder)) {
                    reasonCantPlace = "Cannot move non-moveable columns";
                    return false;
                }
            }
            else if (ColRangeContainsNonMoveableCols(dstOrder, srcOrder - dstOrder)) {
                reasonCantPlace = "Cannot move non-moveable columns";
                return false;
            }
            // check frozen columns
            if (fFrozenColCount > 1) {
                int freezingOrder = -1;
                if (srcOrder >= fFrozenColCount) {
                    if (dstOrder < fFrozenColCount) {
                        int j = dstOrder + count;
                        if (j < fFrozenColCount)
                            freezingOrder = j;
                        else if (j > fFrozenColCount)
                            freezingOrder = srcOrder + fFrozenColCount - dstOrder;
                    }
                }
                else {
                    if (dstOrder + count > fFrozenColCount) {
                        if (dstOrder >= fFrozenColCount)
                            freezingOrder = fFrozenColCount + count;
                        else
                            freezingOrder = srcOrder + fFrozenColCount - dstOrder;
                    }
                }
                if (freezingOrder > 0) {
                    if (!CanSeparateCols(fColIdxFromOrd[freezingOrder - 1], fColIdxFromOrd[freezingOrder], null)) {
                        reasonCantPlace = "Cannot break merged cells";
                        return false;
                    }
                }
            }
            // check other columns
            if (dstOrder != 0 && dstOrder + count != fColCount) {
                int i, j;
                if (dstOrder <= srcOrder) {
                    i = fColIdxFromOrd[dstOrder - 1];
                    j = fColIdxFromOrd[dstOrder];
                }
                else {
                    i = fColIdxFromOrd[dstOrder + count - 1];
                    j = fColIdxFromOrd[dstOrder + count];
                }
                if (!CanSeparateCols(i, j, rowsMap)) {
                    reasonCantPlace = "Cannot break merged cells";
                    return false;
                }
            }
            // check row texts
            if (IsRowTextDisplayed() && fMergedCellCountAll > 0) {
                // The move is simulated on a copy of the order array, so the real order stays
                // unchanged if the check fails.
                int[] colIdxFromOrd2 = new int[fColIdxFromOrd.Length];
                Array.Copy(fColIdxFromOrd, colIdxFromOrd2, fColIdxFromOrd.Length);
                MoveColsInColIdxFromOrdArray(colIdxFromOrd2, srcOrder, dstOrder, count);
                if (WillMergedCellsIntersectRowTexts(fRowTextStartColNear, fRowTextEndColFar, colIdxFromOrd2, Int32.MaxValue, 0)) {
                    reasonCantPlace = "Row text cells and merged cells cannot overlap";
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false if the two columns share an anchor in any tested header row or in any
        /// footer row, or if the second column has a negative SpanCols in any body row. A null
        /// rowsMap tests every header row.
        /// </summary>
        private bool CanSeparateCols(int colIndex1, int colIndex2, bool[] rowsMap) {
            // check header
            for (int i = 0; i < fHeaderRowCount; i++) {
                if (rowsMap == null || rowsMap[i]) { // don't test if the rows won't be affected
                    int rowOffset = i * fColCount;
                    if (fHeaderSpanMap[rowOffset + colIndex1] == fHeaderSpanMap[rowOffset + colIndex2])
                        return false;
                }
            }
            // check footer
            for (int i = 0; i < fFooterRowCount; i++) {
                int rowOffset = i * fColCount;
                if (fFooterSpanMap[rowOffset + colIndex1] == fFooterSpanMap[rowOffset + colIndex2])
                    return false;
            }
            // check merged cells
            if (fMergedCellCountHorz > 0)
                for (int i = 0; i < fRowCount; i++)
                    if (GetCellDataInternal(i, colIndex2).SpanCols < 0)
                        return false;
            return true;
        }

        internal void SetHeaderImageList(ImageList value) {
            if (object.ReferenceEquals(value, fHeaderImageList)) return;
            // Unsubscribes from the old list so it no longer triggers header auto-height for this
            // grid.
            if (fHeaderImageList != null)
                fHeaderImageList.RecreateHandle -= new EventHandler(HeaderImageList_RecreateHandle);
            fHeaderImageList = value;
            if (value != null) {
                // If the new list's handle already exists, header heights are recalculated now.
                // Otherwise the RecreateHandle subscription triggers it later.
                if (value.HandleCreated)
                    AutoHeightHeaderOnEvent(iGAutoHeightEvents.OnContentsChange, true);
                value.RecreateHandle += new EventHandler(HeaderImageList_RecreateHandle);
            }
            if (fRedraw) Invalidate();
        }

        private void HeaderImageList_RecreateHandle(object sender, EventArgs e) {
            AutoHeightHeaderOnEvent(iGAutoHeightEvents.OnContentsChange, true);
            if (fRedraw) Invalidate();
        }

        /// <summary>
        /// Header auto-height needs a window handle to measure text and images, so it is re-run
        /// once the handle is created.
        /// </summary>
        private void HeaderOnHandleCreated() {
            AutoHeightHeaderOnEvent(iGAutoHeightEvents.OnContentsChange, true);
        }
        #endregion Internal Methods
        #region Private/Protected Methods
        #endregion Private/Protected Methods
        #region Event Handlers *******************************************************************
        #endregion Event Handlers
        #region Public Events ********************************************************************

        /// <summary>
        /// Occurs when the foreground of a custom draw column header is redrawn.
        /// </summary>
        [Category("Column Header Appearance"),
        Description("Occurs when the foreground of a custom draw column header is redrawn.")]
        public event iGCustomDrawColHdrEventHandler CustomDrawColHdrForeground;
        #endregion Public Events
    }
}
