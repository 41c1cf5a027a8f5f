/*
 * Draws parts of the grid. Clip helpers narrow the GDI+ clip and the native GDI clip of one
 * Graphics together, and restore both afterwards. The level-indent strips of grouped and tree rows
 * are painted with brushes that FillLevelAreaBrushes collects from preceding auto group rows.
 * Backward searches find the last visible or frozen column and row. X helpers account for
 * right-to-left layout and horizontal scrolling. Two public methods draw a row header or a cell
 * onto any Graphics, setting fAdjustDrawingForPrinter only for the length of the call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Diagnostics.Contracts;

namespace EvteRio.Windows.iGridLib
{
    /// <summary>
    /// Represents the iGrid grid control. Allows you to display and edit tabular data.
    /// </summary>
    public partial class iGrid : Control, ISupportInitialize, ICustomTypeDescriptor
    {
        #region Drawing helper methods

        /// <summary>
        /// Intersecting can only shrink the current GDI+ clip to the given rectangle; it never
        /// widens it.
        /// </summary>
        private void SetClipRectGdiPlus(Graphics g, int x, int y, int width, int height)
        {
            g.IntersectClip(new Rectangle(x, y, width, height));
        }

        private void SetClipRectGdi(IntPtr hdc, int x, int y, int width, int height)
        {
            // IntersectClipRect takes left, top, right and bottom edges rather than a size, so the
            // far edges are computed: x = 10 and width = 50 give a right edge of 60.
            iGNativeMethods.IntersectClipRect(hdc, x, y, x + width, y + height);
        }

        /// <summary>
        /// Puts back both clips. When wasNativeClip is set, oldClipHrgn is reselected into the
        /// device context; otherwise SelectClipRgn with IntPtr.Zero removes the device context's
        /// clip region.
        /// </summary>
        private void RestoreGdiPlusAndGdiClipRegions(Graphics g, Region oldClipRegion, IntPtr oldClipHrgn, bool wasNativeClip)
        {
            IntPtr hdc = g.GetHdc();
            if (wasNativeClip)
            {
                iGNativeMethods.SelectClipRgn(hdc, oldClipHrgn);
            }
            else
            {
                iGNativeMethods.SelectClipRgn(hdc, IntPtr.Zero);
            }
            // The HDC is released before the Clip assignment because the Graphics object cannot be
            // used while its HDC is held.
            g.ReleaseHdc(hdc);

            // The order matters.
            g.Clip = oldClipRegion;
        }

        /// <summary>
        /// Clips to the part of the area that lies past the frozen columns. Left to right, the left
        /// edge moves to lastFrozenColRightPlusOne and the width shrinks by the same amount: x = 0,
        /// width = 500 and an edge at 120 give x = 120, width = 380. Right to left, the area keeps
        /// x and ends at that edge: x = 0 and an edge at 380 give width 380.
        /// </summary>
        private void SetNonFrozenColsClipRect(Graphics g, int lastFrozenColRightPlusOne, int x, int y,
            int width, int height, bool rightToLeft)
        {
            if (rightToLeft)
            {
                width = lastFrozenColRightPlusOne - x;
            }
            else
            {
                width -= lastFrozenColRightPlusOne - x;
                x = lastFrozenColRightPlusOne;
            }

            this.SetClipRectGdiPlus(g, x, y, width, height);

            // Both the GDI+ clip and the native clip are narrowed, so drawing through either API
            // is confined. The HDC is released before returning so the caller can go on drawing
            // with g.
            IntPtr hdc = g.GetHdc();
            this.SetClipRectGdi(hdc, x, y, width, height);
            g.ReleaseHdc(hdc);
        }
        #endregion

        /// <summary>
        /// Focused appearance is kept while the control has focus, a text edit is active,
        /// fDrawAsFocused is set, or any drop-down is active.
        /// </summary>
        private bool GetDrawAsFocusedState()
        {
            return this.Focused || this.IsGridInTextEdit() || fDrawAsFocused || this.IsAnyDropDownActive();
        }

        /// <summary>
        /// Finds the first and last column orders that take part in row selection. RowText and
        /// Auxiliary columns are skipped; other columns count when IncludeInSelect is set or they
        /// are AboveRowText. Both outputs stay -1 if none qualify. With orders 0 to 3, where 0 is
        /// Auxiliary and 2 is excluded, the result is first 1 and last 3; excluded columns between
        /// the two are not reported.
        /// </summary>
        private void GetSelectableColsInRowMode(out int firstSelectableColOrder, out int lastSelectableColOrder)
        {
            firstSelectableColOrder = -1;
            lastSelectableColOrder = -1;
            bool rowTextDisplayed = this.IsRowTextDisplayed();
            for (int colOrder = 0; colOrder < fColCount; colOrder++)
            {
                iGColDisposition disposition = this.GetColDisposition(colOrder, rowTextDisplayed);
                if (disposition != iGColDisposition.RowText && disposition != iGColDisposition.Auxiliary)
                {
                    // fColIdxFromOrd maps a display order to the column index used by fColDatas.
                    if (fColDatas[fColIdxFromOrd[colOrder]].IncludeInSelect || disposition == iGColDisposition.AboveRowText)
                    {
                        if (firstSelectableColOrder < 0)
                        {
                            firstSelectableColOrder = colOrder;
                        }
                        lastSelectableColOrder = colOrder;
                    }
                }
            }
        }

        private bool IsLevelAreaScrollable()
        {
            return fFrozenColsWidth == 0;
        }

        /// <summary>
        /// Paints one strip of fLevelIndent pixels for each level from 0 to level - 1, inside the
        /// column that carries the automatic level indent, and returns at once if that column has
        /// no width or the indent is zero. Each strip goes through DoCustomDrawLevelIndentPart
        /// first. Only when that call returns true does the strip get default painting: a group-row
        /// brush from levelAreaBrushes, or else the cell back color with an optional selection
        /// overlay. A tree branch is drawn in either case.
        /// </summary>
        private void DrawLevelArea(Graphics g, int rowIndex, int level, int nextLevel, bool isGroupRow,
            bool isFirstVisibleCol, bool isFirstVisibleIncludedInRowSelectionCol, bool isAboveRowText,
            bool isFirstVisibleAboveRowTextCol, int colWithAutoLevelX, int colWithAutoLevelWidth,
            int rowY, int rowHeight, int normalCellHeight, iGCellStyle cellStyle, iGCellStyle rowStyle,
            iGCellStyle colStyle, bool drawAsRowSelected, bool drawAsFocused, SolidBrush[] levelAreaBrushes,
            bool fillAreaHGridLineVisible, int fillAreaHGridLineWidth, GridLineParams hGridLinesGroupRow,
            bool rightToLeft, List<iGTreeBranchState> treeBranchData, bool isEven, bool isOdd)
        {
            if (colWithAutoLevelWidth <= 0)
                return;
            if (fLevelIndent == 0)
                return;

            Region oldClip = null;
            // A clip is needed only when the strips would overflow the column. Level 3 with a 16
            // px indent needs 48 px, so a 40 px column is clipped to its own bounds over the full
            // control height; the previous clip is saved for restoring at the end.
            if (colWithAutoLevelWidth < level * fLevelIndent)
            {
                oldClip = g.Clip;
                g.IntersectClip(new Rectangle(colWithAutoLevelX, 0, colWithAutoLevelWidth, this.Height));
            }

            int groupRowGridLineWidth;
            if (hGridLinesGroupRow.Visible)
                groupRowGridLineWidth = fGroupRowsGridLinesStyle.Width;
            else
                groupRowGridLineWidth = 0;

            Size treeButtonSize = this.GetTreeButtonFullSize();
            Color selRowsBackColor = this.GetSelRowsBackColor(drawAsFocused);
            int brushFillWidth = fLevelIndent - groupRowGridLineWidth;
            int offset = 0;
            // Strips that would start past the column's width are skipped. Width 40 and indent 16
            // give (40 - 1) / 16 = 2, so at most strips 0 to 2 are drawn, and at level 2 only
            // strips 0 and 1. A partly visible last strip is cut by the clip above.
            int lastLevelToDraw = Math.Min((colWithAutoLevelWidth - 1) / fLevelIndent, level - 1);
            // For a non-group row in an AboveRowText column that is not the first visible
            // AboveRowText column, strips and branches stop at the normal cell height instead of
            // the full row height.
            bool limitToNormalCellHeight = !isGroupRow && !isFirstVisibleAboveRowTextCol && isAboveRowText;

            for (int levelIdx = 0; levelIdx <= lastLevelToDraw; levelIdx++)
            {
                // Left to right, strips advance from the column's left edge; right to left, they
                // advance from its right edge. With x = 100, width = 60, indent 16 and the second
                // strip (offset 16), partX is 116 left to right and 100 + 60 - 16 - 16 = 128 right
                // to left.
                int partX;
                if (rightToLeft)
                    partX = colWithAutoLevelX + colWithAutoLevelWidth - offset - fLevelIndent;
                else
                    partX = colWithAutoLevelX + offset;

                // brushFillWidth already excludes the group-row grid line width. Right to left,
                // the fill is shifted right by that width so the line sits on the strip's left
                // side, where it is drawn below.
                int brushFillX = partX;
                if (rightToLeft)
                    brushFillX += groupRowGridLineWidth;

                bool drawGroupRowGridLine;
                int partHeight;
                if (limitToNormalCellHeight)
                    partHeight = Math.Min(normalCellHeight, rowHeight);
                else
                    partHeight = rowHeight;

                // Strips at or beyond the next row's level leave room at the bottom for the
                // fill-area horizontal grid line. With nextLevel 1, strips 1 and up are shortened
                // by fillAreaHGridLineWidth, while strip 0 keeps its full height.
                if (nextLevel <= levelIdx && fillAreaHGridLineVisible)
                    partHeight -= fillAreaHGridLineWidth;

                if (this.DoCustomDrawLevelIndentPart(rowIndex, levelIdx, g, new Rectangle(partX, rowY, fLevelIndent, partHeight)))
                {
                    // A non-null brush exists for levels that FillLevelAreaBrushes took from a
                    // preceding auto group row. A brush with an empty color fills nothing, but the
                    // strip still gets the group-row grid line.
                    if (levelIdx < levelAreaBrushes.Length && levelAreaBrushes[levelIdx] != null)
                    {
                        if (!levelAreaBrushes[levelIdx].Color.IsEmpty)
                            g.FillRectangle(levelAreaBrushes[levelIdx], brushFillX, rowY, brushFillWidth, partHeight);
                        drawGroupRowGridLine = true;
                    }
                    else
                    {
                        // Without a group brush, the strip is filled with the cell back color
                        // resolved from the cell, row and column styles, unless this is the first
                        // visible column and fColorizeRowLevelIndent is off. The selection color
                        // is overlaid under the same kind of test, using the first visible column
                        // included in row selection.
                        if (fColorizeRowLevelIndent || !isFirstVisibleCol)
                        {
                            Color backColor = this.GetUniCellBackColorNoDynamicNoSelected(iGGridSection.Cells, cellStyle, rowStyle, colStyle, isEven, isOdd);
                            if (!backColor.IsEmpty)
                            {
                                using (Brush backBrush = new SolidBrush(backColor))
                                {
                                    g.FillRectangle(backBrush, partX, rowY, fLevelIndent, partHeight);
                                }
                            }
                        }
                        if (fColorizeRowLevelIndent || !isFirstVisibleIncludedInRowSelectionCol)
                        {
                            if (drawAsRowSelected)
                            {
                                using (Brush selBrush = new SolidBrush(selRowsBackColor))
                                {
                                    g.FillRectangle(selBrush, partX, rowY, fLevelIndent, partHeight);
                                }
                            }
                        }
                        drawGroupRowGridLine = false;
                    }
                }
                else
                {
                    drawGroupRowGridLine = false;
                }

                // The group-row vertical line sits at the strip's inner edge, which is the left
                // edge right to left and the right edge left to right. It is shifted by PenOffset
                // and extends PenExtra pixels past the row bottom.
                if (hGridLinesGroupRow.Visible && drawGroupRowGridLine)
                {
                    if (rightToLeft)
                        g.DrawLine(hGridLinesGroupRow.Pen, brushFillX - hGridLinesGroupRow.PenOffset, rowY, brushFillX - hGridLinesGroupRow.PenOffset, rowY + rowHeight + hGridLinesGroupRow.PenExtra);
                    else
                        g.DrawLine(hGridLinesGroupRow.Pen, brushFillX + fLevelIndent - hGridLinesGroupRow.PenOffset, rowY, brushFillX + fLevelIndent - hGridLinesGroupRow.PenOffset, rowY + rowHeight + hGridLinesGroupRow.PenExtra);
                }

                // treeBranchData is indexed by level. A Full state draws a vertical line at the
                // tree button's center x down the whole strip, or down to the normal cell height
                // when limited as above.
                if (treeBranchData != null && treeBranchData[levelIdx] == iGTreeBranchState.Full)
                {
                    int branchX = this.GetTreeButtonX(treeButtonSize.Width, partX, fLevelIndent, rightToLeft) + treeButtonSize.Width / 2;
                    int branchBottom;
                    if (limitToNormalCellHeight)
                        branchBottom = rowY + Math.Min(normalCellHeight, rowHeight);
                    else
                        branchBottom = rowY + rowHeight;
                    this.DrawTreeBranch(g, branchX, rowY, branchX, branchBottom, null);
                }

                offset += fLevelIndent;
            }

            // The getter of Graphics.Clip returns a new Region, so the saved copy is disposed once
            // it has been put back.
            if (oldClip != null)
            {
                g.Clip = oldClip;
                oldClip.Dispose();
            }
        }

        /// <summary>
        /// Stores a brush in the row's cell-style back color at index level, using Color.Empty when
        /// the row has no cell style. The array grows when it is too short: length 2 and level 4
        /// extend it by 3 to length 5. A brush already at that index is disposed before being
        /// replaced.
        /// </summary>
        private void SetLevelBrush(int rowIndex, int level, ref SolidBrush[] levelAreaBrushes)
        {
            iGCellStyle rowCellStyle = this.GetRowDataInternal(rowIndex).CellStyle;
            Color color = rowCellStyle != null ? rowCellStyle.BackColor : Color.Empty;
            if (levelAreaBrushes.Length < level + 1)
            {
                levelAreaBrushes = (SolidBrush[])iGArrayManager.ExtendArray(levelAreaBrushes, typeof(SolidBrush),
                    levelAreaBrushes.Length, level - levelAreaBrushes.Length + 1, levelAreaBrushes.Length, true);
            }
            if (levelAreaBrushes[level] != null)
                levelAreaBrushes[level].Dispose();
            levelAreaBrushes[level] = new SolidBrush(color);
        }

        /// <summary>
        /// Walks upward from the row above rowIndex, tracking the current level, which drops each
        /// time a row with a strictly lower level is met. Auto group rows met this way set the
        /// brush for their level. The walk stops at level 0 or at the top row. Only the first such
        /// auto group row updates lastAutoGroupRowLevel, and only when the row being drawn is not
        /// itself an auto group row. For example, a level-2 row below an auto group row at level 1
        /// and then a normal row at level 0 sets brush 1 and returns.
        /// </summary>
        private void FillLevelAreaBrushes(int rowIndex, bool isAutoGroupRow, int level, ref SolidBrush[] levelAreaBrushes, ref int lastAutoGroupRowLevel)
        {
            if (level == 0)
                return;

            bool foundAutoGroupRow = false;
            for (int curRowIndex = rowIndex - 1; curRowIndex >= 0; curRowIndex--)
            {
                iGRowData rowData = this.GetRowDataInternal(curRowIndex);
                if (rowData.Type == iGRowType.AutoGroupRow)
                {
                    if (rowData.Level < level)
                    {
                        if (!foundAutoGroupRow)
                        {
                            if (!isAutoGroupRow)
                                lastAutoGroupRowLevel = rowData.Level;
                            foundAutoGroupRow = true;
                        }
                        level = rowData.Level;
                        this.SetLevelBrush(curRowIndex, level, ref levelAreaBrushes);
                        if (level == 0)
                            return;
                    }
                }
                else if (rowData.Level < level)
                {
                    level = rowData.Level;
                    if (level == 0)
                        return;
                }
            }
        }

        /// <summary>
        /// Caches the order and the index of the last visible column; both are -1 when no column is
        /// visible.
        /// </summary>
        private void UpdateLastVisibleColVars()
        {
            fLastVisibleColOrder = this.GetLastVisibleColOrder();
            fLastVisibleColIndex = fLastVisibleColOrder >= 0 ? fColIdxFromOrd[fLastVisibleColOrder] : -1;
        }

        /// <summary>
        /// Scans draw positions from the end, converts each to a column order with
        /// DrawColOrderToColOrder, and returns that column order (not the draw position) for the
        /// first visible column found.
        /// </summary>
        private int GetLastVisibleColOrder()
        {
            for (int drawColOrder = fColCount - 1; drawColOrder >= 0; drawColOrder--)
            {
                int colOrder = this.DrawColOrderToColOrder(drawColOrder);
                if (this.IsColVisible(fColIdxFromOrd[colOrder]))
                    return colOrder;
            }
            return -1;
        }

        private int GetLastVisibleRowIndex(int startSearchFromRowIndex)
        {
            return this.GetLastVisibleRowIndex(startSearchFromRowIndex, 0);
        }

        /// <summary>
        /// Searches backward from startSearchFromRowIndex, where -1 means the last row, down to
        /// searchTillRowIndex inclusive. A row counts as visible only through IsRowVisibleInternal
        /// over its Visible, VisibleParentExpanded and VisibleFiltered flags, and the result is -1
        /// when none qualifies.
        /// </summary>
        private int GetLastVisibleRowIndex(int startSearchFromRowIndex, int searchTillRowIndex)
        {
            if (startSearchFromRowIndex == -1)
                startSearchFromRowIndex = fRowCount - 1;

            for (int rowIndex = startSearchFromRowIndex; rowIndex >= searchTillRowIndex; rowIndex--)
            {
                iGRowData rowData = this.GetRowDataInternal(rowIndex);
                if (this.IsRowVisibleInternal(rowData.Visible, rowData.VisibleParentExpanded, rowData.VisibleFiltered))
                    return rowIndex;
            }
            return -1;
        }

        /// <summary>
        /// Frozen rows get the full groupObjectColCount indents; other rows lose their own level
        /// from that count. With 3 group columns, level 1 and indent 16, the result is 32. Cells
        /// that are neither tree column nor group row get 0.
        /// </summary>
        private int GetCellWidthGroupingDelta(bool isTreeColOrGroupRow, int rowIndex, int rowDataLevel, int groupObjectColCount)
        {
            if (isTreeColOrGroupRow)
            {
                if (rowIndex < fFrozenRowCount)
                    return groupObjectColCount * fLevelIndent;
                return (groupObjectColCount - rowDataLevel) * fLevelIndent;
            }
            return 0;
        }

        private int GetLastVisibleFrozenColOrder()
        {
            // The start is clamped to the column count, so a frozen count larger than fColCount
            // does not index past the end. This loop walks column order directly, unlike
            // GetLastVisibleColOrder, which walks draw order.
            for (int colOrder = Math.Min(fFrozenColCount - 1, fColCount - 1); colOrder >= 0; colOrder--)
            {
                int colIndex = fColIdxFromOrd[colOrder];
                if (this.IsColVisible(colIndex))
                    return colOrder;
            }
            return -1;
        }

        private int GetLastVisibleFrozenRowIndex()
        {
            // The same clamp keeps a frozen row count larger than fRowCount within bounds.
            for (int rowIndex = Math.Min(fFrozenRowCount - 1, fRowCount - 1); rowIndex >= 0; rowIndex--)
            {
                iGRowData rowData = this.GetRowDataInternal(rowIndex);
                if (this.IsRowVisibleInternal(rowData.Visible, rowData.VisibleParentExpanded, rowData.VisibleFiltered))
                    return rowIndex;
            }
            return -1;
        }

        /// <summary>
        /// Left to right, the column area starts after the border and the row header. Right to
        /// left, the returned x is its right edge, found by moving in from the control's right
        /// side. Width 400, border 1 and header 30 give 31 and 369.
        /// </summary>
        private int GetFirstColX(bool rightToLeft)
        {
            if (rightToLeft)
                return this.Width - this.GetEffectiveBorderWidth() - fRowHeader.EffectiveWidth();
            return this.GetEffectiveBorderWidth() + fRowHeader.EffectiveWidth();
        }

        /// <summary>
        /// Right to left, columns start from the right edge of the given area, so the area's width
        /// is added.
        /// </summary>
        private int GetFirstColX(bool rightToLeft, int colsAreaX, int colsAreaWidth)
        {
            if (rightToLeft)
                return colsAreaX + colsAreaWidth;
            return colsAreaX;
        }

        /// <summary>
        /// Converts a content x to a view x using the horizontal scroll value. The value is
        /// subtracted left to right and added right to left, because right-to-left content runs
        /// leftward. With value 50, x = 200 becomes 150 or 250; x is unchanged when the grid is not
        /// horizontally scrollable.
        /// </summary>
        private int GetScrolledX(int x, bool rightToLeft)
        {
            if (!this.IsScrollableHorz())
                return x;
            if (rightToLeft)
                return x + fHScrollBar.Value;
            return x - fHScrollBar.Value;
        }

        /// <summary>
        /// Draws the contents of the specified row header on the specified surface.
        /// </summary>
        public void DrawRowHdrContents(Graphics g, int rowIndex, int x, int y, int width, int height,
            bool drawBackground, bool drawSystemBackground, bool adjustForPrinter)
        {
            if (g == null)
                throw new ArgumentNullException("g");
            this.CheckRowIndex(rowIndex);
            if (width < 0)
                throw new ArgumentOutOfRangeException("width", "Width cannot be negative");
            if (height < 0)
                throw new ArgumentOutOfRangeException("height", "Height cannot be negative");

            // The printer flag is set only for the duration of the draw, and the finally block
            // clears it even if drawing throws. The header is always drawn in the Normal state,
            // with direction taken from the control's RightToLeft.
            fAdjustDrawingForPrinter = adjustForPrinter;
            try
            {
                fRowHeader.DrawRowHdrWithoutGridLines(g, x, y, width, height, rowIndex, iGControlState.Normal,
                    false, drawBackground, drawSystemBackground, this.RightToLeft == RightToLeft.Yes);
            }
            finally
            {
                fAdjustDrawingForPrinter = false;
            }
        }

        /// <summary>
        /// Draws the contents of the specified cell on the specified surface.
        /// </summary>
        public void DrawCellContents(Graphics g, int rowIndex, int colIndex, bool drawContents, int x, int y,
            int width, int height, bool drawBackground, int backgroundX, int backgroundY, int backgroundWidth,
            int backgroundHeight, bool isEven, bool isOdd, bool drawComboButton, bool drawEllipsisButton,
            bool drawTreeButton, bool plainElemControls, iGTreeBranchState treeBranchState,
            bool forceTreeButtonExpanded, Pen customTreeLinesPen, bool adjustForPrinter)
        {
            // The caller's column index is shifted up by one before any check or lookup, so the
            // colIndex >= 1 and colIndex != 0 tests below apply to the shifted value.
            colIndex++;
            if (g == null)
                throw new ArgumentNullException("g");
            this.CheckCellIndexes(rowIndex, colIndex);
            if (width < 0)
                throw new ArgumentOutOfRangeException("width", "Width cannot be negative");
            if (height < 0)
                throw new ArgumentOutOfRangeException("height", "Height cannot be negative");
            // The background rectangle is validated only when a background will be drawn.
            if (drawBackground)
            {
                if (backgroundWidth < 0)
                    throw new ArgumentOutOfRangeException("backgroundWidth", "The background width cannot be negative");
                if (backgroundHeight < 0)
                    throw new ArgumentOutOfRangeException("backgroundHeight", "The background height cannot be negative");
            }

            iGCellData cellData = this.GetCellDataInternal(rowIndex, colIndex);
            iGCellStyle colCellStyle = this.GetColData(colIndex).CellStyle;
            iGRowData rowData = this.GetRowDataInternal(rowIndex);

            IiGControlPaint controlPaint;
            // When drawing for a printer with XP-style rendering configured, the plain control
            // painter cControlPaintPlain is used instead.
            if (adjustForPrinter && fCellControlPaintStyle.RenderWithXPStyles)
                controlPaint = cControlPaintPlain;
            else
                controlPaint = fCellControlPaintStyle.ControlPaint;

            Size treeButtonSize = this.GetTreeButtonFullSize(controlPaint);
            int treeButtonAreaWidth = this.GetTreeButtonAreaWidth(treeButtonSize);

            bool isTreeCol;
            // The tree column is the explicitly specified one if there is one; otherwise it is the
            // first visible column.
            if (this.IsTreeColSpecified())
                isTreeCol = this.IsTreeCol(colIndex);
            else
                isTreeCol = this.IsFirstVisibleCol(this.GetColOrder(colIndex));

            iGTreeButtonState treeButtonState = iGTreeButtonState.Absent;
            // The tree button is shown only when requested and the row is a group row or the cell
            // lies in the tree column. forceTreeButtonExpanded is ORed with the row's Expanded
            // flag.
            if (drawTreeButton && (this.IsGroupRow(rowData) || (colIndex >= 1 && isTreeCol)))
                treeButtonState = rowData.TreeButton;

            fAdjustDrawingForPrinter = adjustForPrinter;

            // The cell is drawn disabled if the grid itself is disabled or the combined cell, row
            // and column styles are not enabled.
            iGControlState controlState = this.Enabled && this.GetPropFromStyles_Enabled(cellData.Style, rowData.CellStyle, colCellStyle)
                ? iGControlState.Normal
                : iGControlState.Disabled;

            Color foreColor, backColor;
            Font font;
            this.GetUniCellFormattingNoSelected(iGGridSection.Cells, rowIndex, colIndex, cellData.Style, rowData.CellStyle,
                colCellStyle, controlState, isEven, isOdd, false, false, out foreColor, out backColor, out font);

            bool isGroupRowCell = (rowData.Type == iGRowType.AutoGroupRow || rowData.Type == iGRowType.ManualGroupRow) && colIndex != 0;

            try
            {
                // The cell's value, auxiliary value, image index and three styles are passed
                // through, with read-only and single-click-edit resolved from the styles, several
                // flags fixed at false and sort order None.
                this.DrawUniCellContents(iGGridSection.Cells, g, controlPaint, rowIndex, colIndex, drawContents,
                    x, y, width, height, drawBackground, backgroundX, backgroundY, backgroundWidth, backgroundHeight,
                    cellData.Value, cellData.AuxValue, cellData.ImageIndex, cellData.Style, rowData.CellStyle, colCellStyle,
                    false, false, false, false, false, controlState,
                    this.GetPropFromStyles_ReadOnly(cellData.Style, rowData.CellStyle, colCellStyle),
                    this.GetPropFromStyles_SingleClickEdit(cellData.Style, rowData.CellStyle, colCellStyle),
                    true, treeButtonState, rowData.Expanded | forceTreeButtonExpanded, treeButtonSize, treeButtonAreaWidth,
                    treeBranchState, customTreeLinesPen, drawComboButton, drawEllipsisButton, plainElemControls,
                    foreColor, backColor, font, null, iGSortOrder.None, -1, false, false, false, isGroupRowCell);
            }
            finally
            {
                fAdjustDrawingForPrinter = false;
            }
        }
    }
}
