/*
 * Measures cell contents with a Graphics object from CreateGraphics to fit header row heights,
 * footer row heights, data row heights and column widths, then clamps each result and applies it
 * through the height and width setters. The header and footer passes walk columns in display order
 * and treat each run of adjacent columns that share one span-map entry as a single measured cell.
 * AutoWidthCol either resizes its own column or spreads a width change over the columns above the
 * row text and those covered by group rows. After a width change it re-fits header and footer
 * heights. DoAutoResizeCols keeps a baseline of column widths in fOldColWidths and reuses it until
 * NullOldColWidths clears it. The row helpers at the end treat a row as visible only when its
 * three visibility flags are all set, and count row parity from the viewport's first row.
 */
#region

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.Design;

#endregion

namespace EvteRio.Windows.iGridLib
{
   public partial class iGrid : Control, ISupportInitialize, ICustomTypeDescriptor
   {
      #region Internal Auto Height Methods
      /// <summary>
      /// Fits one header row to its tallest cell. Cells whose span continues into the row above or
      /// below are skipped, because no single row decides their height. Each remaining run of
      /// same-span columns is measured as one cell, using the run's visible width minus the closing
      /// vertical grid line and the inner side margins. The tallest result, or a font-based default
      /// when nothing was measured, gets the inner top and bottom margins added and is stored with
      /// SetHeaderRowHeight.
      /// </summary>
      internal void AutoHeightHeaderRow(int rowIndex, bool adjustScrollBarsIfRedraw)
      {
         CheckHeaderRowIndex(rowIndex);
         using (var g = CreateGraphics())
         {
            // obtain maximum height
            var maxHeight = 0;
            IiGControlPaint paint, altPaint;
            iGIndent marginsInner;
            bool isRightToLeft, isRightAligned;
            // Of these outputs, only paint, marginsInner and isRightToLeft are used below;
            // altPaint and isRightAligned are ignored.
            GetHeaderDrawParams(true, out paint, out altPaint, out marginsInner, out isRightToLeft, out isRightAligned);
            var sortedNotGroupedColCount = GetSortedNotGroupedColCount();
            var hGridLineWidth = GetHeaderHGridLineWidth(rowIndex, isRightToLeft);
            var lastVisibleFrozenColOrder = GetLastVisibleFrozenColOrder();
            var printFrozenEnd = IsGridLineVisible(fFrozenColsSeparatingLineStyle, iGOrientation.Vertical);
            // colOrder is also advanced inside the span loop below, so after a run the outer loop
            // resumes at the first column past that run.
            for (var colOrder = 0; colOrder < fColCount; colOrder++)
            {
               var colIndex = fColIdxFromOrd[colOrder];
               // The span map is row-major with fColCount entries per row and is indexed by column
               // index, not display order. For example, rowIndex 1, fColCount 5 and colIndex 3
               // give entry 8.
               var mapIndex = rowIndex * fColCount + colIndex;
               var globalIndex = fHeaderSpanMap[mapIndex];
               var colData = fColDatas[colIndex];
               // The same span entry in the next row means this header cell spans downward.
               if (
                  rowIndex < fHeaderRowCount - 1 &&
                  fHeaderSpanMap[mapIndex + fColCount] == globalIndex
               ) continue;
               // The same span entry in the previous row means this cell started in an earlier
               // row.
               if (
                  rowIndex > 0 &&
                  fHeaderSpanMap[mapIndex - fColCount] == globalIndex
               ) continue;
               // The run's first display position is kept for measuring, because colOrder ends on
               // the run's last column.
               var startColumnOrder = colOrder;
               var totalWidth = 0;
               var visibleColCount = 0;
               // Widths of visible columns in the run are summed; hidden columns add nothing but
               // do not break the run.
               for (; ; )
               {
                  colIndex = fColIdxFromOrd[colOrder];
                  var colData_ = fColDatas[colIndex];
                  if (IsColVisible(colData_.Visible, colData_.ShowWhenGrouped, colIndex, false))
                  {
                     totalWidth += colData_.Width;
                     visibleColCount++;
                     // Only the first visible column carries the extra width for group level
                     // indents.
                     if (IsFirstVisibleCol(colOrder))
                        totalWidth += GetGroupLevelsExtraWidth();
                  }
                  // The run ends at the last column or when the next display position maps to a
                  // different span entry.
                  if (
                     colOrder >= fColCount - 1 ||
                     fHeaderSpanMap[rowIndex * fColCount + fColIdxFromOrd[colOrder + 1]] != globalIndex
                  ) break;
                  colOrder++;
               }
               // A run with no visible columns is not measured and does not affect the row height.
               if (visibleColCount <= 0) continue;
               var colHdrData = fColHdrs[globalIndex];
               // colOrder now points at the run's last column, so its vertical grid line is the
               // one taken out of the width.
               totalWidth -= GetHeaderVGridLineWidth(colOrder, printFrozenEnd, lastVisibleFrozenColOrder, isRightToLeft);
               totalWidth -= marginsInner.fLeft + marginsInner.fRight;
               // At this point colIndex refers to the run's last column, while colData still holds
               // the data of the column that started the run.
               var font = GetUniCellFont(
                  iGGridSection.Header, rowIndex, colIndex,
                  colHdrData.Style, null, colData.ColHdrStyle, iGControlState.Normal, false, false, false, false);
               var sortIndex = GetColHdrSortIndexForDrawing(rowIndex, colIndex, false, sortedNotGroupedColCount);
               var calcHeight = GetUniCellContentsWithIndentsHeight(
                  iGGridSection.Header, g, rowIndex, startColumnOrder, font,
                  totalWidth, colHdrData.Value, null, colHdrData.ImageIndex,
                  colHdrData.Style, null, colData.ColHdrStyle, paint, sortIndex, true, true);
               // The horizontal grid line under the cell is part of the row height.
               calcHeight += hGridLineWidth;
               if (calcHeight > maxHeight) maxHeight = calcHeight;
            }
            // Used when no cell was measured, for example when every column is hidden or every
            // cell spans several rows.
            if (maxHeight <= 0)
            {
               maxHeight = GetHeaderFont().Height + iGStyleBase.cSuperIndent.fTop + iGStyleBase.cSuperIndent.fBottom +
                           hGridLineWidth;
            }
            // The margins are added after the fallback, so both paths include them.
            maxHeight += marginsInner.fTop + marginsInner.fBottom;
            // The group box column headers are re-adjusted only when the first header row's height
            // was actually set.
            if (SetHeaderRowHeight(rowIndex, maxHeight, adjustScrollBarsIfRedraw) && rowIndex == 0)
               ReAdjustGroupBoxColHdrWidthsWhenRequired();
         }
      }

