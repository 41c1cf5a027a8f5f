/*
 * Paints the grid's column-header band and footer band, plus the row-header corner cells at either
 * end of them. DrawHeader and DrawFooter each walk the columns in display order and, inside each
 * column, walk the header or footer rows. They merge neighbouring cells that share a value in the
 * span map, so each merged cell is drawn once with its full width and height. Grid lines are drawn
 * first and the cell then gets the remaining area. Clip regions are changed for the scrollable
 * columns and restored afterwards. The public Draw*Contents entry points set
 * fAdjustDrawingForPrinter only for the duration of their call.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
    public partial class iGrid
    {
        #region Internal

        #region Drawing

        /// <summary>
        /// Returns the visual state for one header cell. Only the cell recorded in fColHdrDrawnHot
        /// can get a state other than Normal or Disabled. Dragging a column border (resize cursor
        /// with the button down) or an open header drop-down shows Hot rather than Pressed. A
        /// left-button press shows Pressed only when header pressing is allowed and the mouse is
        /// not over a combo or X button. Any Hot result is then reduced to Normal unless every
        /// hot-tracking switch and the Background flag allow it.
        /// </summary>
        private iGControlState GetColHdrState(int rowIndex, int colIndex)
        {
            // A disabled grid short-circuits every other rule, including hot and pressed tracking.
            if (!Enabled) return iGControlState.Disabled;

            iGControlState state = iGControlState.Normal;

            if (!fColHdrDrawnHot.IsEmpty &&
                fColHdrDrawnHot.RowIndex == rowIndex && fColHdrDrawnHot.ColIndex == colIndex)
            {
                // While a column is being resized the pressed mouse must not make the header look
                // pushed, so the cell is shown as Hot instead.
                if ((Cursor == fCursorColResize) && (fMouseData.State == iGControlState.Pressed))
                    state = iGControlState.Hot;
                else if (fColHdrDropDownActive)
                    state = iGControlState.Hot;
                else
                {
                    switch (fMouseData.State)
                    {
                        case iGControlState.Normal:
                        case iGControlState.HotPressed:
                        case iGControlState.Disabled:
                            break;
                        case iGControlState.Hot:
                            state = iGControlState.Hot;
                            break;
                        case iGControlState.Pressed:
                            // A press with the right button, or with pressing disallowed globally
                            // or for the current header, falls to the else branch and shows as
                            // Hot.
                            if (fHeaderAllowPress && fCurColHeaderAllowPress &&
                                fMouseData.MouseButton == MouseButtons.Left)
                            {
                                // ElemControl values other than the three listed leave the state
                                // at Normal.
                                switch (fMouseData.ElemControl)
                                {
                                    case iGElemControl.None:
                                        state = iGControlState.Pressed;
                                        break;
                                    case iGElemControl.ComboButton:
                                    case iGElemControl.XButton:
                                        state = iGControlState.Hot;
                                        break;
                                }
                            }
                            else state = iGControlState.Hot;
                            break;
                    }
                }

                // Only Hot is filtered here; a Pressed state is kept even when hot tracking is
                // switched off.
                if (state == iGControlState.Hot)
                {
                    if (!fHotTracking ||
                        !fHeaderHotTracking || !IsHeaderHotTrackFlagSet(iGHdrHotTrackFlags.Background))
                    {
                        state = iGControlState.Normal;
                    }
                }
            }

            return state;
        }

        /// <summary>
        /// Draws the whole header: the group box strip on top, then the header cells, a filler to
        /// the right (left in RTL) of the last column, and finally the row-header corner cell.
        /// Header row 0 sits at the bottom: yy starts at the lower edge y2 and moves up by each
        /// visible row's height as the row index grows.
        /// </summary>
        private void DrawHeader(Graphics g, int x, int y, int width, Rectangle clipRectangle)
        {
            if (!fHeaderVisible) return;

            bool rightToLeft = RightToLeft == RightToLeft.Yes;

            // The group box occupies the top of the header area, so y is advanced past it before
            // the column header rows are laid out.
            var groupBoxHeight = GetGroupBoxHeight();
            if (clipRectangle.IntersectsWith(
                    new Rectangle(x, y, width, groupBoxHeight)))
            {
                DrawGroupBoxInternal(g, x, y, width, groupBoxHeight, fGroupBoxColHdrBorderColor,
                    true, true, true, false, true, true, false, true, rightToLeft);
            }

            int rowHdrWidth = fRowHeader.EffectiveWidth();
            y += groupBoxHeight;

            var visRowsHdrHeight = HeaderVisibleRowsTotalHeight;
            int y2 = y + visRowsHdrHeight;
            // If the clip rectangle misses the header rows, the method returns before any pen or
            // clip region is obtained, so the cleanup at the end is not needed on this path.
            if (!clipRectangle.IntersectsWith(
                    new Rectangle(x, y, width, visRowsHdrHeight))) return;

            #region Variables

            IiGControlPaint controlPaint;
            IiGControlPaint cellCtrlsControlPaint;
            iGIndent iGIndent; 
            bool isPlainPaint;
            bool isPlainSortInfo;

            GetHeaderDrawParams(true, out controlPaint, out cellCtrlsControlPaint, out iGIndent,
                out isPlainPaint, out isPlainSortInfo);

            var vGridLine = GetGridLineStyleParams(fHeaderVGridLinesStyle);
            var hGridLine = GetGridLineStyleParams(fHeaderHGridLinesStyle);
            var sepLine = GetGridLineStyleParams(fHeaderSeparatingLine);
            var fCSepLine = GetGridLineStyleParams(fFrozenColsSeparatingLineStyle);
            // Plain painting suppresses all four kinds of header lines, so the cells below reserve
            // no room for them.
            if (isPlainPaint)
            {
                vGridLine.Visible = hGridLine.Visible =
                    sepLine.Visible = fCSepLine.Visible = false;
            }

            // Saves both the GDI clip (through a native region and the HDC) and the GDI+ clip.
            // SetNonFrozenColsClipRect changes the clip for the scrollable columns, and
            // RestoreGdiPlusAndGdiClipRegions puts both back. GetClipRgn returns 1 only when a
            // clip region exists, which the flag records.
            var gLinePenOldClip = iGNativeMethods.CreateRectRgn(0, 0, 0, 0);
            IntPtr gLineHdc = g.GetHdc();
            bool gLinePenOldClipExists = (iGNativeMethods.GetClipRgn(gLineHdc, gLinePenOldClip) == 1);
            g.ReleaseHdc(gLineHdc);
            Region gOldClip = g.Clip;

            #endregion

            int x2;
            // In RTL the row header sits on the right, so the columns start from x. In LTR they
            // start after the row header. In RTL x2 is the right edge of the current column; in
            // LTR it is the left edge.
            if (rightToLeft)
            {
                x2 = GetFirstColX(rightToLeft, x, width - rowHdrWidth);
            }
            else
            {
                x2 = GetFirstColX(rightToLeft, x + rowHdrWidth, width - rowHdrWidth);
            }

            #region Variables
            
            int xx, yy;
            iGColData colData;
            iGHdrRowData hdrRow;
            int colIdx, hdrMapIdx;
            bool frozenColsSeparatorDrawn = false;
            int sortedNotGroupedColCountInGrid = GetSortedNotGroupedColCount();
            int firstVisibleRowIndex = GetHeaderFirstVisibleRowIndex();
            // For each header row, holds the display order just past the last merged cell already
            // drawn in that row. A later column whose order is below this value is covered by that
            // span, and the row is skipped for it.
            var colOrdHdrHeightAtRowFirst = new int[fHeaderRowCount];
            // Stays true until the first visible column has been processed, because invisible
            // columns `continue` before it is cleared. That first visible column also carries the
            // extra width of the group levels.
            bool firstLoop = true;
            
            int lastVisibleFrozenColOrder = GetLastVisibleFrozenColOrder();
            #endregion
            for (int i = 0; i < fColCount; i++)
            {
                #region Out color col. clip rect
                // Frozen columns come first in display order and are drawn unscrolled. At the
                // first non-frozen order the clip is narrowed to the scrollable area and x2 is
                // shifted by the scroll offset.
                if (i == fFrozenColCount)
                {
                    if (IsScrollableHorz())
                        SetNonFrozenColsClipRect(g, x2, x, y, width, visRowsHdrHeight, rightToLeft);

                    x2 = GetScrolledX(x2, rightToLeft);
                } 
                #endregion

                // Each column starts its upward walk at the bottom edge of the header rows.
                yy = y2;
                colIdx = fColIdxFromOrd[i];
                colData = fColDatas[colIdx];
                if (!IsColVisible(colData.Visible, colData.ShowWhenGrouped, colIdx))
                    continue;

                #region Loop 1
                int j = 0;
                while (j < fHeaderRowCount)
                {
                    hdrRow = fHeaderRows[j];
                    // Hidden rows take no height, so they are skipped without moving yy.
                    if (!hdrRow.Visible)
                    {
                        j++;
                        continue;
                    }

                    // This row's cell belongs to a span drawn from an earlier column, so only its
                    // height is stepped over.
                    if (colOrdHdrHeightAtRowFirst[j] > i)
                    {
                        j++;
                        yy -= hdrRow.Height;
                        continue;
                    }

                    #region Work variables and logic

                    int colHdrHeight;
                    iGColData cell_colData;
                    // The span map is row-major with fColCount entries per row and is indexed by
                    // column index, not display order. The remainder of the map value gives the
                    // column of the span's owning cell; for example, with 5 columns a value of 12
                    // yields column 2.
                    int hdrMapIdxRowOffset = j * fColCount;
                    hdrMapIdx = hdrMapIdxRowOffset + colIdx;
                    int headerMapValue = fHeaderSpanMap[hdrMapIdx];
                    int hdrRowXColInMap = headerMapValue%fColCount;
                    int width2 = 0;

                    #region Method _GetColHdrSortInfoForDrawing

                    iGSortOrder sortOrder;
                    int sortIndex;
                    GetColHdrSortInfoForDrawing(j, colIdx, false,
                        sortedNotGroupedColCountInGrid, out sortOrder, out sortIndex);

                    #endregion

                    // Extends the cell to the right over following display orders with the same
                    // map value in this row, adding the width of each visible one. Example: orders
                    // 0–2 share a value and have widths 50, 60 and 70, so width2 = 180 and k ends
                    // at 3. The break on fColCount stops the map lookup from running past the last
                    // order.
                    int k = i;
                    do
                    {
                        int order = fColIdxFromOrd[k];
                        cell_colData = fColDatas[order];
                        if (IsColVisible(cell_colData.Visible, cell_colData.ShowWhenGrouped, order))
                        {
                            if (firstLoop && k == i)
                            {
                                width2 += GetGroupLevelsExtraWidth();
                            }
                            width2 += cell_colData.Width;
                        }
                        if (++k == fColCount) break;
                        hdrMapIdx = hdrMapIdxRowOffset + fColIdxFromOrd[k];
                    } while (fHeaderSpanMap[hdrMapIdx] == headerMapValue);

                    // Extends the cell upward over rows with the same value in this column,
                    // subtracting each visible row's height. Each covered row gets k stored so
                    // later columns skip it. j ends past the span, which advances the outer row
                    // loop.
                    hdrMapIdx = hdrMapIdxRowOffset + colIdx;
                    int yy2 = yy;
                    int row_1 = j;
                    while (fHeaderSpanMap[hdrMapIdx] == headerMapValue)
                    {
                        hdrMapIdx += fColCount;
                        hdrRow = fHeaderRows[j];
                        if (hdrRow.Visible)
                            yy2 -= hdrRow.Height;
                        colOrdHdrHeightAtRowFirst[j] = k;
                        if (++j == fHeaderRowCount) break;
                    }
                    // colHdrHeight is the pixel height of the merged cell, from its top yy2 to its
                    // bottom yy.
                    colHdrHeight = yy - yy2;

                    int xx2;
                    if (rightToLeft)
                    {
                        // In RTL x2 is the column's right edge, so the cell's left edge is x2
                        // minus its width.
                        xx2 = x2 - width2;
                    }
                    else
                    {
                        xx2 = x2;
                    }

                    #endregion

                    // A cell outside the clip is not drawn, but yy still moves to its top so the
                    // next span is placed correctly.
                    if (!clipRectangle.IntersectsWith(
                            new Rectangle(xx2, yy2, width2, colHdrHeight)))
                    {
                        yy = yy2;
                        continue;
                    }

                    #region Right and bottom border of the col

                    int toAdd = 0;
                    int fHToAdd = 0;
                    int xx3;
                    bool frozenColsSepLineDrawn = false;
                    // When the span ends right before the first column after the last visible
                    // frozen one, the frozen-columns separator replaces the vertical grid line. It
                    // is drawn once over the full header height, from y to y2, and its width is
                    // still reserved in every row.
                    if (fCSepLine.Visible && k == (lastVisibleFrozenColOrder + 1))
                    {
                        frozenColsSepLineDrawn = true;
                        toAdd = fFrozenColsSeparatingLineStyle.Width;
                        if (!frozenColsSeparatorDrawn)
                        {
                            // The line goes on the cell's right edge in LTR (xx2 + width2) and on
                            // its left edge in RTL (xx2 + line width), each adjusted by the pen
                            // offset.
                            xx3 = xx2 - fCSepLine.PenOffset;
                            if (rightToLeft)
                                xx3 += toAdd;
                            else
                                xx3 += width2;
                            g.DrawLine(fCSepLine.Pen, xx3, y, xx3,
                                    y2 + fCSepLine.PenExtra);
                            frozenColsSeparatorDrawn = true;
                        }
                    }
                    else if (vGridLine.Visible)
                    {
                        toAdd = fHeaderVGridLinesStyle.Width;
                        xx3 = xx2 - vGridLine.PenOffset;
                        if (rightToLeft)
                            xx3 += toAdd;
                        else
                            xx3 += width2;
                        // An ordinary vertical grid line spans only this merged cell, from its top
                        // yy2 to its bottom yy.
                        g.DrawLine(vGridLine.Pen, xx3, yy2,
                                xx3, yy + vGridLine.PenExtra);
                    }

                    // The bottom row uses the header separating line instead of a grid line. Here
                    // only its width is reserved, since the separator is drawn once across the
                    // full width near the end of the method.
                    if (row_1 == firstVisibleRowIndex && sepLine.Visible)
                    {
                        fHToAdd = fHeaderSeparatingLine.Width;
                    }
                    else if (hGridLine.Visible)
                    {
                        fHToAdd = fHeaderHGridLinesStyle.Width;
                        // The horizontal grid line lies along the cell's bottom edge. It is
                        // shortened by the frozen separator's width so the two lines do not
                        // overlap.
                        var hlinePos = yy - hGridLine.PenOffset;
                        var x1 = xx2;
                        var x2i = xx2 + width2 + hGridLine.PenExtra;
                        if (frozenColsSepLineDrawn)
                        {
                            if (rightToLeft)
                                x1 += fFrozenColsSeparatingLineStyle.Width;
                            else
                                x2i -= fFrozenColsSeparatingLineStyle.Width;
                        }
                        g.DrawLine(hGridLine.Pen, x1, hlinePos, x2i, hlinePos);
                    }
                    #endregion

                    // The cell body excludes the reserved line widths. In RTL the vertical line is
                    // on the left, so the body starts after it.
                    int contX = xx2;
                    if (rightToLeft) contX += toAdd;

                    // The state comes from the span's first row and the owning column from the
                    // map, so a merged cell tracks hot and pressed states as one unit.
                    DoDrawColHdr(g, controlPaint, cellCtrlsControlPaint, GetColHdrState(row_1, hdrRowXColInMap), headerMapValue, row_1, hdrRowXColInMap,
                        contX, yy2, width2 - toAdd, colHdrHeight - fHToAdd, sortOrder, sortIndex, false, false,
                        true, true, true, false, false);

                    yy = yy2;
                }
                #endregion

                // x2 moves by this single column's width, not by the span width, because each
                // column order is visited in turn and covered rows are skipped through the array.
                // The loop stops once x2 passes the visible edge.
                if (rightToLeft)
                {
                    x2 -= colData.Width;
                    if(firstLoop) x2 -= GetGroupLevelsExtraWidth();
                    if (x2 <= x) break;
                }
                else
                {
                    x2 += colData.Width;
                    if (firstLoop) x2 += GetGroupLevelsExtraWidth();
                    if (x2 >= x + width) break;
                }

                firstLoop = false;
            }
            // If the columns end before the visible edge, the leftover strip is filled with the
            // ItemRight header part. Its height leaves out the bottom line that the cells also
            // reserve.
            if ((!rightToLeft && x2 < x + width) || 
                (rightToLeft && x2 > x))
            {
                if (rightToLeft)
                {
                    xx = x2 - x;
                    x2 = x;
                }
                else
                    xx = x + width - x2;
                int height1 = visRowsHdrHeight;
                if (sepLine.Visible)
                    height1 -= fHeaderSeparatingLine.Width;
                else if (hGridLine.Visible)
                    height1 -= fHeaderHGridLinesStyle.Width;
                controlPaint.DrawHeader(g, x2, y, xx, height1,
                    iGHeaderPart.ItemRight, iGControlState.Normal, Color.Empty, Color.Empty,
                    Color.Empty, true, true, rightToLeft);
                if (hGridLine.Visible && !sepLine.Visible)
                {
                    yy = y2 - hGridLine.PenOffset - fHeaderSeparatingLine.Width;
                    g.DrawLine(hGridLine.Pen, x2, yy, x2 + xx - hGridLine.PenExtra, yy);
                }
            }

            // The clip is restored before the corner cell, because the row header is neither
            // scrolled nor clipped to the scrollable columns.
            RestoreGdiPlusAndGdiClipRegions(g, gOldClip, gLinePenOldClip, gLinePenOldClipExists);

            int rowHdrX, rowHdrXWidth;
            if (rightToLeft)
            {
                rowHdrX = x + width - rowHdrWidth;
            }
            else
            {
                rowHdrX = x;
            }
            rowHdrXWidth = rowHdrWidth;

            int separateRowHdrColHdrBy, frgBy;
            
            // Thickness of the bottom line that the row-header corner must leave uncovered; the
            // separator takes precedence over the grid line.
            if (sepLine.Visible)
            {
                separateRowHdrColHdrBy = fHeaderSeparatingLine.Width;
            }
            else if (hGridLine.Visible)
            {
                separateRowHdrColHdrBy = fHeaderHGridLinesStyle.Width;
            }
            else
            {
                separateRowHdrColHdrBy = 0;
            }

            int tmpX = rowHdrX, tmpY = y, tmpWidth = rowHdrXWidth, tmpHeight = visRowsHdrHeight;

            frgBy = 0;
            // The corner's vertical grid line is on its inner edge: the right edge in LTR and the
            // left edge in RTL. Its width is then taken from the corner's content area.
            if (vGridLine.Visible)
            {
                frgBy = fHeaderVGridLinesStyle.Width;
                int lineX;
                if (rightToLeft)
                {
                    lineX = tmpX + fHeaderVGridLinesStyle.Width - vGridLine.PenOffset;
                }
                else
                {
                    lineX = tmpX + tmpWidth - vGridLine.PenOffset;
                }
                g.DrawLine(vGridLine.Pen, lineX, tmpY, lineX, tmpY + tmpHeight + vGridLine.PenExtra);
            }

            var tmpTempGXR = tmpX;
            var tmpRowHdrWidth = tmpWidth - frgBy;
            if (rightToLeft) tmpTempGXR += frgBy;

            var tmpContentsY = tmpY;
            var tmpContentsHeight = tmpHeight - separateRowHdrColHdrBy;

            iGControlState state;
            // The corner uses the mouse state only when the mouse data refers to the header
            // row-header area. Its Hot state is filtered by the same hot-tracking switches as
            // column headers.
            if (!fMouseData.IsEmpty &&
                fMouseData.Area == iGMouseArea.Header && fMouseData.IsHeaderRowHdr)
            {
                state = fMouseData.State;
                if (state == iGControlState.Hot &&
                    (!fHotTracking || !fHeaderHotTracking || 
                        !IsHeaderHotTrackFlagSet(iGHdrHotTrackFlags.Background)))
                {
                    state = iGControlState.Normal;
                }
            }
            else
            {
                state = iGControlState.Normal;
            }
            DoDrawRowHeaderColHdr(g, tmpTempGXR, tmpContentsY, tmpRowHdrWidth, tmpContentsHeight, 
                state, true, true, rightToLeft);

            if (hGridLine.Visible && !sepLine.Visible)
            {
                int lineY = y2 - hGridLine.PenOffset;
                g.DrawLine(hGridLine.Pen, rowHdrX, lineY, rowHdrX + rowHdrWidth - hGridLine.PenExtra, lineY);
            }

            // The separating line is drawn last, across the full header width including the row
            // header, so no cell paints over it.
            if (sepLine.Visible)
            {
                int lineY = y2 - sepLine.PenOffset;
                g.DrawLine(sepLine.Pen, x, lineY, x + width - sepLine.PenExtra, lineY);
            }

            #region End
            // Releases this pass's pens, the saved GDI+ clip region and the native region handle
            // created at the start.
            if (sepLine.Pen != null)
                sepLine.Pen.Dispose();
            if (fCSepLine.Pen != null)
                fCSepLine.Pen.Dispose();
            if (vGridLine.Pen != null)
                vGridLine.Pen.Dispose();
            if (hGridLine.Pen != null)
                hGridLine.Pen.Dispose();
            if (gOldClip != null)
                gOldClip.Dispose();
            iGNativeMethods.DeleteObject(gLinePenOldClip); 
            #endregion
        }

        /// <summary>
        /// Paints the background of the row-header corner cell with the header painter for the
        /// given state, without a fore color. A null Graphics throws; a zero or negative width or
        /// height draws nothing.
        /// </summary>
        private void DoDrawRowHeaderColHdr(Graphics g, int contentsAndFillX, int contentsAndFillY,
            int contentsAndFillWidth, int contentsAndFillHeight, iGControlState state,
            bool drawBackground, bool drawSystemBackground, bool rightToLeft)
        {
            if (g == null) throw new ArgumentNullException("g");
            if (contentsAndFillWidth <= 0 || contentsAndFillHeight <= 0) return;

            IiGControlPaint controlPaint;
            IiGControlPaint cellCtrlsControlPaint;
            iGIndent iGIndent;
            bool isPlainPaint, isPlainSortInfo;

            GetHeaderDrawParams(true, out controlPaint, out cellCtrlsControlPaint, out iGIndent,
                out isPlainPaint, out isPlainSortInfo);

            controlPaint.DrawHeader(g, contentsAndFillX, contentsAndFillY,
                contentsAndFillWidth, contentsAndFillHeight, iGHeaderPart.Item, state,
                Color.Empty, fHeaderHotTrackBackColor, fHeaderPressedItemBackColor,
                drawBackground, drawSystemBackground, rightToLeft);
        }

        /// <summary>
        /// Picks the hot-track flag set for the current header paint style. XP styles take
        /// precedence over appearance; Style3D uses its own set, and every other appearance uses
        /// the flat set.
        /// </summary>
        private iGHdrHotTrackFlags GetHeaderHotTrackFlags()
        {
            if (fHeaderControlPaintStyle.RenderWithXPStyles)
                return fHeaderHotTrackFlagsXPStyles;
            else
            {
                switch (fHeaderControlPaintStyle.Appearance)
                {
                    default:
                        return fHeaderHotTrackFlagsStyleFlat;
                    case iGControlPaintAppearance.Style3D:
                        return fHeaderHotTrackFlagsStyle3D;
                }
            }
        }

        /// <summary>
        /// True when any bit of the given flag is present in the active hot-track flags.
        /// </summary>
        private bool IsHeaderHotTrackFlagSet(iGHdrHotTrackFlags flag)
        {
            return (this.GetHeaderHotTrackFlags() & flag) != 0;
        }

        /// <summary>
        /// Measures the sort indicator for a header cell. A negative sortIndex, or sort info that
        /// is hidden and not forced, returns the default (empty) params. The icon size is requested
        /// for a square equal to the font line height rounded up; for example, a height of 13.3
        /// gives 14×14. A number is measured only for sortIndex &gt; 0, so index 0 shows just the
        /// icon. The total width adds 2 pixels of padding on each side, and the height is the
        /// larger of icon and text.
        /// </summary>
        private SortInfoParams GetSortInfoParams(Graphics g, int sortIndex, IiGControlPaint controlPaint,
            Font font, iGColHdrStyle cellStyle, iGColHdrStyle colStyle, bool forceDrawSortInfo,
            bool plainSortInfo)
        {
            var sortInfoParams = new SortInfoParams();
            if (sortIndex >= 0)
            {
                if (forceDrawSortInfo ||
                    GetColHdrSortInfoVisible(cellStyle, colStyle))
                {
                    IiGControlPaint tmpControlPaint;
                    tmpControlPaint = (!plainSortInfo)
                        ? controlPaint
                        : cControlPaintPlain;
                    int height = (int)Math.Ceiling(font.GetHeight(g));
                    sortInfoParams.IconSize = tmpControlPaint.GetHeaderSortIconSize(new Size(height, height));

                    if (sortIndex > 0)
                    {
                        sortInfoParams.Text = sortIndex.ToString();
                        // Measuring sets the grid's text rendering hint on the Graphics, and the
                        // hint stays set after the method returns.
                        g.TextRenderingHint = fTextRenderingHint;
                        sortInfoParams.TextSize = g.MeasureString(sortInfoParams.Text, font).ToSize();
                    }
                    sortInfoParams.WholeSize.Width += 2 + sortInfoParams.IconSize.Width + sortInfoParams.TextSize.Width + 2;
                    sortInfoParams.WholeSize.Height = Math.Max(sortInfoParams.TextSize.Height, sortInfoParams.IconSize.Height);
                }
            }
            return sortInfoParams;
        }

        /// <summary>
        /// Resolves sort-info visibility by precedence: an explicit cell style value wins, then an
        /// explicit column style value, and when neither is set the sort info is visible.
        /// </summary>
        private bool GetColHdrSortInfoVisible(iGColHdrStyle cellStyle, iGColHdrStyle colStyle)
        {
            if (cellStyle == null || cellStyle.SortInfoVisible == iGBool.NotSet)
            {
                if (colStyle.SortInfoVisible == iGBool.NotSet)
                    return true;
                else
                    return colStyle.SortInfoVisible == iGBool.True;
            }
            else return cellStyle.SortInfoVisible == iGBool.True;
        }

        #endregion

        #region Internal Virtual Mode

        /// <summary>
        /// Public entry for drawing the row-header corner cell in the Normal state, for example
        /// when printing. The printer flag is reset in finally, so an exception while painting does
        /// not leave it set.
        /// </summary>
        public void DrawRowHeaderColHdrContents(Graphics g, int x, int y, int width, int height,
            bool drawBackground, bool drawSystemBackground, bool adjustForPrinter)
        {
            fAdjustDrawingForPrinter = adjustForPrinter;
            try
            {
                var rightToLeft = RightToLeft == RightToLeft.Yes;
                DoDrawRowHeaderColHdr(g, x, y, width, height, iGControlState.Normal,
                    drawBackground, drawSystemBackground, rightToLeft);
            }
            finally
            { fAdjustDrawingForPrinter = false; }
        }

        /// <summary>
        /// Public entry for drawing one column header cell outside the normal paint pass. The
        /// column index is incremented first, so every check and lookup uses the caller's index
        /// plus one. Negative sizes throw, while a zero size is accepted. The cell's span map value
        /// is passed on, so a cell inside a merged area is drawn with the owning cell's data.
        /// </summary>
        public void DrawColHdrContents(Graphics g, int rowIndex, int colIndex, int x, int y, int width, int height,
            bool drawBackground, bool drawSystemBackground, bool plainSortInfo,
            bool drawComboButton, bool drawXButton, bool plainElemControls, bool adjustForPrinter)
        {
            colIndex++;
            
            if (g == null) throw new ArgumentNullException("g");
            CheckColHdrIndexes(rowIndex, colIndex);
            if (width < 0) throw new ArgumentOutOfRangeException("width", "Width cannot be negative");
            if (height < 0) throw new ArgumentOutOfRangeException("height", "Height cannot be negative");

            IiGControlPaint controlPaint;
            IiGControlPaint cellCtrlsControlPaint;
            iGIndent iGIndent;
            bool isPlainPaint, isPlainSortInfo;

            GetHeaderDrawParams(drawSystemBackground, out controlPaint, out cellCtrlsControlPaint,
                out iGIndent, out isPlainPaint, out isPlainSortInfo);

            // For printing with plain sort info, the painter for cell controls is replaced with
            // the plain painter.
            if (adjustForPrinter && isPlainSortInfo)
                cellCtrlsControlPaint = cControlPaintPlain;

            iGSortOrder sortOrder;
            int sortIndex;
            GetColHdrSortInfoForDrawing(
                rowIndex, colIndex, false, out sortOrder, out sortIndex);

            fAdjustDrawingForPrinter = adjustForPrinter;
            try
            {
                DoDrawColHdr(g, controlPaint, cellCtrlsControlPaint, iGControlState.Normal, 
                    fHeaderSpanMap[rowIndex * fColCount + colIndex], rowIndex, colIndex,
                    x, y, width, height, sortOrder, sortIndex, false, plainSortInfo,
                    drawBackground, drawSystemBackground, drawComboButton, drawXButton, plainElemControls);
            }
            finally
            { fAdjustDrawingForPrinter = false; }
        }

        /// <summary>
        /// Draws one header cell in two stages: the background through the header painter, then the
        /// contents inside the painter's indent. The cell data is looked up by the span map value,
        /// so every cell of a merged area shows the owner's data. The column style comes from
        /// colIndex.
        /// </summary>
        private void DoDrawColHdr(Graphics g, IiGControlPaint headerControlPaint,
            IiGControlPaint cellCtrlsControlPaint, iGControlState cellState,
            int headerMapValue, int rowIndex, int colIndex, int contentsAndFillX, int contentsAndFillY,
            int contentsAndFillWidth, int contentsAndFillHeight, iGSortOrder sortOrder,
            int sortIndex, bool forceDrawSortInfo, bool plainSortInfo,
            bool drawBackground, bool drawSystemBackground, bool drawComboButton, bool drawXButton, bool plainElemControls)
        {
            bool rightToLeft = RightToLeft == RightToLeft.Yes;
            iGColHdrData cellData = fColHdrs[headerMapValue];
            iGColHdrStyle colHdrColStyle = fColDatas[colIndex].ColHdrStyle;

            Color foreColor;
            Color backColor;
            Font font;
            
            // Resolves the fore color, back color and font for the header section from the cell
            // style, the column's header style and the state. These go to both drawing stages.
            GetUniCellFormattingNoSelected(iGGridSection.Header, rowIndex, colIndex,
                cellData.Style, null, colHdrColStyle, cellState, false, false, false, false,
                out foreColor, out backColor, out font);
            
            headerControlPaint.DrawHeader(g, contentsAndFillX, contentsAndFillY,
                contentsAndFillWidth, contentsAndFillHeight, iGHeaderPart.Item, cellState,
                foreColor, this.fHeaderHotTrackBackColor, fHeaderPressedItemBackColor,
                drawBackground, drawSystemBackground, rightToLeft);

            // Shrinks the rectangle by the painter's header indent. For example, an indent of 2,
            // 2, 1, 1 (left, right, top, bottom) turns 100×20 at (0,0) into 96×18 at (2,1).
            var hdrIndent = headerControlPaint.GetHeaderIndent(rightToLeft);
            contentsAndFillX += hdrIndent.fLeft;
            contentsAndFillWidth -= hdrIndent.fRight + hdrIndent.fLeft;
            contentsAndFillY += hdrIndent.fTop;
            contentsAndFillHeight -= hdrIndent.fTop + hdrIndent.fBottom;
            
            DrawUniCellContents(iGGridSection.Header, g, cellCtrlsControlPaint, rowIndex, colIndex,
                true, contentsAndFillX, contentsAndFillY, contentsAndFillWidth, contentsAndFillHeight,
                drawBackground, contentsAndFillX, contentsAndFillY, contentsAndFillWidth,
                contentsAndFillHeight, cellData.Value, null, cellData.ImageIndex, cellData.Style,
                null, colHdrColStyle,
                false, false, false, false, false, cellState,
                false, false, false, iGTreeButtonState.Absent, false, Size.Empty, 0,
                iGTreeBranchState.None, null,
                drawComboButton, false, plainElemControls, Color.Empty,
                backColor, font, headerControlPaint,
                sortOrder, sortIndex, forceDrawSortInfo, plainSortInfo, drawXButton, false);
        }

        /// <summary>
        /// Raises the <see cref="CustomDrawColHdrForeground"/> event.</summary>
        /// <param name="e">
        /// A <see cref="iGCustomDrawColHdrEventArgs"/> object containing the event data.
        /// </param>
        protected virtual void OnCustomDrawColHdrForeground(iGCustomDrawColHdrEventArgs e)
        {
            if (CustomDrawColHdrForeground != null) CustomDrawColHdrForeground(this, e);
        }

        /// <summary>
        /// Raises the <see cref="CustomDrawColHdrBackground"/> event.</summary>
        /// <param name="e">
        /// A <see cref="iGCustomDrawColHdrEventArgs"/> object containing the event data.
        /// </param>
        protected virtual void OnCustomDrawColHdrBackground(iGCustomDrawColHdrEventArgs e)
        {
            if (CustomDrawColHdrBackground != null) CustomDrawColHdrBackground(this, e);
        }
        #endregion

        #region Footer

        /// <summary>
        /// Draws the footer: background fill, merged footer cells with the body's grid-line styles,
        /// the footer separating line, and the row-header area. Unlike the header, footer row 0 is
        /// at the top and y2 grows downward. Nothing is drawn when the footer is hidden, has no
        /// rows, has a zero size or lies outside the clip.
        /// </summary>
        private void DrawFooter(Graphics g, int x, int y, int width, int height, Rectangle clipRectangle)
        {
            if (!fFooterVisible) return;
            if (fFooterRowCount <= 0) return;
            if (!(width > 0 && height > 0 && clipRectangle.IntersectsWith(
                new Rectangle(x, y, width, height))))
            {
                return;
            }

            bool rightToLeft = RightToLeft == RightToLeft.Yes;
            int rowHdrX;
            var rowHdrWidth = fRowHeader.EffectiveWidth();
            SolidBrush textBrush = new SolidBrush(fFooterForeColor);

            IiGControlPaint cellCtrlsControlPaint = fCellControlPaintStyle.ControlPaint;

            #region Lines

            // The footer uses the body's line styles, including a distinct style for the line
            // after the last visible column, not the header's line styles.
            var vGridLine = GetGridLineStyleParams(fVGridLinesStyle, iGOrientation.Vertical);
            var hGridLine = GetGridLineStyleParams(fHGridLinesStyle, iGOrientation.Horizontal);
            var fCSepLine = GetGridLineStyleParams(fFrozenColsSeparatingLineStyle, iGOrientation.Vertical);
            var sepLine = GetGridLineStyleParams(fFooterSeparatingLine);
            var vLastColGridLine = GetGridLineStyleParams(fVLastColGridLineStyle, iGOrientation.Vertical);

            // Saves the GDI and GDI+ clips for the same reason as in DrawHeader:
            // SetNonFrozenColsClipRect changes them for the scrollable columns.
            var gLinePenOldClip = iGNativeMethods.CreateRectRgn(0, 0, 0, 0);
            IntPtr gLineHdc = g.GetHdc();
            bool gLinePenOldClipExists = (iGNativeMethods.GetClipRgn(gLineHdc, gLinePenOldClip) == 1);
            g.ReleaseHdc(gLineHdc);
            Region gOldClip = g.Clip;

            #endregion

            // The whole footer is filled first, so gaps and the area past the last column already
            // have the footer back color.
            using (var bBrush = new SolidBrush(GetFooterBackColor()))
            {
                g.FillRectangle(bBrush, x, y, width, height);
            }

            int x2, y2;
            iGColData cData;
            iGFooterRowData fRow;
            int c;

            var colOrdFtrHeightAtRowFirst = new int[fFooterRowCount];
            bool firstLoop = true;

            int lastVisibleFrozenColOrder = GetLastVisibleFrozenColOrder();
            x2 = GetFirstColX(rightToLeft, rightToLeft ? x : (x + rowHdrWidth), width - rowHdrWidth);

            // Index of the top visible footer row, or -1 when none is visible. Only this row uses
            // the footer separating line as its top border.
            int firstVisRowIdx = -1;
            for (int r = 0; r < fFooterRowCount; r ++)
            {
                if (fFooterRows[r].Visible)
                {
                    firstVisRowIdx = r;
                    break;
                }
            }

            for (int i = 0; i < fColCount; i ++)
            {
                #region Out color col. clip rect
                // As in DrawHeader, frozen columns are drawn unscrolled and the clip and offset
                // change at the first non-frozen order.
                if (i == fFrozenColCount)
                {
                    if (IsScrollableHorz())
                        SetNonFrozenColsClipRect(g, x2, x, y, width, height, rightToLeft);

                    x2 = GetScrolledX(x2, rightToLeft);
                }
                #endregion

                c = fColIdxFromOrd[i];
                cData = fColDatas[c];
                if (!IsColVisible(cData.Visible, cData.ShowWhenGrouped, c))
                    continue;

                y2 = y;

                #region Loop 1
                // Walks footer rows top-down. Each merged cell is drawn from its first uncovered
                // row in the first column where it appears.
                int r = 0;
                while (r < fFooterRowCount)
                {
                    int yy;
                    int rowWidth;

                    yy = y2;
                    fRow = fFooterRows[r];
                    if (!fRow.Visible)
                    {
                        r++;
                        continue;
                    }

                    // Row covered by a span from an earlier column: y2 moves down past it without
                    // drawing.
                    if (colOrdFtrHeightAtRowFirst[r] > i)
                    {
                        r++;
                        if (fRow.Visible)
                            y2 += fRow.Height;
                        continue;
                    }

                    #region Work variables and logic

                    int hdrMapIdxRowOffset = r * fColCount;
                    int hdrMapIdx = hdrMapIdxRowOffset + c;
                    int headerMapValue = fFooterSpanMap[hdrMapIdx];
                    int width2 = 0;

                    int k = i;
                    // Records the last visible order in the span. It decides whether the cell's
                    // right border is the last-column line or the frozen separator; it stays 0 if
                    // no column in the span is visible.
                    int lastVisColOrder = 0;
                    do
                    {
                        int order = fColIdxFromOrd[k];
                        cData = fColDatas[order];
                        if (IsColVisible(cData.Visible, cData.ShowWhenGrouped, order))
                        {
                            if (firstLoop && k == i)
                            {
                                width2 += GetGroupLevelsExtraWidth();
                            }
                            lastVisColOrder = k;
                            width2 += cData.Width;
                        }
                        if (++k == fColCount) break;
                        hdrMapIdx = hdrMapIdxRowOffset + fColIdxFromOrd[k];
                    } while (fFooterSpanMap[hdrMapIdx] == headerMapValue);
                    
                    var isLastVisColOrder = lastVisColOrder == fLastVisibleColOrder;
                    var isLastVisibleFrozenColOrder = lastVisColOrder == lastVisibleFrozenColOrder;

                    // The row used for data, styles and the separator test is r moved back by one
                    // less than the count returned by Span__CalcSpanRowsNearInternal for this row
                    // and order.
                    int rowWithMapInFirstCol = r - (Span__CalcSpanRowsNearInternal(iGGridSection.Footer, r, i) - 1);
                    #endregion

                    // cData was reused while scanning the span, so it is reset to this column for
                    // the styles and for advancing x2.
                    cData = fColDatas[c];
                    if (rightToLeft)
                    {
                        rowHdrX = x2 - width2;
                    }
                    else
                    {
                        rowHdrX = x2;
                    }
                    
                    #region Loop 2
                    // Extends the cell downward over rows with the same map value, adding each
                    // visible row's height and storing k so later columns skip these rows.
                    // rowWidth ends up as the pixel height of the merged cell.
                    hdrMapIdx = hdrMapIdxRowOffset + c;
                    while (fFooterSpanMap[hdrMapIdx] == headerMapValue)
                    {
                        hdrMapIdx += fColCount;
                        fRow = fFooterRows[r];
                        colOrdFtrHeightAtRowFirst[r] = k;
                        if (fRow.Visible)
                        {
                            yy += fRow.Height;
                        }
                        if (++r == fFooterRowCount) break;
                    }
                    rowWidth = yy - y2;

                    // An off-clip cell is skipped, but y2 still moves to its bottom.
                    if (!clipRectangle.IntersectsWith(
                            new Rectangle(rowHdrX, y2, width2, rowWidth)))
                    {
                        y2 = yy;
                        continue;
                    }

                    var footerCellData = GetFooterCellData(rowWithMapInFirstCol, c);
                    var footerCellStyle = footerCellData.Style;
                    var footerColStyle = (iGFooterCellStyle)null;

                    iGControlState state = Enabled ? iGControlState.Normal : iGControlState.Disabled;

                    Color foreColor;
                    Color backColor;
                    Font font;

                    GetUniCellFormattingNoSelected(iGGridSection.Footer,
                        rowWithMapInFirstCol, c, footerCellStyle, footerColStyle, cData.CellStyle, state, false,
                        false, false, false, out foreColor, out backColor, out font);


                    #endregion

                    #region Top border of the col

                    bool hLineVisible = false;
                    int fHToAdd = 0;
                    
                    // The top border is the separator for the first visible row and a horizontal
                    // grid line for the others. Its width is reserved at the top of the cell
                    // either way, even if that line is hidden.
                    if (rowWithMapInFirstCol == firstVisRowIdx)
                    {
                        hLineVisible = sepLine.Visible;
                        fHToAdd = fFooterSeparatingLine.Width;
                    }
                    else
                    {
                        hLineVisible = hGridLine.Visible;
                        fHToAdd = fHGridLinesStyle.Width;
                    }
                    

                    #endregion

                    // vertical grid lines
                    bool vLineVisible;
                    int vToAdd;
                    // Chooses the right border's width and visibility from whether the span ends
                    // at the last visible column or the last visible frozen column, and which line
                    // kinds are visible.
                    GetColVGridLineWidthAndVisible(isLastVisColOrder, isLastVisibleFrozenColOrder,
                        vLastColGridLine.Visible, fCSepLine.Visible, vGridLine.Visible,
                        out vToAdd, out vLineVisible);

                    // Two rectangles are built. The contents rectangle (x3, x4, x22, xx) always
                    // excludes the reserved line widths. The fill rectangle (y3, yy2, x23, ty1) is
                    // inset only by a line that is visible and has a width. Example, LTR: width2 =
                    // 100 and vToAdd = 1 give a contents width of 99; with the line hidden the
                    // fill width stays 100.
                    int x3 = rowHdrX;
                    if (rightToLeft)
                        x3 += vToAdd;
                    int x4 = y2 + fHToAdd;
                    int x22 = width2 - vToAdd;
                    int xx = rowWidth - fHToAdd;
                    int y3, yy2, x23;
                    if (vLineVisible && vToAdd > 0)
                    {
                        y3 = x3;
                        x23 = x22;
                    }
                    else
                    {
                        y3 = rowHdrX;
                        x23 = width2;
                    }

                    int ty1;
                    if (hLineVisible && fHToAdd > 0)
                    {
                        yy2 = x4;
                        ty1 = xx;
                    }
                    else
                    {
                        yy2 = y2;
                        ty1 = rowWidth;
                    }

                    DrawUniCellContents(iGGridSection.Footer, g, cellCtrlsControlPaint,
                        rowWithMapInFirstCol, c,
                        true, x3, x4, x22, xx,
                        true, y3, yy2, x23, ty1,
                        footerCellData.Value, footerCellData.AuxValue, footerCellData.ImageIndex,
                        footerCellStyle, footerColStyle, cData.CellStyle,
                        false, false, false, false, false, state, false, false, false,
                        iGTreeButtonState.Absent, true, Size.Empty, 0, iGTreeBranchState.None, null,
                        false, false, false,
                        foreColor, backColor, font, null,
                        iGSortOrder.None, -1, false, false, false, false);

                    // vertical grid line
                    bool vLastLineVisible = vLastColGridLine.Visible & isLastVisColOrder;
                    bool vFrColLineVisible = fCSepLine.Visible & isLastVisibleFrozenColOrder;
                    // Right-border priority: the last-column line first, then the frozen
                    // separator, then the ordinary vertical line. The chosen line runs from the
                    // cell's top y2 to its bottom yy.
                    if (vLineVisible)
                    {
                        GridLineParams vLineParams = null;
                        if (vLastLineVisible)
                            vLineParams = vLastColGridLine;
                        else if (vFrColLineVisible)
                            vLineParams = fCSepLine;
                        else if (vGridLine.Visible)
                            vLineParams = vGridLine;
                        if (vLineParams != null)
                        {
                            var vlinePos = rowHdrX - vLineParams.PenOffset;
                            if (rightToLeft) 
                                vlinePos += vToAdd;
                            else
                                vlinePos += width2;
                            g.DrawLine(vLineParams.Pen, vlinePos, y2, vlinePos,
                                y + (yy - y) + vLineParams.PenExtra);
                        }
                    }

                    // horizontal line
                    if (hLineVisible && 
                        !(rowWithMapInFirstCol == firstVisRowIdx &&
                            sepLine.Visible))
                    {
                        if (hGridLine.Visible)
                        {
                            var hlinePos = y2 + hGridLine.PenOffset - 1;
                            var x1 = rowHdrX;
                            var x2i = rowHdrX + width2 + hGridLine.PenExtra;
                            if (vLineVisible &&
                                (fGridLinesZOrder == iGGridLinesZOrder.VerticalOverHorizontal ||
                                 vLastLineVisible || vFrColLineVisible))
                            {
                                if (rightToLeft)
                                    x1 += vToAdd;
                                else
                                    x2i -= vToAdd;
                            }

                            g.DrawLine(hGridLine.Pen, x1, hlinePos, x2i, hlinePos);
                        }
                    }

                    y2 = yy;
                }
                #endregion

                // As in DrawHeader, x2 advances by this column's own width plus the group-levels
                // width on the first visible column, and the loop stops at the visible edge.
                if (rightToLeft)
                {
                    x2 -= cData.Width;
                    if(firstLoop) x2 -= GetGroupLevelsExtraWidth();
                    if (x2 <= x) break;
                }
                else
                {
                    x2 += cData.Width;
                    if (firstLoop) x2 += GetGroupLevelsExtraWidth();
                    if (x2 >= x + width) break;
                }

                firstLoop = false;
            }
            RestoreGdiPlusAndGdiClipRegions(g, gOldClip, gLinePenOldClip, gLinePenOldClipExists);


            // The separator lies along the top of the footer and spans its full width, including
            // the row-header area.
            if (sepLine.Visible)
            {
                var hlinePos = y + sepLine.PenOffset - 1;
                g.DrawLine(sepLine.Pen, x, hlinePos, x + width + sepLine.PenExtra, hlinePos);
            }

            // The row-header area sits below the separator and is not clipped to the scrollable
            // columns. Its vertical line is on the inner edge, and the pen for it is released
            // right after drawing.
            if (fRowHeader.Visible)
            {
                var rowHdrX2 = (rightToLeft) ? (x + width - rowHdrWidth) : x;
                var rowHdrWidth2 = rowHdrWidth;
                var tmpRowHdrY = y;
                var tmpRowHdrHeight = height;
                if (sepLine.Visible)
                {
                    tmpRowHdrY += fFooterSeparatingLine.Width;
                    tmpRowHdrHeight -= fFooterSeparatingLine.Width;
                }
                var vl = GetGridLineStyleParams(fVGridLinesStyle);
                if (vl.Visible && vl.Pen != null)
                {
                    var vlinePos = rowHdrX2 + (rightToLeft ? vl.Width : rowHdrWidth) - vl.PenOffset;
                    g.DrawLine(vl.Pen, vlinePos, tmpRowHdrY, vlinePos,
                        tmpRowHdrY + tmpRowHdrHeight + vl.PenExtra);
                    vl.Pen.Dispose();
                }

                // Narrows the content area by the body's vertical grid line width, taken from the
                // left side in RTL.
                if (vGridLine.Visible)
                {
                    if (rightToLeft)
                        rowHdrX2 += fVGridLinesStyle.Width;
                    rowHdrWidth2 -= fVGridLinesStyle.Width;
                }

                DrawFooterRowHdrContents(g, rowHdrX2, tmpRowHdrY, rowHdrWidth2, tmpRowHdrHeight,
                    false);
            }

            #region End
            // Releases this pass's pens, brush, saved GDI+ clip and native region handle.
            if (sepLine.Pen != null)
                sepLine.Pen.Dispose();
            if (fCSepLine.Pen != null)
                fCSepLine.Pen.Dispose();
            if (vGridLine.Pen != null)
                vGridLine.Pen.Dispose();
            if (hGridLine.Pen != null)
                hGridLine.Pen.Dispose();
            if (vLastColGridLine.Pen != null)
                vLastColGridLine.Pen.Dispose();
            if (textBrush != null)
                textBrush.Dispose();
            if (gOldClip != null)
                gOldClip.Dispose();
            iGNativeMethods.DeleteObject(gLinePenOldClip);
            #endregion
        }

        /// <summary>
        /// Draws nothing itself: it only raises the custom-draw event for the footer row header
        /// with the given bounds and printer flag. Any visible content comes from event handlers.
        /// </summary>
        public void DrawFooterRowHdrContents(Graphics g, int x, int y, int width, int height,
            bool adjustForPrinter)
        {
            var bounds = new Rectangle(x, y, width, height);
            var e = new iGCustomDrawFooterRowHdrEventArgs(g, bounds, adjustForPrinter);
            OnCustomDrawFooterRowHdr(e);
        }
        #endregion

        #endregion
    }
}
