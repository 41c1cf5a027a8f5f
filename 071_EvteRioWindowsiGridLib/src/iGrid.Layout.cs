/*
 * Computes the pixel geometry of the grid's footer cells, grid lines and cell areas, and also
 * holds navigation dispatch, summary refresh, tooltip and dynamic-content event helpers, and
 * several public properties. Footer hit-testing works upward from the control's bottom edge
 * through the visible footer rows, then resolves the column from x, then widens the result to any
 * merged span. Area rectangles are first built in left-to-right coordinates and then mirrored with
 * Width - X - rectWidth when RightToLeft is Yes. Each Do* helper builds event arguments with
 * colIndex - 1, raises the event, and copies the handler's edits back through ref parameters, so
 * callers see what the handler changed.
 */
#region Using directives

using System;

using System.ComponentModel;

using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;


using System.Windows.Forms;

using Microsoft.Win32;

using System.ComponentModel.Design.Serialization;

#endregion Using directives

namespace EvteRio.Windows.iGridLib
{
    /// <summary>
    /// Represents the iGrid grid control. Allows you to display and edit tabular data.
    /// </summary>
    public partial class iGrid : Control, ISupportInitialize, ICustomTypeDescriptor
    {

        #region Internal/Private Methods

        /// <summary>
        /// Builds the footer cell rectangle piece by piece: x from the column's display order, a
        /// width that is zero for a hidden column, extra group-level width for a first-column cell,
        /// y and height from the footer row (height zero when hidden). It then lets the span logic
        /// replace everything with the merged cell's bounds.
        /// </summary>
        internal Rectangle GetFooterCellBounds(int rowIndex, int colOrder)
        {
            // Validates both indexes before they are used to index fColIdxFromOrd and fFooterRows
            // below.
            CheckFooterCellIndexes(rowIndex, colOrder);

            bool rightToLeft = (RightToLeft == RightToLeft.Yes);

            // Get x.
            bool isLastVisibleCol;
            // isLastVisibleCol is captured here because the right-to-left shift of x further down
            // depends on it.
            int x = ColToX(colOrder, rightToLeft, true, out isLastVisibleCol);

            // fColIdxFromOrd maps a display position to the column's storage index, and fColDatas
            // is indexed by that storage index, so the two lookups must stay in this order.
            int colIndex = fColIdxFromOrd[colOrder];
            iGColData columnDatas = fColDatas[colIndex];

            int width;
            // Width comes from the column data only when IsColVisible accepts it; a hidden column
            // yields a zero-width rectangle at the same x.
            if (IsColVisible(columnDatas.Visible, columnDatas.ShowWhenGrouped, colIndex))
                width = columnDatas.Width;
            else
                width = 0;

            // Add group levels extra width if needed for x & width.
            if (Span__IsCellInFirstVisibleCol(iGGridSection.Footer, rowIndex, colOrder)) // Footer row will never have a group level extra width, therefore, this covers all needs.
            {
                // In the first visible column the cell also covers the group-level indentation, so
                // that width is added to the cell's own width.
                int groupLevelsExtraWidth = GetGroupLevelsExtraWidth();
                width += groupLevelsExtraWidth;
                // In right-to-left layout the cell grows leftward, so x moves left by the added
                // width to keep the right edge fixed. When the column is the last visible one, x
                // is left as it is.
                if (rightToLeft && (! isLastVisibleCol))
                    x -= groupLevelsExtraWidth;
            }

            // Get y.
            int y = FooterRowToY(rowIndex);

            // Get height.
            iGFooterRowData footerRowData = fFooterRows[rowIndex];
            // A hidden footer row gives height 0 but still returns a valid y.
            int height;
            if (footerRowData.Visible)
                height = footerRowData.Height;
            else
                height = 0;

            int rowCount;
            int colCount;
            // rowIndex, colOrder, x, y, width and height are passed by ref and can be replaced
            // with those of the merged cell that contains this one. The row and column span counts
            // are not used by this method.
            Span__GetMergedCellBounds(iGGridSection.Footer, ref rowIndex, out rowCount, ref colOrder, out colCount, ref x, ref y, ref width, ref height, rightToLeft);

            return new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// Footer rows are stacked against the bottom edge, so the search starts there and walks
        /// upward. Example: Height 300, border 2 and a visible 17-pixel horizontal scroll bar give
        /// footerY 281; with two visible rows of 20 and 25 pixels, y 260 hits row 1 at rowY 256,
        /// while y 240 reaches row 0 at rowY 236.
        /// </summary>
        internal bool GetFooterRowFromY(int y, out int rowIndex, out int rowY, out int rowHeight)
        {
            // The starting point is the inner bottom edge: control height minus the effective
            // border.
            int footerY = this.Height - GetEffectiveBorderWidth();

            // A visible horizontal scroll bar sits below the footer, so its height is taken off
            // the starting edge.
            if (fHScrollBar.Visible)
                footerY -= fHScrollBar.Height;

            // A point on or below the bottom edge of the footer cannot be in any footer row, so it
            // fails without looping.
            if (y < footerY)
            {
                // Rows are scanned from last to first because their tops are found by subtracting
                // heights from the bottom edge.
                for (int i = fFooterRowCount - 1; i >= 0; i--)
                {
                    iGFooterRowData footerRow = fFooterRows[i];
                    // Hidden rows take no space, so they are skipped without moving footerY.
                    if (footerRow.Visible)
                    {
                        footerY -= footerRow.Height;
                        // footerY is now the top of row i. The first row whose top is at or above
                        // y is the hit, because every row below it was already ruled out.
                        if (footerY <= y)
                        {
                            rowIndex = i;
                            rowHeight = footerRow.Height;
                            rowY = footerY;
                            return true;
                        }
                    }
                }
            }

            // Reached when y lies above all visible footer rows or there are none; all outputs are
            // zeroed so the out contract holds.
            rowIndex = rowY = rowHeight = 0;
            return false;
        }

        /// <summary>
        /// Finds the unmerged footer cell under a point. The row comes from y first, and the column
        /// lookup runs only if a row was found; its result is the method's result.
        /// </summary>
        private bool GetFooterCellFromPointNoMerge(int ptX, int ptY, out int rowIndex, out int colOrder, out int x, out int y, out int width, out int height, int lastOffset, bool rightToLeft, out bool isLastVisibleCol)
        {
            isLastVisibleCol = false;

            // On a row miss, the column outputs are zeroed here because GetColFromXInternal is
            // never reached.
            if (!GetFooterRowFromY(ptY, out rowIndex, out y, out height))
            {
                colOrder = width = x = 0;
                return false;
            }

            // The row outputs are already set at this point, so only the column position and width
            // remain to be filled in by x.
            return GetColFromXInternal(ptX, 0, true, out colOrder, out x, out width, lastOffset, rightToLeft, out isLastVisibleCol);
        }

        /// <summary>
        /// Wraps the no-merge lookup with offset 0 and the control's current RightToLeft. On
        /// success it widens the hit to the full merged cell and reports its span counts and
        /// bounds.
        /// </summary>
        private bool GetFooterCellFromPointInternal(int ptX, int ptY, out int rowIndex, out int rowCount, out int colOrder, out int colCount, out Rectangle bounds)
        {
            int x;
            int y;
            int width;
            int height;
            bool rightToLeft = (RightToLeft == RightToLeft.Yes);
            bool isLastVisibleCol;

            // On failure the span counts are zeroed and bounds becomes Rectangle.Empty, so callers
            // can test either the return value or the rectangle.
            if (!GetFooterCellFromPointNoMerge(ptX, ptY, out rowIndex, out colOrder, out x, out y, out width, out height, 0, rightToLeft, out isLastVisibleCol))
            {
                rowCount = colCount = 0;
                bounds = Rectangle.Empty;
                return false;
            }

            // Get information about merged cell.
            Span__GetMergedCellBounds(iGGridSection.Footer, ref rowIndex, out rowCount, ref colOrder, out colCount, ref x, ref y, ref width, ref height, rightToLeft);
            // The rectangle is assembled only after the merge step has possibly replaced x, y,
            // width and height.
            bounds = new Rectangle(x, y, width, height);
            return true;
        }

        /// <summary>
        /// Turns the hit's display order into a column index using GetColIndexOfFooterCell with the
        /// possibly merged rowIndex.
        /// </summary>
        internal bool GetFooterCellFromPoint(int ptX, int ptY, out int rowIndex, out int rowCount, out int colIndex, out int colCount, out Rectangle bounds)
        {
            int colOrder;
            bool ret = GetFooterCellFromPointInternal(ptX, ptY, out rowIndex, out rowCount, out colOrder, out colCount, out bounds);

            // On a miss, colIndex receives colOrder unmapped. In the row-miss path that value is
            // 0.
            if (ret)
                colIndex = GetColIndexOfFooterCell(false, false, rowIndex, colOrder);
            else
                colIndex = colOrder;

            return ret;
        }

        /// <summary>
        /// Turns a pen style into drawing parameters. A Pen is created only for a visible line, so
        /// for an invisible one Pen stays unset and Width, PenOffset and PenExtra keep their
        /// defaults.
        /// </summary>
        internal GridLineParams GetGridLineStyleParams(iGPenStyle gridLineStyle, iGOrientation? orientationToCheck = null)
        {
            GridLineParams gridLineParams = new GridLineParams();
            gridLineParams.Visible = IsGridLineVisible(gridLineStyle, orientationToCheck);
            if (gridLineParams.Visible)
            {
                gridLineParams.Width = gridLineStyle.Width;
                gridLineParams.Pen = new Pen(gridLineStyle.Color, gridLineStyle.Width);
                gridLineParams.Pen.DashStyle = gridLineStyle.DashStyle;
                // Integer half of the width, rounded up: width 1 gives 1, 2 gives 1, 3 gives 2, 4
                // gives 2.
                gridLineParams.PenOffset = (gridLineStyle.Width + 1) / 2;
                // Only a solid one-pixel pen gets PenExtra -1; every other width or dash style
                // leaves it at its default.
                if ((gridLineStyle.Width == 1) && (gridLineStyle.DashStyle == DashStyle.Solid))
                    gridLineParams.PenExtra = -1;
            }
            return gridLineParams;
        }

        /// <summary>
        /// A style with zero or negative width is never visible. Otherwise, a Vertical or
        /// Horizontal orientation is checked against the matching fGridLinesMode flag, and a null
        /// orientation, or any other value, counts as visible.
        /// </summary>
        internal bool IsGridLineVisible(iGPenStyle gridLineStyle, iGOrientation? orientationToCheck)
        {
            if (gridLineStyle.Width <= 0)
                return false;

            if (orientationToCheck.HasValue)
            {
                switch (orientationToCheck.Value)
                {
                    case iGOrientation.Vertical:
                        return ((fGridLinesMode & iGGridLinesMode.Vertical) != 0);
                    case iGOrientation.Horizontal:
                        return ((fGridLinesMode & iGGridLinesMode.Horizontal) != 0);
                }
            }

            return true;
        }

        /// <summary>
        /// Calculates the grid horizontal line width below the specified row.
        /// </summary>
        /// <param name="rowIndex">The specified row index.</param>
        /// <param name="isGroupRow">Specifies whether there is a group of cells (not a row text) below the specified row.</param>
        /// <param name="aboveRowText">Specifies whether to check above a row text.</param>
        /// <param name="lastVisibleFrozenRowIndex">The index of the last visible frozen row. Pass this parameter if needed to optimize performance.</param>
        /// <param name="isNextVisibleRowGroup">Specifies whether the next visible row is a group row. Pass this parameter if needed to optimize performance.</param>
        /// <returns>The grid horizontal line width below the specified row (at the specified row position).</returns>
        private int GetCellHGridLineWidth(int rowIndex, bool isGroupRow, bool aboveRowText, int? lastVisibleFrozenRowIndex, bool? isNextVisibleRowGroup = null)
        {
            // Missing optional inputs are computed here; loops that paint many rows can pass them
            // in to avoid recomputing them for each row.
            if (!lastVisibleFrozenRowIndex.HasValue)
                lastVisibleFrozenRowIndex = GetLastVisibleFrozenRowIndex();

            if (!isNextVisibleRowGroup.HasValue)
                isNextVisibleRowGroup = IsNextVisibleRowGroup(rowIndex);

            // The frozen-rows separator has the highest priority. Even when the next row is a
            // group row, the last frozen row returns the separator width, unless the line is above
            // a row text.
            if (!aboveRowText && (rowIndex == lastVisibleFrozenRowIndex))
                return fFrozenRowsSeparatingLineStyle.Width;

            // Group lines apply when either this row is a group row or the next visible one is, so
            // the line between a normal row and a group row also uses the group style.
            if (isGroupRow || isNextVisibleRowGroup.Value)
                return fGroupRowsGridLinesStyle.Width;

            // The last visible row's own style is checked only after the frozen and group cases,
            // and it is skipped above a row text.
            if (!aboveRowText && (rowIndex == fLastVisibleRowIndex))
                return fHLastRowGridLineStyle.Width;

            return fHGridLinesStyle.Width;
        }

        /// <summary>
        /// Calculates the grid vertical line width to the right of the specified column.
        /// </summary>
        /// <param name="colOrder">The specified column order.</param>
        /// <param name="isGroupRow">Specifies whether there is a group of cells (not a row text) at the specified row.</param>
        /// <param name="isRowText">Specifies whether to check to the right of a row text.</param>
        /// <returns>The grid vertical line width to the right of the specified column (at the specified col position).</returns>
        private int GetColVGridLineWidth(int colOrder, bool isGroupRow, bool isRowText)
        {
            // Convenience overload that looks up the last frozen column and the row-text end
            // column on every call. The five-argument overload lets callers compute these once.
            return GetColVGridLineWidth(colOrder, isGroupRow, isRowText, GetLastVisibleFrozenColOrder(), GetRowTextEndVisibleColOrder());
        }

        private int GetColVGridLineWidth(int colOrder, bool isGroupRow, bool isRowText, int lastVisibleFrozenColOrder, int rowTextEndVisibleColOrder)
        {
            // The column actually checked can differ from colOrder for group rows and row text, so
            // it is resolved before any comparison.
            int colOrderCheck = GetColVGridLineColOrder(colOrder, isGroupRow, isRowText, rowTextEndVisibleColOrder);

            // Priority order: the last visible column's style, then the frozen-columns separator,
            // then the regular vertical style. A column that is both last visible and last frozen
            // gets the last-column width.
            if (colOrderCheck == fLastVisibleColOrder)
                return fVLastColGridLineStyle.Width;
            else if (colOrderCheck == lastVisibleFrozenColOrder)
                return fFrozenColsSeparatingLineStyle.Width;
            else
                return fVGridLinesStyle.Width;
        }

        /// <summary>
        /// For a group row, only column 0 is redirected to fGroupTitleLastVisibleColOrder, and
        /// other orders pass through. For row text, every order maps to the row text's end column.
        /// isGroupRow wins when both flags are set.
        /// </summary>
        private int GetColVGridLineColOrder(int colOrder, bool isGroupRow, bool isRowText, int rowTextEndVisibleColOrder)
        {
            if (isGroupRow)
            {
                if (colOrder == 0)
                    colOrder = fGroupTitleLastVisibleColOrder;
            }
            else if (isRowText)
                colOrder = rowTextEndVisibleColOrder;
            return colOrder;
        }

        /// <summary>
        /// Same priority as GetColVGridLineWidth, but taken from flags the caller already knows. It
        /// returns the width of the chosen style together with the matching draw flag as its
        /// visibility.
        /// </summary>
        private void GetColVGridLineWidthAndVisible(bool lastVisibleCol, bool lastVisibleFrozenCol, bool drawVerticalLastCol, bool drawVerticalFrozenSeparating, bool drawVerticalLines, out int width, out bool visible)
        {
            if (lastVisibleCol)
            {
                visible = drawVerticalLastCol;
                width = fVLastColGridLineStyle.Width;
            }
            else if (lastVisibleFrozenCol)
            {
                visible = drawVerticalFrozenSeparating;
                width = fFrozenColsSeparatingLineStyle.Width;
            }
            else
            {
                visible = drawVerticalLines;
                width = fVGridLinesStyle.Width;
            }
        }

        /// <summary>
        /// Header lines have zero width when the header draws its own border. When the caller does
        /// not pass headerHasBorder, it is taken from GetHeaderDrawParams and every other output of
        /// that call is discarded.
        /// </summary>
        private int GetHeaderHGridLineWidth(int rowIndex, bool? headerHasBorder)
        {
            if (!headerHasBorder.HasValue)
            {
                IiGControlPaint dummy1;
                IiGControlPaint dummy1b;
                iGIndent dummy2;
                bool hasBorder, dummy4;
                GetHeaderDrawParams(true, out dummy1, out dummy1b, out dummy2, out hasBorder, out dummy4);
                headerHasBorder = hasBorder;
            }

            if (headerHasBorder.Value)
                return 0;

            // Only header row 0 can use the header separating line, and only when that style is
            // visible; all other rows use the header horizontal grid line style.
            if ((rowIndex == 0) && IsGridLineVisible(fHeaderSeparatingLine, null))
                return fHeaderSeparatingLine.Width;
            else
                return fHeaderHGridLinesStyle.Width;
        }

        private int GetHeaderVGridLineWidth(int colOrder, bool? headerHasBorder)
        {
            // The frozen separator is used only when its style is visible in vertical mode. This
            // check and the last frozen column order are evaluated on every call of this overload.
            return GetHeaderVGridLineWidth(colOrder, IsGridLineVisible(fFrozenColsSeparatingLineStyle, iGOrientation.Vertical), GetLastVisibleFrozenColOrder(), headerHasBorder);
        }

        /// <summary>
        /// Resolves headerHasBorder the same way as the horizontal case, then returns 0 for a
        /// bordered header.
        /// </summary>
        private int GetHeaderVGridLineWidth(int colOrder, bool drawFrozenColsSeparatingLine, int lastVisibleFrozenColOrder, bool? headerHasBorder)
        {
            if (!headerHasBorder.HasValue)
            {
                IiGControlPaint dummy1;
                IiGControlPaint dummy1b;
                iGIndent dummy2;
                bool hasBorder, dummy4;
                GetHeaderDrawParams(true, out dummy1, out dummy1b, out dummy2, out hasBorder, out dummy4);
                headerHasBorder = hasBorder;
            }

            if (headerHasBorder.Value)
                return 0;

            // The frozen-columns separator replaces the header vertical style only at the last
            // frozen column and only when the caller says it is drawn.
            if (drawFrozenColsSeparatingLine && (colOrder == lastVisibleFrozenColOrder))
                return fFrozenColsSeparatingLineStyle.Width;
            else
                return fHeaderVGridLinesStyle.Width;
        }

        /// <summary>
        /// Footer row 0 uses the footer separating line when that style is visible. Every other
        /// footer row uses the cells' horizontal grid line style, not a footer-specific one.
        /// </summary>
        private int GetFooterHGridLinesWidth(int rowIndex)
        {
            if ((rowIndex == 0) && IsGridLineVisible(fFooterSeparatingLine, null))
                return fFooterSeparatingLine.Width;
            else
                return fHGridLinesStyle.Width;
        }

        internal Rectangle GetCellsAreaBoundsNoRowHdr()
        {
            return GetCellsAndRowHeaderAreaBounds(false);
        }

        internal Rectangle GetCellsAreaBoundsNoRowHdr(bool rightToLeft)
        {
            return GetCellsAndRowHeaderAreaBounds(false, rightToLeft);
        }

        private Rectangle GetCellsAndRowHeaderAreaBounds(bool includeRowHdr)
        {
            return GetCellsAndRowHeaderAreaBounds(includeRowHdr, RightToLeft == RightToLeft.Yes);
        }

        /// <summary>
        /// Mirrors the left-to-right rectangle about the control's width. Example: control width
        /// 500 and bounds X 20, width 400 give X = 500 - 20 - 400 = 80, so the 20-pixel gap moves
        /// to the right side.
        /// </summary>
        private Rectangle GetCellsAndRowHeaderAreaBounds(bool includeRowHdr, bool rightToLeft)
        {
            Rectangle bounds = GetCellsAndRowHeaderAreaBounds_NoRighToLeft(includeRowHdr);
            if (rightToLeft)
                bounds.X = this.Width - bounds.X - bounds.Width;
            return bounds;
        }

        /// <summary>
        /// Gets (unedited version: without RightToLeft support) the cells and row header area bounds.
        /// </summary>
        /// <param name="includeRowHdr">Specifies whether to include the row header area.</param>
        /// <returns>The cells and optionally the row header area bounds.</returns>
        private Rectangle GetCellsAndRowHeaderAreaBounds_NoRighToLeft(bool includeRowHdr)
        {
            int borderSize = GetEffectiveBorderWidth();

            // Calculate x.
            int x;
            if (includeRowHdr)
                x = GetRowHeaderAreaLeft_NoRighToLeft();
            else
                x = GetCellsAreaLeft_NoRightToLeft();

            // Calculate y.
            int y = GetCellsAndRowHeaderAreaTopEdge();

            bool hScrollBarFixedVisible;
            bool vScrollBarFixedVisible;
            // Scroll bar visibility is queried first because each bar's size is counted only
            // through GetVScrollBarWidth and GetHScrollBarHeight with these flags.
            GetScrollBarsVisible(out hScrollBarFixedVisible, out vScrollBarFixedVisible);

            int vScrollWidth = GetVScrollBarWidth(vScrollBarFixedVisible);
            int hScrollHeight = GetHScrollBarHeight(hScrollBarFixedVisible);

            // The width stops before the vertical scroll bar and the right border. The height
            // stops before the horizontal scroll bar, the bottom border and the whole footer area.
            return new Rectangle(x,
                                    y,
                                    this.Width - x - vScrollWidth - borderSize,
                                    this.Height - y - hScrollHeight - borderSize - GetFooterAreaHeight());
        }

        /// <summary>
        /// Cells and the row header begin directly below the header area, whose top and height are
        /// added together.
        /// </summary>
        private int GetCellsAndRowHeaderAreaTopEdge()
        {
            return GetHeaderAreaTop() + GetHeaderAreaHeight();
        }

        /// <summary>
        /// Gets (unedited version: without RightToLeft support) x value of the cells area left edge.
        /// </summary>
        /// <returns>The x value of the cells area left edge.</returns>
        private int GetCellsAreaLeft_NoRightToLeft()
        {
            // The cells start after the left border and the row header; a row header with zero
            // effective width makes this just the border width.
            return GetEffectiveBorderWidth() + fRowHeader.EffectiveWidth();
        }

        private Rectangle GetFrozenColsAreaBounds()
        {
            // Uses the control's own RightToLeft setting, which is the same mirroring the other
            // parameterless overloads use.
            return GetFrozenColsAreaBounds(RightToLeft == RightToLeft.Yes);
        }

        private Rectangle GetFrozenColsAreaBounds(bool rightToLeft)
        {
            Rectangle bounds = GetFrozenColsAreaBounds_NoRightToLeft();
            if (rightToLeft)
                bounds.X = this.Width - bounds.X - bounds.Width;
            return bounds;
        }

        private Rectangle GetNonFrozenCellsAreaBounds()
        {
            return GetNonFrozenCellsAreaBounds(RightToLeft == RightToLeft.Yes);
        }

        private Rectangle GetNonFrozenCellsAreaBounds(bool rightToLeft)
        {
            Rectangle bounds = GetNonFrozenCellsAreaBounds_NoRightToLeft();
            if (rightToLeft)
                bounds.X = this.Width - bounds.X - bounds.Width;
            return bounds;
        }

        /// <summary>
        /// Starts from the full cells rectangle and cuts off the frozen columns on the left and the
        /// frozen rows on top. With nothing frozen, it equals the cells rectangle.
        /// </summary>
        private Rectangle GetNonFrozenCellsAreaBounds_NoRightToLeft()
        {
            Rectangle bounds = GetCellsAndRowHeaderAreaBounds_NoRighToLeft(false);
            bounds.X += fFrozenColsWidth;
            bounds.Width -= fFrozenColsWidth;
            bounds.Y += fFrozenRowsHeight;
            bounds.Height -= fFrozenRowsHeight;
            return bounds;
        }

        /// <summary>
        /// Frozen columns form a vertical strip that starts at the cells area's left edge and is
        /// fFrozenColsWidth wide. Its height runs from below the header down to above the
        /// horizontal scroll bar and the bottom border.
        /// </summary>
        private Rectangle GetFrozenColsAreaBounds_NoRightToLeft()
        {
            // Calculate x.
            int x = GetCellsAreaLeft_NoRightToLeft();

            // Calculate y.
            int y = GetCellsAndRowHeaderAreaTopEdge();

            int borderSize = GetEffectiveBorderWidth();

            bool hScrollBarFixedVisible;
            bool vScrollBarFixedVisible;
            GetScrollBarsVisible(out hScrollBarFixedVisible, out vScrollBarFixedVisible);

            int hScrollHeight = GetHScrollBarHeight(hScrollBarFixedVisible);

            return new Rectangle(x,
                                    y,
                                    fFrozenColsWidth,
                                    this.Height - y - hScrollHeight - borderSize);
        }
        
        private bool IsTreeColSpecified()
        {
            // A tree column counts as set only for an index of 1 or more, so 0 and negatives mean
            // there is none.
            return fTreeColIndex >= 1;
        }

        private bool IsTreeCol(int colIndex)
        {
            return (colIndex == fTreeColIndex);
        }

        #endregion Internal/Private Methods

        #region Imported Extenders' Methods

        /// <summary>
        /// Rejects 0 and any negative value with ArgumentOutOfRangeException, so a span always
        /// covers at least one column.
        /// </summary>
        internal static void CheckSpanColsValue(int value)
        {
            if (value < 1)
                throw new ArgumentOutOfRangeException("value", "Value cannot be less than or equal to zero");
        }

        /// <summary>
        /// Same lower bound of 1 for row spans.
        /// </summary>
        internal static void CheckSpanRowsValue(int value)
        {
            if (value < 1)
                throw new ArgumentOutOfRangeException("value", "Value cannot be less than or equal to zero");
        }

        /// <summary>
        /// Refreshes group and footer summaries. It does nothing while redraw is off or in the
        /// designer.
        /// </summary>
        internal void UpdateSummariesInternal()
        {
            if (!fRedraw || this.DesignMode)
                return;

            // Both NeedUpdate events are raised before any automatic recalculation runs, so
            // handlers always run first.
            OnGroupSummariesNeedUpdate(EventArgs.Empty);
            OnFooterSummariesNeedUpdate(EventArgs.Empty);

            // Automatic group summaries cover every row, from 0 to fRowCount - 1. With zero rows,
            // the range passed is 0 to -1.
            if (fAutoUpdateGroupSummaries)
                UpdateGroupSummariesInternal(0, fRowCount - 1);

            if (fAutoUpdateFooterSummaries)
                UpdateFooterSummariesInternal();

            // One invalidation at the end covers both summary kinds instead of one repaint per
            // kind.
            InvalidateGridAndAdjustScrollBarsIfRedraw(false);
        }

        /// <summary>
        /// Tries to read a cell value as decimal. Null and DBNull fail immediately.
        /// </summary>
        private bool ConvertCellValueToDecimal(object cellValue, ref decimal decimalValue)
        {
            if (cellValue == null || cellValue == System.DBNull.Value)
                return false;

            // Only values whose exact type is string are parsed with decimal.TryParse, which fails
            // without throwing. A failed parse also resets decimalValue to 0.
            if (cellValue.GetType() == typeof(String))
                return decimal.TryParse((string)cellValue, out decimalValue);

            // Every other type goes through Convert.ToDecimal. Any exception it throws is turned
            // into false and leaves decimalValue as it was.
            try
            {
                decimalValue = Convert.ToDecimal(cellValue);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion Imported Extenders' Methods

        #region StaticMethods

        /// <summary>
        /// Gets Default group row's level styles.
        /// </summary>
        /// <returns>Array of group row's level styles.</returns>
        public static iGCellStyle[] GetDefaultGroupRowLevelStyles()
        {
            // Returns a new one-element array holding a clone of the default style, so callers can
            // change it without touching the shared default.
            return new iGCellStyle[] { cDefaultGroupRowStyle.Clone() };
        }

        /// <summary>
        /// Displays the object information.
        /// </summary>
        public void About()
        {
            // Shows the about form modally with the grid as its owner, so the call blocks until
            // the form closes.
            iGAboutForm aboutForm = new iGAboutForm();
            aboutForm.ShowDialog(this);
        }

        #endregion StaticMethods

        #region Public Methods

        /// <summary>
        /// Executes an action which extends or reverses iGrid default actions for arrows, 
        /// page up, page down, home and end keys.
        /// </summary>
        /// <param name="action">The action to perform.</param>
        public void PerformAction(iGActions action)
        {
            // Maps each iGActions value to its navigation, selection or expand/collapse routine,
            // and passes true as the first argument of each navigation call. Values without a case
            // are ignored.
            switch (action)
            {
                case iGActions.GoNextRow:
                    ActionNextRow(true, false);
                    break;

                case iGActions.GoNextCol:
                    ActionNextCol(true);
                    break;

                case iGActions.GoNextPage:
                    ActionNextPage(true, false);
                    break;

                case iGActions.GoPrevRow:
                    ActionPrevRow(true, false);
                    break;

                case iGActions.GoPrevCol:
                    ActionPrevCol(true);
                    break;

                case iGActions.GoPrevPage:
                    ActionPrevPage(true, false);
                    break;

                case iGActions.GoFirstRow:
                    ActionFirstRow(true, false);
                    break;

                case iGActions.GoFirstCol:
                    ActionFirstCol(true);
                    break;

                case iGActions.GoLastRow:
                    ActionLastRow(true, false);
                    break;

                case iGActions.GoLastCol:
                    ActionLastCol(true);
                    break;

                case iGActions.GoFirstCell:
                    ActionFirstRowCol(true, false);
                    break;

                case iGActions.GoLastCell:
                    ActionLastRowCol(true, false);
                    break;

                case iGActions.SelectAllCells:
                    SelectAllCells();
                    break;

                case iGActions.DeselectAllCells:
                    DeselectAllCells();
                    break;

                case iGActions.SelectAllRows:
                    SelectAllRows();
                    break;

                case iGActions.DeselectAllRows:
                    DeselectAllRows();
                    break;

                case iGActions.ExpandAll:
                    ExpandCollapseAll(true);
                    break;

                case iGActions.CollapseAll:
                    ExpandCollapseAll(false);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Tells whether a cell's bounds lie fully inside the visible scrollable cells area on the
        /// requested axes. With both checks off it returns true without computing any bounds.
        /// </summary>
        private bool IsCellInClientScrollableArea(int rowIndex, int colOrder, bool checkVert, bool checkHorz)
        {
            if (!checkVert && !checkHorz)
                return true;

            // GetCellBounds is called with false for the cell's own rectangle in client
            // coordinates, which is compared against the visible area below.
            Rectangle clientScrollableAreaBounds = GetCellBounds(rowIndex, colOrder, false);
            Rectangle visibleScrollableArea = GetCellsAreaBoundsNoRowHdr();
            // Frozen parts are clipped away only for a cell outside them: rows at or past
            // fFrozenRowCount clip the frozen rows, and orders at or past fFrozenColCount clip the
            // frozen columns.
            visibleScrollableArea = ClipFrozenArea(visibleScrollableArea, (rowIndex >= fFrozenRowCount), (colOrder >= fFrozenColCount));

            if (checkVert)
            {
                // A cell sticking out by even one pixel above or below the visible area counts as
                // not inside.
                if ((clientScrollableAreaBounds.Y < visibleScrollableArea.Y) || (clientScrollableAreaBounds.Bottom > visibleScrollableArea.Bottom))
                    return false;
            }

            if (checkHorz)
            {
                if ((clientScrollableAreaBounds.X < visibleScrollableArea.X) || (clientScrollableAreaBounds.Right > visibleScrollableArea.Right))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Removes the frozen column strip and the frozen row band from a rectangle, so it covers
        /// only the part where scrolled cells can appear.
        /// </summary>
        private Rectangle ClipFrozenArea(Rectangle rect, bool clipRows, bool clipCols)
        {
            int borderSize = GetEffectiveBorderWidth();
            int rowHeaderWidth = fRowHeader.EffectiveWidth();

            int toClip;

            if ((fFrozenColCount > 1) && clipCols)
            {
                if (RightToLeft == RightToLeft.Yes)
                {
                    // In right-to-left layout the frozen strip is on the right, so only the width
                    // is trimmed, by how far the rectangle's right edge reaches past the strip's
                    // left edge.
                    toClip = rect.X + rect.Width - (this.Width - fFrozenColsWidth - rowHeaderWidth - borderSize);
                    if (toClip > 0)
                        rect.Width -= toClip;
                }
                else
                {
                    // Left-to-right example: border 2, row header 30 and frozen width 100 put the
                    // strip's end at 132. A rectangle at X 32 with width 449 gives toClip 100, so
                    // it becomes X 132 with width 349.
                    toClip = fFrozenColsWidth + rowHeaderWidth + borderSize - rect.X;
                    if (toClip > 0)
                    {
                        rect.Width -= toClip;
                        rect.X += toClip;
                    }
                }
            }

            if ((fFrozenRowCount > 0) && clipRows)
            {
                // Rows are clipped from the top, against the header height plus the frozen rows
                // height plus the border. A rectangle already below that point is left as it is.
                toClip = GetHeaderAreaHeight() + fFrozenRowsHeight + borderSize - rect.Y;
                if (toClip > 0)
                {
                    rect.Height -= toClip;
                    rect.Y += toClip;
                }
            }
            return rect;
        }

        /// <summary>
        /// Works out the character actually used to mask passwords: a custom PasswordChar when one
        /// is set, or else the system default.
        /// </summary>
        private void SetPasswordCharEffective()
        {
            if (fPasswordChar != '\0')
                fPasswordCharEffective = fPasswordChar;
            else
            {
                // Reading Handle creates the native edit window, so with UseSystemPasswordChar on,
                // EM_GETPASSWORDCHAR returns the system masking character. The temporary box is
                // disposed right after.
                TextBox temporaryTextBox = new TextBox();
                temporaryTextBox.UseSystemPasswordChar = true;
                fPasswordCharEffective = (char)(int)iGNativeMethods.SendMessage(temporaryTextBox.Handle, iGNativeMethods.EM_GETPASSWORDCHAR, IntPtr.Zero, IntPtr.Zero);
                temporaryTextBox.Dispose();
            }
        }

        /// <summary>
        /// Each Do* tooltip helper works the same way. It passes the current text and delay in,
        /// raises the event, and copies both back, so a handler can change or clear the tooltip.
        /// The event arguments get colIndex - 1, one less than the internal index.
        /// </summary>
        private void DoRequestCellElemControlToolTipText(int rowIndex, int colIndex, iGElemControl elemControl, ref string text, ref int autoPopDelay)
        {
            iGRequestElemControlToolTipTextEventArgs e = new iGRequestElemControlToolTipTextEventArgs(rowIndex, colIndex - 1, elemControl, text, autoPopDelay);

            // Raise an event for the client.
            OnRequestCellElemControlToolTipText(e);

            // Copying back is what makes a handler's edits take effect; without it the caller
            // keeps its original text and delay.
            text = e.Text;
            autoPopDelay = e.AutoPopDelay;
        }

        private void DoRequestColHdrElemControlToolTipText(int rowIndex, int colIndex, iGElemControl elemControl, ref string text, ref int autoPopDelay)
        {
            iGRequestElemControlToolTipTextEventArgs e = new iGRequestElemControlToolTipTextEventArgs(rowIndex, colIndex - 1, elemControl, text, autoPopDelay);

            // Raise an event for the client.
            OnRequestColHdrElemControlToolTipText(e);

            text = e.Text;
            autoPopDelay = e.AutoPopDelay;
        }

        private void DoRequestCellToolTipText(int rowIndex, int colIndex, ref string text, ref int autoPopDelay)
        {
            iGRequestCellToolTipTextEventArgs e = new iGRequestCellToolTipTextEventArgs(rowIndex, colIndex - 1, text, autoPopDelay);

            // Raise an event for the client.
            OnRequestCellToolTipText(e);

            text = e.Text;
            autoPopDelay = e.AutoPopDelay;
        }

        private void DoRequestColHdrToolTipText(int rowIndex, int colIndex, iGColHdrKind kind, ref string text, ref int autoPopDelay)
        {
            // Column header tooltips also carry the header part kind, so a handler can tell which
            // part of the header is under the pointer.
            iGRequestColHdrToolTipTextEventArgs e = new iGRequestColHdrToolTipTextEventArgs(rowIndex, colIndex - 1, kind, text, autoPopDelay);

            // Raise an event for the client.
            OnRequestColHdrToolTipText(e);

            text = e.Text;
            autoPopDelay = e.AutoPopDelay;
        }

        private void DoRequestFooterCellToolTipText(int rowIndex, int colIndex, iGFooterCellKind kind, ref string text, ref int autoPopDelay)
        {
            // Footer tooltips carry the footer cell kind in the same way as column header
            // tooltips.
            iGRequestFooterCellToolTipTextEventArgs e = new iGRequestFooterCellToolTipTextEventArgs(rowIndex, colIndex - 1, kind, text, autoPopDelay);

            // Raise an event for the client.
            OnRequestFooterCellToolTipText(e);

            text = e.Text;
            autoPopDelay = e.AutoPopDelay;
        }

        /// <summary>
        /// Lets a handler replace the cell's text, image index and check state just before use. All
        /// three are copied back whether or not the handler changed them.
        /// </summary>
        private void DoCellDynamicContents(int rowIndex, int colIndex, ref string text, ref int imageIndex, ref CheckState checkState)
        {
            iGCellDynamicContentsEventArgs e = new iGCellDynamicContentsEventArgs(rowIndex, colIndex - 1, text, imageIndex, checkState);

            // Raise an event for the client.
            OnCellDynamicContents(e);

            text = e.Text;
            imageIndex = e.ImageIndex;
            checkState = e.CheckState;
        }

        private void DoFooterCellDynamicContents(int rowIndex, int colIndex, ref string text, ref int imageIndex)
        {
            // The event arguments also get the footer cell's Total, which is looked up with the
            // internal colIndex (not minus one) before the event is raised.
            iGFooterCellDynamicContentsEventArgs e = new iGFooterCellDynamicContentsEventArgs(rowIndex, colIndex - 1, GetFooterCellDataInternal(rowIndex, colIndex).Total, text, imageIndex);

            // Raise an event for the client.
            OnFooterCellDynamicContents(e);

            text = e.Text;
            imageIndex = e.ImageIndex;
        }

        /// <summary>
        /// The event gets both the button's and the place's position and height, but only ButtonY
        /// is copied back, so a handler can move the tree button only vertically.
        /// </summary>
        private void DoAdjustTreeButtonLocation(ref int buttonY, int buttonHeight, int placeY, int placeHeight)
        {
            iGAdjustTreeButtonLocationEventArgs e = new iGAdjustTreeButtonLocationEventArgs(buttonY, buttonHeight, placeY, placeHeight);

            // Raise an event for the client.
            OnAdjustTreeButtonLocation(e);

            // Get modified information from the event argument.
            buttonY = e.ButtonY;
        }

        #endregion Public Methods

        #region Event related Methods

        /// <summary>
        /// Raises the RequestCellElemControlToolTipText event.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected virtual void OnRequestCellElemControlToolTipText(iGRequestElemControlToolTipTextEventArgs e)
        {
            // Each On* raiser checks for subscribers before invoking, so raising an event with no
            // handlers does nothing. These methods are virtual, so derived grids can override
            // them.
            if (RequestCellElemControlToolTipText != null)
            {
                RequestCellElemControlToolTipText(this, e);
            }
        }

        /// <summary>
        /// Raises the RequestColHdrElemControlToolTipText event.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected virtual void OnRequestColHdrElemControlToolTipText(iGRequestElemControlToolTipTextEventArgs e)
        {
            if (RequestColHdrElemControlToolTipText != null)
            {
                RequestColHdrElemControlToolTipText(this, e);
            }
        }

        /// <summary>
        /// Raises the RequestCellToolTipText event.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected virtual void OnRequestCellToolTipText(iGRequestCellToolTipTextEventArgs e)
        {
            if (RequestCellToolTipText != null)
            {
                RequestCellToolTipText(this, e);
            }
        }

        /// <summary>
        /// Raises the RequestColHdrToolTipText event.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected virtual void OnRequestColHdrToolTipText(iGRequestColHdrToolTipTextEventArgs e)
        {
            if (RequestColHdrToolTipText != null)
            {
                RequestColHdrToolTipText(this, e);
            }
        }

        /// <summary>
        /// Raises the RequestFooterCellToolTipText event.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected virtual void OnRequestFooterCellToolTipText(iGRequestFooterCellToolTipTextEventArgs e)
        {
            if (RequestFooterCellToolTipText != null)
            {
                RequestFooterCellToolTipText(this, e);
            }
        }

        /// <summary>
        /// Raises the CellDynamicContents event.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected virtual void OnCellDynamicContents(iGCellDynamicContentsEventArgs e)
        {
            if (CellDynamicContents != null)
            {
                CellDynamicContents(this, e);
            }
        }

        /// <summary>
        /// Raises the AdjustTreeButtonLocation event.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected virtual void OnAdjustTreeButtonLocation(iGAdjustTreeButtonLocationEventArgs e)
        {
            if (AdjustTreeButtonLocation != null)
            {
                AdjustTreeButtonLocation(this, e);
            }
        }

        /// <summary>
        /// Raises the ColsAdding event.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected virtual void OnColsAdding(iGColSetChangeEventArgs e)
        {
            // Column and row set events come in pairs; the -ing raiser runs before the change and
            // the -ed raiser after it, each with its own arguments.
            if (ColsAdding != null)
            {
                ColsAdding(this, e);
            }
        }

        /// <summary>
        /// Raises the ColsAdded event.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected virtual void OnColsAdded(iGColSetChangeEventArgs e)
        {
            if (ColsAdded != null)
            {
                ColsAdded(this, e);
            }
        }

        /// <summary>
        /// Raises the ColsRemoving event.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected virtual void OnColsRemoving(iGColSetChangeEventArgs e)
        {
            if (ColsRemoving != null)
            {
                ColsRemoving(this, e);
            }
        }

        /// <summary>
        /// Raises the ColsRemoved event.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected virtual void OnColsRemoved(iGColSetChangeEventArgs e)
        {
            if (ColsRemoved != null)
            {
                ColsRemoved(this, e);
            }
        }

        /// <summary>
        /// Raises the RowsAdding event.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected virtual void OnRowsAdding(iGRowSetChangeEventArgs e)
        {
            if (RowsAdding != null)
            {
                RowsAdding(this, e);
            }
        }

        /// <summary>
        /// Raises the RowsAdded event.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected virtual void OnRowsAdded(iGRowSetChangeEventArgs e)
        {
            if (RowsAdded != null)
            {
                RowsAdded(this, e);
            }
        }

        /// <summary>
        /// Raises the RowsRemoving event.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected virtual void OnRowsRemoving(iGRowSetChangeEventArgs e)
        {
            if (RowsRemoving != null)
            {
                RowsRemoving(this, e);
            }
        }

        /// <summary>
        /// Raises the RowsRemoved event.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected virtual void OnRowsRemoved(iGRowSetChangeEventArgs e)
        {
            if (RowsRemoved != null)
            {
                RowsRemoved(this, e);
            }
        }

        /// <summary>
        /// Raises the RowVisibleChanged event.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected virtual void OnRowVisibleChanged(iGRowVisibleChangedEventArgs e)
        {
            if (RowVisibleChanged != null)
            {
                RowVisibleChanged(this, e);
            }
        }

        /// <summary>
        /// Exposes the protected DesignMode value to other types inside the library.
        /// </summary>
        internal bool IsDesignMode
        {
            get { return this.DesignMode; }
        }

        /// <summary>
        /// Gets or sets a value that defines when iGrid must commit cell edit.
        /// </summary>
        [DefaultValue(iGCommitEditCondition.Always),
        Category("Behavior"),
        Description("Defines when iGrid must commit cell edit.")]
        public iGCommitEditCondition CommitEditCondition
        {
            // Stores the value only; it takes effect when an edit is committed.
            get { return fCommitEditCondition; }
            set { fCommitEditCondition = value; }
        }

        /// <summary>
        /// Gets or sets the rendering mode for all texts displayed in iGrid.
        /// </summary>
        [DefaultValue(TextRenderingHint.SystemDefault),
        Category("Appearance"),
        Description("Gets or sets the rendering mode for all texts displayed in iGrid.")]
        public TextRenderingHint TextRenderingHint
        {
            get { return fTextRenderingHint; }
            // No equality check here: every assignment stores the value and repaints, but only
            // when fRedraw is on.
            set
            {
                fTextRenderingHint = value;
                if (fRedraw)
                    this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether to change the scroll bar values even if iGrid updates are turned off.
        /// </summary>
        [DefaultValue(true),
        Category("Behavior"),
        Description("Specifies whether to change the scroll bar values even if iGrid updates are turned off.")]
        public bool AdjustScrollBarValuesRedrawOff
        {
            get { return fAdjustScrollBarValuesRedrawOff; }
            set { fAdjustScrollBarValuesRedrawOff = value; }
        }

        /// <summary>
        /// Gets or sets the size of empty space after the last column.
        /// </summary>
        [DefaultValue(0),
        Category("Appearance"),
        Description("Specifies the size of empty space after the last column.")]
        public int MarginAfterLastCol
        {
            get { return fMarginAfterLastCol; }
            // Negative margins throw before the field changes. Any accepted value, even an
            // unchanged one, triggers invalidation and scroll bar adjustment through the IfRedraw
            // helper.
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException();

                fMarginAfterLastCol = value;
                this.InvalidateGridAndAdjustScrollBarsIfRedraw();
            }
        }

        /// <summary>
        /// Gets or sets the size of empty space after the last row.
        /// </summary>
        [DefaultValue(0),
        Category("Appearance"),
        Description("Specifies the size of empty space after the last row.")]
        public int MarginAfterLastRow
        {
            get { return fMarginAfterLastRow; }
            set
            {
                // Same rules as MarginAfterLastCol, applied to the space after the last row.
                if (value < 0)
                    throw new ArgumentOutOfRangeException();

                fMarginAfterLastRow = value;
                this.InvalidateGridAndAdjustScrollBarsIfRedraw();
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether to scroll the grid automatically in the horizontal direction 
        /// to fully display the current cell.
        /// </summary>
        [DefaultValue(true),
        Category("Behavior"),
        Description("Specifies whether to scroll the grid automatically in the horizontal direction to fully display the current cell.")]
        public bool EnsureVisibleAutoHScroll
        {
            get { return fEnsureVisibleAutoHScroll; }
            set { fEnsureVisibleAutoHScroll = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether to scroll the grid automatically in the vertical direction 
        /// to fully display the current cell.
        /// </summary>
        [DefaultValue(true),
        Category("Behavior"),
        Description("Specifies whether to scroll the grid automatically in the vertical direction to fully display the current cell.")]
        public bool EnsureVisibleAutoVScroll
        {
            get { return fEnsureVisibleAutoVScroll; }
            set { fEnsureVisibleAutoVScroll = value; }
        }

        /// <summary>
        /// Gets or sets the custom character used to mask characters of a password.
        /// </summary>
        [DefaultValue('\0'),
        Category("Behavior"),
        Description("Gets or sets the custom character used to mask characters of a password.")]
        public char PasswordChar
        {
            get { return fPasswordChar; }
            // Assigning the current value returns early without work. '\0' means no custom
            // character, and SetPasswordCharEffective then falls back to the system character.
            set
            {
                if (fPasswordChar == value)
                    return;

                fPasswordChar = value;
                // The effective character is recomputed before the repaint, so the repaint uses
                // the new mask.
                SetPasswordCharEffective();
                if (fRedraw)
                    this.Invalidate();
            }
        }

        /// <summary>
        /// Exposes the set of all grid line properties. Read-only.
        /// </summary>
        [Description("Exposes the set of all grid line properties."),
        Category("Appearance"),
        TypeConverter("EvteRio.Windows.iGridLib.Design.iGExpandableTypeConverter, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        ]
        public iGGridLines GridLines
        {
            // The iGGridLines wrapper is created on first access and reused afterwards. It has no
            // setter, so callers always change its properties rather than replace it.
            get
            {
                if (fGridLines == null)
                    fGridLines = new iGGridLines(this);
                return fGridLines;
            }
        }

        /// <summary>
        /// The iGrid layout object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Browsable(false)]
        public iGLayout LayoutObject
        {
            // Returns the grid's layout object as stored in fLayout; no setter is offered.
            get { return fLayout; }
        }

        #endregion Event related Methods
    }
}
