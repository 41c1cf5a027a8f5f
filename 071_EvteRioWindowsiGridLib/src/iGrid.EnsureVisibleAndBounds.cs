/*
 * Maps client points to grid parts and computes their rectangles. It hit-tests cells, group rows,
 * column header cells and group box headers, and it returns bounds for column headers, row
 * headers, footer cells and their text areas. It also moves the scroll bars so that a cell, row or
 * column range comes into the viewport. All coordinates are client pixels. RightToLeft mirrors X,
 * frozen rows and columns are excluded from scrolling, and fColIdxFromOrd translates a display
 * order into an index into fColDatas. The group box hit tests call AdjustGroupBoxColHdrWidths
 * before they read fGroupBoxColHdrWidths.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
namespace EvteRio.Windows.iGridLib {
	#region iGrid class
	/// <summary>
	/// Represents the iGrid grid control. Allows you to display and edit tabular data.
	/// </summary>
	public partial class iGrid : Control, ISupportInitialize, ICustomTypeDescriptor {
		#region Methods
		/// <summary>
		/// Resolves the row first through GetRowFromY and then the column. A miss returns false
		/// with Rectangle.Empty and zeroed indexes. When includeLevel is false, the tree-level
		/// indent of a non-frozen row is cut out of the cell, so a point inside the indent misses
		/// the cell.
		/// </summary>
		bool GetCellFromPointInternal(int x, int y, bool includeLevel, out int rowIndex, out int colOrder, out Rectangle bounds) {
			bool rightToLeft = RightToLeft == RightToLeft.Yes;
			int currX, currY, currWidth, currHeight;
			if (!GetRowFromY(y, out rowIndex, out currY, out currHeight)) {
				colOrder = 0;
				bounds = Rectangle.Empty;
				return false;
			}
			iGRowData rowData = GetRowDataInternal(rowIndex);
			if (IsGroupRow(rowData)) {
				// A group row's horizontal extent depends on its level and on whether it lies in
				// the frozen rows.
				GetRowXAndWidth(rightToLeft, rowData.Level, rowIndex < fFrozenRowCount, out currX, out currWidth);
				if (x < currX || x >= currX + currWidth) {
					bounds = Rectangle.Empty;
					rowIndex = 0;
					colOrder = 0;
					return false;
				}
				// Without cell values in group rows, the whole group row is one hit area reported
				// as column order 0.
				if (!fDisplayCellValuesInGroups) {
					colOrder = 0;
				} else {
					int l, r;
					if (!GetColFromXInternal(x, rowData.Level, true, out colOrder, out l, out r)) {
						bounds = Rectangle.Empty;
						rowIndex = 0;
						return false;
					}
					// Columns before the first value column belong to the group caption, so the
					// caption loses the total width of the value columns. In RTL the value columns
					// are on the left, so the caption's X also moves right by that width.
					if (colOrder < fDisplayCellValuesInGroupsFirstColOrder) {
						colOrder = 0;
						currWidth -= fDisplayCellValuesInGroupsTotalWidth;
						if (rightToLeft)
							currX += fDisplayCellValuesInGroupsTotalWidth;
					} else {
						// A hit on a value column takes the column extent returned by
						// GetColFromXInternal.
						currX = l;
						currWidth = r;
					}
				}
			} else {
				if (!GetColFromXInternal(x, rowData.Level, true, out colOrder, out currX, out currWidth)) {
					bounds = Rectangle.Empty;
					rowIndex = 0;
					return false;
				}
				int colIndex = fColIdxFromOrd[colOrder];
				if (fMergedCellCountAll > 0) {
					// Merged cells
					iGCellData cellData = GetCellDataInternal(rowIndex, colIndex);
					// A span below 1 is used as an offset back to the owning cell of a merge. For
					// example, SpanCols -2 at order 5 moves to order 3. Rows are handled the same
					// way afterwards.
					if (cellData.SpanCols < 1) {
						colOrder += cellData.SpanCols; colIndex = fColIdxFromOrd[colOrder];
						cellData = GetCellDataInternal(rowIndex, colIndex);
					}
					if (cellData.SpanRows < 1) {
						rowIndex += cellData.SpanRows;
						cellData = GetCellDataInternal(rowIndex, colIndex);
					}
					// Only an owning cell that spans more than one row or column replaces the
					// single-cell extent with the whole merged rectangle from GetCellBounds.
					if (cellData.SpanCols > 1 || cellData.SpanRows > 1) {
						Rectangle r = GetCellBounds(rowIndex, colOrder, true);
						currX = r.X;
						currY = r.Y;
						currWidth = r.Width;
						currHeight = r.Height;
					}
				}
				// Indent and not row text
				int firstVisibleColOrder = GetFirstVisibleColOrder();
				iGColDisposition colDisposition = GetColDisposition(colOrder);
				// True only for a column shown above row text when the point lies below the normal
				// cell band, that is, inside the row text area.
				bool aboveRowText = colDisposition == iGColDisposition.AboveRowText 
					? y >= currY + rowData.NormalCellHeight : false;
				int firstRowTextColOrder = GetRowTextStartVisibleColOrder();
				// Example: Level 2 and fLevelIndent 16 remove 32 px from the width. In LTR, X also
				// moves right by 32, because the indent sits on the near side. The tree column is
				// used if one is specified, otherwise the first visible column.
				if (!includeLevel && rowIndex >= fFrozenRowCount) {
					bool conditionCell;
					if (IsTreeColSpecified())
						conditionCell = IsTreeCol(colIndex);
					else
						conditionCell = firstVisibleColOrder == colOrder;
					if (conditionCell) {
						if (!aboveRowText || colOrder == firstRowTextColOrder) {
							currWidth -= rowData.Level*fLevelIndent;
							if (!rightToLeft)
								currX += rowData.Level*fLevelIndent;
						}
					}
				}
				// A row with row text splits into a top band of NormalCellHeight and the row text
				// below it. Example: Height 50 and NormalCellHeight 20. A point 25 px into the row
				// gets Y moved down by 20 and height 30.
				if (colDisposition == iGColDisposition.AboveRowText) {
					if (!aboveRowText) {
						currHeight = rowData.NormalCellHeight;
					} else {
						currY += rowData.NormalCellHeight;
						currHeight = rowData.Height - rowData.NormalCellHeight;
						// Row text before
						int temp = 0;
						iGColData colData;
						for (int i = colOrder - 1; i >= 0; i--) {
							if (i < fRowTextStartColNear)
								break;
							int realIdx = fColIdxFromOrd[i];
							colData = fColDatas[realIdx];
							if (!IsColVisible(colData.Visible, colData.ShowWhenGrouped, realIdx))
								continue;
							temp += colData.Width;
							bool conditionCell;
							if (IsTreeColSpecified())
								conditionCell = IsTreeCol(realIdx);
							else
								conditionCell = firstVisibleColOrder == i;
							if (conditionCell) {
								if (!aboveRowText || i == firstRowTextColOrder) {
									temp += GetGroupLevelsExtraWidth();
									if (!includeLevel && rowIndex >= fFrozenRowCount)
										temp -= rowData.Level*fLevelIndent;
								}
							}
						}
						// Columns before this one lie to the left in LTR, so X moves back. The
						// width grows in both directions.
						if (!rightToLeft)
							currX -= temp;
						currWidth += temp;
						temp = 0;
						// Row text after
						int rowTextEndColOrder = GetRowTextEndColOrder();
						// The same widening continues rightwards up to GetRowTextEndColOrder.
						for (int i = colOrder + 1; i <= rowTextEndColOrder; i++) {
							int realIdx = fColIdxFromOrd[i];
							colData = fColDatas[realIdx];
							if (!IsColVisible(colData.Visible, colData.ShowWhenGrouped, colIndex))
								continue;
							temp += colData.Width;
							bool conditionCell;
							if (IsTreeColSpecified())
								conditionCell = IsTreeCol(realIdx);
							else
								conditionCell = firstVisibleColOrder == i;
							if (conditionCell) {
								if (!aboveRowText || i == firstRowTextColOrder) {
									temp += GetGroupLevelsExtraWidth();
									if (!includeLevel && rowIndex >= fFrozenRowCount)
										temp -= rowData.Level*fLevelIndent;
								}
							}
						}
						// In RTL the following columns lie to the left, so X moves back by their
						// width.
						if (rightToLeft)
							currX -= temp;
						currWidth += temp;
						// A hit in row text is reported with column order 0, not the column under
						// the point.
						colOrder = 0;
					}
				}
				// Final test against the adjusted rectangle. A non-positive width, for example an
				// indent wider than the column, counts as a miss.
				if (currWidth <= 0 || x < currX || x >= currX + currWidth) {
					bounds = Rectangle.Empty;
					rowIndex = 0;
					return false;
				}
			}
			bounds = new Rectangle(currX, currY, currWidth, currHeight);
			return true;
		}
		// FEATURES
		internal void EnsureVisibleCell(int rowIndex, int colIndex) {
			// Only the owning cell of a merge has spans above 1. Any other span is treated as 1,
			// so rows are scrolled first and then columns over the whole merged area.
			CheckCellIndexes(rowIndex, colIndex);
			iGCellData cellData = GetCellDataInternal(rowIndex, colIndex);
			int spanRows = cellData.SpanRows > 1 ? cellData.SpanRows : 1;
			EnsureVisibleRowRangeCore(rowIndex, spanRows);
			int spanCols = cellData.SpanCols > 1 ? cellData.SpanCols : 1;
			EnsureVisibleColRangeCore(colIndex, spanCols);
		}
		internal void EnsureVisibleCol(int colIndex) {
			CheckColIndex(colIndex);
			EnsureVisibleColRangeCore(colIndex, 1);
		}
		/// <summary>
		/// Does nothing when auto horizontal scrolling is off, the grid can't scroll horizontally,
		/// the column is frozen or the column is auxiliary. Frozen is excepted when row text is
		/// displayed and colIndex is 0. Otherwise it computes the column range's X and width and
		/// shifts fHScrollBar by the smallest amount that shows it.
		/// </summary>
		void EnsureVisibleColRangeCore(int colIndex, int colCount) {
			if (!fEnsureVisibleAutoHScroll)
				return;
			if (!IsScrollableHorz())
				return;
			int currOrd = GetColOrder(colIndex);
			if (currOrd < fFrozenColCount && (!IsRowTextDisplayed() || colIndex != 0))
				return;
			bool rightToLeft = RightToLeft == RightToLeft.Yes;
			bool finalgroupMargin;
			// The out flag reports whether the group level margin falls at this position. The
			// margin is added to the width only when frozen rows exist.
			int locX = ColToX(currOrd, rightToLeft, fFrozenRowCount > 0, out finalgroupMargin);
			int borderSize = GetEffectiveBorderWidth();
			int locW = 0;
			iGColDisposition disp = GetColDisposition(currOrd);
			// The row text column's width is the sum of the widths of the columns shown above the
			// row text.
			if (disp == iGColDisposition.RowText) {
				locW = GetSumOfColWidthsAboveRowText();
				if (fFrozenRowCount > 0 && finalgroupMargin)
					locW += GetGroupLevelsExtraWidth();
			} else if (disp == iGColDisposition.Auxiliary)
				return;
			else {
				int order = GetColOrder(colIndex);
				// Sums the visible widths of colCount consecutive display orders starting at the
				// column's order. Hidden columns add nothing.
				for (int i = 0; i < colCount; i++) {
					int realIdx = fColIdxFromOrd[order + i];
					iGColData colData = GetColData(realIdx);
					if (IsColVisible(colData.Visible, colData.ShowWhenGrouped, realIdx))
						locW += colData.Width;
				}
				if (fFrozenRowCount > 0 && finalgroupMargin)
					locW += GetGroupLevelsExtraWidth();
			}
			int needDX, firstDX;
			if (rightToLeft) {
				// In RTL the frozen area and row header are on the right. A positive overlap of
				// the range's right edge into them is scrolled away by lowering the scroll value.
				firstDX = needDX = locX + locW - (Width - borderSize - fRowHeader.EffectiveWidth() - fFrozenColsWidth);
				if (needDX > 0) {
					SetHScrollBarValue(fHScrollBar.Value - needDX, true);
					return;
				}
				// Otherwise checks the left edge against the border and the vertical scroll bar
				// width.
				needDX = borderSize - locX;
				needDX += GetVScrollBarWidth(fVScrollBar.Visible);
				// The second scroll is capped at -firstDX, the room left before the leading edge
				// reaches the frozen boundary. A range wider than the viewport therefore keeps its
				// leading edge visible. Example: firstDX -100 and an overflow of 150 scroll by
				// 100.
				if (-firstDX < needDX)
					needDX = -firstDX;
				if (needDX > 0) {
					SetHScrollBarValue(fHScrollBar.Value + needDX, true);
					return;
				}
			} else {
				// In LTR a positive value means the left edge lies behind the row header or frozen
				// columns.
				firstDX = needDX = borderSize + fRowHeader.EffectiveWidth() + fFrozenColsWidth - locX;
				if (needDX > 0) {
					SetHScrollBarValue(fHScrollBar.Value - needDX, true);
					return;
				}
				// Overflow of the right edge past the client area, with the vertical scroll bar's
				// width included. It is capped the same way as in RTL.
				needDX = locX + locW - (Width - borderSize);
				needDX += GetVScrollBarWidth(fVScrollBar.Visible);
				if (-firstDX < needDX)
					needDX = -firstDX;
				if (needDX > 0)
					SetHScrollBarValue(fHScrollBar.Value + needDX, true);
			}
		}
		internal void EnsureVisibleRow(int rowIndex) {
			CheckRowIndex(rowIndex);
			EnsureVisibleRowRangeCore(rowIndex, 1);
		}
		/// <summary>
		/// Vertical counterpart of the column method. Frozen rows never scroll. Rows above the
		/// header and frozen band scroll up first. Otherwise the visible heights of rowCount rows
		/// are measured against the area above the footer and horizontal scroll bar. Example:
		/// topAmount -40 and an overflow of 90 scroll down by 40.
		/// </summary>
		void EnsureVisibleRowRangeCore(int rowIndex, int rowCount) {
			if (!fEnsureVisibleAutoVScroll)
				return;
			if (!IsScrollableVert())
				return;
			if (rowIndex < fFrozenRowCount)
				return;
			int borderSize = GetEffectiveBorderWidth();
			int headerHeight = GetHeaderAreaHeight();
			int locY = RowToY(rowIndex, headerHeight, borderSize);
			int needDY = headerHeight + borderSize + fFrozenRowsHeight - locY;
			int topAmount = needDY;
			if (needDY > 0) {
				SetVScrollBarValue(fVScrollBar.Value - needDY, true);
				return;
			}
			needDY = locY - Height + borderSize + GetFooterAreaHeight();
			// Only rows that are visible, expanded under their parent and not filtered add height.
			for (int i = rowIndex; i < rowIndex + rowCount; i++) {
				iGRowData rowData = GetRowDataInternal(i);
				if (IsRowVisibleInternal(rowData.Visible, rowData.VisibleParentExpanded, rowData.VisibleFiltered))
					needDY += rowData.Height;
			}
			needDY += GetHScrollBarHeight();
			if (-topAmount < needDY)
				needDY = -topAmount;
			if (needDY > 0)
				SetVScrollBarValue(fVScrollBar.Value + needDY, true);
		}
		/// <summary>
		/// Retrieves a <see cref="iGCell"/> which corresponds to the starting cell in the visible viewport,
		/// its bounds, a <b>iGCell</b> which corresponds to the ending cell in the visible viewport and its bounds.
		/// </summary>
		/// <param name="startCell">Returns a <see cref="iGCell"/> which contains the starting cell.</param>
		/// <param name="startCellBounds">Returns the bounds of the starting cell <b>iGCell</b>.</param>
		/// <param name="endCell">Returns a <see cref="iGCell"/> which contains the ending cell.</param>
		/// <param name="endCellBounds">Returns the bounds of the ending cell <b>iGCell</b>.</param>
		public void GetStartEndCells(out iGCell startCell, out Rectangle startCellBounds, out iGCell endCell, out Rectangle endCellBounds) {
			// With no rows or no columns, both cells are null and both rectangles are empty.
			if (fRowCount == 0 || fColCount == 0) {
				startCell = endCell = null;
				startCellBounds = endCellBounds = Rectangle.Empty;
				return;
			}
			int startColOrder, startX, startWidth, endColOrder, endX, endWidth;
			GetStartEndVisibleScrollableCol(out startColOrder, out startX, out startWidth, out endColOrder, out endX, out endWidth);
			int startRow, startY, startHeight, endRow, endY, endHeight;
			GetStartEndVisibleScrollableRow(out startRow, out startY, out startHeight, out endRow, out endY, out endHeight);
			// Both cells come from the scrollable area only. The display orders are translated
			// into column indexes for iGCell.
			startCell = new iGCell(this, startRow, fColIdxFromOrd[startColOrder]);
			startCellBounds = new Rectangle(startX, startY, startWidth, startHeight);
			endCell = new iGCell(this, endRow, fColIdxFromOrd[endColOrder]);
			endCellBounds = new Rectangle(endX, endY, endWidth, endHeight);
		}
		/// <summary>
		/// Starts X after the frozen columns, applies the horizontal scroll with GetScrolledX, then
		/// walks visible scrollable columns until the client edge minus border and scroll bar is
		/// passed. The first column whose far edge crosses the start is the start column, even if
		/// only partly shown. If none qualifies, orders stay 0, widths 0 and X stays at the
		/// scrolled start.
		/// </summary>
		internal void GetStartEndVisibleScrollableCol(out int startColOrder, out int startX, out int startWidth,
			out int endColOrder, out int endX, out int endWidth) {
			startColOrder = 0;
			endColOrder = 0;
			startWidth = 0;
			endWidth = 0;
			bool rightToLeft = RightToLeft == RightToLeft.Yes;
			int x = GetFirstColX(rightToLeft);
			if (rightToLeft)
				x -= fFrozenColsWidth;
			else
				x += fFrozenColsWidth;
			int currX = endX = startX = GetScrolledX(x, rightToLeft);
			// Having fewer columns than the frozen count leaves the defaults.
			if (fColCount < fFrozenColCount)
				return;
			int currColOrder = fFrozenColCount;
			bool firstAssigned = false;
			iGColData colData = default(iGColData);
			int lastVisibleColOrder = -1;
			if (rightToLeft) {
				int minDX = GetEffectiveBorderWidth() + GetVScrollBarWidth();
				for (; currColOrder < fColCount; currColOrder++) {
					int realIdx = fColIdxFromOrd[currColOrder];
					colData = fColDatas[realIdx];
					if (!IsColVisible(colData.Visible, colData.ShowWhenGrouped, realIdx))
						continue;
					currX -= colData.Width;
					lastVisibleColOrder = currColOrder;
					if (!firstAssigned && currX < x) {
						firstAssigned = true;
						startColOrder = currColOrder;
						// Without visible frozen columns, the first scrollable column carries the
						// group level extra width. It shifts later positions but is not included
						// in startWidth.
						if (fFrozenVisibleColCount == 0)
							currX -= GetGroupLevelsExtraWidth();
						startX = currX;
						startWidth = colData.Width;
					}
					if (currX <= minDX)
						break;
				}
			} else {
				int maxDX = Width - GetEffectiveBorderWidth() - GetVScrollBarWidth();
				for (; currColOrder < fColCount; currColOrder++) {
					int realIdx = fColIdxFromOrd[currColOrder];
					colData = fColDatas[realIdx];
					if (!IsColVisible(colData.Visible, colData.ShowWhenGrouped, realIdx))
						continue;
					currX += colData.Width;
					lastVisibleColOrder = currColOrder;
					if (!firstAssigned && currX > x) {
						firstAssigned = true;
						startColOrder = currColOrder;
						if (fFrozenVisibleColCount == 0)
							currX += GetGroupLevelsExtraWidth();
						startX = currX - colData.Width;
						startWidth = colData.Width;
					}
					if (currX >= maxDX)
						break;
				}
			}
			// In LTR currX is the far right edge of the last column, so its width is subtracted.
			// In RTL currX is already that column's left edge.
			if (firstAssigned) {
				endColOrder = lastVisibleColOrder;
				endX = currX;
				if (!rightToLeft)
					endX -= colData.Width;
				endWidth = colData.Width;
			}
		}
		/// <summary>
		/// The walk starts at fViewportFirstRowIndex. Its Y is moved up by
		/// fViewportFirstRowHiddenHeight, because that row can be partly scrolled off. Visible
		/// heights are summed until the bottom limit above the footer and horizontal scroll bar is
		/// reached. startHeight comes from the first visible row met.
		/// </summary>
		internal void GetStartEndVisibleScrollableRow(out int startRow, out int startY, out int startHeight,
			out int endRow, out int endY, out int endHeight) {
			endRow = startRow = fViewportFirstRowIndex;
			startHeight = 0;
			endHeight = 0;
			int borderSize = GetEffectiveBorderWidth();
			int y = endY = startY = borderSize + GetHeaderAreaHeight() + fFrozenRowsHeight - fViewportFirstRowHiddenHeight;
			int bottomY = Height - borderSize - GetFooterAreaHeight();
			bottomY -= GetHScrollBarHeight();
			bool firstAssigned = false;
			iGRowData rowData = default(iGRowData);
			for (int i = fViewportFirstRowIndex; i < fRowCount; i++) {
				rowData = GetRowDataInternal(i);
				if (IsRowVisibleInternal(rowData.Visible, rowData.VisibleParentExpanded, rowData.VisibleFiltered)) {
					y += rowData.Height;
					if (!firstAssigned) {
						startHeight = rowData.Height;
						firstAssigned = true;
					}
					endRow = i;
				}
				if (y >= bottomY)
					break;
			}
			if (!firstAssigned)
				return;
			endY = y - rowData.Height;
			endHeight = rowData.Height;
		}
		/// <summary>
		/// Example: border 1, padding 4 and fGroupBoxDrawColHdrDY 6 give header 2 a Y of 17 in
		/// Steps layout, and 5 for every header in other layouts.
		/// </summary>
		int GetGroupBoxColHdrY(int groupIndex, int borderSize) {
			int y = borderSize + fGroupBoxDrawPadding;
			if (fGroupBoxLayout == iGGroupBoxLayout.Steps)
				y += groupIndex*fGroupBoxDrawColHdrDY;
			return y;
		}
		/// <summary>
		/// Widths are refreshed first. X is mirrored in RTL so one left-to-right walk serves both
		/// directions. Headers are widths separated by gaps of fGroupBoxDrawColHdrDX, and a point
		/// in a gap misses. Example: widths 50 and 60 with a gap of 8. Offset 55 falls in the gap,
		/// while 70 hits header 1 at offset 58.
		/// </summary>
		internal bool GetGroupBoxColHdrFromPointInternal(Graphics g, int ptX, int ptY, bool rightToLeft, out int groupIndex, out int colIndex, out int x, out int y, out int width, out int height) {
			groupIndex = -1;
			colIndex = -1;
			x = 0;
			y = 0;
			width = 0;
			height = 0;
			AdjustGroupBoxColHdrWidths(g, true);
			if (!fGroupBoxVisible || fLastGroupObject == null)
				return false;
			int borderSize = GetEffectiveBorderWidth();
			if (rightToLeft)
				ptX = Width - ptX - 1;
			ptX -= borderSize + fGroupBoxDrawPadding;
			if (ptX < 0)
				return false;
			int sumWidth = 0;
			int i = 0;
			for (; i < fLastGroupObject.Count; i++) {
				int nextWidth = fGroupBoxColHdrWidths[i];
				sumWidth += nextWidth;
				if (ptX < sumWidth) {
					colIndex = fLastGroupObject.GetColIndexFromSortIndex(i);
					x = sumWidth - nextWidth + borderSize + fGroupBoxDrawPadding;
					// Mirrors the found header back into client coordinates.
					if (rightToLeft)
						x = Width - x - nextWidth;
					width = nextWidth;
					break;
				}
				sumWidth += fGroupBoxDrawColHdrDX;
				if (ptX < sumWidth)
					return false;
			}
			if (colIndex < 0)
				return false;
			// Headers can be stepped vertically, so the Y test uses the Y of the matched index.
			int h = GetGroupBoxColHdrHeight();
			int cellY = GetGroupBoxColHdrY(i, borderSize);
			if (ptY >= cellY && ptY < cellY + h) {
				groupIndex = i;
				y = cellY;
				height = h;
				return true;
			}
			return false;
		}
		/// <summary>
		/// Returns the index where a dragged column would be inserted: the first header whose
		/// midpoint lies right of the point. boundX is the middle of the gap before it. Example:
		/// widths 50 and 60 with a gap of 8. Offset 20 gives 0, and offset 30 gives 1 with boundX
		/// at offset 54.
		/// </summary>
		int GetGroupIndexToInsert(Graphics g, int x, bool rightToLeft, out int boundX) {
			if (rightToLeft)
				x = Width - x - 1;
			int borderSize = GetEffectiveBorderWidth();
			x -= borderSize + fGroupBoxDrawPadding;
			AdjustGroupBoxColHdrWidths(g, true);
			if (GetGroupObjectColCount() == 0) {
				// An empty group box inserts at 0, with the marker half a gap before the first
				// slot.
				boundX = borderSize + fGroupBoxDrawPadding - fGroupBoxDrawColHdrDX / 2;
				if (rightToLeft)
					boundX = Width - boundX - 1;
				return 0;
			}
			int sumWidth = 0;
			int i = 0;
			for (; i < fLastGroupObject.Count; i++) {
				int w = fGroupBoxColHdrWidths[i];
				if (x < sumWidth + (w / 2))
					break;
				sumWidth += fGroupBoxDrawColHdrDX + w;
			}
			boundX = sumWidth - fGroupBoxDrawColHdrDX / 2 + borderSize + fGroupBoxDrawPadding;
			if (rightToLeft)
				boundX = Width - boundX - 1;
			return i;
		}
		internal Rectangle GetColHdrTextAreaBounds(int rowIndex, int colIndex, bool colHdrInGroupBox) {
			return GetColHdrImageAndTextAreaBounds(rowIndex, colIndex, true, colHdrInGroupBox);
		}
		/// <summary>
		/// Starts from the header cell bounds and removes, in order, grid lines, the header redraw
		/// inset, the style content indent, the X and combo buttons and the sort indicator width.
		/// When excludeImageArea is set, GetCellTextRect also removes the image. In RTL the content
		/// indent is translated, and areas taken from the left shift X.
		/// </summary>
		Rectangle GetColHdrImageAndTextAreaBounds(int rowIndex, int colIndex, bool excludeImageArea,
			bool colHdrInGroupBox) {
			CheckColHdrIndexes(rowIndex, colIndex);
			bool rightToLeft = RightToLeft == RightToLeft.Yes;
			int colOrder = GetColOrder(colIndex);
			iGColHdrData colHdrData = GetColHdrDataInternal(rowIndex, colIndex);
			iGColHdrStyle style = colHdrData.Style;
			iGColHdrStyle colStyle = GetColData(colIndex).ColHdrStyle;
			iGCellDrawType drawType = GetPropFromStyles_DrawType(style, null, colStyle);
			iGCellDrawTypeFlags drawTypeFlags = GetPropFromStyles_DrawTypeFlags(style, null, colStyle);
			iGCellDrawFlags drawFlags = GetPropFromStyles_DrawFlags(style, null, colStyle);
			IiGDropDownControl dropDownControl = GetPropFromStyles_DropDownControl(style, null, colStyle);
			iGIndent contentIndent = GetPropFromStyles_ContentIndent(style, null, colStyle);
			if (rightToLeft)
				contentIndent = iGAligner.RtlTranslateIndent(contentIndent);
			Rectangle cellBounds = GetColHdrBounds(rowIndex, colOrder);
			int x = cellBounds.X;
			int y = cellBounds.Y;
			int width = cellBounds.Width;
			int height = cellBounds.Height;
			IiGControlPaint painter;
			IiGControlPaint savedPainter;
			iGIndent redrawRect;
			bool boldDirtyText;
			bool italicDirtyText;
			GetHeaderDrawParams(true, out painter, out savedPainter, out redrawRect, out boldDirtyText,
				out italicDirtyText);
			ExcludeGridLinesFromColHdrBounds(rowIndex, colOrder, boldDirtyText, rightToLeft, 
				ref x, ref width, ref height);
			x += redrawRect.fLeft;
			width -= redrawRect.fLeft + redrawRect.fRight;
			y += redrawRect.fTop;
			height -= redrawRect.fTop + redrawRect.fBottom;
			x += contentIndent.fLeft;
			y += contentIndent.fTop;
			width -= contentIndent.fLeft + contentIndent.fRight;
			height -= contentIndent.fTop + contentIndent.fBottom;
			if (ShowButtonsInCell(iGGridSection.Header, false, false, false)) {
				if (ShouldDrawXButton(iGGridSection.Header, colHdrInGroupBox))
					ExcludeCellButtonFromCellBounds(rightToLeft, ref x, ref width, ref height);
				if (ShouldDrawComboButton(drawType, drawTypeFlags, dropDownControl))
					ExcludeCellButtonFromCellBounds(rightToLeft, ref x, ref width, ref height);
			}
			Rectangle rect;
			// A Graphics is needed only to measure the sort indicator, and the using block
			// disposes it.
			using (Graphics g = CreateGraphics()) {
				int sortIndex = GetColHdrSortIndexForDrawing(rowIndex, colIndex, false);
				Font boldFont = GetUniCellFont(iGGridSection.Header, rowIndex, colIndex, style, null, colStyle,
					iGControlState.Normal, false, false, false, false);
				SortInfoParams sortInfoParams = GetSortInfoParams(g, sortIndex, painter, boldFont,
					style, colStyle, false, false);
				if (rightToLeft)
					x += sortInfoParams.WholeSize.Width;
				width -= sortInfoParams.WholeSize.Width;
			}
			rect = new Rectangle(x, y, width, height);
			if (excludeImageArea) {
				Size imgSize = Size.Empty;
				// Check cells reserve no image size here. Otherwise the size counts only if the
				// image index is within the ImageList.
				if (drawType != iGCellDrawType.Check) {
					bool hasImg;
					ImageList il;
					int imgIndex;
					GetUniCellImageParamsInternal(iGGridSection.Header, rowIndex, colIndex, colHdrData.Value, null, colHdrData.ImageIndex, style,
						null, colStyle, drawType, drawTypeFlags, drawFlags, dropDownControl, out hasImg, out imgIndex, out il);
					if (hasImg && il != null && imgIndex >= 0 && imgIndex < il.Images.Count)
						imgSize = il.ImageSize;
				}
				ContentAlignment imgContentAlignment = GetPropFromStyles_ImageAlign(style, null, colStyle);
				rect = GetCellTextRect(rect, imgSize, imgContentAlignment, style, null, colStyle, rightToLeft);
			}
			return rect;
		}
		/// <summary>
		/// The vertical line width comes off the width, with X shifted in RTL, and the horizontal
		/// line width comes off the height.
		/// </summary>
		internal void ExcludeGridLinesFromColHdrBounds(int rowIndex, int colOrder,
			bool headerHasBorder, bool rightToLeft, ref int x, ref int width, ref int height) {
			int vGridLineWidth = GetHeaderVGridLineWidth(colOrder, headerHasBorder);
			int hGridLineWidth = GetHeaderHGridLineWidth(rowIndex, headerHasBorder);
			if (rightToLeft)
				x = x + vGridLineWidth;
			width = width - vGridLineWidth;
			height = height - hGridLineWidth;
		}
		/// <summary>
		/// Header row 0 sits at the bottom of the header area, next to the cells. Example: area
		/// bottom 100 and two 20 px rows give row 0 a Y of 80 and row 1 a Y of 60.
		/// </summary>
		internal int HeaderRowToY(int rowIndex) {
			int y = GetEffectiveBorderWidth() + GetHeaderAreaHeight();
			for (int i = 0; i <= rowIndex; i++) {
				iGHdrRowData hdrRowData = fHeaderRows[i];
				if (hdrRowData.Visible)
					y -= hdrRowData.Height;
			}
			return y;
		}
		/// <summary>
		/// Scans downward from the bottom of the group box, highest row index first, skipping
		/// hidden rows. Points above the header or below its last row return false with zeros.
		/// </summary>
		internal bool GetHeaderRowFromY(int y, out int rowIndex, out int rowY, out int rowHeight) {
			int yBottom = GetEffectiveBorderWidth() + GetGroupBoxHeight();
			if (y >= yBottom) {
				for (int i = fHeaderRowCount - 1; i >= 0; i--) {
					iGHdrRowData hdrRowData = fHeaderRows[i];
					if (!hdrRowData.Visible)
						continue;
					yBottom += hdrRowData.Height;
					if (yBottom > y) {
						rowIndex = i;
						rowHeight = hdrRowData.Height;
						rowY = yBottom - rowHeight;
						return true;
					}
				}
			}
			rowIndex = rowY = rowHeight = 0;
			return false;
		}
		/// <summary>
		/// Finds the header row, then the column at level 0, without merging.
		/// </summary>
		bool GetColHdrFromPointNoMerge(int ptX, int ptY, out int rowIndex, out int colOrder, out int x, out int y, 
			out int width, out int height,
			int lastOffset, bool rightToLeft, out bool isLastVisibleCol) {
			isLastVisibleCol = false;
			if (!GetHeaderRowFromY(ptY, out rowIndex, out y, out height)) {
				colOrder = width = x = 0;
				return false;
			}
			return GetColFromXInternal(ptX, 0, true, out colOrder, out x, out width, lastOffset, rightToLeft, out isLastVisibleCol);
		}
		/// <summary>
		/// On success the column index comes from GetColIndexOfColHdr for the merged cell. On
		/// failure colIndex receives the failed order value.
		/// </summary>
		internal bool GetColHdrFromPoint(int ptX, int ptY, out int rowIndex, out int rowCount,
			out int colIndex, out int colCount, out Rectangle bounds) {
			int colOrd;
			bool result = GetColHdrFromPointInternal(ptX, ptY, out rowIndex, out rowCount, out colOrd, out colCount, out bounds);
			if (result) {
				colIndex = GetColIndexOfColHdr(false, false, rowIndex, colOrd);
				return result;
			} else {
				colIndex = colOrd;
				return result;
			}
		}
		bool GetColHdrFromPointInternal(int ptX, int ptY, out int rowIndex, out int rowCount,
			out int colOrder, out int colCount, out Rectangle bounds) {
			int x, y, width, height;
			bool rightToLeft = RightToLeft == RightToLeft.Yes;
			bool isLastVisibleCol;
			if (!GetColHdrFromPointNoMerge(ptX, ptY, out rowIndex, out colOrder,
				out x, out y, out width, out height, 0, rightToLeft, out isLastVisibleCol)) {
				rowCount = colCount = 0;
				bounds = Rectangle.Empty;
				return false;
			}
			// May change rowIndex, colOrder and the rectangle to cover a merged header region, and
			// reports its row and column counts.
			Span__GetMergedCellBounds(iGGridSection.Header, ref rowIndex, out rowCount, ref colOrder, out colCount,
					ref x, ref y, ref width, ref height, rightToLeft);
			bounds = new Rectangle(x, y, width, height);
			return true;
		}
		/// <summary>
		/// A hidden column gives width 0 and a hidden header row gives height 0. The cell in the
		/// first visible column gains the group level extra width. X moves left by that width only
		/// in RTL and when ColToX's out flag is false.
		/// </summary>
		internal Rectangle GetColHdrBounds(int rowIndex, int colOrder) {
			CheckColHdrIndexes(rowIndex, colOrder);
			bool rightToLeft = RightToLeft == RightToLeft.Yes;
			bool unused;
			int x = ColToX(colOrder, rightToLeft, true, out unused);
			int realColIdx = fColIdxFromOrd[colOrder];
			iGColData colData = fColDatas[realColIdx];
			int width;
			if (IsColVisible(colData.Visible, colData.ShowWhenGrouped, realColIdx))
				width = colData.Width;
			else
				width = 0;
			// first col, row text
			if (Span__IsCellInFirstVisibleCol(iGGridSection.Header, rowIndex, colOrder)) {
				int groupLevelsExtraWidth = GetGroupLevelsExtraWidth();
				width += groupLevelsExtraWidth;
				if (rightToLeft && !unused)
					x -= groupLevelsExtraWidth;
			}
			int y = HeaderRowToY(rowIndex);
			iGHdrRowData rowData = fHeaderRows[rowIndex];
			int height;
			if (rowData.Visible)
				height = rowData.Height;
			else
				height = 0;
			int dummyRowCount, dummyColCount;
			Span__GetMergedCellBounds(iGGridSection.Header, ref rowIndex, out dummyRowCount, ref colOrder, out dummyColCount,
					ref x, ref y, ref width, ref height, rightToLeft);
			return new Rectangle(x, y, width, height);
		}
		/// <summary>
		/// A row that is hidden, collapsed under its parent or filtered gets height 0 but keeps its
		/// Y.
		/// </summary>
		internal Rectangle GetRowHdrBounds(int rowIndex) {
			CheckRowIndex(rowIndex);
			int height;
			iGRowData rowData = GetRowDataInternal(rowIndex);
			if (IsRowVisibleInternal(rowData.Visible, rowData.VisibleParentExpanded, rowData.VisibleFiltered))
				height = rowData.Height;
			else
				height = 0;
			return new Rectangle(GetRowHeaderAreaLeft(), RowToY(rowIndex), fRowHeader.EffectiveWidth(), height);
		}
		internal Rectangle GetFooterCellTextAreaBounds(int rowIndex, int colIndex) {
			return GetFooterCellImageAndTextAreaBounds(rowIndex, colIndex, true);
		}
		/// <summary>
		/// Footer version of the header text area, without redraw inset, buttons or sort indicator.
		/// </summary>
		Rectangle GetFooterCellImageAndTextAreaBounds(int rowIndex, int colIndex, bool excludeImageArea) {
			bool rightToLeft = RightToLeft == RightToLeft.Yes;
			int colOrder = GetColOrder(colIndex);
			iGFooterCellData footerCellData = GetFooterCellDataInternal(rowIndex, colIndex);
			iGCellStyle colStyle = GetColData(colIndex).CellStyle;
			iGCellDrawType drawType = GetPropFromStyles_DrawType(footerCellData.Style, null, colStyle);
			iGCellDrawTypeFlags drawTypeFlags = GetPropFromStyles_DrawTypeFlags(footerCellData.Style, null, colStyle);
			iGCellDrawFlags drawFlags = GetPropFromStyles_DrawFlags(footerCellData.Style, null, colStyle);
			IiGDropDownControl dropDownControl = GetPropFromStyles_DropDownControl(footerCellData.Style, null, colStyle);
			iGIndent contentIndent = GetPropFromStyles_ContentIndent(footerCellData.Style, null, colStyle);
			if (rightToLeft)
				contentIndent = iGAligner.RtlTranslateIndent(contentIndent);
			Rectangle cellBounds = GetFooterCellBounds(rowIndex, colOrder);
			int x = cellBounds.X;
			int y = cellBounds.Y;
			int width = cellBounds.Width;
			int height = cellBounds.Height;
			ExcludeGridLinesFromFooterCellBounds(rowIndex, colOrder, rightToLeft, ref x, ref y, ref width, ref height);
			x += contentIndent.fLeft;
			y += contentIndent.fTop;
			width -= contentIndent.fLeft + contentIndent.fRight;
			height -= contentIndent.fTop + contentIndent.fBottom;
			Rectangle retRect = new Rectangle(x, y, width, height);
			if (excludeImageArea) {
				Size imgSize = Size.Empty;
				if (drawType != iGCellDrawType.Check) {
					bool hasImg;
					int imgIndex;
					ImageList il;
					GetUniCellImageParamsInternal(iGGridSection.Footer, rowIndex, colIndex,
						footerCellData.Value, footerCellData.AuxValue,
						footerCellData.ImageIndex, footerCellData.Style, null, colStyle,
						drawType, drawTypeFlags, drawFlags, dropDownControl, out hasImg, out imgIndex, out il);
					if (hasImg && il != null && imgIndex >= 0 && imgIndex < il.Images.Count)
						imgSize = il.ImageSize;
				}
				ContentAlignment imgContentAlignment = GetPropFromStyles_ImageAlign(footerCellData.Style, null, colStyle);
				retRect = GetCellTextRect(retRect, imgSize, imgContentAlignment, footerCellData.Style, null,
					colStyle, rightToLeft);
			}
			return retRect;
		}
		internal void ExcludeGridLinesFromFooterCellBounds(int rowIndex, int colOrder,
			bool rightToLeft, ref int x, ref int y, ref int width, ref int height) {
			int vGridLineWidth = GetColVGridLineWidth(colOrder, false, false);
			if (rightToLeft)
				x = x + vGridLineWidth;
			width = width - vGridLineWidth;
			// Footer row 0 is topped by the footer separating line and later rows by a horizontal
			// grid line. The line is at the top, so Y moves down by its width.
			int hGridLineWidth = rowIndex == 0 ? fFooterSeparatingLine.Width : fHGridLinesStyle.Width;
			y = y + hGridLineWidth;
			height = height - hGridLineWidth;
		}
		/// <summary>
		/// Measures up from the client bottom, inside the border and above a visible horizontal
		/// scroll bar, subtracting visible rows from the last one down to rowIndex. Example: Height
		/// 300, border 1 and two 20 px rows give row 1 a Y of 279 and row 0 a Y of 259.
		/// </summary>
		internal int FooterRowToY(int rowIndex) {
			int y = Height - GetEffectiveBorderWidth();
			if (fHScrollBar.Visible)
				y -= fHScrollBar.Height;
			for (int i = fFooterRowCount - 1; rowIndex <= i; i--) {
				iGFooterRowData footerRow = fFooterRows[i];
				if (footerRow.Visible)
					y -= footerRow.Height;
			}
			return y;
		}
		#endregion Methods
	}
	#endregion iGrid class
}
