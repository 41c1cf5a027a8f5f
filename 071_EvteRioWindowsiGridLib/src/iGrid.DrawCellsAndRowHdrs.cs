/*
 * Paints the grid's cell area and row headers inside one rectangle. It walks visible rows from top
 * to bottom, first the frozen rows and then, by jumping to fViewportFirstRowIndex, the scrolled
 * rows. For each row it walks the columns in draw order, working out each cell's rectangle,
 * merged-cell extent, selection and mouse state, colours and borders, and hands the contents to
 * DrawUniCellContents and the header to fRowHeader. Several values carry from one row to the next:
 * odd/even parity, the level brushes for group indentation, tree branch states, the selected-rows
 * search position and the merged roots already painted. GDI+ and native GDI clips are saved first,
 * narrowed for scrolled rows and non-frozen columns, and restored before extended grid lines fill
 * the space below the last row; then the pens, brushes and regions are released.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
  public partial class iGrid : Control, ISupportInitialize, ICustomTypeDescriptor {
    /// <summary>
    /// Draws the area whose top-left corner is (x, y), including the row header strip, which sits
    /// at the right edge in right-to-left layout and at the left edge otherwise. Cells and
    /// horizontal grid lines are drawn only where rows meet clipRectangle. Rows outside it still
    /// advance the running Y and the odd/even state, so the rows after them line up.
    /// </summary>
    private void DrawCellsAndRowHdrs(Graphics g, int x, int y, int width, int height, Rectangle clipRectangle) {
      // Nothing to paint when the area has no size or when the invalidated rectangle does not
      // touch it.
      if (width <= 0 || height <= 0 || !clipRectangle.IntersectsWith(new Rectangle(x, y, width, height)))
        return;

      // With no rows and no extended grid lines, nothing below could produce output, so the clip
      // setup is skipped too.
      if (fRowCount == 0 && fExtendGridLinesMode == iGTransitionalExtendGridLinesMode.None) return;

      bool myRightToLeft = this.RightToLeft == RightToLeft.Yes;
      IiGControlPaint myCtrlPaint = fCellControlPaintStyle.ControlPaint;
      bool myMergedCellsAll = fMergedCellCountAll > 0;
      // Position in fSelectedRows where the next IndexOf search starts. Int32.MaxValue forces a
      // full search. A negative value is complemented back into a start index before it is used.
      int mySelRowsIndexInList = Int32.MaxValue;  // >= fSelectedRows.Count if similarly named bool is false
      bool myCellSelected = false;
      bool mySelRow = false;

      int myColStart, myColEnd;
      // myColStart..myColEnd is the range of column orders that row-mode selection and the row
      // focus rectangle cover. Columns outside it are neither highlighted nor included in the row
      // focus width.
      GetSelectableColsInRowMode(out myColStart, out myColEnd);

      // During a mouse drag selection, the range between the pressed cell (fMouseData) and the
      // drag end (Tag) is normalised into min/max bounds, so dragging up or left works the same as
      // dragging down or right.
      bool myMousePressedSelection = IsMousePressedSelection();
      int mySelCellsStartRowIndex = 0;
      int mySelCellsEndRowIndex = 0;
      int mySelCellsStartColOrder = 0;
      int mySelCellsEndColOrder = 0;
      System.Drawing.Brush mySelCellsPartialBrush = null;
      if (myMousePressedSelection) {
        iGSelectCellsData myDragAutoSelData = (iGSelectCellsData)fMouseData.Tag;
        GetMinMax(myDragAutoSelData.EndRowIndex, fMouseData.RowIndex, out mySelCellsStartRowIndex, out mySelCellsEndRowIndex);
        GetMinMax(myDragAutoSelData.EndColOrder, fMouseData.ColOrder, out mySelCellsStartColOrder, out mySelCellsEndColOrder);
        Color myColor;
        if (fRowMode) {
          if (!fSelRowsBackColor.IsEmpty)
            myColor = fSelRowsBackColor;
          else
            myColor = SelCellsBackColor;
        }
        else
          myColor = SelCellsBackColor;
        myColor = Color.FromArgb(50, myColor.R, myColor.G, myColor.B);
        mySelCellsPartialBrush = new SolidBrush(myColor);
      }

      bool myCellInMouseSel = false;
      // The two extension flags are bits of fExtendGridLinesMode. ColSection extends horizontal
      // lines past the last column; RowSection adds empty rows of grid lines below the last row.
      bool myExtendGridLinesColSection = (fExtendGridLinesMode & iGTransitionalExtendGridLinesMode.ColSection) > 0;
      bool myExtendGridLinesRowSection = (fExtendGridLinesMode & iGTransitionalExtendGridLinesMode.RowSection) > 0;

      // Each style is turned into a pen, width, offset and visibility once for the whole paint.
      // All nine pens are disposed at the end of the method.
      GridLineParams myGridLineVSecParams = GetGridLineStyleParams(fVGridLinesStyle, iGOrientation.Vertical);
      GridLineParams myGridLineVLastColParams = GetGridLineStyleParams(fVLastColGridLineStyle, iGOrientation.Vertical);
      GridLineParams myGridLineHSecParams = GetGridLineStyleParams(fHGridLinesStyle, iGOrientation.Horizontal);
      GridLineParams myGridLineHLastRowParams = GetGridLineStyleParams(fHLastRowGridLineStyle, iGOrientation.Horizontal);
      GridLineParams myGridLineParentRowParams = GetGridLineStyleParams(fGroupRowsGridLinesStyle, iGOrientation.Horizontal);
      GridLineParams myGridLineFrozenColParams = GetGridLineStyleParams(fFrozenColsSeparatingLineStyle, iGOrientation.Vertical);
      GridLineParams myGridLineFrozenRowParams = GetGridLineStyleParams(fFrozenRowsSeparatingLineStyle, iGOrientation.Horizontal);
      GridLineParams myGridLineHExtendedParams = GetGridLineStyleParams(fHExtendedGridLineStyle, iGOrientation.Horizontal);
      GridLineParams myGridLineVExtendedParams = GetGridLineStyleParams(fVExtendedGridLineStyle, iGOrientation.Vertical);

      // Horizontal layout of the two parts. Example: x = 0, width = 500, header width 40. In
      // right-to-left layout the header is at 460 and the cells at 0 with width 460. Otherwise the
      // header is at 0 and the cells start at 40.
      int myRowHdrWidth = fRowHeader.EffectiveWidth();
      int myXRowHdr = myRightToLeft ? (x + width) - myRowHdrWidth : x;
      int myXCells = myRightToLeft ? x : x + myRowHdrWidth;
      int myYRow = y;
      int myWidthCells = width - myRowHdrWidth;
      int myHgtCells = height;
      // myEndY and myEndXCells are inclusive last pixels, which is why the later right-edge maths
      // adds 1.
      int myEndY = myYRow + myHgtCells - 1;
      int myEndXCells = myXCells + myWidthCells - 1;

      // CELLS

      IntPtr myOldClipHrgn = iGNativeMethods.CreateRectRgn(0, 0, 0, 0);
      // The clip saved once scrolled rows begin. When it is set, the non-frozen column clip
      // restores to it instead of to the original clip.
      System.Drawing.Region myOldRowClip = null;
      IntPtr myOldRowClipHrgn = iGNativeMethods.CreateRectRgn(0, 0, 0, 0);
      bool myWasNativeRowClip = false;
      bool myNonFrozenColsClipSet = false;

      System.Drawing.Region myOldClip = g.Clip;
      SetClipRectGdiPlus(g, x, y, width, height);
      IntPtr myHDC = g.GetHdc();
      // GetClipRgn returns 1 only when the device context already has a clip region. That result
      // decides whether the native clip is restored to the saved region or removed.
      bool myWasNativeClip = iGNativeMethods.GetClipRgn(myHDC, myOldClipHrgn) == 1;

      // Undoes the clip that limits drawing to non-frozen columns. It goes back to the
      // scrolled-rows clip when that was set, otherwise to the original clip. The flag makes
      // repeated calls harmless, so it can run both at a row-text cell and at the end of each row.
      void restoreClipBeforeSettingNonFrozenColsClip() {
        if (myNonFrozenColsClipSet) {
          if (myOldRowClip != null)
            RestoreGdiPlusAndGdiClipRegions(g, myOldRowClip, myOldRowClipHrgn, myWasNativeRowClip);
          else
            RestoreGdiPlusAndGdiClipRegions(g, myOldClip, myOldClipHrgn, myWasNativeClip);
          myNonFrozenColsClipSet = false;
        }
      }

      // The native GDI clip is set too, because some drawing may go through the device context
      // directly. The HDC must be released before any further GDI+ calls on g.
      SetClipRectGdi(myHDC, x, y, width, height);
      g.ReleaseHdc(myHDC);

      // The focus rectangle for row mode and group rows is built across several cells. myFocusX
      // stays null until the first cell that contributes to it sets the left edge.
      int? myFocusX = null;
      int myFocusY = 0;
      int myFocusWidth = 0;
      int myFocusHeight = 0;
      bool myFocusAlsoScrollArea = false;
      // Set until the first non-frozen row is reached. That row triggers a one-time setup: the
      // scrolled clip, the ancestor level brushes, the tree branch states, the Y offset and the
      // parity.
      bool myFirstAfterFrozenRow = true;
      int myLastFrozenColOrder = GetLastVisibleFrozenColOrder();
      int myLastFrozenRowIndex = GetLastVisibleFrozenRowIndex();
      int myGroupColCount = GetGroupObjectColCount();
      // Total indent used by all grouping levels. Example: 2 group columns with fLevelIndent 16
      // give 32. A tree cell in a scrolled row is widened so that indent plus content fits.
      int myLastLevelIndent = myGroupColCount * fLevelIndent;
      int myNextRowLevel = 0;
      // One brush slot per grouping level, used to colour the level area of rows under a group
      // row. Slots at or below a row's level are cleared for each row, and the brushes still held
      // are disposed at the end.
      SolidBrush[] myLevelBrushes = new SolidBrush[myGroupColCount];
      bool myLevelAreaScrollable = IsLevelAreaScrollable();
      Size myButtonFullSize = GetTreeButtonFullSize(myCtrlPaint);
      int myTreeButtonXPadding = GetTreeButtonAreaWidth(myButtonFullSize);
      // Highest level index whose brush slot is filled; -1 means none.
      int myMaxFilledLevelIndex = -1;
      int myRowTextEndColOrder = GetRowTextEndVisibleColOrder();
      bool myRowTextDisplayed = IsRowTextDisplayed();
      bool myRowTextInSameRow = false;
      // Collects the merged-cell roots already painted during this call. When another piece of the
      // same merged cell comes up later, it is skipped instead of being painted twice. The list is
      // only created when the grid has merged cells.
      List<iGCellNavigator> myMergedCellRootsInRow = null;
      if (myMergedCellsAll)
        myMergedCellRootsInRow = new List<iGCellNavigator>();
      bool isIGridEnabled = this.Enabled;
      bool drawAsFocused = GetDrawAsFocusedState();

      // The viewport is the cell area minus any scroll bars that take up space (when
      // fScrollBarOpacity equals 1). Cells whose style asks for it have their content clamped to
      // it. In right-to-left layout the vertical bar is on the left, so the start moves right.
      int myVScrollBarWidth = GetVScrollBarWidth();
      int myViewportX = myXCells;
      if (fScrollBarOpacity == 1 && myRightToLeft)
        myViewportX += myVScrollBarWidth;
      int myViewportWidth = myWidthCells;
      if (fScrollBarOpacity == 1)
        myViewportWidth -= myVScrollBarWidth;
      int myViewportEndX = myViewportX + myViewportWidth;

      int myViewportY = myYRow;
      int myViewportEndY = myViewportY + myHgtCells;
      if (fScrollBarOpacity == 1)
        myViewportEndY -= GetHScrollBarHeight();

      List<iGTreeBranchState> myTreeBranchStates = null;

      // Running top Y of the current row. It starts at the top of the area, is shifted up once for
      // a partly scrolled first row, and moves to each row's bottom at the end of the pass.
      int myYScrollable = myYRow;
      int myNextRowIndex = 0;
      bool myOddRow = false;
      // The loop starts at the pseudo-row -1, which paints nothing but runs the next-row scan to
      // find the first visible row. After that r always moves to the next visible row, so hidden
      // rows are never visited.
      for (int r = -1; r < fRowCount; r = myNextRowIndex) {
        int myCurrentRowType /* 1: row 2: cell values displayed in a group row */ = 1;
        int myRowLevel = myNextRowLevel;
        int myRowLevelIndent = myRowLevel * fLevelIndent;

        bool myRowParent;
        bool myRowParentAndShown; // is it shown as such
        iGRowData myRData;
        // Real rows provide their data. Auto group rows count as parents for level brushes, and
        // both auto and manual group rows are drawn as group rows.
        if (r > -1) {
          myRData = this.GetRowDataInternal(r);
          myRowParent = myRData.Type == iGRowType.AutoGroupRow;
          myRowParentAndShown = myRowParent || myRData.Type == iGRowType.ManualGroupRow;
        }
        else {
          // For the pseudo-row an empty row data object avoids null checks. Its fields are not
          // used because the r != -1 block is skipped.
          myRData = new iGRowData();
          myRowParent = false;
          myRowParentAndShown = false;
        }

        // Get the next visible row index and its level
        myNextRowIndex = r + 1;
        // Finds the next visible row. When the scan reaches the end of the frozen rows it jumps to
        // the first row in the viewport, skipping rows scrolled out above. Example: 2 frozen rows
        // and viewport start 10 make row 1 followed by row 10. Frozen rows always count as level
        // 0.
        myNextRowLevel = 0;
        while (myNextRowIndex < fRowCount) {
          if (myNextRowIndex == fFrozenRowCount)
            myNextRowIndex = fViewportFirstRowIndex;
          iGRowData myTempRowData = this.GetRowDataInternal(myNextRowIndex);
          if (IsRowVisibleInternal(myTempRowData.Visible, myTempRowData.VisibleParentExpanded, myTempRowData.VisibleFiltered)) {
            if (myNextRowIndex >= fFrozenRowCount) myNextRowLevel = myTempRowData.Level;
            break;
          }
          myNextRowIndex++;
        }

        if (r != -1) {
          // Brushes at this row's level and deeper belong to groups this row has left or will
          // restart, so they are cleared first.
          for (int level = myRowLevel; level < myLevelBrushes.Length; level++) myLevelBrushes[level] = null;
          // A group row sets the brush for its own level, which then colours the indent of the
          // rows under it.
          if (myRowParent) { // Starts exactly as the row
            SetLevelBrush(r, myRowLevel, ref myLevelBrushes);
            myMaxFilledLevelIndex = myRowLevel;
          }
          else if (myMaxFilledLevelIndex >= myRowLevel) { // Lower the max level brush, if the detected one is lower
            myMaxFilledLevelIndex = myRowLevel - 1;
            for (; myMaxFilledLevelIndex >= 0; myMaxFilledLevelIndex--)
              if (myLevelBrushes[myMaxFilledLevelIndex] != null)
                break;
          }

          // Runs once, at the first scrolled row. When frozen rows took up space above, the clip
          // is narrowed to start below them, so a partly scrolled row cannot paint over the frozen
          // rows.
          if (myFirstAfterFrozenRow && r >= fFrozenRowCount) {
            if (myYScrollable > myYRow && this.IsScrollableVert()) {
              // Generate clip region based on collected heights of rows
              int myNewScrollableHeight = height - (myYScrollable - y);
              // Example: y = 0, height = 300 and frozen rows ending at 50 give a clip from 50 with
              // height 250.
              SetClipRectGdiPlus(g, x, myYScrollable, width, myNewScrollableHeight);
              myOldRowClip = g.Clip;
              myHDC = g.GetHdc();
              SetClipRectGdi(myHDC, x, myYScrollable, width, myNewScrollableHeight);
              myWasNativeRowClip = iGNativeMethods.GetClipRgn(myHDC, myOldRowClipHrgn) == 1;
              g.ReleaseHdc(myHDC);
            }

            // The first scrolled row may sit inside groups whose header rows are scrolled away, so
            // their level brushes and tree branch data are rebuilt from the row itself.
            FillLevelAreaBrushes(r, myRowParent, myRowLevel, ref myLevelBrushes, ref myMaxFilledLevelIndex);

            if (fTreeLinesVisible) {
              myTreeBranchStates = new List<iGTreeBranchState>();
              FillTreeBranchData(myTreeBranchStates, r, true, null);
            }

            // The first viewport row can be partly scrolled. Example: a 20 px row with 8 px hidden
            // is drawn from 8 px above the frozen boundary, so only 12 px show.
            myYScrollable -= fViewportFirstRowHiddenHeight;
            // Parity comes from the number of visible rows before the viewport, so alternating
            // colours stay stable while scrolling.
            myOddRow = fViewportFirstRowVisibleCountBefore % 2 == 1;

            myFirstAfterFrozenRow = false;
          } else if (myTreeBranchStates != null)
            FillTreeBranchData(myTreeBranchStates, r, false, null);

          bool myLastRowVisible = myNextRowIndex < fRowCount;
          bool myLastRowTypeParentRow = myLastRowVisible && GetRowDataInternal(myNextRowIndex).Type != iGRowType.Normal;
          bool myLastRowParent = myRowParentAndShown || myLastRowTypeParentRow || !myLastRowVisible;

          int myRowHorzGridLineType;
          GridLineParams myGridLineHSecParamsSpec;
          // Chooses the bottom grid line of the row. The frozen separator wins over the group
          // line, which wins over the last-row line, which wins over the normal line. The type
          // number (1 normal or group, 2 frozen, 3 last) is later compared with the vertical
          // border type to decide which line is drawn on top.
          if (r == myLastFrozenRowIndex) {
            myRowHorzGridLineType = 2;
            myGridLineHSecParamsSpec = myGridLineFrozenRowParams;
          }
          else {
            if (myRowParentAndShown || myLastRowTypeParentRow) {
              myRowHorzGridLineType = 1;
              myGridLineHSecParamsSpec = myGridLineParentRowParams;
            }
            else if (r == fLastVisibleRowIndex) {
              myRowHorzGridLineType = 3;
              myGridLineHSecParamsSpec = myGridLineHLastRowParams;
            }
            else {
              myRowHorzGridLineType = 1;
              myGridLineHSecParamsSpec = myGridLineHSecParams;
            }
          }
          bool myRowHorzGridLineVisible = myGridLineHSecParamsSpec.Visible;

          // X of the first column edge. In right-to-left layout it is the right edge, and myX
          // moves left as cells are placed.
          int myXCell = GetFirstColX(myRightToLeft, myXCells, myWidthCells);

          // FULL ROW HEIGHT
          int myYCellEnd = myYScrollable + myRData.Height;

          // In cell mode a group row cannot hold selected cells itself. It is drawn as selected
          // when any cell in it is selected and the selection mode allows it: in One mode only
          // when the current cell is in this row, in the multi modes always, otherwise never.
          bool myUnselectableRowSelectedCol = false;
          if (myRowParentAndShown && !fRowMode) {
            bool mySelectionEnabled;
            switch (fSelectionMode) {
              case iGSelectionMode.One: mySelectionEnabled = fCurCell.RowIndex == r; break;
              case iGSelectionMode.MultiSimple:
              case iGSelectionMode.MultiExtended: mySelectionEnabled = true; break;
              default: mySelectionEnabled = false; break;
            }
            if (mySelectionEnabled) {
              for (int colOrder = 0; colOrder < fColCount; colOrder++) {
                if (GetCellSelectedInternal(r, colOrder)) {
                  myUnselectableRowSelectedCol = true;
                  break;
                }
              }
            }
          }

          // A row-wide focus rectangle is needed for the current row only in row mode or on a
          // group row, and only when focus rectangles are on and the grid is drawn as focused.
          bool myFocusedAndRowHighlighted = (fCurCell.RowIndex == r && (myRowParentAndShown || fRowMode) && fFocusRect) && drawAsFocused;

          // Cells and headers are painted only for rows that overlap the invalidated rectangle
          // vertically. Y and parity still advance below for the skipped rows.
          if (clipRectangle.Bottom >= myYScrollable && clipRectangle.Top < myYCellEnd /* Optimization for partial drawing */) {

            int myX;
            int myLevelIndentDeficit;
            // Normally runs once. For group rows with fDisplayCellValuesInGroups it runs a second
            // time with myCurrentRowType 2, to paint the cell values over the same row after the
            // group title.
            while (true) {
              myX = myXCell;

              // Advances the search position. A miss (-1) is complemented to 0, so the next row
              // searches from the start. A hit at k makes the next row search from k onward.
              // mySelRow reflects this row only while the list is not empty.
              if (fSelectedRows.Count > 0) {
                if (mySelRowsIndexInList < 0) mySelRowsIndexInList = ~mySelRowsIndexInList;
                if (mySelRowsIndexInList == Int32.MaxValue)
                  mySelRowsIndexInList = fSelectedRows.IndexOf(r);
                else if (mySelRowsIndexInList == fSelectedRows.Count) {
                  mySelRowsIndexInList = ~mySelRowsIndexInList;
                } else
                  mySelRowsIndexInList = fSelectedRows.IndexOf(r, mySelRowsIndexInList);
                mySelRow = mySelRowsIndexInList >= 0;
              }

              // The area above the row text
              int myAboveRowX = Int32.MinValue;
              // The row-text rectangle is built from the above-row-text cells. myAboveRowX stays
              // Int32.MinValue until the first such cell records its X, and the widths add up in
              // myAboveRowWidth.
              int myAboveRowWidth = 0;
              int myAboveRowY = 0;
              bool myFoundNormalCell = false;
              bool myLevelAreaDrawn = false;
              myLevelIndentDeficit = 0;
              // myCell0 is true until the first visible cell is placed. myCell0Last stays true
              // until a cell at or past myColStart is placed. DrawLevelArea uses both to shape the
              // level area edges.
              bool myCell0 = true;
              bool myCell0Last = true;

              for (int colOrder = 0; colOrder < fColCount; colOrder++) {

                // A group row has one cell, always taken from column order 0. Normal rows map the
                // draw order to the real column order.
                int colOrderData = myRowParentAndShown ? 0 : this.DrawColOrderToColOrder(colOrder);
                int colDataIndex = fColIdxFromOrd[colOrderData];
                iGColData myCData = fColDatas[colDataIndex];

                bool myTreeCell;
                if (IsTreeColSpecified()) myTreeCell = IsTreeCol(colDataIndex);
                else myTreeCell = !myFoundNormalCell;

                iGTreeButtonState myTreeButton = (myTreeCell || myRowParentAndShown) ? myRData.TreeButton : iGTreeButtonState.Absent;

                iGColDisposition myColDisposition;
                if (!myRowParentAndShown)
                  myColDisposition = GetColDisposition(colOrderData, myRowTextDisplayed);
                else
                  myColDisposition = iGColDisposition.Normal;

                iGCellData myCellData = this.GetCellDataInternal(r, colDataIndex);
                iGCellStyle myColCellStyle = myCData.CellStyle;
                iGCellStyle myRowCellStyle = myRData.CellStyle;
                int myRowIndexCell = r;
                int myColOrderDataCell = colOrderData;
                if (myMergedCellsAll) {
                  // Non-root pieces of a merged cell store span values below 1. Added to their own
                  // row and column order, they give the root. Example: SpanRows -2 in row 9 points
                  // to the root in row 7. The root's kind then decides the border.
                  if (myCellData.SpanCols < 1 || myCellData.SpanRows < 1) {
                    myRowIndexCell += myCellData.SpanRows;
                    myColOrderDataCell += myCellData.SpanCols;
                  }
                }
                int myColIndexCell = fColIdxFromOrd[myColOrderDataCell];
                iGrid.iGCellKindAsMerged myCellKind = GetCellKindAsMerged(myRowIndexCell, myColIndexCell);

                GridLineParams myHorzCellGridLineParamsSpec = null;
                int myHorzCellBorderWidth = 0;
                int myHorzCellBorderType = 0;
                bool myHorzCellBorderVisible;
                // Above-row-text cells in a row that also has row text get a normal horizontal
                // line between them and the row text, but only when both normal line styles are
                // visible.
                if (myColDisposition == iGColDisposition.AboveRowText && myRData.NormalCellHeight < myRData.Height) {
                  myHorzCellBorderVisible = myGridLineHSecParams.Visible && myGridLineVSecParams.Visible;
                  myHorzCellGridLineParamsSpec = myGridLineHSecParams;
                  myHorzCellBorderWidth = myGridLineHSecParams.Width;
                  myHorzCellBorderType = 1;
                } else {
                  switch (myCellKind) {
                    case iGrid.iGCellKindAsMerged.Normal:
                      myHorzCellBorderVisible = myRowHorzGridLineVisible;
                      if (!myRowHorzGridLineVisible) break;
                      myHorzCellGridLineParamsSpec = myGridLineHSecParamsSpec;
                      myHorzCellBorderWidth = myGridLineHSecParamsSpec.Width;
                      myHorzCellBorderType = myRowHorzGridLineType;
                      break;
                    // A merged root takes the bottom line of the last visible row it covers. So a
                    // span ending at the frozen boundary or the last row uses that separator style
                    // instead of the style of its own first row.
                    case iGrid.iGCellKindAsMerged.MergedRoot: {
                        int myMergedLastVisibleRowIndex = MergedCellLastVisibleRowIndex(myRowIndexCell, GetCellDataInternal(myRowIndexCell, myColIndexCell).SpanRows);
                        if (myMergedLastVisibleRowIndex == myLastFrozenRowIndex) {
                          myHorzCellBorderType = 2;
                          myHorzCellGridLineParamsSpec = myGridLineFrozenRowParams;
                        } else if (myLastRowTypeParentRow) {
                          myHorzCellBorderType = 1;
                          myHorzCellGridLineParamsSpec = myGridLineParentRowParams;
                        } else if (myMergedLastVisibleRowIndex == fLastVisibleRowIndex) {
                          myHorzCellBorderType = 3;
                          myHorzCellGridLineParamsSpec = myGridLineHLastRowParams;
                        } else {
                          myHorzCellBorderType = 1;
                          myHorzCellGridLineParamsSpec = myGridLineHSecParams;
                        }
                        myHorzCellBorderVisible = myHorzCellGridLineParamsSpec.Visible; // Merged cells use the last cells' border to draw their own horizontal border
                        myHorzCellBorderWidth = myHorzCellGridLineParamsSpec.Width;
                        break;
                      }
                    case iGrid.iGCellKindAsMerged.MergedNonRoot:
                    default:
                      // Non-root pieces get no line parameters and zero width. The border counts
                      // as visible, so their background fills the full height, and no horizontal
                      // line is drawn for them.
                      myHorzCellBorderVisible = true;
                      break;
                  }
                }
                bool myMergedCellNotDrawnYet = true;
                int myCellExpandWidth = 0;
                int myCellExpandHeight = 0;
                int myCellYShift = 0;
                int mySpannedColsToSkip = 0;
                bool myCellOddRow = myOddRow;
                bool myFirstAboveRowTextCell;
                int myDrawX;
                int myDrawY;
                int myRowCellHeight;
                int myCellWidth;

                // The row-text cell reuses the rectangle gathered from the above-row cells and
                // takes the part of the row below NormalCellHeight. If row text starts in a frozen
                // column, the non-frozen clip is removed first so it is not cut off.
                if (myColDisposition == iGColDisposition.RowText) {
                  if (fRowTextStartColNear < fFrozenColCount) restoreClipBeforeSettingNonFrozenColsClip();
                  myFirstAboveRowTextCell = false;
                  myDrawX = myAboveRowX;
                  // In right-to-left layout myAboveRowX is the right edge, so the left edge is
                  // found by subtracting the gathered width.
                  if (myRightToLeft) myDrawX -= myAboveRowWidth;
                  myDrawY = myAboveRowY;
                  myCellWidth = myAboveRowWidth;
                  myRowCellHeight = myRData.Height - myRData.NormalCellHeight;
                } else {
                  // For a merged root, the width grows by the following spanned columns and the
                  // height by the following rows, and the spanned columns are skipped afterwards.
                  // A non-root piece whose root was already painted is skipped. Otherwise the
                  // piece stands in for the root: its rectangle starts at the root's Y, and the
                  // root's value and styles are used.
                  if (!myRowParentAndShown && myMergedCellsAll) {
                    if (myCellData.SpanCols >= 1 && myCellData.SpanRows >= 1) { // First cell
                      if (myCellData.SpanCols > 1) {
                        myCellExpandWidth = MergedCellExpandWidthDelta(colOrderData, myCellData.SpanCols);
                        mySpannedColsToSkip = myCellData.SpanCols - 1;
                      }
                      if (myCellData.SpanRows > 1)
                        myCellExpandHeight = MergedCellExpandHeightDelta(r, myCellData.SpanRows);
                    } else {
                      iGCellNavigator myNavigator = new iGCellNavigator(myRowIndexCell, myColIndexCell);
                      if (myMergedCellRootsInRow.Contains(myNavigator))
                        myMergedCellNotDrawnYet = false;
                      else {
                        // Each visible row between the root and this row moves the drawing Y up
                        // and adds its height, so the merged rectangle still starts at the root
                        // row's top.
                        for (int rowFirst = myRowIndexCell; rowFirst < r; rowFirst++) {
                          if (IsRowVisibleInternal(rowFirst)) {
                            iGRowData tRowData = this.GetRowDataInternal(rowFirst);
                            if (IsRowVisibleInternal(tRowData.Visible, tRowData.VisibleParentExpanded, tRowData.VisibleFiltered)) {
                              myCellYShift -= tRowData.Height;
                              myCellExpandHeight += tRowData.Height;
                            }
                          }
                        }
                        myCellData = this.GetCellDataInternal(myRowIndexCell, myColIndexCell);
                        myColCellStyle = this.fColDatas[myColIndexCell].CellStyle;
                        myRowCellStyle = this.GetRowDataInternal(myRowIndexCell).CellStyle;
                        // Columns left from this piece to the end of the span. Example: root at
                        // column order 3 with span 4, current column 5: 3 + 4 - 5 = 2 columns.
                        int myCount = myColOrderDataCell + myCellData.SpanCols - colOrderData;
                        // Rows left, counting this one. Example: root row 7 with span 3 at r = 8
                        // leaves 2 rows.
                        int myRestHeight = (myRowIndexCell + myCellData.SpanRows) - r;
                        myCellExpandWidth += MergedCellExpandWidthDelta(colOrderData, myCount);
                        myCellExpandHeight += MergedCellExpandHeightDelta(r, myRestHeight);
                        mySpannedColsToSkip = myCount - 1;
                        // Recalculate the odd/even state from the root row
                        for (int rowI = r - 1; rowI >= myRowIndexCell; rowI--) {
                          if (IsRowVisibleInternal(rowI))
                            myCellOddRow = !myCellOddRow;
                        }
                      }
                    }
                  }
                  // True only for the first above-row-text cell that belongs to the row-text
                  // range, because myAboveRowX is still unset at that point.
                  myFirstAboveRowTextCell = myColDisposition == iGColDisposition.AboveRowText && colOrderData >= fRowTextStartColNear && myAboveRowX == Int32.MinValue;
                  // A cell counts as row-selected only when its row is selected, the row can be
                  // selected, highlighting is on and the column lies inside the selectable range.
                  bool mySelectedCell = mySelRow && myRData.Selectable && fHighlightSelCells && colOrderData >= myColStart && colOrderData <= myColEnd;

                  if (!myRowParentAndShown) {
                    // On reaching the first non-frozen column, the clip is narrowed to the
                    // scrollable columns (if the grid scrolls horizontally) and X moves by the
                    // scroll position. This happens before the visibility check, so it takes
                    // effect even when that column is hidden.
                    if (colOrderData == fFrozenColCount) {
                      if (this.IsScrollableHorz()) { // Restrict Horz pos change to the scrollable area
                        SetNonFrozenColsClipRect(g, myX, myXCells, myYRow, myWidthCells, myHgtCells, myRightToLeft);
                        myNonFrozenColsClipSet = true;
                      }
                      myX = this.GetScrolledX(myX, myRightToLeft);
                    }
                    if (myColDisposition == iGColDisposition.Auxiliary || !this.IsColVisible(myCData.Visible, myCData.ShowWhenGrouped, colDataIndex)) continue;

                    // The level area is drawn once per row, at the tree cell. It covers the column
                    // width plus the full group indent, and scrolled rows at level 0 have none.
                    if (!myLevelAreaDrawn && myTreeCell) {
                      if (r >= fFrozenRowCount && myRowLevel > 0) {
                        int myTLineW = myCData.Width + myLastLevelIndent;
                        int myTLineX = myX;
                        if (myRightToLeft) myTLineX -= myTLineW;
                        iGCellStyle myTSVM_S = myCellData.Style;
                        iGCellStyle myTSVM_R = myRowCellStyle;
                        iGCellStyle myTSVM_C = myColCellStyle;
                        // When this cell is part of a merged cell, the level area takes the root's
                        // styles, so the indent matches the merged rectangle.
                        if (myMergedCellsAll) {
                          if (myCellData.SpanCols < 1 || myCellData.SpanRows < 1) { // i.e. this and above cells are merged
                            myTSVM_S = GetCellDataInternal(myRowIndexCell, myColIndexCell).Style;
                            myTSVM_R = GetRowDataInternal(myRowIndexCell).CellStyle;
                            myTSVM_C = fColDatas[myColIndexCell].CellStyle;
                          }
                        }
                        DrawLevelArea(g, r, myRowLevel, myNextRowLevel,
                          false, myCell0, myCell0Last && colOrderData >= myColStart, myColDisposition == iGColDisposition.AboveRowText, myFirstAboveRowTextCell,
                          myTLineX, myTLineW, myYScrollable, myRData.Height, myRData.NormalCellHeight, myTSVM_S, myTSVM_R, myTSVM_C,
                          mySelectedCell, drawAsFocused, myLevelBrushes, myHorzCellBorderVisible, myHorzCellBorderWidth, myGridLineParentRowParams, myRightToLeft, myTreeBranchStates, myOddRow, !myOddRow
                          );
                      }

                      myLevelAreaDrawn = true;
                    }

                    // For scrolled rows the tree cell starts after the row's own indent and
                    // absorbs the indent of the levels below it. Example: indent 16 with 2 group
                    // columns, level 1: X moves 16 and the width grows by 16. Frozen rows get no
                    // shift and the full 32.
                    myCellWidth = myCData.Width;
                    if (myTreeCell) {
                      if (r >= fFrozenRowCount) {
                        if (myRowLevel > 0) {
                          if (myRightToLeft) myX -= myRowLevelIndent;
                          else                 myX += myRowLevelIndent;
                        }
                        myCellWidth += myLastLevelIndent - myRowLevelIndent;

                        // For levels deeper than the group column count, a negative sum of width
                        // and level offset is recorded as a deficit. The deficit later shortens
                        // the indent offset of the row-wide grid line.
                        if (myRowLevel > myGroupColCount) {
                          int myLevelIndex;
                          if (myRowLevel <= myMaxFilledLevelIndex) myLevelIndex = (myMaxFilledLevelIndex - myRowLevel);
                          else myLevelIndex = (myRowLevel - (myMaxFilledLevelIndex + 1));
                          if (myCellWidth + (myLevelIndex * fLevelIndent) < 0)
                            myLevelIndentDeficit = myCellWidth + (myLevelIndex * fLevelIndent);
                        }
                      } else myCellWidth += myLastLevelIndent;
                      myFoundNormalCell = true;
                    }
                  } else {
                    // A group row's level area spans the visible column width. When the level area
                    // does not scroll, it is trimmed so it does not run under the vertical scroll
                    // bar.
                    if (myRowLevel > 0) {
                      int myRowIndentX = myX;
                      int myRowIndentWidth = fVisibleColsWidth;
                      if (myLevelAreaScrollable) {
                        myRowIndentX = this.GetScrolledX(myRowIndentX, myRightToLeft);
                        if (myRightToLeft) myRowIndentX -= myRowIndentWidth;
                      } else {
                        if (myRightToLeft) myRowIndentX -= myRowIndentWidth;
                        if (myRightToLeft) {
                          int myWidthPastPage = (myXCells + myVScrollBarWidth) - myRowIndentX;
                          if (myWidthPastPage > 0) {
                            myRowIndentX = myXCells + myVScrollBarWidth;
                            myRowIndentWidth -= myWidthPastPage;
                          }
                        } else {
                          // Example: left-to-right, X 100, width 500, cells 0..400 with a 17 px
                          // bar: 600 - 383 = 217 px are cut, leaving 283.
                          int myWidthPastPage = (myRowIndentX + myRowIndentWidth) - (myXCells + myWidthCells - myVScrollBarWidth);
                          if (myWidthPastPage > 0) {
                            myRowIndentWidth -= myWidthPastPage;
                          }
                        }
                      }
                      DrawLevelArea(g, r, myRowLevel, myNextRowLevel, true, true, true, false, false,
                      myRowIndentX, myRowIndentWidth, myYScrollable, myRData.Height, myRData.NormalCellHeight, null, myRowCellStyle, null,
                      mySelectedCell, drawAsFocused, myLevelBrushes, myHorzCellBorderVisible, myHorzCellBorderWidth, myGridLineParentRowParams, myRightToLeft, myTreeBranchStates, false, false
                      );
                    }
                    // The group title starts after its indent and covers the visible columns. When
                    // the level area scrolls, the title moves by the scroll value; otherwise it
                    // stays put and loses that many pixels of width.
                    if (myRightToLeft) myX -= myRowLevelIndent;
                    else myX += myRowLevelIndent;
                    if (myLevelAreaScrollable) {
                      if (myRightToLeft) myX += this.fHScrollBar.Value;
                      else myX -= this.fHScrollBar.Value;
                    }
                    myCellWidth = fVisibleColsWidth - myRowLevelIndent;
                    if (!myLevelAreaScrollable) myCellWidth -= fHScrollBar.Value;
                  }

                  // Extra width from merged spans is added only now, after the level-indent
                  // adjustments, so those adjustments use the single column width.
                  myCellWidth += myCellExpandWidth;

                  if (myFocusedAndRowHighlighted && myCurrentRowType == 1) {
                    if (myRowParentAndShown) {
                      if (myFocusX == null) {
                        myFocusX = myX;
                        myFocusWidth = myCellWidth;
                        myFocusAlsoScrollArea = myLevelAreaScrollable;
                      }
                    } else if (fRowMode && colOrderData >= myColStart && colOrderData <= myColEnd) {
                      // Indent of the levels between the deepest filled brush and this row.
                      // Example: row level 3 with max filled 1 and indent 16 gives (3 - 1 - 1) *
                      // 16 = 16. The focus rectangle reaches back over it when row level indents
                      // are colourised.
                      int modRowLevelIndent = (myRowLevel - myMaxFilledLevelIndex - 1) * fLevelIndent;
                      if (myFocusX == null) {
                        myFocusX = myX;
                        myFocusAlsoScrollArea = colOrderData >= fFrozenColCount;
                        if (!myFocusAlsoScrollArea) myFocusWidth -= fHScrollBar.Value;
                        if (myTreeCell && fColorizeRowLevelIndent && modRowLevelIndent > 0) {
                          if (myRightToLeft) myFocusX += modRowLevelIndent;
                          else              myFocusX -= modRowLevelIndent;
                        }
                      }
                      if (myTreeCell && (fColorizeRowLevelIndent || !myCell0Last))
                        if (modRowLevelIndent > 0) myFocusWidth += modRowLevelIndent;
                      myFocusWidth += myCellWidth;
                    }
                  }

                  // Above-row-text cells are limited to the normal cell height. Their widths add
                  // up to the width of the row-text cell, and the first of them records where the
                  // row text starts, just below their height.
                  if (myColDisposition == iGColDisposition.AboveRowText) {
                    if (myRData.NormalCellHeight <= myRData.Height) myRowCellHeight = myRData.NormalCellHeight;
                    else myRowCellHeight = myRData.Height;
                    if (myTreeCell && !myFirstAboveRowTextCell)
                      myAboveRowWidth += myCData.Width;
                    else if (myCellWidth > 0) myAboveRowWidth += myCellWidth;
                    if (myFirstAboveRowTextCell) {
                      myAboveRowX = myX;
                      // A negative tree cell width (deep indent) moves the row-text start by that
                      // amount, so the row text stays lined up with the cell's visible edge.
                      if (myCellWidth < 0) {
                        if (myRightToLeft)
                          myAboveRowX -= myCellWidth;
                        else          myAboveRowX += myCellWidth;
                      }
                      myAboveRowY = myYScrollable + myRowCellHeight;
                    }
                  } else
                    myRowCellHeight = myRData.Height;
                  myRowCellHeight += myCellExpandHeight;

                  if (myRightToLeft) myX -= myCellWidth;
                  myDrawX = myX;
                  myDrawY = myYScrollable + myCellYShift;
                  myCell0 = false;

                  if (colOrderData >= myColStart) myCell0Last = false;
                }

                bool myCellInClipArea = clipRectangle.Right > myDrawX && clipRectangle.X < myDrawX + myCellWidth;
                bool rowHeightIsNotZero = myRowCellHeight > 0 && myCellWidth > 0;

                bool myDrawCell = myCellInClipArea && rowHeightIsNotZero && myMergedCellNotDrawnYet;
                // A group title is hidden entirely when fGroupTitleLastVisibleColOrder is -1. The
                // second pass paints only columns from fDisplayCellValuesInGroupsFirstColOrder
                // onward, leaving the title area alone.
                if (myDrawCell) {
                  if (myCurrentRowType == 1) {
                    if (myRowParentAndShown && fGroupTitleLastVisibleColOrder == -1) myDrawCell = false;
                  } else if (myCurrentRowType == 2) {
                    if (colOrderData < fDisplayCellValuesInGroupsFirstColOrder)
                      myDrawCell = false;
                  }
                }

                if (myDrawCell) {

                  if (myCellKind == iGrid.iGCellKindAsMerged.MergedRoot)
                    myMergedCellRootsInRow.Add(new iGCellNavigator(myRowIndexCell, myColIndexCell));

                  bool myRightBorderFrozen;
                  bool myRightBorderLastCol;
                  // A merged cell's right border depends on the last visible column it covers, so
                  // a span ending at the frozen boundary or the last column gets that separator.
                  if (myCellData.SpanCols > 1) {
                    int myLastVisibleColOrderInSpanned = this.MergedCellLastVisibleColOrder(myColOrderDataCell, myCellData.SpanCols);
                    myRightBorderFrozen = myLastVisibleColOrderInSpanned == myLastFrozenColOrder;
                    myRightBorderLastCol = myLastVisibleColOrderInSpanned == fLastVisibleColOrder;
                  } else {
                    int myVGridLineColOrder = GetColVGridLineColOrder(myColOrderDataCell, myRowParentAndShown, myColDisposition == iGColDisposition.RowText, myRowTextEndColOrder);
                    myRightBorderFrozen = myVGridLineColOrder == myLastFrozenColOrder;
                    myRightBorderLastCol = myVGridLineColOrder == fLastVisibleColOrder;
                  }
                  bool myRightBorderVisible;
                  int myRightBorderWidth;
                  GetColVGridLineWidthAndVisible(myRightBorderLastCol, myRightBorderFrozen, myGridLineVLastColParams.Visible,
                    myGridLineFrozenColParams.Visible, myGridLineVSecParams.Visible, out myRightBorderWidth, out myRightBorderVisible);
                  // When cell values are shown in group rows, the title has no right border, and
                  // the values pass draws a right border only at the last column.
                  if (this.fDisplayCellValuesInGroups && myRowParentAndShown)
                    myRightBorderVisible = false;
                  else if (myCurrentRowType == 2 && !myRightBorderLastCol)
                    myRightBorderVisible = false;

                  int myCellLeftX, myCellAreaWidth;
                  // With values shown in the group row, the title area is shortened by the width
                  // taken by the value columns, but never below the frozen width minus the indent.
                  // Example: width 600, values 400, frozen 150, indent 16: max(200, 134) = 200.
                  if (myRowParentAndShown) {
                    if (!fDisplayCellValuesInGroups) myCellAreaWidth = myCellWidth;
                    else myCellAreaWidth = Math.Max(myCellWidth - fDisplayCellValuesInGroupsTotalWidth, fFrozenColsWidth - myRowLevelIndent);

                    if (myRightToLeft) {
                      if (myLevelAreaScrollable) {
                        myCellLeftX = myDrawX + myCellWidth - myCellAreaWidth;
                      } else {
                        myCellLeftX = (myXCell - myRowLevelIndent) - myCellAreaWidth;
                      }
                    } else if (myLevelAreaScrollable) {
                      myCellLeftX = myDrawX;
                    } else {
                      myCellLeftX = myXCell + myRowLevelIndent;
                    }
                  } else {
                    myCellLeftX = myDrawX;
                    myCellAreaWidth = myCellWidth;
                  }

                  // The right border is on the left side in right-to-left layout, so content
                  // starts after it. In both layouts the border width is taken out of the content
                  // width and the bottom border out of the height.
                  int myCellContentX = myRightToLeft ? myCellLeftX + myRightBorderWidth : myCellLeftX;
                  int myCellAreaWidthInternal = myCellAreaWidth - myRightBorderWidth;
                  int myCellAreaHeight = myRowCellHeight - myHorzCellBorderWidth;

                  // A cell is enabled only when the grid and its styles allow it. Read-only
                  // follows the grid setting or the styles.
                  bool isCellEnabled = isIGridEnabled && GetPropFromStyles_Enabled(myCellData.Style, myRowCellStyle, myColCellStyle);
                  bool isCellReadOnly = fReadOnly || GetPropFromStyles_ReadOnly(myCellData.Style, myRowCellStyle, myColCellStyle);

                  // Only the cell under the mouse gets Hot or Pressed. A press with another button
                  // shows as Hot, and Hot falls back to Normal when hot tracking is off or a
                  // drop-down is open.
                  iGControlState myState;
                  if (!isCellEnabled) myState = iGControlState.Disabled;
                  else if (!fMouseData.IsEmpty && fMouseData.Area == iGMouseArea.Cells && fMouseData.RowIndex == myRowIndexCell && fMouseData.ColOrder == myColOrderDataCell) {
                    myState = fMouseData.State;
                    if (fMouseData.State == iGControlState.Pressed && fMouseData.MouseButton != MouseButtons.Left) myState = iGControlState.Hot;
                    if ((!fHotTracking || IsCellDropDownActive()) && myState == iGControlState.Hot) myState = iGControlState.Normal;
                  }
                  else myState = iGControlState.Normal;

                  // Current-cell status is checked against the merged root's row and column, so
                  // all pieces of a merged current cell count.
                  bool myRowOfAccessibility = myRowIndexCell == fCurCell.RowIndex;
                  bool myCurrentCell = myRowOfAccessibility && myColIndexCell == fCurCell.ColIndex; // Focus
                  bool myCellInTextEdit = IsCellInTextEdit(myRowIndexCell, myColIndexCell);
                  // Accessible cells are drawn with focus-aware colours: the group row or values
                  // row holding the current cell, or the current cell itself in cell mode or when
                  // row mode has a current cell. A cell in text edit never is.
                  bool myAccessible = !myCellInTextEdit && ((myRowParentAndShown || myCurrentRowType == 2) && myRowOfAccessibility || myCurrentCell && (!fRowMode || fRowModeHasCurCell));

                  myCellSelected = false;
                  myCellInMouseSel = false;
                  if (!fRowMode) {
                    if (myRowParentAndShown || myCurrentRowType == 2)
                      myCellSelected = myUnselectableRowSelectedCol;
                    else
                      myCellSelected = GetCellSelectedInternal(myRowIndexCell, myColIndexCell);
                    if (myMousePressedSelection) {
                      switch (myCellKind) {
                        case iGrid.iGCellKindAsMerged.Normal:
                          myCellInMouseSel = TwoCellRangesIntersect(mySelCellsStartRowIndex, mySelCellsStartColOrder, mySelCellsEndRowIndex, mySelCellsEndColOrder,
                            myRowIndexCell, myColOrderDataCell, myRowIndexCell, myColOrderDataCell);
                          break;
                        case iGrid.iGCellKindAsMerged.MergedRoot:
                          iGCellData myRootCellData = GetCellDataInternal(myRowIndexCell, myColIndexCell);
                          myCellInMouseSel = TwoCellRangesIntersect(mySelCellsStartRowIndex, mySelCellsStartColOrder, mySelCellsEndRowIndex, mySelCellsEndColOrder,
                            myRowIndexCell, myColOrderDataCell, myRowIndexCell + myRootCellData.SpanRows - 1, myColOrderDataCell + myRootCellData.SpanCols - 1);
                          break;
                      }
                    }
                  } else if (myMousePressedSelection && !myRowParentAndShown) {
                    // In row mode the drag range matters only by rows. A merged cell intersects
                    // when its row span overlaps the dragged rows.
                    myCellInMouseSel = mySelCellsStartRowIndex <= myRowIndexCell + myCellData.SpanRows - 1 && myRowIndexCell <= mySelCellsEndRowIndex;
                  }

                  bool mySelCellsDrawRelativeBackColor;
                  if (fRowMode)
                    mySelCellsDrawRelativeBackColor = false;
                  else
                    mySelCellsDrawRelativeBackColor = GetPropFromStyles_Selectable(myCellData.Style, myRowCellStyle, myColCellStyle) && myCData.IncludeInSelect;

                  // Row highlighting also applies to the row-text cell and group rows, not only to
                  // selectable columns in selectable rows.
                  bool myCellSelectedAvailable = (myRData.Selectable && myColOrderDataCell >= myColStart && myColOrderDataCell <= myColEnd) || myColDisposition == iGColDisposition.RowText || myRowParentAndShown;

                  bool myBackColorIsSelected = myCellSelected && mySelCellsDrawRelativeBackColor && fHighlightSelCells && !myCellInTextEdit;

                  // In row mode a vertically merged cell is highlighted when any row it spans is
                  // selected, not only its root row.
                  bool myMergedRowsSelected = false;
                  if (fRowMode && fMergedCellCountVert > 0 && fSelectedRows.Count > 0 && myCellKind == iGrid.iGCellKindAsMerged.MergedRoot) {
                    for (int mergedRow = myRowIndexCell; mergedRow < myRowIndexCell + myCellData.SpanRows; mergedRow++) {
                      if (fSelectedRows.Contains(mergedRow)) {
                        myMergedRowsSelected = true;
                        break;
                      }
                    }
                  }
                  bool myRowBackColorIsSelected = (mySelRow || myMergedRowsSelected) && myCellSelectedAvailable && fHighlightSelCells && !myCellInTextEdit;

                  bool myCellInPartialSel;
                  if (fRowMode)
                    myCellInPartialSel = myCellSelectedAvailable && myCellInMouseSel;
                  else
                    myCellInPartialSel = mySelCellsDrawRelativeBackColor && myCellInMouseSel;

                  // When a border has width but is hidden, the background also fills that border
                  // strip, so no gap shows. Example: a hidden 1 px right border gives back width
                  // 100 instead of 99.
                  int myBackX;
                  int myBackWidth;
                  if (myRightBorderWidth > 0 && !myRightBorderVisible) {
                    myBackX = myCellLeftX;
                    myBackWidth = myCellAreaWidth;
                  } else {
                    myBackX = myCellContentX;
                    myBackWidth = myCellAreaWidthInternal;
                  }
                  int myBackY = myDrawY;
                  int myBackHeight;
                  if (myHorzCellBorderWidth > 0 && !myHorzCellBorderVisible)
                    myBackHeight = myRowCellHeight;
                  else
                    myBackHeight = myCellAreaHeight;

                  Color myBackColor;
                  Color myForeColor;
                  System.Drawing.Font myFont;
                  // Resolves the background, text colour and font from the styles, state and
                  // selection. Odd/even alternation is never applied to group rows.
                  GetUniCellFormattingNoSelected(iGGridSection.Cells, myRowIndexCell, myColIndexCell, myCellData.Style, myRowCellStyle, myColCellStyle, myState, myCellOddRow && !myRowParentAndShown, !myCellOddRow && !myRowParentAndShown, myBackColorIsSelected, myRowBackColorIsSelected, out myBackColor, out myForeColor, out myFont);

                  AdjustCellForeColorWithSelColors(ref myForeColor, myAccessible, myBackColorIsSelected, myRowBackColorIsSelected, isCellEnabled, drawAsFocused);
                  iGTreeBranchState myTreeBranchState;
                  // The tree branch state is looked up by the row's level. A group row gets none
                  // when a tree column is set.
                  if (!myRowParentAndShown || !IsTreeColSpecified()) myTreeBranchState = myTreeBranchStates == null ? iGTreeBranchState.None : myTreeBranchStates[myRowLevel];
                  else myTreeBranchState = iGTreeBranchState.None;

                  // Content rectangle. With FitContentsInViewport it is clamped so the content
                  // stays visible while scrolled. Example: X -30, width 100, viewport start 0
                  // gives X 0 and width 70.
                  int topdown_X = myCellContentX;
                  int topdown_Y = myDrawY;
                  int topdown_Width = myCellAreaWidthInternal;
                  int topdown_Height = myCellAreaHeight;

                  iGCellFitContentsInViewport contentsInViewport = GetPropFromStyles_FitContentsInViewport(myCellData.Style, myRowCellStyle, myColCellStyle);

                  if ((contentsInViewport & iGCellFitContentsInViewport.Horizontally) != 0) {
                    if (topdown_X < myViewportX) {
                      topdown_Width -= myViewportX - topdown_X;
                      topdown_X = myViewportX;
                    }
                    if (topdown_X + topdown_Width > myViewportEndX) {
                      topdown_Width = myViewportEndX - topdown_X;
                    }
                  }

                  if ((contentsInViewport & iGCellFitContentsInViewport.Vertically) != 0) {
                    if (topdown_Y < myViewportY) {
                      topdown_Height -= myViewportY - topdown_Y;
                      topdown_Y = myViewportY;
                    }
                    if (topdown_Y + topdown_Height > myViewportEndY) {
                      topdown_Height = myViewportEndY - topdown_Y;
                    }
                  }

                  // The title pass always counts as a group summary cell. In the values pass only
                  // columns with a summary type do.
                  bool myGroupSummaryCell;
                  if (myCurrentRowType == 1)
                    myGroupSummaryCell = true;
                  else
                    myGroupSummaryCell = myCData.GroupSummaryType != iGGroupSummaryType.None;

                  bool singleClickEdit = GetPropFromStyles_SingleClickEdit(myCellData.Style, myRowCellStyle, myColCellStyle);

                  DrawUniCellContents(iGGridSection.Cells,
                  g, myCtrlPaint, myRowIndexCell, myColIndexCell, myGroupSummaryCell, topdown_X, topdown_Y, topdown_Width, topdown_Height, true, myBackX, myBackY, myBackWidth, myBackHeight, myCellData.Value, myCellData.AuxValue, myCellData.ImageIndex, myCellData.Style, myRowCellStyle, myColCellStyle,
                  myCurrentCell, myRowOfAccessibility, myAccessible, myBackColorIsSelected, myRowBackColorIsSelected, myState, isCellReadOnly, singleClickEdit, drawAsFocused, myTreeButton, myRData.Expanded, myButtonFullSize, myTreeButtonXPadding, myTreeBranchState, null, true, true, false, myBackColor, myForeColor, myFont, null, iGSortOrder.None, -1, false, false, false, myCurrentRowType == 2);

                  // The cell focus rectangle is drawn only in cell mode, on plain rows, around the
                  // background rectangle.
                  if (myCurrentCell && drawAsFocused && fFocusRect && !fRowMode && !myRowParentAndShown && myCurrentRowType == 1) {
                    DrawFocusRect(g, myBackX, myBackY, myBackWidth, myBackHeight);
                  }

                  // Under a group row with deeper children, the strip below the title is filled
                  // with the group's level brush, one indent wide, to join it to the children's
                  // level area. This is skipped when the background is custom drawn. Example:
                  // indent 16 with a 1 px line gives 15 px.
                  if (myRowParent && myNextRowLevel > myRowLevel && (GetPropFromStyles_CustomDrawFlags(myCellData.Style, myRowCellStyle, myColCellStyle) & iGCustomDrawFlags.Background) == 0) {
                    // Fill the level area below the group row with its level brush
                    int myLevelGraphWidth = fLevelIndent - myHorzCellBorderWidth;
                    if (myLevelGraphWidth > myCellWidth - myRightBorderWidth) myLevelGraphWidth = myCellWidth - myRightBorderWidth;
                    if (myLevelGraphWidth > 0) {
                      if (myRightToLeft) {
                        if (myLevelBrushes.Length > myRowLevel && myLevelBrushes[myRowLevel] != null) {
                          g.FillRectangle(myLevelBrushes[myRowLevel], myDrawX + myCellWidth - myLevelGraphWidth, myDrawY + myBackHeight, myLevelGraphWidth, myRowCellHeight - myBackHeight);
                        }
                      } else {
                        if (myLevelBrushes.Length > myRowLevel && myLevelBrushes[myRowLevel] != null)
                          g.FillRectangle(myLevelBrushes[myRowLevel], myDrawX, myDrawY + myBackHeight, myLevelGraphWidth, myRowCellHeight - myBackHeight);
                      }
                    }
                  }

                  // The translucent drag overlay goes over the already drawn cell background and
                  // contents.
                  if (myCellInPartialSel && myCellAreaHeight > 0 && myCellAreaWidthInternal > 0)
                    g.FillRectangle(mySelCellsPartialBrush, myBackX, myDrawY, myBackWidth, myBackHeight);

                  // The right border type is recorded (3 last column, 2 frozen separator, 1
                  // normal) so the horizontal line can be ordered against it.
                  int currentCellBorderType = 0;
                  if (myRightBorderVisible) {
                    // Draw right vertical border
                    GridLineParams vertBorderSpec = null;
                    if (myRightBorderLastCol) {
                      currentCellBorderType = 3;
                      if (myGridLineVLastColParams.Visible)
                        vertBorderSpec = myGridLineVLastColParams;
                    }
                    else if (myRightBorderFrozen) {
                      currentCellBorderType = 2;
                      if (myGridLineFrozenColParams.Visible)
                        vertBorderSpec = myGridLineFrozenColParams;
                    }
                    else if (myGridLineVSecParams.Visible) {
                      currentCellBorderType = 1;
                      vertBorderSpec = myGridLineVSecParams;
                    }

                    if (vertBorderSpec != null) {
                      // The vertical line sits at the cell's right edge, or its left edge in
                      // right-to-left layout. It is adjusted by the pen offset and extended by
                      // PenExtra to meet the lines below.
                      int myShiftedXPivot = myRightToLeft ? myCellContentX : myDrawX + myCellWidth;
                      myShiftedXPivot = myShiftedXPivot - vertBorderSpec.PenOffset;
                      int myPenBottom = myDrawY + myRowCellHeight;
                      g.DrawLine(vertBorderSpec.Pen, myShiftedXPivot, myDrawY, myShiftedXPivot, myPenBottom + vertBorderSpec.PenExtra);
                    }
                  }

                  if (myHorzCellBorderVisible) {
                    // Per-cell bottom lines are drawn only when the row-wide stroke is not used.
                    // Above-row-text cells always draw theirs.
                    if (!myLastRowParent || myColDisposition == iGColDisposition.AboveRowText) {
                      if (myHorzCellGridLineParamsSpec != null) {
                        bool myDrawCellGridLineFirst;
                        // A horizontal line of lower type than the vertical border stops short of
                        // that border, leaving the vertical line on top. Equal types follow
                        // fGridLinesZOrder. Example: a normal bottom line (1) meeting a frozen
                        // separator (2) stops at the content edge.
                        if (myHorzCellBorderType < currentCellBorderType)
                          myDrawCellGridLineFirst = true;
                        else if (myHorzCellBorderType == currentCellBorderType)
                          myDrawCellGridLineFirst = fGridLinesZOrder == iGGridLinesZOrder.VerticalOverHorizontal;
                        else myDrawCellGridLineFirst = false;

                        int myXLeft;
                        int myXRight;
                        if (!myRightToLeft) {
                          myXLeft = myDrawX;
                          myXRight = myXLeft + (myDrawCellGridLineFirst ? myCellAreaWidthInternal : myCellWidth);
                        } else {
                          myXLeft = myDrawCellGridLineFirst ? myCellContentX : myDrawX;
                          myXRight = myDrawX + myCellWidth;
                        }
                        myXRight += myHorzCellGridLineParamsSpec.PenExtra;

                        // Without group columns, a tree cell's bottom line also covers the row's
                        // indent, so the line runs under the tree level area.
                        if (myTreeCell && myGroupColCount == 0) {
                          if (myRightToLeft) myXRight += myRowLevelIndent;
                          else myXLeft -= myRowLevelIndent;
                        }
                        int myShiftedYPivot = myDrawY + myRowCellHeight - myHorzCellGridLineParamsSpec.PenOffset;
                        g.DrawLine(myHorzCellGridLineParamsSpec.Pen, myXLeft, myShiftedYPivot, myXRight, myShiftedYPivot);
                      }
                    }
                  }
                } // If (myDrawCell)

                // Skips the columns a merged cell already covers. Drawing stops once X leaves the
                // visible width, unless row text is shown, which needs every above-row cell width.
                if (myColDisposition == iGColDisposition.Normal || myColDisposition == iGColDisposition.AboveRowText) {
                  if (mySpannedColsToSkip > 0) colOrder += mySpannedColsToSkip; // Skip the columns covered by the merged cell
                  if (myRightToLeft) {
                    if (myX <= myXCells && !myRowTextDisplayed) break;
                  }
                  else {
                    myX += myCellWidth;
                    if (myX > myEndXCells && !myRowTextDisplayed) break;
                  }
                }

                // A group row pass has exactly one cell, so the column loop ends after it.
                if (myRowParentAndShown) break;

              } // for (Cols)

              // Sets up the values pass: the row is treated as a plain row without row text, and
              // the row-text state is kept for restoring afterwards.
              if (!fDisplayCellValuesInGroups || !myRowParentAndShown || myCurrentRowType != 1) break;
              myCurrentRowType = 2;
              myRowParentAndShown = false;
              myRowTextInSameRow = myRowTextDisplayed;
              myRowTextDisplayed = false;
            }

            // After the values pass the group-row flags are put back, so the grid lines and focus
            // code below treat the row as a group row again.
            if (myCurrentRowType == 2) {
              myRowParentAndShown = true;
              myRowTextDisplayed = myRowTextInSameRow;
            }

            // Offset of the horizontal grid line caused by the level area
            int myLevelLineOffset = 0;
            // The row-wide bottom line starts after the indent of level areas that continue below.
            // Example: level 1, max filled 1, indent 16 gives an offset of 16. It is capped at the
            // next row's indent, so a next row at level 0 gives offset 0.
            if (r >= fFrozenRowCount) {
              int myMaxExpandMarginLevelIndex;
              if (myRowParent) myMaxExpandMarginLevelIndex = myRowLevel + 1; else if (myRowLevel <= myMaxFilledLevelIndex) myMaxExpandMarginLevelIndex = myRowLevel; else myMaxExpandMarginLevelIndex = myMaxFilledLevelIndex + 1;
              myLevelLineOffset = myMaxExpandMarginLevelIndex * fLevelIndent;
              if (myRowParent) myLevelLineOffset -= fGroupRowsGridLinesStyle.Width;
              myLevelLineOffset += myLevelIndentDeficit;
              if (myNextRowLevel * fLevelIndent <= myLevelLineOffset) myLevelLineOffset = myNextRowLevel * fLevelIndent;
            }

            // myX is now where the last drawn cell ended. myHorzGridBeginX is the far edge of the
            // cell area, which the extended line reaches.
            int myHorzGridEndX = myX;
            int myHorzGridBeginX;
            if (myRightToLeft) myHorzGridBeginX = myXCells; else myHorzGridBeginX = myEndXCells + 1;

            // Horizontal lines
            bool myAnyHorzGridLineVisible = myGridLineHSecParams.Visible || myGridLineFrozenRowParams.Visible || myGridLineHLastRowParams.Visible || myGridLineParentRowParams.Visible;

            // Draws the scrolled part of the row-wide bottom line while the non-frozen column clip
            // is still active. It runs from the frozen edge, shifted by the scroll position, to
            // the last cell, and stops before the last-column line when a row follows.
            if ((!myRowParentAndShown || myLevelAreaScrollable) && myAnyHorzGridLineVisible && myLastRowParent && myRowHorzGridLineVisible) {
              int myScrollLineLeft;
              int myScrollLineRight;
              if (myRightToLeft) {
                myScrollLineRight = (myEndXCells + 1) - fFrozenColsWidth + this.fHScrollBar.Value;
                if (fFrozenColsWidth == 0) myScrollLineRight -= myLevelLineOffset;
                myScrollLineLeft = myHorzGridEndX;
                if (myLastRowVisible && myGridLineVLastColParams.Visible) myScrollLineLeft += fVLastColGridLineStyle.Width;
              } else {
                myScrollLineLeft = myXCells + fFrozenColsWidth - this.fHScrollBar.Value;
                if (fFrozenColsWidth == 0) myScrollLineLeft += myLevelLineOffset;
                myScrollLineRight = myHorzGridEndX;
                if (myLastRowVisible && myGridLineVLastColParams.Visible) myScrollLineRight -= fVLastColGridLineStyle.Width;
              }

              if (myScrollLineLeft < myScrollLineRight)
                g.DrawLine(myGridLineHSecParamsSpec.Pen, myScrollLineLeft, myYCellEnd - myGridLineHSecParamsSpec.PenOffset,
                myScrollLineRight + myGridLineHSecParamsSpec.PenExtra, myYCellEnd - myGridLineHSecParamsSpec.PenOffset);
            }

            // Finishes the row focus rectangle: the row's full height minus its bottom line, minus
            // the right border when visible. It is dropped when nothing is left.
            if (myFocusedAndRowHighlighted && myFocusX != null) {
              myFocusY = myYScrollable;
              myFocusHeight = myRData.Height;
              if (myRowHorzGridLineVisible)
                myFocusHeight -= myGridLineHSecParamsSpec.Width;
              int myLastDrawnColOrder;
              if (myRowParentAndShown)
                myLastDrawnColOrder = fLastVisibleColOrder;
              else
                myLastDrawnColOrder = Math.Min(myColEnd, fLastVisibleColOrder);
              bool myFocusBorderLastCol = myLastDrawnColOrder == fLastVisibleColOrder || myRowParentAndShown;
              bool myFocusBorderFrozen = myLastDrawnColOrder == myLastFrozenColOrder;
              bool myFocusBorderVisible;
              int myFocusBorderWidth;
              GetColVGridLineWidthAndVisible(myFocusBorderLastCol, myFocusBorderFrozen,
                myGridLineVLastColParams.Visible, myGridLineFrozenColParams.Visible, myGridLineVSecParams.Visible, out myFocusBorderWidth, out myFocusBorderVisible);
              if (myFocusBorderVisible)
                myFocusWidth -= myFocusBorderWidth;
              if (myRightToLeft)
                myFocusX -= myFocusWidth;
              if (myFocusWidth <= 0 || myFocusHeight <= 0) {
                myFocusedAndRowHighlighted = false;
              }
            }

            // A focus rectangle starting in scrolled columns is drawn under the non-frozen clip.
            // One starting in frozen columns is drawn after the clip is removed, so it can span
            // both parts.
            if (myFocusedAndRowHighlighted && myFocusAlsoScrollArea)
              DrawFocusRect(g, myFocusX.Value, myFocusY, myFocusWidth, myFocusHeight);

            // Each row ends with the non-frozen column clip removed, so the next row starts from
            // the row clip.
            restoreClipBeforeSettingNonFrozenColsClip();

            if (myFocusedAndRowHighlighted && !myFocusAlsoScrollArea)
              DrawFocusRect(g, myFocusX.Value, myFocusY, myFocusWidth, myFocusHeight);

            // Draws the frozen part of the row-wide bottom line, or a group row's line when its
            // level area does not scroll. It starts after the level indent offset.
            if ((!myRowParentAndShown || !myLevelAreaScrollable) && myAnyHorzGridLineVisible && myLastRowParent && myRowHorzGridLineVisible) {
              int myFrozenLineLeft;
              int myFrozenLineRight;
              int myGroupLineLeft;
              int myGroupLineRight;
              if (myRightToLeft) {
                myFrozenLineRight = myEndXCells + 1;
                myFrozenLineRight -= myLevelLineOffset;
                myFrozenLineLeft = myEndXCells + 1 - fFrozenColsWidth;
                if (myGridLineVLastColParams.Visible && myLastFrozenColOrder >= 0 && myLastFrozenColOrder == fLastVisibleColOrder)
                  myFrozenLineLeft += fVLastColGridLineStyle.Width;
                myGroupLineLeft = myHorzGridEndX;
                myGroupLineRight = myFrozenLineRight;
                if (myGridLineVLastColParams.Visible) myGroupLineLeft += fVLastColGridLineStyle.Width;
              } else {
                myFrozenLineLeft = myXCells;
                myFrozenLineLeft += myLevelLineOffset;
                myFrozenLineRight = myXCells + fFrozenColsWidth;
                if (myGridLineVLastColParams.Visible && myLastFrozenColOrder >= 0 && myLastFrozenColOrder == fLastVisibleColOrder)
                  myFrozenLineRight -= fVLastColGridLineStyle.Width;
                myGroupLineRight = myHorzGridEndX;
                myGroupLineLeft = myFrozenLineLeft;
                if (myGridLineVLastColParams.Visible) myGroupLineRight -= fVLastColGridLineStyle.Width;
              }

              int myLineLeft;
              int myLineRight;
              if (myRowParentAndShown) {
                myLineLeft = myGroupLineLeft;
                myLineRight = myGroupLineRight;
              } else {
                myLineLeft = myFrozenLineLeft;
                myLineRight = myFrozenLineRight;
              }
              if (myLineLeft < myLineRight)
                g.DrawLine(myGridLineHSecParamsSpec.Pen,
                myLineLeft, myYCellEnd - myGridLineHSecParamsSpec.PenOffset, myLineRight + myGridLineHSecParamsSpec.PenExtra, myYCellEnd - myGridLineHSecParamsSpec.PenOffset);
            }

            // With column-section extension, the bottom line goes on from the last cell to the
            // edge of the cell area, but only for rows ending within the painted height.
            if (myExtendGridLinesColSection && myGridLineHExtendedParams.Visible && myRowHorzGridLineVisible && myYCellEnd <= myEndY) {
              int mySSLeft;
              int mySSRight;
              if (myRightToLeft) {
                mySSLeft = myHorzGridBeginX;
                mySSRight = myHorzGridEndX;
              } else {
                mySSLeft = myHorzGridEndX;
                mySSRight = myHorzGridBeginX;
              }

              if (mySSLeft < mySSRight)
                g.DrawLine(myGridLineHExtendedParams.Pen,
                  mySSLeft, myYCellEnd - myGridLineHExtendedParams.PenOffset,
                  mySSRight + myGridLineHExtendedParams.PenExtra, myYCellEnd - myGridLineHExtendedParams.PenOffset);
            }

            // The header is Hot when the mouse is on the resize zone over it with no drop-down
            // open, and HotPressed when it is pressed on it. Hot falls back to Normal when either
            // hot-tracking setting is off.
            if (fRowHeader.Visible) {
              iGControlState myRHState = iGControlState.Normal;
              if (!this.fMouseData.IsEmpty) {
                if (fMouseData.Area == iGMouseArea.RowResize && fMouseData.RowIndex == r) {
                  if (((iGResizeRowData)fMouseData.Tag).IsOverRowHdr && !IsAnyDropDownActive())
                    myRHState = iGControlState.Hot;
                  else
                    myRHState = iGControlState.Normal;
                } else if (fMouseData.Area == iGMouseArea.RowHdr && fMouseData.RowIndex == r) {
                  if (fMouseData.State == iGControlState.Pressed)
                    myRHState = iGControlState.HotPressed;
                  else myRHState = fMouseData.State;
                }
              }
              if (myRHState == iGControlState.Hot) {
                if (!fHotTracking || !this.fRowHeader.HotTracking)
                  myRHState = iGControlState.Normal;
              }
              fRowHeader.DrawRowHdrWithGridLines(g, myXRowHdr, myYScrollable, myRData.Height, r, myRHState, mySelRow, r == myLastFrozenRowIndex, myRightToLeft);
            }
          }
          // Parity and Y advance for every row visited, painted or not. The loop ends once a row
          // reaches past the bottom of the area.
          myOddRow = !myOddRow;
          myYScrollable = myYCellEnd;
          if (myYScrollable > myEndY) break;
        }
      }

      // The original clip is restored before the extended lines, which are drawn without the row
      // clip.
      RestoreGdiPlusAndGdiClipRegions(g, myOldClip, myOldClipHrgn, myWasNativeClip);

      // Fills the space below the last row with grid lines. Vertical lines are drawn at column
      // edges and horizontal lines every default row height, with empty row headers beside them
      // (row index -1).
      if (myGridLineVExtendedParams.Visible && myExtendGridLinesRowSection && myYScrollable < myEndY) {
        int myExtStartX;
        int myExtEndX;
        int myColLineX;
        if (myRightToLeft) {
          // Column lines start after the full group indent, matching where the first column's
          // content begins in scrolled rows.
          myColLineX = myEndXCells + 1 - myLastLevelIndent;
          myExtStartX = myEndXCells + 1;
        } else {
          myColLineX = myXCells + myLastLevelIndent;
          myExtStartX = myXCells;
        }
        // myEndY is made exclusive so the loops below include the last pixel row.
        myEndY += 1;
        for (int c = 0; c < fColCount; c++) {
          // At the frozen boundary, horizontal extension lines are drawn across the frozen part,
          // then X switches to scrolled coordinates for the rest.
          if (c == fFrozenColCount) {
            if (myRightToLeft) {
              myExtEndX = myExtStartX;
              myExtStartX = myColLineX;
            } else {
              myExtEndX = myColLineX;
            }

            if (myGridLineHExtendedParams.Visible && myExtEndX > myExtStartX) {
              int myRowHGLY = myYScrollable + fDefaultRow.Height;
              // Lines are drawn every default row height while they fit. Example: start 200,
              // height 20, end 261, width 1 give lines at 220, 240 and 260.
              while (myRowHGLY - fHExtendedGridLineStyle.Width <= myEndY) {
                g.DrawLine(myGridLineHExtendedParams.Pen, myExtStartX,
                  myRowHGLY - myGridLineHExtendedParams.PenOffset,
                  myExtEndX + myGridLineHExtendedParams.PenExtra, myRowHGLY - myGridLineHExtendedParams.PenOffset);
                myRowHGLY += fDefaultRow.Height;
              }
            }
            myColLineX = GetScrolledX(myColLineX, myRightToLeft);
            myExtStartX = myColLineX;
          }
          int myColIndex = fColIdxFromOrd[c];
          iGColData myColData = fColDatas[myColIndex];
          if (!this.IsColVisible(myColData.Visible, myColData.ShowWhenGrouped, myColIndex)) continue;
          if (myRightToLeft) myColLineX -= myColData.Width; else myColLineX += myColData.Width;

          // The last column uses the last-column style. Other columns draw when the normal
          // vertical style is visible, or when they are the last frozen column and the frozen
          // separator is visible.
          if (c == fLastVisibleColOrder) {
            if (!myGridLineVLastColParams.Visible) continue;
          } else if ((c != myLastFrozenColOrder || !myGridLineFrozenColParams.Visible) && !myGridLineVSecParams.Visible) continue;

          int myGridLineX = myColLineX;
          if (myRightToLeft)
            myGridLineX += fVExtendedGridLineStyle.Width;
          g.DrawLine(myGridLineVExtendedParams.Pen, myGridLineX - myGridLineVExtendedParams.PenOffset, myYScrollable, myGridLineX - myGridLineVExtendedParams.PenOffset, myEndY);
        }
        // Horizontal extension lines across the scrolled columns reach the right edge when
        // column-section extension is on, otherwise they stop at the last column line.
        if (myGridLineHExtendedParams.Visible) {
          if (myExtendGridLinesColSection) {
            if (myRightToLeft) {
              if (myXCells < myColLineX) myColLineX = myXCells;
            } else
              myColLineX = myEndXCells + 1;
          }

          if (myRightToLeft) {
            myExtEndX = myExtStartX;
            myExtStartX = myColLineX;
          } else {
            myExtEndX = myColLineX;
          }

          if (myExtEndX > myExtStartX) {
            int myRowHGLY = myYScrollable + fDefaultRow.Height;
            while (myRowHGLY - fHExtendedGridLineStyle.Width <= myEndY) {
              g.DrawLine(myGridLineHExtendedParams.Pen, myExtStartX,
                myRowHGLY - myGridLineHExtendedParams.PenOffset,
                myExtEndX + myGridLineHExtendedParams.PenExtra, myRowHGLY - myGridLineHExtendedParams.PenOffset);
              myRowHGLY += fDefaultRow.Height;
            }
          }
        }
        // Blank headers fill the space beside the extension rows, one per default row height.
        for (int rowY = myYScrollable; rowY <= myEndY; rowY += fDefaultRow.Height) {
          fRowHeader.DrawRowHdrWithGridLines(g, myXRowHdr, rowY, fDefaultRow.Height, -1, iGControlState.Normal, false, false, myRightToLeft);
        }
      }

      // The saved regions and native region handles are released, as the clips have already been
      // restored.
      if (myOldClip != null) myOldClip.Dispose();
      if (myOldRowClip != null) myOldRowClip.Dispose();
      iGNativeMethods.DeleteObject(myOldClipHrgn);
      iGNativeMethods.DeleteObject(myOldRowClipHrgn);

      // Each pen obtained at the start is disposed once painting is finished.
      if (myGridLineVSecParams.Pen != null) myGridLineVSecParams.Pen.Dispose();
      if (myGridLineHSecParams.Pen != null) myGridLineHSecParams.Pen.Dispose();
      if (myGridLineParentRowParams.Pen != null) myGridLineParentRowParams.Pen.Dispose();
      if (myGridLineVLastColParams.Pen != null) myGridLineVLastColParams.Pen.Dispose();
      if (myGridLineHLastRowParams.Pen != null) myGridLineHLastRowParams.Pen.Dispose();
      if (myGridLineHExtendedParams.Pen != null) myGridLineHExtendedParams.Pen.Dispose();
      if (myGridLineVExtendedParams.Pen != null) myGridLineVExtendedParams.Pen.Dispose();
      if (myGridLineFrozenColParams.Pen != null) myGridLineFrozenColParams.Pen.Dispose();
      if (myGridLineFrozenRowParams.Pen != null) myGridLineFrozenRowParams.Pen.Dispose();

      if (mySelCellsPartialBrush != null) mySelCellsPartialBrush.Dispose();
      // Disposes the level brushes still held in the slots, plus the drag overlay brush just
      // above.
      for (int i = myLevelBrushes.Length - 1; i >= 0; i--)
        if (myLevelBrushes[i] != null) myLevelBrushes[i].Dispose();
      if (myMergedCellsAll)
        myMergedCellRootsInRow.Clear();
    }
  }
} // namespace