      /// <summary>
      /// Returns at once at design time; otherwise each footer row is fitted in order.
      /// </summary>
      internal void AutoHeightFooter(bool adjustScrollBarsIfRedraw)
      {
         if (DesignMode) return;
         for (var rowIndex = 0; rowIndex < fFooterRowCount; rowIndex++)
            AutoHeightFooterRow(rowIndex, adjustScrollBarsIfRedraw);
      }

      /// <summary>
      /// Fits one footer row the same way header rows are fitted, using the footer span map and
      /// footer cells. Unlike the header, the column vertical grid line is subtracted and no inner
      /// margins are applied. The fallback uses the footer font.
      /// </summary>
      internal void AutoHeightFooterRow(int rowIndex, bool adjustScrollBarsIfRedraw)
      {
         CheckFooterRowIndex(rowIndex);
         using (var g = CreateGraphics())
         {
            // obtain maximum height
            var maxHeight = 0;
            var hGridLinesWidth = GetFooterHGridLinesWidth(rowIndex);
            var lastVisibleFrozenColOrder = GetLastVisibleFrozenColOrder();
            var rowTextEndVisibleColOrder = GetRowTextEndVisibleColOrder();
            // Scanning starts at display position 1, so a cell starting at position 0 is never
            // measured here.
            for (var colOrder = 1; colOrder < fColCount; colOrder++)
            {
               var colIndex = fColIdxFromOrd[colOrder];
               var mapIndex = rowIndex * fColCount + colIndex;
               var globalIndex = fFooterSpanMap[mapIndex];
               var colData = fColDatas[colIndex];
               // A footer cell that spans into the next row is skipped.
               if (rowIndex < fFooterRowCount - 1 &&
                   fFooterSpanMap[mapIndex + fColCount] == globalIndex) continue;
               // A footer cell that continues from the previous row is skipped.
               if (rowIndex > 0 &&
                   fFooterSpanMap[mapIndex - fColCount] == globalIndex) continue;
               // obtain column group width
               var footerCellData = fFooterCells[globalIndex];
               var startColumnOrder = colOrder;
               var totalWidth = 0;
               var visibleColCount = 0;
               for (; ; )
               {
                  colIndex = fColIdxFromOrd[colOrder];
                  var colData_ = fColDatas[colIndex];
                  // The last argument differs from the header pass, which passes false for the
                  // same check.
                  if (IsColVisible(colData_.Visible, colData_.ShowWhenGrouped, colIndex, true))
                  {
                     totalWidth += colData_.Width;
                     visibleColCount++;
                     if (IsFirstVisibleCol(colOrder))
                        totalWidth += GetGroupLevelsExtraWidth();
                  }
                  if (
                     colOrder >= fColCount - 1 ||
                     fFooterSpanMap[rowIndex * fColCount + fColIdxFromOrd[colOrder + 1]] != globalIndex
                  ) break;
                  colOrder++;
               }
               // colOrder is now the run's last display position, so the vertical line after the
               // run is taken out.
               totalWidth -= GetColVGridLineWidth(
                  colOrder, false, false, lastVisibleFrozenColOrder, rowTextEndVisibleColOrder);
               // calculate cell height in a particular column
               var font = GetUniCellFont(
                  iGGridSection.Footer, rowIndex, colIndex, footerCellData.Style,
                  null, colData.CellStyle, iGControlState.Normal, false, false, false, false);
               // The font is looked up first, but a run with no visible columns still contributes
               // nothing.
               if (visibleColCount <= 0) continue;
               var calcHeight = GetUniCellContentsWithIndentsHeight(
                  iGGridSection.Footer, g, rowIndex, startColumnOrder, font,
                  totalWidth, footerCellData.Value, null, footerCellData.ImageIndex,
                  footerCellData.Style, null, colData.CellStyle, null, -1, false, true);
               calcHeight += hGridLinesWidth;
               if (calcHeight > maxHeight) maxHeight = calcHeight;
            }
            if (maxHeight <= 0)
            {
               maxHeight = GetFooterFont().Height + iGStyleBase.cSuperIndent.fTop + iGStyleBase.cSuperIndent.fBottom +
                           hGridLinesWidth;
            }
            // No top or bottom margin is added here, unlike the header row.
            SetFooterRowHeight(rowIndex, maxHeight, adjustScrollBarsIfRedraw);
         }
      }

      /// <summary>
      /// Rows are fitted from the last to the first inside one update batch. The try/finally makes
      /// sure EndUpdate runs even if fitting a row throws.
      /// </summary>
      internal void AutoHeightRows()
      {
         BeginUpdate();
         try
         {
            for (var rowIndex = fRowCount - 1; rowIndex >= 0; rowIndex--)
               AutoHeightRow(rowIndex);
         }
         finally
         {
            EndUpdate();
         }
      }

      /// <summary>
      /// Computes and sets a data row's height and returns it. Group rows measure their first cell
      /// across its full bounds. Ordinary rows, and group rows that show cell values, measure each
      /// visible cell in draw order. Row text stacks under the tallest above-row-text cell. The row
      /// header height is then folded in, and the result is clamped to the limits from
      /// DoRequestRowResize.
      /// </summary>
      internal int AutoHeightRow(int rowIndex)
      {
         CheckRowIndex(rowIndex);
         // obtain size limits
         int minimum, maximum;
         // A false result leaves the row alone and returns its current height. A negative minimum
         // or maximum means that bound is not applied below.
         if (!DoRequestRowResize(rowIndex, out minimum, out maximum))
            return GetRowDataInternal(rowIndex).Height;
         var maxHeight = 0;
         using (var g = CreateGraphics())
         {
            // Without the Cells flag, maxHeight stays 0 and only the row header can set the
            // height.
            if ((fAutoHeightRowMode & iGAutoHeightRowMode.Cells) != 0)
            {
               // width of the row text cell: sum of the widths of the columns above it
               var aboveRowTextWidth = 0;
               var isRowText = IsRowTextDisplayed();
               var hGridLineRowTextWidth = 0;
               var lastVisibleFrozenRowIndex = GetLastVisibleFrozenRowIndex();
               var lastVisibleFrozenColOrder = GetLastVisibleFrozenColOrder();
               var rowData = GetRowDataInternal(rowIndex);
               int colOrder;
               iGCellData cellData;
               var groupObjectColCount = GetGroupObjectColCount();
               var treeButtonAreaWidth = GetTreeButtonAreaWidth();
               var rowTextEndVisibleColOrder = GetRowTextEndVisibleColOrder();
               var isGroupRow = IsGroupRow(rowData);
               if (isGroupRow)
               {
                  // always autoheight the cell in the first column order
                  colOrder = 0;
                  var colIndex = 0;
                  cellData = GetCellDataInternal(rowIndex, colIndex);
                  var colData = fColDatas[colIndex];
                  var sectionStartColumnOrder = colOrder;
                  // The width comes from the cell's bounds rather than its column width, since a
                  // group row cell can extend past its column.
                  var totalWidth = GetCellBounds(rowIndex, colIndex, false).Width;
                  totalWidth -= GetColVGridLineWidth(sectionStartColumnOrder, true, false);
                  maxHeight = GetCellContentsWithIndentsHeight(
                     g, rowIndex, sectionStartColumnOrder, totalWidth,
                     cellData.Value, cellData.AuxValue, cellData.ImageIndex, cellData.Style, rowData.CellStyle,
                     colData.CellStyle, true);
                  var treeButtonFullSize = GetTreeButtonFullSize();
                  // The row never gets shorter than the tree button plus an indent above and
                  // below. For example, a 9-pixel button with fTreeButtonIndent 2 needs at least
                  // 13.
                  maxHeight = Math.Max(maxHeight, treeButtonFullSize.Height + 2 * fTreeButtonIndent);
                  maxHeight += GetCellHGridLineWidth(rowIndex, true, false, lastVisibleFrozenRowIndex);
               }
               // For a group row with cell values shown, the loop keeps raising maxHeight from the
               // value set above.
               if (!isGroupRow || fDisplayCellValuesInGroups)
               {
                  // When no tree column is configured, the first cell that passes the filters
                  // below is treated as the tree column.
                  var isLeftTreeColSinceLastTreeColNotFound = true;
                  var isNextVisibleRowGroup = IsNextVisibleRowGroup(rowIndex);
                  for (var colOrder_ = 0; colOrder_ < fColCount; colOrder_++)
                  {
                     var drawColOrder = DrawColOrderToColOrder(colOrder_);
                     var colIndex = fColIdxFromOrd[drawColOrder];
                     var cellData_ = GetCellDataInternal(rowIndex, colIndex);
                     // A span below 1 marks a cell covered by another merged cell; only the root
                     // cell of a merge is measured.
                     if (cellData_.SpanCols < 1 || cellData_.SpanRows < 1) continue;
                     // Under IgnoreSpan, a vertically merged root cell does not affect the row
                     // height.
                     if (cellData_.SpanRows > 1 && fAutoHeightRowSpanHandling == iGAutoSizeSpanHandling.IgnoreSpan) continue;
                     var colData = fColDatas[colIndex];
                     var colDisposition = GetColDisposition(drawColOrder, isRowText);
                     var isColVisible = IsColVisible(colData.Visible, colData.ShowWhenGrouped, colIndex);
                     // Auxiliary columns are never measured. Normal and above-row-text columns
                     // need to be visible, and in group rows they also need a group summary. Row
                     // text is not measured in group rows.
                     switch (colDisposition)
                     {
                        case iGColDisposition.Auxiliary:
                           continue;
                        case iGColDisposition.Normal:
                        case iGColDisposition.AboveRowText:
                           if (isGroupRow && colData.GroupSummaryType == iGGroupSummaryType.None) continue;
                           if (!isColVisible) continue;
                           break;
                        case iGColDisposition.RowText:
                           if (isGroupRow) continue;
                           break;
                     }
                     // A group row has no row text part beneath, so its above-row-text cells are
                     // measured as ordinary cells.
                     if (isGroupRow && colDisposition == iGColDisposition.AboveRowText)
                        colDisposition = iGColDisposition.Normal;
                     bool isTreeCol;
                     if (IsTreeColSpecified()) isTreeCol = IsTreeCol(colIndex);
                     else isTreeCol = isLeftTreeColSinceLastTreeColNotFound;
                     // This is cleared after the first cell that passes the filters, so only that
                     // cell can be the default tree column.
                     isLeftTreeColSinceLastTreeColNotFound = false;
                     bool expandsTreeButton = false;
                     int width;
                     // Row text spans the above-row-text columns, so its width is the sum of those
                     // met earlier in this loop.
                     if (colDisposition == iGColDisposition.RowText) width = aboveRowTextWidth;
                     else
                     {
                        width = colData.Width + GetCellWidthGroupingDelta(isTreeCol, rowIndex, rowData.Level, groupObjectColCount);
                        // A horizontally merged cell is widened to its full span, and the loop
                        // skips the columns it covers.
                        if (cellData_.SpanCols > 1)
                        {
                           width += MergedCellExpandWidthDelta(drawColOrder, cellData_.SpanCols);
                           colOrder_ += cellData_.SpanCols - 1;
                        }
                        if (colDisposition == iGColDisposition.AboveRowText) aboveRowTextWidth += width;
                        expandsTreeButton = isTreeCol && (rowData.TreeButton != iGTreeButtonState.Absent);
                        // The tree button area is taken from the text width only when the row
                        // actually has a tree button.
                        if (expandsTreeButton) width -= treeButtonAreaWidth;
                     }
                     width -= GetColVGridLineWidth(
                        drawColOrder, false, colDisposition == iGColDisposition.RowText,
                        lastVisibleFrozenColOrder, rowTextEndVisibleColOrder);
                     int cellHeight = GetCellContentsWithIndentsHeight(
                        g, rowIndex, drawColOrder, width,
                        cellData_.Value, cellData_.AuxValue, cellData_.ImageIndex, cellData_.Style, rowData.CellStyle,
                        colData.CellStyle, true);
                     cellHeight += GetCellHGridLineWidth(
                                      rowIndex, false, colDisposition == iGColDisposition.AboveRowText, lastVisibleFrozenRowIndex,
                                      isNextVisibleRowGroup);
                     // Under SizeRootUsingSpan, the heights of the other visible spanned rows are
                     // taken away so this row gets only the remainder. For example, a 60-pixel
                     // cell spanning three rows whose other two visible rows are 20 each leaves
                     // 20.
                     if (cellData_.SpanRows > 1 && fAutoHeightRowSpanHandling == iGAutoSizeSpanHandling.SizeRootUsingSpan)
                     {
                        for (var i = 1; i < cellData_.SpanRows; i++)
                        {
                           var spanRowIndex = rowIndex + i;
                           if (IsRowVisibleInternal(spanRowIndex))
                              cellHeight -= GetRowDataInternal(spanRowIndex).Height;
                        }
                     }
                     if (colDisposition == iGColDisposition.RowText)
                     {
                        // The variable holds the tallest above-row-text cell so far, and row text
                        // stacks beneath it. For example, 18 above and 30 of row text give 48. If
                        // maxHeight is 50, NormalCellHeight becomes 20.
                        hGridLineRowTextWidth += cellHeight;
                        if (hGridLineRowTextWidth > maxHeight)
                           maxHeight = hGridLineRowTextWidth;
                        rowData.NormalCellHeight = maxHeight - cellHeight;
                        SetRowDataNoVisibleHeightTypeSortableChange(rowIndex, rowData);
                        // Measuring stops at the row text cell; columns later in draw order are
                        // not measured.
                        break;
                     }
                     else if (colDisposition == iGColDisposition.AboveRowText)
                     {
                        if (cellHeight > hGridLineRowTextWidth) hGridLineRowTextWidth = cellHeight;
                     }
                     else if (cellHeight > maxHeight) maxHeight = cellHeight;
                     // Only a cell that holds the tree button forces the row to fit the button and
                     // its indents.
                     if (!expandsTreeButton) continue;
                     var treeButtonFullSize = GetTreeButtonFullSize();
                     maxHeight = Math.Max(maxHeight, treeButtonFullSize.Height + 2 * fTreeButtonIndent);
                  }
               }
            }
            // The row header's content can raise the computed height.
            IncludeRowHdrHeightInAutoHeightRowResult(rowIndex, ref maxHeight, g);
         }
         // correct maxHeight using maximum and minimum values obtained from DoRequestRowResize()
         if (maximum >= 0 && maxHeight > maximum)
            maxHeight = maximum;
         // The minimum is applied after the maximum, so it wins when the two limits conflict.
         if (minimum >= 0 && maxHeight < minimum)
            maxHeight = minimum;
         // The clamped height is also the return value, so callers see what was applied.
         SetRowHeight(rowIndex, maxHeight);
         return maxHeight;
      }

      /// <summary>
      /// Fits a column's width to its widest content. For Normal and AboveRowText columns, the
      /// cells in the row range, the footer cells and the header cells are measured and the
      /// column's own width is set. For other dispositions, the row text cells and group row cells
      /// are measured and the difference is spread over the columns above the row text and the
      /// columns covered by group rows. A row range is validated only when checkRowParms is set.
      /// </summary>
      internal void AutoWidthCol(int colIndex, bool checkRowParms, int rowIndex, int rowCount,
         bool allowDecrease, iGRowTextKinds rowTextKinds)
      {
         CheckColIndex(colIndex);
         if (checkRowParms) CheckRowIndexAndCount(rowIndex, rowCount, "rowCount");
         var colData = fColDatas[colIndex];
         var colOrder = GetColOrder(colIndex);
         var colDisposition = GetColDisposition(colOrder);
         // Only Normal and AboveRowText columns own a width that can be set directly. Any other
         // column throws when automatic column resizing is on.
         var allowUpdateForHeader = colDisposition == iGColDisposition.Normal ||
                                    colDisposition == iGColDisposition.AboveRowText;
         if (!allowUpdateForHeader && fAutoResizeCols)
            throw new InvalidOperationException("Operation is not allowed when column auto resize mode is on");
         bool isTreeColByOrderOrWidth;
         // The column's x position is the left edge of the min/max width query further down.
         var colX = ColToX(colOrder, false, out isTreeColByOrderOrWidth);
         bool isTreeCol;
         if (IsTreeColSpecified()) isTreeCol = IsTreeCol(colIndex);
         else isTreeCol = isTreeColByOrderOrWidth;
         var isRightToLeft = RightToLeft == RightToLeft.Yes;
         var isRowTextDisplayed = IsRowTextDisplayed();
         var groupObjectColCount = GetGroupObjectColCount();
         var rowTextEndColOrder = GetRowTextEndColOrder();
         var lastVisibleFrozenColOrder = GetLastVisibleFrozenColOrder();
         var rowTextEndVisibleColOrder = GetRowTextEndVisibleColOrder();
         // column range covered by group rows
         var fromColOrderInArea = 1;
         // Group rows cover display positions 1 through this value. For example, showing group
         // values from position 4 gives 1..3; otherwise the range runs to the last column.
         var toColOrderInArea = (fDisplayCellValuesInGroups ? (int)fDisplayCellValuesInGroupsFirstColOrder : fColCount) - 1;
         // The widest ordinary or row text cell, which the footers and header also compete for.
         var maxWidthAux = 0;
         // The number of group rows measured for a column that does not own its width.
         var maxWidthAuxNormalCount = 0;
         // The widest group row cell.
         var maxWidthAboveRowTextAux = 0;
         // The number of row text cells measured for a column that does not own its width.
         var maxWidthAboveRowTextAuxNormalCount = 0;
         int width;
         using (var g = CreateGraphics())
         {
            // calculate max row width across the cells
            if ((fAutoWidthColMode & iGAutoWidthColMode.Cells) != 0)
            {
               var lastVisibleFrozenRowIndex = GetLastVisibleFrozenRowIndex();
               var treeButtonAreaWidth = GetTreeButtonAreaWidth();
               var colCellStyle = colData.CellStyle;
               var dontIncludeGroupRows = (rowTextKinds & iGRowTextKinds.GroupRow) == 0;
               var dontIncludeRowTextCells = (rowTextKinds & iGRowTextKinds.RowTextCell) == 0;
               var bCheckVisible = (fAutoWidthColCheckRowVisibility & iGRowVisibilityProperties.Visible) != 0;
               var bCheckVisibleFiltered = (fAutoWidthColCheckRowVisibility & iGRowVisibilityProperties.VisibleFiltered) != 0;
               var bCheckVisibleParentExpanded = (fAutoWidthColCheckRowVisibility & iGRowVisibilityProperties.VisibleParentExpanded) != 0;
               for (var i = rowIndex; i < rowIndex + rowCount; i++)
               {
                  var cellData = GetCellDataInternal(i, colIndex);
                  var rowData = GetRowDataInternal(i);
                  var isGroupRow = IsGroupRow(rowData);
                  // A visibility flag is checked only when it is selected in
                  // fAutoWidthColCheckRowVisibility; an unselected flag counts as set.
                  if (!IsRowVisibleInternal(!bCheckVisible || rowData.Visible, !bCheckVisibleParentExpanded || rowData.VisibleParentExpanded, !bCheckVisibleFiltered || rowData.VisibleFiltered)) continue;
                  // For a width-owning column, a group row counts only when the column has a group
                  // summary, and it is then measured as an ordinary row.
                  if (allowUpdateForHeader)
                  {
                     if (isGroupRow && colData.GroupSummaryType == iGGroupSummaryType.None) continue;
                     isGroupRow = false;
                  }
                  else
                  {
                     // For other columns, group rows are included only when requested and the
                     // group title has a visible end column. Other rows are included only when row
                     // text is requested and displayed.
                     if (isGroupRow)
                     {
                        if (dontIncludeGroupRows) continue;
                        if (fGroupTitleLastVisibleColOrder == -1) continue;
                     }
                     else if (dontIncludeRowTextCells || !isRowTextDisplayed) continue;
                  }
                  if (cellData.SpanCols < 1 || cellData.SpanRows < 1) continue;
                  if (cellData.SpanCols > 1 && fAutoWidthColSpanHandling == iGAutoSizeSpanHandling.IgnoreSpan) continue;
                  // These counts decide later which clamping and which width distribution run.
                  if (!allowUpdateForHeader)
                  {
                     if (isGroupRow)
                        maxWidthAuxNormalCount++;
                     else if (isRowTextDisplayed)
                        maxWidthAboveRowTextAuxNormalCount++;
                  }
                  // Width is measured for the height the content must fit into, so that height is
                  // worked out first.
                  int actualCellHeight;
                  if (allowUpdateForHeader)
                  {
                     // An above-row-text cell has only the upper part of the row. For example,
                     // Height 48 with NormalCellHeight 18 gives 18 here, and the row text branch
                     // below gets 30.
                     actualCellHeight = colDisposition == iGColDisposition.AboveRowText
                                           ? rowData.NormalCellHeight
                                           : rowData.Height;
                  }
                  else
                  {
                     if (isRowTextDisplayed)
                        actualCellHeight = rowData.Height - rowData.NormalCellHeight;
                     else
                        actualCellHeight = rowData.Height;
                  }
                  // A vertically merged cell also gets the heights of the rows it spans.
                  if (cellData.SpanRows > 1) actualCellHeight += MergedCellExpandHeightDelta(i, cellData.SpanRows);
                  actualCellHeight -= GetCellHGridLineWidth(i, isGroupRow, colDisposition == iGColDisposition.AboveRowText, lastVisibleFrozenRowIndex);
                  var font = GetUniCellFont(
                     iGGridSection.Cells, i, colIndex, cellData.Style, rowData.CellStyle, colCellStyle, iGControlState.Normal,
                     false, false, false, false);
                  width = GetUniCellContentsWithIndentsWidth(
                     iGGridSection.Cells, g, font, actualCellHeight, cellData.Value, cellData.AuxValue, cellData.ImageIndex,
                     i, colIndex, cellData.Style, rowData.CellStyle, colCellStyle, null, -1, false, true);
                  // Group and tree cells gain the button area when the button is visible and lose
                  // the level indent, so only the content width is kept.
                  if (isGroupRow || isTreeCol)
                  {
                     if ((rowData.TreeButton & iGTreeButtonState.Visible) > 0) width += treeButtonAreaWidth;
                     width -= GetCellWidthGroupingDelta(true, i, rowData.Level, groupObjectColCount);
                  }
                  // Under SizeRootUsingSpan, the other visible spanned columns' widths are taken
                  // away. For example, a 200-pixel merge over columns of 80 and 50 leaves 70 for
                  // this column.
                  if (cellData.SpanCols > 1 && fAutoWidthColSpanHandling == iGAutoSizeSpanHandling.SizeRootUsingSpan)
                  {
                     for (var j = 1; j < cellData.SpanCols; j++)
                     {
                        var counterColOrder_ = colOrder + j;
                        var counterColIndex_ = fColIdxFromOrd[counterColOrder_];
                        if (!IsColVisible(counterColIndex_)) continue;
                        width -= fColDatas[counterColIndex_].Width;
                     }
                  }
                  // For a width-owning column isGroupRow was reset above, so every measured cell
                  // lands in maxWidthAux.
                  if (isGroupRow)
                  {
                     if (width > maxWidthAboveRowTextAux)
                        maxWidthAboveRowTextAux = width;
                  }
                  else if (width > maxWidthAux)
                     maxWidthAux = width;
               }
               if (fFooterVisible)
               {
                  for (var i = 0; i < fFooterRowCount; i++)
                  {
                     var footerCellData = GetFooterCellDataInternal(i, colIndex);
                     var footerRowData = fFooterRows[i];
                     if (!footerRowData.Visible) continue;
                     var mapIndex = i * fColCount + colIndex;
                     var globalIndex = fFooterSpanMap[mapIndex];
                     // A footer cell merged with its left neighbour is skipped.
                     if (colOrder > 0 && globalIndex == fFooterSpanMap[i * fColCount + fColIdxFromOrd[colOrder - 1]]) continue;
                     // A footer cell merged with its right neighbour is skipped.
                     if (colOrder < fColCount - 1 && globalIndex == fFooterSpanMap[i * fColCount + fColIdxFromOrd[colOrder + 1]]) continue;
                     var actualCellHeight = footerRowData.Height;
                     // The first footer row sits under the separating line; later rows sit under
                     // the horizontal grid lines.
                     if (i == 0) actualCellHeight -= fFooterSeparatingLine.Width;
                     else actualCellHeight -= fHGridLinesStyle.Width;
                     var font = GetUniCellFont(iGGridSection.Footer, i, colIndex, footerCellData.Style,
                        null, colCellStyle, iGControlState.Normal, false, false, false, false);
                     width = GetUniCellContentsWithIndentsWidth(iGGridSection.Footer, g,
                        font, actualCellHeight, footerCellData.Value,
                        footerCellData.AuxValue, footerCellData.ImageIndex,
                        i, colIndex, footerCellData.Style, null, colCellStyle, null, -1, false, true);
                     if (width > maxWidthAux)
                        maxWidthAux = width;
                  }
               }
               // The group row grid line is added only when group rows were measured.
               if (!allowUpdateForHeader && maxWidthAuxNormalCount > 0)
                  maxWidthAboveRowTextAux += GetColVGridLineWidth(colOrder, true, false, lastVisibleFrozenColOrder, rowTextEndVisibleColOrder);
               // The column's own vertical grid line is added even when no cell was measured.
               maxWidthAux += GetColVGridLineWidth(colOrder, false, colDisposition == iGColDisposition.RowText, lastVisibleFrozenColOrder, rowTextEndVisibleColOrder);
            }
            // calculate max row width across column headers
            if ((fAutoWidthColMode & iGAutoWidthColMode.Header) != 0 && allowUpdateForHeader && fHeaderVisible)
            {
               var maxWidthHeader = 0;
               // Tracks the previous row's span entry so a header spanning several rows is
               // measured once.
               var lastGlobalIndex = -1;
               int globalIndex;
               IiGControlPaint paint, altPaint;
               iGIndent marginsInner;
               bool isRightToLeft_;
               bool isRightAligned;
               GetHeaderDrawParams(true, out paint, out altPaint, out marginsInner, out isRightToLeft_, out isRightAligned);
               var sortedNotGroupedColCount = GetSortedNotGroupedColCount();
               for (var rowIndex_ = 0; rowIndex_ < fHeaderRowCount; rowIndex_++)
               {
                  var header = fHeaderRows[rowIndex_];
                  if (!header.Visible) continue;
                  var mapIndex = rowIndex_ * fColCount + colIndex;
                  globalIndex = fHeaderSpanMap[mapIndex];
                  // skip a header row that belongs to the same row-spanned header as the previous one
                  if (globalIndex == lastGlobalIndex) continue;
                  lastGlobalIndex = globalIndex;
                  // A header cell merged with its left neighbour is not this column's alone.
                  if (colOrder > 0 && globalIndex == fHeaderSpanMap[rowIndex_ * fColCount + fColIdxFromOrd[colOrder - 1]]) continue;
                  // A header cell merged with its right neighbour is skipped too.
                  if (colOrder < fColCount - 1 && globalIndex == fHeaderSpanMap[rowIndex_ * fColCount + fColIdxFromOrd[colOrder + 1]]) continue;
                  var columnHeader_ = fColHdrs[globalIndex];
                  var colHdrStyle = colData.ColHdrStyle;
                  // The width is measured against the header's content height minus the inner top
                  // and bottom margins.
                  var actualCellHeight = GetColHdrContentsHeight(rowIndex_, isRightToLeft_);
                  actualCellHeight -= marginsInner.fTop + marginsInner.fBottom;
                  var font = GetUniCellFont(
                     iGGridSection.Header, rowIndex_, colIndex, columnHeader_.Style,
                     null, colHdrStyle, iGControlState.Normal, false, false, false, false);
                  var sortIndex = GetColHdrSortIndexForDrawing(rowIndex_, colIndex, false, sortedNotGroupedColCount);
                  width = GetUniCellContentsWithIndentsWidth(
                     iGGridSection.Header, g, font, actualCellHeight,
                     columnHeader_.Value, null, columnHeader_.ImageIndex, rowIndex_, colIndex,
                     columnHeader_.Style, null, colHdrStyle, paint, sortIndex, false, true);
                  // the header width does not include the group levels indent
                  if (isTreeColByOrderOrWidth) width -= fLevelIndent * groupObjectColCount;
                  // The widest header over all visible header rows wins.
                  if (width > maxWidthHeader) maxWidthHeader = width;
               }
               // The grid line and side margins are added only when some header was measured.
               if (maxWidthHeader > 0)
               {
                  maxWidthHeader += GetHeaderVGridLineWidth(
                     colOrder, IsGridLineVisible(fFrozenColsSeparatingLineStyle, iGOrientation.Vertical),
                     lastVisibleFrozenColOrder, isRightToLeft_);
                  maxWidthHeader += marginsInner.fLeft + marginsInner.fRight;
                  if (maxWidthHeader > maxWidthAux)
                     maxWidthAux = maxWidthHeader;
               }
            }
         }
         // clamp the widths to the allowed limits
         if (allowUpdateForHeader || maxWidthAboveRowTextAuxNormalCount > 0)
         {
            // For a width-owning column, the limits are queried for its current span. Otherwise
            // they are queried for the total width above the row text. Only maxWidthAux is clamped
            // here.
            int maxWidthAll;
            if (allowUpdateForHeader)
               maxWidthAll = colData.Width;
            else
               maxWidthAll = GetSumOfColWidthsAboveRowText();
            int minWidthAll, maxWidthAllowed;
            GetColsMinMaxWidth(
               colOrder, 1, colX, colX + maxWidthAll,
               false, false, out minWidthAll, out maxWidthAllowed);
            if (maxWidthAux > maxWidthAllowed)
               maxWidthAux = maxWidthAllowed;
            else if (maxWidthAux < minWidthAll)
               maxWidthAux = minWidthAll;
         }
         // The group row width is clamped against the display positions covered by group rows. In
         // right-to-left layout that area is mirrored: Width 500, left 40 and colsWidth 300 give a
         // start of 160.
         if (maxWidthAuxNormalCount > 0)
         {
            var colsWidth = fVisibleColsWidth - GetGroupLevelsExtraWidth();
            var frozenWidth = GetCellsAreaLeft_NoRightToLeft();
            if (isRightToLeft) frozenWidth = Width - frozenWidth - colsWidth;
            int minWidthFrozen, maxWidthFrozenAllowed;
            GetColsMinMaxWidth(
               fromColOrderInArea, toColOrderInArea, frozenWidth, frozenWidth + colsWidth,
               false, false, out minWidthFrozen, out maxWidthFrozenAllowed);
            if (maxWidthAboveRowTextAux > maxWidthFrozenAllowed)
               maxWidthAboveRowTextAux = maxWidthFrozenAllowed;
            else if (maxWidthAboveRowTextAux < minWidthFrozen)
               maxWidthAboveRowTextAux = minWidthFrozen;
         }
         // update width
         var allowedToUpdate = false;
         // A width-owning column grows only to the larger measured width unless allowDecrease is
         // set; SetColWidthInternal reports whether anything changed.
         if (allowUpdateForHeader)
         {
            // update the column width
            if ((allowDecrease || maxWidthAux > colData.Width) && SetColWidthInternal(colIndex, maxWidthAux))
            {
               // The auto resize below locks display positions 0 through colOrder and fits only
               // the columns after it.
               allowedToUpdate = true;
               // fit the other columns into the available width
               if (fAutoResizeCols)
                  DoAutoResizeCols(0, colOrder + 1, false, false, false);
            }
         }
         else
         {
            // The change needed, maxWidthAux minus the current width, goes to the sizable columns
            // above the row text. For example, current 200 and needed 260 spread +60.
            if (maxWidthAboveRowTextAuxNormalCount > 0)
            {
               // fit the columns above the row text to the widest row text cell
               int visibleAllowSizeCount;
               int[] colWidths;
               var currentWidth = GetDataForSetColWidths(
                  fRowTextStartColNear,
                  rowTextEndColOrder - fRowTextStartColNear + 1, out visibleAllowSizeCount, out colWidths);
               if (allowDecrease || maxWidthAux > currentWidth)
               {
                  if (visibleAllowSizeCount >= 1 &&
                      SetColWidths(
                         fRowTextStartColNear, colWidths, visibleAllowSizeCount,
                         maxWidthAux - currentWidth) != 0)
                     allowedToUpdate = true;
               }
            }
            if (maxWidthAuxNormalCount > 0)
            {
               // fit the columns covered by group rows to the widest group row cell
               int fromColOrder = 0, colCount = 0;
               // When row text was measured, its columns are passed as an exception range to the
               // group row distribution below.
               if (maxWidthAboveRowTextAuxNormalCount > 0)
               {
                  fromColOrder = fRowTextStartColNear;
                  colCount = rowTextEndColOrder - fRowTextStartColNear + 1;
               }
               int visibleAllowSizeCount, exceptAllowSizeCount;
               int[] colWidths;
               var currentWidth = GetDataForSetColWidths(
                  fromColOrderInArea, toColOrderInArea, fromColOrder, colCount,
                  out visibleAllowSizeCount, out exceptAllowSizeCount, out colWidths);
               if (allowDecrease || maxWidthAboveRowTextAux > currentWidth)
               {
                  if (visibleAllowSizeCount >= 1 &&
                      SetColWidths(
                         fromColOrderInArea, colWidths,
                         fromColOrder, colCount, visibleAllowSizeCount, exceptAllowSizeCount,
                         maxWidthAboveRowTextAux - currentWidth) != 0)
                     allowedToUpdate = true;
               }
            }
         }
         // The old-width baseline is cleared, so the next DoAutoResizeCols starts from the new
         // widths; then header and footer heights are re-fitted and the grid is redrawn.
         if (allowedToUpdate)
         {
            NullOldColWidths();
            AutoHeightHeaderOnEvent(iGAutoHeightEvents.OnResizeCol, false);
            AutoHeightFooterOnEvent(iGAutoHeightEvents.OnResizeCol, false);
            InvalidateGridAndAdjustScrollBarsIfRedraw();
         }
      }

      /// <summary>
      /// Column indexes run from last to 1 with decreasing allowed; index 0 is fitted last, without
      /// decreasing, and only when automatic column resizing is off.
      /// </summary>
      internal void AutoWidthCols(bool checkRowParms, int rowIndex, int rowCount)
      {
         BeginUpdate();
         try
         {
            for (var i = fColCount - 1; i >= 1; i--)
               AutoWidthCol(i, checkRowParms, rowIndex, rowCount, true, iGRowTextKinds.All);
            if (!fAutoResizeCols) AutoWidthCol(0, checkRowParms, rowIndex, rowCount, false, iGRowTextKinds.All);
         }
         finally
         {
            EndUpdate();
         }
      }
      #endregion Internal Auto Height Methods

      #region Public Auto Size Cols Methods

      /// <summary>
      /// <para>Adjust all column sizes to fit the allowed width.</para>
      /// </summary>
      public void DoAutoResizeCols()
      {
         // No columns are excepted, and scroll bars, header height and footer height are all
         // updated.
         DoAutoResizeCols(0, 0, true, true, true);
      }

      private void DoAutoResizeCols(bool adjustScrollBars)
      {
         // Same as the public overload, but the caller decides whether scroll bars are adjusted.
         DoAutoResizeCols(0, 0, adjustScrollBars, true, true);
      }

      private void NullOldColWidths()
      {
         // After this, the next DoAutoResizeCols takes a fresh baseline from the current widths.
         fOldColWidths = null;
      }

      /// <summary>
      /// Adjust all column sizes to fit the allowed width.
      /// </summary>
      internal void DoAutoResizeCols(int exceptColOrder, int exceptColCount,
         bool adjustScrollBars, bool autoHeightHeaderIfNeed, bool autoHeightFooterIfNeed)
      {
         // Spreads the difference between the available width and the baseline total over the
         // sizable visible columns, starting from the baseline widths. The baseline is taken only
         // when none is stored, so later calls reuse it until NullOldColWidths clears it. Columns
         // in the except range are locked for the distribution and their AllowSizing is then
         // restored.
         if (fOldColWidths == null)
         {
            // remember the current column widths
            GetDataForSetColWidths(0, fColCount,
                                   out fVisibleAllowSizeCount, out fOldColWidths);
            fOldColsWidth = fVisibleColsWidth;
         }
         // substract from the overall width
         var borderWidth = GetEffectiveBorderWidth();
         var rowHeaderWidth = fRowHeader.EffectiveWidth();
         // For example, Width 600, border 2, row header 20 and margin 0 leave 556, before the
         // vertical scroll bar is taken out.
         var actualWidth = Width - 2 * borderWidth - rowHeaderWidth - fMarginAfterLastCol;
         var actualHeight = Height - 2 * borderWidth - GetHeaderAreaHeight();
         // The vertical scroll bar's width is taken out only when the visible rows do not fit the
         // height left under the header area.
         if (GetScrollBarVisible(
            fVisibleRowsHeight, actualHeight, fVScrollBarVisibility))
            actualWidth -= fVScrollBar.Width;
         // reduce column count
         var newVisibleAllowSizeCount = fVisibleAllowSizeCount;
         // One saved flag per excepted column; the array is empty when nothing is excepted.
         bool[] saveAllowSizing = new bool[exceptColCount];
         // This is the amount to add to the baseline total; it is reduced below by what excepted
         // columns already gained.
         var newColsWidth = actualWidth - fOldColsWidth;
         for (var colOrder = exceptColOrder + exceptColCount - 1;
              colOrder >= exceptColOrder; colOrder--)
         {
            var colIndex = fColIdxFromOrd[colOrder];
            var colData = fColDatas[colIndex];
            if (IsColVisible(colData.Visible, colData.ShowWhenGrouped, colIndex))
            {
               if (colData.AllowSizing)
                  newVisibleAllowSizeCount--;
               // An excepted column's change from its baseline width is already in place, so it is
               // taken out of the amount to spread.
               newColsWidth -= (colData.Width - fOldColWidths[colOrder]);
            }
            saveAllowSizing[colOrder - exceptColOrder] = colData.AllowSizing;
            // Clearing AllowSizing keeps SetColWidths from changing excepted columns.
            fColDatas[colIndex].AllowSizing = false;
         }
         // Header and footer re-fitting and redrawing happen only when SetColWidths reports a
         // change.
         if (SetColWidths(0, fOldColWidths,
                          newVisibleAllowSizeCount, newColsWidth) != 0)
         {
            if (autoHeightHeaderIfNeed)
               AutoHeightHeaderOnEvent(iGAutoHeightEvents.OnResizeCol, false);
            if (autoHeightFooterIfNeed)
               AutoHeightFooterOnEvent(iGAutoHeightEvents.OnResizeCol, false);
            // Scroll bars are adjusted and the control invalidated only when redraw is on and the
            // caller asked for it.
            if (fRedraw && adjustScrollBars)
            {
               AdjustScrollBars();
               Invalidate();
            }
         }
         // restore AllowSizing
         for (var colOrder = exceptColOrder + exceptColCount - 1;
              colOrder >= exceptColOrder; colOrder--)
            fColDatas[fColIdxFromOrd[colOrder]].AllowSizing = saveAllowSizing[colOrder - exceptColOrder];
      }
      #endregion Public Auto Size Cols Methods

      #region Auto Size Events
      /// <summary>
      /// <para>Raises the CustomDrawCellGetWidth event.</para>
      /// </summary>
      protected virtual void OnCustomDrawCellGetWidth(iGCustomDrawCellGetWidthEventArgs e)
      {
         // Does nothing when no handler is attached.
         if (CustomDrawCellGetWidth != null) CustomDrawCellGetWidth(this, e);
      }

      /// <summary>
      /// <para>Raises the CustomDrawCellGetHeight event.</para>
      /// </summary>
      protected virtual void OnCustomDrawCellGetHeight(iGCustomDrawCellGetHeightEventArgs e)
      {
         // Does nothing when no handler is attached.
         if (CustomDrawCellGetHeight != null) CustomDrawCellGetHeight(this, e);
      }

      /// <summary>
      /// <para>Raises the CustomDrawColHdrGetWidth event.</para>
      /// </summary>
      protected virtual void OnCustomDrawColHdrGetWidth(iGCustomDrawColHdrGetWidthEventArgs e)
      {
         // Does nothing when no handler is attached.
         if (CustomDrawColHdrGetWidth != null) CustomDrawColHdrGetWidth(this, e);
      }

      /// <summary>
      /// <para>Raises the CustomDrawColHdrGetHeight event.</para>
      /// </summary>
      protected virtual void OnCustomDrawColHdrGetHeight(iGCustomDrawColHdrGetHeightEventArgs e)
      {
         // Does nothing when no handler is attached.
         if (CustomDrawColHdrGetHeight != null) CustomDrawColHdrGetHeight(this, e);
      }
      #endregion Auto Size Events

      #region Row Methods
      /// <summary>
      /// <para>Determines whether the specified row is group row.</para>
      /// </summary>
      private bool IsGroupRow(int rowIndex)
      {
         return IsGroupRow(GetRowDataInternal(rowIndex));
      }

      private bool IsGroupRow(iGRowData rowData)
      {
         return IsGroupRow(rowData.Type);
      }

      private bool IsGroupRow(iGRowType rowType)
      {
         // Both automatic and manual group rows count; every other row type does not.
         return rowType == iGRowType.AutoGroupRow || rowType == iGRowType.ManualGroupRow;
      }

      /// <summary>
      /// <para>Determines whether the specified row has even index.</para>
      /// </summary>
      /// <remarks>
      /// <para>This method calculates the index by taking into account each
      /// visible row from the entry point to the returned row.</para>
      /// </remarks>
      internal bool IsEvenRowInternal(int rowIndex)
      {
         int delta;
         bool isEven;
         int entryPointRowIndex;
         // Frozen rows count from row 0. Row 0 is not even, row 1 is even, and so on over visible
         // rows.
         if (rowIndex < fFrozenRowCount)
         {
            delta = +1;
            isEven = false;
            entryPointRowIndex = 0;
         }
         else
         {
            // Other rows count from the viewport's first row, forward or backward, seeded by the
            // number of visible rows before it.
            delta = rowIndex >= fViewportFirstRowIndex ? +1 : -1;
            isEven = fViewportFirstRowVisibleCountBefore % 2 == 1;
            entryPointRowIndex = fViewportFirstRowIndex;
         }
         // Each visible row flips the parity, from the entry row up to but excluding the target.
         // For example, with 4 visible rows before the viewport, the visible row just above it
         // flips once and comes out even.
         for (var i = entryPointRowIndex; i != rowIndex && i >= 0 && i < fRowCount; i += delta)
            if (IsRowVisibleInternal(i)) isEven = !isEven;
         return isEven;
      }

      internal void SetRowVisibleParentExpanded(int rowIndex, bool value)
      {
         CheckRowIndex(rowIndex);
         // The returned flag tells the redraw step whether anything changed.
         var v = SetRowVisibleParentExpandedInternal(rowIndex, value, true);
         InvalidateGridAndAdjustScrollBarsIfRedraw(v);
      }

      private bool SetRowVisibleParentExpandedInternal(int rowIndex, bool value, bool adjustViewportFirstRowVars)
      {
         var rowsNavigator = fRowsMap[rowIndex];
         var rowData = fPages[rowsNavigator.PageIndex].GetRowData(
               rowsNavigator.RowIndex);
         // Returns false without touching the row when the flag already has this value.
         if (rowData.VisibleParentExpanded == value) return false;
         fPages[rowsNavigator.PageIndex].SetRowVisibleParentExpanded(
            rowsNavigator.RowIndex, value);
         // Old visibility uses the row's stored flags and new visibility uses the new value; the
         // height is passed unchanged because only visibility can change here.
         var oldVisible = IsRowVisibleInternal(
            rowData.Visible, rowData.VisibleParentExpanded, rowData.VisibleFiltered);
         var newVisible = IsRowVisibleInternal(
            rowData.Visible, value, rowData.VisibleFiltered);
         return RowHeightOrVisibleChanged(
            rowIndex, oldVisible, newVisible, rowData.Height, rowData.Height,
            adjustViewportFirstRowVars);
      }

      internal bool IsRowDisplayable(bool rowDataVisible, bool rowDataVisibleFiltered)
      {
         // The parent-expanded flag is not considered here.
         return rowDataVisible && rowDataVisibleFiltered;
      }

      internal bool IsRowVisibleInternal(int rowIndex)
      {
         var rowData = GetRowDataInternal(rowIndex);
         return IsRowVisibleInternal(
            rowData.Visible, rowData.VisibleParentExpanded, rowData.VisibleFiltered);
      }

      internal bool IsRowVisibleInternal(bool rowDataVisible, bool rowDataVisibleParentExpanded, bool rowDataVisibleFiltered)
      {
         // A row counts as visible only when all three flags are set.
         return rowDataVisible && rowDataVisibleParentExpanded && rowDataVisibleFiltered;
      }

      private bool IsRowFirstVisibleInternal(int rowIndex)
      {
         // Returns true when no earlier row is visible, which includes row 0.
         for (var i = rowIndex - 1; i >= 0; i--)
            if (IsRowVisibleInternal(i)) return false;
         return true;
      }
      #endregion Row Methods
   }
}
