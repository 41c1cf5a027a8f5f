/*
 * Tracks what the mouse is over or pressing in the grid, held in fMouseData, and keeps that record
 * valid as rows are inserted or removed, the grid scrolls and the mouse moves. Row changes shift
 * or clear the stored row index and then schedule a deferred re-hit-test through a 1 ms timer that
 * replays ProcessMouseMove. A drag selection runs as StartMousePressedSelection, then
 * ProcessSelectionMouseMovePressed on each move or scroll, then StopMousePressedSelection. During
 * the drag, fMouseData.Tag holds an iGSelectCellsData with the end cell, its bounds, the
 * auto-scroll step and the last scroll values. The Do* wrappers turn fMouseData into event args,
 * and several of them return the handler's DoDefault veto.
 */
namespace EvteRio.Windows.iGridLib {
	using System;
	using System.Drawing;
	using System.Drawing.Text;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Windows.Forms;

	public partial class iGrid:Control, ISupportInitialize, ICustomTypeDescriptor {
		// MouseData
		private bool IsMouseDataAreaRelatedToCellRows() {
			// Any non-empty area other than Header and Footer (Cells, RowHdr, RowResize,
			// PressedSelection) stores a row index in RowIndex that must follow row insertions and
			// removals.
			if (fMouseData.IsEmpty) return false;
			switch (fMouseData.Area) {
				case iGMouseArea.Header:
				case iGMouseArea.Footer:
					return false;
			}
			return true;
		}
		private void AdjustMouseDataBeforeRowAdded(int rowBefore, int rowCount) {
			// Passing false for checkHeaderAction leaves a header action running, so the stopping
			// falls through to auto-scroll, row resize and pressed selection.
			StopAnyMouseAction(false, false);
			if (IsMouseDataAreaRelatedToCellRows()) {
				// Rows inserted at or before the hovered row push it down, e.g. inserting 2 rows
				// before index 5 moves a hovered row 7 to 9, while row 4 stays.
				if (fMouseData.RowIndex >= rowBefore) fMouseData.RowIndex += rowCount;
			}
			RefreshMouseDataWithTimer();
		}
		private void AdjustMouseDataBeforeRowRemoved(int rowIndex, int rowCount) {
			StopAnyMouseAction(false, false);
			if (IsMouseDataAreaRelatedToCellRows()) {
				// Removing 3 rows at index 5 empties the mouse data for a hovered row 5 to 7,
				// because that row no longer exists, and moves row 9 to 6.
				if (fMouseData.RowIndex >= rowIndex) {
					if (fMouseData.RowIndex < rowIndex + rowCount)
						EmptyMouse();
					else fMouseData.RowIndex -= rowCount;
				}
			}
			// The hit-test is redone later, not now, because row data and layout may not be final
			// until the insertion or removal completes.
			RefreshMouseDataWithTimer();
		}
		private void RefreshMouseDataWithTimer() {
			// The timer is created lazily and reused, and an enabled timer is left alone, so
			// several row changes in a row collapse into one deferred mouse refresh.
			if (fRefreshMouseDataTimer == null) {
				fRefreshMouseDataTimer = new Timer();
				fRefreshMouseDataTimer.Interval = 1;
				fRefreshMouseDataTimer.Tick += fRefreshMouseDataTimer_Tick;
			}
			if (fRefreshMouseDataTimer.Enabled) return;
			fRefreshMouseDataTimer.Enabled = true;
		}
		private void fRefreshMouseDataTimer_Tick(object sender, EventArgs e) {
			// The tick disables the timer before replaying the mouse move, which makes it fire
			// only once per request.
			if (!fRefreshMouseDataTimer.Enabled) return;
			fRefreshMouseDataTimer.Enabled = false;
			ProcessMouseMove();
		}

		internal void ProcessDoubleClick() {
			if (fDisposed) return;
			// TextEdit
			if (IsGridInTextEdit() || fMouseDownLocked) return;
			if (!fMouseData.IsEmpty) {
				if (fMouseData.Area == iGMouseArea.Header)
					ProcessHeaderDoubleClick();
				else if (fMouseData.Area == iGMouseArea.Footer)
					ProcessFooterDoubleClick();
				else if (fMouseData.Area == iGMouseArea.RowResize)
					ProcessRowResizeAreaDoubleClick();
				else if (fMouseData.Area == iGMouseArea.RowHdr)
					ProcessRowHdrDoubleClick();
				else if (fMouseData.Area == iGMouseArea.Cells)
					ProcessCellsDoubleClick();
			}
		}

		#region ToolTip

		private void ProcessMouseMove() {
			if (fDisposed) return;
			if (!IsHandleCreated) return;
			// crazy thing, sometimes mouse pos is less then (0,0) and Header text dissapears from paint

			Point pm = Control.MousePosition;
			pm = PointToClient(pm);
			// Positions outside the client rectangle, including negative ones, are dropped so the
			// hit-test never sees coordinates beyond the control.
			if (pm.X < 0 || pm.Y < 0 || pm.X >= Width || pm.Y >= Height) return;

			if (IsPointOverVScrollBar(pm.X, pm.Y) || IsPointOverHScrollBar(pm.X, pm.Y)) return;

			// The live Control.MouseButtons state is passed, so a button still held during the
			// replay is treated as a drag.
			ProcessMouseMove(pm.X, pm.Y, Control.MouseButtons);
		}

		public bool IsMouseCaptured() {
			// Reports true while the grid holds a pressed state or either built-in scroll bar has
			// a part pressed.
			return IsMouseCapturedByGrid() || IsMouseCapturedByVScrollBar() || IsMouseCapturedByHScrollBar();
		}
		internal bool IsMouseCapturedByGrid() {
			return !fMouseData.IsEmpty && fMouseData.State == iGControlState.Pressed;
		}
		internal bool IsMouseCapturedByVScrollBar() {
			return fVScrollBar.fSomePressed;
		}
		internal bool IsMouseCapturedByHScrollBar() {
			return fHScrollBar.fSomePressed;
		}		
		#endregion

		internal void EmptyMouse() {
            // Any running action is stopped first, including header actions, and the leave event
            // is raised only if something was hovered.
            StopAnyMouseAction(false);
			if (!fMouseData.IsEmpty) {
				RaiseMouseLeaveEvent();
				fMouseData = iGMouseEventsData.Empty;
			}
		}

		/// <summary>
		/// Sets the grid also cursor with its own logic, but this cursor will no be visbile immediately , if current(Cursor.Current) will be other. The grid SetCursor method is for changing the grid cursor only visbile at mouse movement. Exceptt in methods not called by grid events, like Cut()/Paste() etc..
		/// </summary>
		/// <param name="cursor"></param>
		private void SetCursor(Cursor cursor) {
			if (fCursor == cursor) return;
			fCursor = cursor;
			// Cursor.Current is set from the control's Cursor property, not from the argument
			// directly, and an unchanged cursor causes no work.
			Cursor.Current = Cursor;
		}

		#region Scrolling

		private void InvalidateMouseDataCellOnHotChangedIfRequired() {
			// Nothing is invalidated when the hovered element has no hot look or when redraw is
			// off (fRedraw false).
			if (!fMouseData.IsEmpty && fRedraw) {
				bool invalidateNeeded = false;
				switch (fMouseData.Area) {
				case iGMouseArea.Cells:
					// A cell only changes on hover when it shows a check box or visible combo or
					// ellipsis buttons.
					invalidateNeeded = IsMouseOverCellWithControl();
					break;
				case iGMouseArea.Header:
					invalidateNeeded = !fMouseData.IsHeaderExtraCell && fHeaderHotTracking;
					break;
				case iGMouseArea.RowHdr:
				case iGMouseArea.RowResize:
					// Both the row header and the row resize strip repaint on hover only if row
					// header hot tracking is on.
					invalidateNeeded = fRowHeader.HotTracking;
					break;
				}
				if (invalidateNeeded)
					Invalidate(fMouseData.CellBounds);
			}
		}
		private void InvalidateMouseDataCellOnPressChangedIfRequired() {
			if (!fMouseData.IsEmpty && fRedraw) {
				bool invalidateNeeded = false;
				switch (fMouseData.Area) {
				case iGMouseArea.Cells:
					invalidateNeeded = IsMouseOverCellWithControl();
					break;
				case iGMouseArea.Header:
					// Unlike the hot variant, a pressed header cell repaints whether or not header
					// hot tracking is enabled, and a pressed row resize strip never triggers a
					// repaint.
					invalidateNeeded = !fMouseData.IsHeaderExtraCell;
					break;
				case iGMouseArea.RowHdr:
					invalidateNeeded = true;
					break;
				}
				if (invalidateNeeded)
					Invalidate(fMouseData.CellBounds);
			}
		}
		private bool IsMouseOverCellWithControl() {
			// Cell, row and column styles are combined to resolve the draw type and flags, so a
			// value set on the cell is combined with its row and column values.
			int colIndex = fColIdxFromOrd[fMouseData.ColOrder];
			iGCellStyle csCell = GetCellDataInternal(fMouseData.RowIndex, colIndex).Style;
			iGCellStyle csRow = GetRowDataInternal(fMouseData.RowIndex).CellStyle;
			iGCellStyle csCol = fColDatas[colIndex].CellStyle;
			iGCellDrawType drawType = GetPropFromStyles_DrawType(csCell, csRow, csCol);
			bool isCurrentCell, isReadOnly, isSelected;
			GetCellCurrentAndReadOnlyStatuses(fMouseData.RowIndex, colIndex, csCell, csRow, csCol, out isCurrentCell, out isReadOnly, out isSelected);
			// Check-box cells always count as having a control, whatever their current, read-only
			// or selected state.
			if (drawType == iGCellDrawType.Check)
				return true;
			iGCellDrawTypeFlags drawTypeFlags = GetPropFromStyles_DrawTypeFlags(csCell, csRow, csCol);
			IiGDropDownControl currentDropDownControl = GetPropFromStyles_DropDownControl(csCell, csRow, csCol);
			// Combo and ellipsis buttons count only when ShowButtonsInCell allows them for this
			// cell's current, read-only and selected state.
			if (ShouldDrawComboButton(drawType, drawTypeFlags, currentDropDownControl) || ShouldDrawEllipsisButton(drawTypeFlags))
				return ShowButtonsInCell(iGGridSection.Cells, isCurrentCell, isReadOnly, isSelected);
			return false;
		}
		#endregion

		private void MouseOnScroll() {
			// While auto-scroll is running, scroll notifications are ignored here.
			if (IsAutoScroll()) return;
			if (IsMousePressedSelection())
				MousePressedSelectionOnScroll();
			else if (IsColMoving()) MouseColMoveOnScroll();
			else
			if (!fMouseData.IsEmpty) {
				// CellBounds need to be updated !!!!
				if (fMouseData.Area == iGMouseArea.Header) {
					// SortPos could be changed when moving, so CellBounds is set
					// don't update Header.CellBounds when we are on header
					if (!fMouseData.IsHeaderExtraCell && !fMouseData.IsHeaderRowHdr)
						fMouseData.CellBounds.Location = GetColHdrBounds(fMouseData.RowIndex, fMouseData.ColOrder).Location;
				} else if (fMouseData.Area == iGMouseArea.RowHdr) {
					fMouseData.CellBounds.Location = GetRowHdrBounds(fMouseData.RowIndex).Location;
				} else if (fMouseData.Area == iGMouseArea.Cells) {
					fMouseData.CellBounds.Location = GetCellBounds(fMouseData.RowIndex, fMouseData.ColOrder, false).Location;
				}

				// After the bounds move with the scroll, the mouse move is replayed so hover
				// follows the content under a still pointer; over the header this happens only
				// with immediate column resizing.
				if (fMouseData.Area != iGMouseArea.Header || fImmediateColResizing) ProcessMouseMove();
			}
		}

		#region MousePressedSelection

		private Rectangle MousePressedSelection_AdjustBoundsForRowTextCell(Rectangle bounds) {
			// Row-text cells span the full row height. Example: with Height 50 and
			// NormalCellHeight 20, a RowText cell at Y=120 becomes Y=100 with height 50, while an
			// AboveRowText cell keeps its Y and only takes the full height.
			iGColDisposition disposition = GetColDisposition(fMouseData.ColOrder);
			Rectangle locBound = bounds;
			iGRowData rd;
			if (disposition == iGColDisposition.RowText) {
				rd = GetRowDataInternal(fMouseData.RowIndex);
				locBound.Height = rd.Height;
				locBound.Y -= rd.NormalCellHeight;
			} else if (disposition == iGColDisposition.AboveRowText) {
				rd = GetRowDataInternal(fMouseData.RowIndex);
				locBound.Height = rd.Height;
			}
			return locBound;
		}

		/// <summary>
		/// For selection draw horizontal
		/// </summary>
		private Rectangle MousePressed_GetStartBounds() {
			// In row mode the start bounds already span the full width, so no indent correction is
			// needed.
			if (fRowMode) return fMouseData.CellBounds;

			Rectangle selBound = fMouseData.CellBounds;
			iGRowData rd = GetRowDataInternal(fMouseData.RowIndex);
			bool isTreeCell;
			if (IsTreeColSpecified())
				isTreeCell = IsTreeCol(GetColIndex(fMouseData.ColOrder));
			else
				isTreeCell = IsFirstVisibleCol(fMouseData.ColOrder);

			// level indent also vertical from Row Header position to very first/left visible col
			if (rd.Level > 0 && fMouseData.RowIndex >= fFrozenRowCount && fFrozenRowCount > 0 && isTreeCell) {
				if (RightToLeft == RightToLeft.Yes) {
					selBound.Width += fLevelIndent * rd.Level;
				} else {
					selBound.X -= GetGroupLevelsExtraWidth();
					selBound.Width += fLevelIndent * rd.Level;
				}
			}
			return selBound;
		}
		private void MousePressed_InvalidateSelection() {
			// The area is the bounding box from the start cell to the current end cell, which
			// covers every cell in the rectangular selection.
			Rectangle unionSelection = Rectangle.Union(MousePressed_GetStartBounds(), ((iGSelectCellsData)fMouseData.Tag).EndBounds);
			Invalidate(unionSelection);
		}
		private void MousePressed_InvalidateSelectionDelta(Rectangle oldEndSelectionBounds, Rectangle newEndSelectionBounds) {
			// start point changing can be due to Row Text cell setting and basically column header clicking
			Rectangle startBounds = MousePressed_GetStartBounds();

			Rectangle oldUnionSelection = Rectangle.Union(startBounds, oldEndSelectionBounds);

			Rectangle newUnionSelection = Rectangle.Union(startBounds, newEndSelectionBounds);

			// Only the band between the old and new selection rectangles is repainted, not the
			// whole selection, when the end cell moves.
			Rectangle resultSelection = RectanglesDifference(oldUnionSelection, newUnionSelection);
			if (!resultSelection.IsEmpty) {
				Invalidate(resultSelection);
			}
		}

		/// <summary>
		/// Unlike CellsAreaBounds takes start selection RowIndex and ColOrder into consideration
		/// </summary>
		private Rectangle ClipFrozenArea(Rectangle cellBounds, int rowIndex, int colOrder) {
			// Rows count as scrollable from fFrozenRowCount on, and columns from fFrozenColCount
			// on except in row mode, where columns are never treated as scrollable.
			return ClipFrozenArea(cellBounds, rowIndex >= fFrozenRowCount, colOrder >= fFrozenColCount && !fRowMode);
		}

		/// <summary>Returns the coordinate difference along with its <paramref name="size"/>, if none returns false.</summary>
		private bool CoordinatesDifference(int nearCoord1, int nearCoord2, int farCoord1, int farCoord2, out int coord, out int size) {
			// Returns the span between two edge pairs that differ. Example: near 10 and 20 with
			// equal far edges 50 gives coord 10 and size 10, and if the far edges are 60 and 50 as
			// well, size widens to 60 - 10 = 50, from the lower near edge to the larger far edge.
			int diff = nearCoord1 - nearCoord2;
			if (diff != 0) {
				if (diff > 0) {
					coord = nearCoord2;
					size = diff;
				} else {
					coord = nearCoord1;
					size = -diff;
				}
				diff = farCoord1 - farCoord2;
				if (diff != 0) {
					if (diff > 0)
						size = farCoord1 - coord;
					else size = farCoord2 - coord;
				}
			} else {
				diff = farCoord1 - farCoord2;
				if (diff != 0) {
					if (diff > 0) {
						coord = farCoord2;
						size = diff;
					} else {
						coord = farCoord1;
						size = -diff;
					}
				} else {
					// No difference...
					coord = 0;
					size = 0;
					return false;
				}
			}
			return true;
		}

		private Rectangle RectanglesDifference(Rectangle rect1, Rectangle rect2) {
			int x, width;
			bool xyDiffer;
			// When the X edges match, the strip takes rect1's horizontal extent and only the
			// vertical edges decide the result.
			if (!CoordinatesDifference(rect1.X, rect2.X, rect1.Right, rect2.Right, out x, out width)) {
				x = rect1.X;
				width = rect1.Width;
				xyDiffer = false;
			} else {
				xyDiffer = true;
			}
			int y, height;
			// Example: (0,0,100,50) against (0,0,100,80) has no X difference, and Y gives coord 50
			// and size 30, so (0,50,100,30) is returned, which is the strip newly covered.
			if (!CoordinatesDifference(rect1.Y, rect2.Y, rect1.Bottom, rect2.Bottom, out y, out height)) {
				// No difference..
				if (!xyDiffer) return Rectangle.Empty;
				// But for X-Y pair...
				y = rect1.Y;
				height = rect1.Height;
			} else if (xyDiffer) {
				// Difference for both X-Y pair, thus these rectangles completely overlays each other
				return Rectangle.Union(rect1, rect2);
			}

			// Only one axis differed, so the result is the band along that axis using rect1's
			// extent on the other axis.
			return new Rectangle(x, y, width, height);
		}

		private void StartPressedSelectionAutoScroll() {
			StartAutoScrollTimer(new EventHandler(AutoScrollTimerSelection_Tick));
		}
		private void AutoScrollTimerSelection_Tick(object sender, EventArgs e) {
			// The tick stops its own timer once the drag selection has ended by any path.
			if (!IsMousePressedSelection()) {
				StopAutoScrollTimer();
				return;
			}
			iGSelectCellsData sel = (iGSelectCellsData)fMouseData.Tag;
			// AutoScrollDX and AutoScrollDY are refreshed on every pressed move, and they are
			// zeroed while the pointer is back inside the cells area.
			AutoScrollScrollBars(sel.AutoScrollDX, sel.AutoScrollDY);
		}
		// Resize selection on scroll:
		// If some table area has been scrolled away or appeared, then call ProcessSelectionMouseMovePressed to check if
		// EndSelection point (Tag.EndRowIndex, Tag.EndColOrder) has been changed.
		private void MousePressedSelectionOnScroll() {
			iGSelectCellsData sel = (iGSelectCellsData)fMouseData.Tag;
			// !!! cell bounds changes with row height changing too
			Rectangle cellBounds = fMouseData.CellBounds;
			// Scrollable parts shift by the scroll delta since the last call, e.g. vertical 100 to
			// 140 moves the start bounds up 40 pixels. Right-to-left layout flips the horizontal
			// sign, and frozen parts do not move.
			if (RightToLeft == RightToLeft.Yes)
				cellBounds.Offset(fMouseData.ColOrder >= fFrozenColCount && !fRowMode ? fHScrollBar.Value - sel.OldHScrollValue : 0, fMouseData.RowIndex >= fFrozenRowCount ? sel.OldVScrollValue - fVScrollBar.Value : 0);
			else cellBounds.Offset(fMouseData.ColOrder >= fFrozenColCount && !fRowMode ? sel.OldHScrollValue - fHScrollBar.Value : 0, 
				fMouseData.RowIndex >= fFrozenRowCount ? sel.OldVScrollValue - fVScrollBar.Value : 0);
			fMouseData.CellBounds = cellBounds;
			// Storing the current values makes the next call offset only by the new scroll
			// movement.
			sel.OldHScrollValue = fHScrollBar.Value;
			sel.OldVScrollValue = fVScrollBar.Value;
			// The last mouse position is reused, so the end cell is recomputed for content that
			// scrolled under a still pointer.
			ProcessSelectionMouseMovePressed(fMouseData.MousePos.X, fMouseData.MousePos.Y);
		}

		#endregion

		#region AutoScroll

		private bool StopAnyMouseAction(bool apply) {
			return StopAnyMouseAction(apply, true);
		}
		/// <summary>
		/// The checks run in a fixed order: header action, auto-scroll, row resize, pressed
		/// selection. It returns true when an action was stopped, or the StopHeaderAction or
		/// StopResizingRow result.
		/// </summary>
		private bool StopAnyMouseAction(bool apply, bool checkHeaderAction) {
			if (fMouseData.IsEmpty) return false;
			if (checkHeaderAction && fMouseData.Area == iGMouseArea.Header) return StopHeaderAction(apply);

			if (IsAutoScroll()) {
				StopAutoScroll();
				return true;
			}
			if (fIsRowResizing) {
				return StopResizingRow(apply);
			}

			if (IsMousePressedSelection()) {
				StopMousePressedSelection(apply);
				return true;
			}
			return false;
		}
		#endregion

		private void HScrollBarWheel(int delta) {
			// The product is divided by 120 before it scales SmallChange. Example: delta 120 with
			// 3 wheel lines and SmallChange 20 lowers the value by 60, and delta 60 gives 180/120
			// = 1 step, moving by 20.
			SetHScrollBarValue(fHScrollBar.Value - fHScrollBar.SmallChange * (delta * SystemInformation.MouseWheelScrollLines/120),false);
		}

		private void VScrollBarWheel(int delta) {
			SetVScrollBarValue(fVScrollBar.Value - fVScrollBar.SmallChange * (delta * SystemInformation.MouseWheelScrollLines/120),false);
		}

		#region Mouse

		#region MousePressedSelection

		private bool StartMousePressedSelection(int x, int y, int startRowIndex, int startColOrder, Rectangle startBounds, int endRowIndex, int endColOrder, Rectangle endBounds, MouseButtons button) {
			// Only normal-type rows can start a drag selection, and false tells the caller that
			// nothing was started.
			if (GetRowDataInternal(startRowIndex).Type != iGRowType.Normal) return false;

			if (fRowMode) {
				// In row mode both ends are forced to column order 0 and full control width, so
				// the selection always covers whole rows.
				startColOrder = 0;
				startBounds.X = 0;
				startBounds.Width = Width;
				endColOrder = 0;
				endBounds.X = 0;
				endBounds.Width = Width;
			}

			// Either of these handler results can cancel the start, and in that case fMouseData is
			// left unchanged.
			if (!DoSelectionStartChange(startRowIndex, startColOrder, endRowIndex, endColOrder)) return false;

			if (!RaiseMouseLeaveEventForPreviousMouseArea(iGMouseArea.PressedSelection)) return false;

			// The cells area is clipped against the start cell's frozen region and later serves as
			// the auto-scroll boundary, and the current scroll values set the baseline for
			// MousePressedSelectionOnScroll.
			iGSelectCellsData tag = new iGSelectCellsData(endRowIndex, endColOrder, ClipFrozenArea(endBounds, endRowIndex, endColOrder),
				ClipFrozenArea(GetCellsAreaBoundsNoRowHdr(), startRowIndex, startColOrder), 0, 0, fHScrollBar.Value, fVScrollBar.Value);
			// The Pressed state makes IsMouseCapturedByGrid true for the whole drag.
			fMouseData = new iGMouseEventsData(x, y, button, iGMouseArea.PressedSelection, startRowIndex, 1, startColOrder, 1, iGControlState.Pressed, ClipFrozenArea(startBounds, startRowIndex, startColOrder), false, -1, iGElemControl.None, Rectangle.Empty, tag);

			DoSelectionChanging();

			// Merged cells can extend past the rectangle, so any merged cell in the grid leads to
			// a full repaint.
			if (fMergedCellCountAll == 0)
				MousePressed_InvalidateSelection();
			else
				Invalidate();

			return true;
		}

		private void GetStartOrEndVisibleScrollableRow(int y, out int rowIndex, out int rowY, out int rowHeight) {
			int gRowIndex;
			int gRowY;
			int gRowHeight;
			// This call gives two rows. The second is used unless y lies above its top, and then
			// the first is taken instead.
			GetStartEndVisibleScrollableRow(out gRowIndex, out gRowY, out gRowHeight, out rowIndex, out rowY, out rowHeight);

			if (y < rowY) {
				rowIndex = gRowIndex;
				rowY = gRowY;
				rowHeight = gRowHeight;
			}
		}
		private void GetStartOrEndVisibleScrollableCol(int x, out int colOrder, out int colX, out int colWidth) {
			int gColOrder;
			int gColX;
			int gColWidth;
			GetStartEndVisibleScrollableCol(out gColOrder, out gColX, out gColWidth, out colOrder, out colX, out colWidth);

			// In right-to-left layout the comparison is mirrored, so the choice depends on the
			// reading direction.
			if ((x < colX && RightToLeft == RightToLeft.No) || 
				(x > colX && RightToLeft == RightToLeft.Yes)) {
				colOrder = gColOrder;
				colX = gColX;
				colWidth = gColWidth;
			}
		}

		private void GetFirstVisibleRowIncludingFrozen(int borderSize,int headerSize, out int rowIndex, out int rowY, out int rowHeight) {
			rowIndex = 0;
			rowY = 0;
			rowHeight = 0;
			
			// The scan starts at row 0, so frozen rows are included. If no row is visible, all
			// outputs stay zero, and the Y returned is the top of the cells area below header and
			// border.
			for (int i = 0; i < fRowCount; i++) {
				iGRowData rd = GetRowDataInternal(i);
				if (IsRowVisibleInternal(rd.Visible, rd.VisibleParentExpanded, rd.VisibleFiltered)) {
					rowIndex = i;
					rowHeight = rd.Height;
					rowY = headerSize + borderSize;
					return;
				}
			}
		}

		private void GetFirstVisibleColIncludingFrozen(bool rightToLeft,int borderSize, int rowHdrWidth, out int colOrder, out int colX, out int colWidth) {
			colOrder = 0;
			colX = 0;
			colWidth = 0;
			
			for (int i = 0; i < fColCount; i++) {
				int colIndex = fColIdxFromOrd[i];
				iGColData cd = fColDatas[colIndex];
				if (IsColVisible(cd.Visible, cd.ShowWhenGrouped, colIndex)) {
					colOrder = i;
					// The width includes the group levels extra width, and right-to-left layout
					// measures X from the control's right edge inward.
					colWidth = cd.Width + GetGroupLevelsExtraWidth();
					if (rightToLeft) {
						colX = Width - borderSize - rowHdrWidth - colWidth;
					} else {
						colX = borderSize + rowHdrWidth;
					}
					return;
				}
			}
		}
		private bool GetCellAtPointForMousePressedSelection(int x, int y, int startSelRowIndex, int startSelColOrder, out int rowIndex, out int colOrder, out Rectangle bounds) {
			bool onCell = true;
			int rowY;
			int rowHeight;
			int colX;
			int colWidth;
			// border position
			int borderSize = GetEffectiveBorderWidth();
			int headerSize = GetHeaderAreaHeight();
			// This covers the header and frozen-row band, meaning any y above the first scrollable
			// row.
			bool isAboveFrozenRows = y < (borderSize + headerSize + fFrozenRowsHeight);

			// A selection started in frozen rows snaps an off-cell pointer to the first visible
			// row when above, otherwise to a visible scrollable row.
			if (startSelRowIndex < fFrozenRowCount) {
				// rows
				if (!GetRowFromY(y, out rowIndex, out rowY, out rowHeight)) {
					if (isAboveFrozenRows) {
						GetFirstVisibleRowIncludingFrozen(borderSize,headerSize, out rowIndex, out rowY, out rowHeight);
					} else {
						GetStartOrEndVisibleScrollableRow(y, out rowIndex, out rowY, out rowHeight);
					}
					onCell = false;
				}
			} else if (fFrozenRowCount > 0 && startSelRowIndex >= fFrozenRowCount && isAboveFrozenRows) {
				if (fVScrollBar.Value == 0) {
					if (!GetRowFromY(y, out rowIndex, out rowY, out rowHeight)) {
						GetFirstVisibleRowIncludingFrozen(borderSize, headerSize, out rowIndex, out rowY, out rowHeight);
						onCell = false;
					}
				} else {
					GetStartOrEndVisibleScrollableRow(y, out rowIndex, out rowY, out rowHeight);
					onCell = false;
				}
			} else {
				// rows
				if (!GetRowFromY(y, out rowIndex, out rowY, out rowHeight)) {
					GetStartOrEndVisibleScrollableRow(y, out rowIndex, out rowY, out rowHeight);
					onCell = false;
				}
			}

			int rowHdrWidth = fRowHeader.EffectiveWidth();
			// Row mode has no column hit-test: column 0 spanning the full width is always used.
			if (fRowMode) {
				// cols
				colOrder = 0;
				colX = 0;
				colWidth = Width;
			} else {
				bool rightToLeft = RightToLeft == RightToLeft.Yes;
				bool isLeftFromFrozenCols = !rightToLeft && x < borderSize + rowHdrWidth + fFrozenColsWidth;
				bool isRightToFrozenCols = rightToLeft && x >= Width - borderSize - rowHdrWidth - fFrozenColsWidth;
				if (startSelColOrder < fFrozenColCount) {
					if (!GetColFromXInternal(x, 0, true, out colOrder, out colX, out colWidth)) {
						if (isLeftFromFrozenCols || isRightToFrozenCols) {
							GetFirstVisibleColIncludingFrozen(rightToLeft, borderSize, rowHdrWidth, out colOrder, out colX, out colWidth);
						} else {
							GetStartOrEndVisibleScrollableCol(x, out colOrder, out colX, out colWidth);
						}
						onCell = false;
					}
				} else if (fFrozenColCount > 1 && (isLeftFromFrozenCols || isRightToFrozenCols)) {
					if (fHScrollBar.Value == 0) {
						if (!GetColFromXInternal(x, 0, true, out colOrder, out colX, out colWidth)) {
							GetFirstVisibleColIncludingFrozen(rightToLeft, borderSize, rowHdrWidth, out colOrder, out colX, out colWidth);
							onCell = false;
						}
					} else {
						GetStartOrEndVisibleScrollableCol(x, out colOrder, out colX, out colWidth);
						onCell = false;
					}
				} else {
					if (!GetColFromXInternal(x, 0, true, out colOrder, out colX, out colWidth)) {
						GetStartOrEndVisibleScrollableCol(x, out colOrder, out colX, out colWidth);
						onCell = false;
					}
				}
			}
			bounds = new Rectangle(colX, rowY, colWidth, rowHeight);
			// False means the point was outside every cell and the outputs were snapped to the
			// nearest allowed visible row or column.
			return onCell;
		}
		private void StopMousePressedSelection(bool apply) {
			fBeginSelectWithShiftCell = iGCellNavigator.Empty;

			iGSelectCellsData tag = (iGSelectCellsData)fMouseData.Tag;
			// A SelectionEndChange handler can veto applying and can also empty the mouse data, so
			// the method leaves early without invalidating when that happens.
			apply &= DoSelectionEndChange();
			if (fMouseData.IsEmpty) return;

			if (apply) {
				// In MultiExtended mode a drag without Ctrl replaces the existing selection, and
				// with Ctrl it adds to it.
				if (SelectionMode == iGSelectionMode.MultiExtended && (Control.ModifierKeys & Keys.Control) != Keys.Control)
					DeselectAll(true, false, false);
				SelectRange(new iGCellNavigator(fMouseData.RowIndex, fColIdxFromOrd[fMouseData.ColOrder]), new iGCellNavigator(tag.EndRowIndex, fColIdxFromOrd[tag.EndColOrder]), true);
				DoSelectionChanged();
				if (fMouseData.IsEmpty) return;
			}

			// !!! Invalidation should be always after DoSelectionEndChange method when touches ScrollableArea
			if (fMergedCellCountAll == 0) 
				MousePressed_InvalidateSelection();
			else
				Invalidate();

			// The mouse data is cleared directly, so no mouse leave event is raised here, unlike
			// EmptyMouse.
			fMouseData = iGMouseEventsData.Empty;
		}
		private bool IsMousePressedSelection() {
			return !fMouseData.IsEmpty && fMouseData.Area == iGMouseArea.PressedSelection;
		}
		private void ProcessSelectionMouseMovePressed(int x, int y) {
			int rowIndex;
			int colOrder;
			Rectangle bounds;
			// The off-cell result is ignored, because snapped rows and columns are valid end
			// points for the selection.
			GetCellAtPointForMousePressedSelection(x, y, fMouseData.RowIndex, fMouseData.ColOrder, out rowIndex, out colOrder, out bounds);
			bounds = ClipFrozenArea(bounds, rowIndex, colOrder);

			fMouseData.MousePos = new Point(x, y);
			iGSelectCellsData selData = (iGSelectCellsData)fMouseData.Tag;
			Rectangle newSelArea = selData.CellsAreaBounds;

			if (!newSelArea.Contains(fMouseData.MousePos)) {
				// Outside the cells area, the auto-scroll step is computed, and a timer is started
				// only if none is running.
				if (GetAutoScrollMoveDirection(x, y, newSelArea, GetAutoScrollDirections(), out selData.AutoScrollDX, out selData.AutoScrollDY) != 0) {
					if (fAutoScrollTimer == null)
						StartPressedSelectionAutoScroll();
				}
			} else {
				selData.AutoScrollDX = 0;
				selData.AutoScrollDY = 0;
			}
			// Events and repaint happen only when the end cell changes, not on every pixel of
			// movement.
			if (selData.EndRowIndex != rowIndex || selData.EndColOrder != colOrder) {
				selData.EndRowIndex = rowIndex;
				selData.EndColOrder = colOrder;
				// !!! Invalidation should be always before DoSelectionEndChange method when touches ScrollableArea
				if (fMergedCellCountAll == 0)
					MousePressed_InvalidateSelectionDelta(selData.EndBounds, bounds);
				else
					Invalidate();
				DoSelectionChanging();
				// A SelectionChanging handler may end the drag, and then EndBounds is not written
				// to the cleared data.
				if (fMouseData.IsEmpty) return;
			}
			// EndBounds is refreshed even for the same cell, because scrolling can move that cell
			// on screen.
			selData.EndBounds = bounds;
		}

		#endregion

		#endregion

		#region Fire Events

#region Selection

		private bool DoSelectionStartChange(int startRowIndex, int startColOrder, int endRowIndex, int endColOrder) {
			// Column order is mapped to column index and reduced by one in every event here,
			// including all the cell Do* wrappers below.
			iGSelectionStartEndChangeEventArgs e = new iGSelectionStartEndChangeEventArgs(startRowIndex, fColIdxFromOrd[startColOrder]-1, endRowIndex, fColIdxFromOrd[endColOrder]-1);
			OnSelectionStartChange(e);
			return e.DoDefault;
		}
		private void DoSelectionChanging() {
			iGSelectCellsData selData = fMouseData.Tag as iGSelectCellsData;
			iGSelectionChangingEventArgs e = new iGSelectionChangingEventArgs(fMouseData.RowIndex, fColIdxFromOrd[fMouseData.ColOrder]-1, selData.EndRowIndex, fColIdxFromOrd[selData.EndColOrder]-1);
			OnSelectionChanging(e);
		}
		private bool DoSelectionEndChange() {
			iGSelectCellsData selData = fMouseData.Tag as iGSelectCellsData;
			iGSelectionStartEndChangeEventArgs e = new iGSelectionStartEndChangeEventArgs(fMouseData.RowIndex, fColIdxFromOrd[fMouseData.ColOrder]-1, selData.EndRowIndex, fColIdxFromOrd[selData.EndColOrder]-1);
			OnSelectionEndChange(e);
			return e.DoDefault;
		}
#endregion

#region Highlight and Ellipsis Buttons, Tooltip

		private void DoCellMouseLeaveWrapper() {
			DoCellMouseLeave();
			// The leave event is paired with clearing the grid tooltip, which the plain
			// DoCellMouseLeave does not do.
			GridToolTipClear();
		}

		private void DoCellMouseLeave() {
			iGCellMouseEnterLeaveEventArgs e = new iGCellMouseEnterLeaveEventArgs(fMouseData.RowIndex, fColIdxFromOrd[fMouseData.ColOrder]-1, fMouseData.CellBounds);
			OnCellMouseLeave(e);
			// The event is raised before the repaint, so a handler's changes are included in the
			// redraw.
			InvalidateMouseDataCellOnHotChangedIfRequired();
		}
		private void DoCellMouseEnter() {
			iGCellMouseEnterLeaveEventArgs e = new iGCellMouseEnterLeaveEventArgs(fMouseData.RowIndex, fColIdxFromOrd[fMouseData.ColOrder]-1, fMouseData.CellBounds);
			OnCellMouseEnter(e);
			InvalidateMouseDataCellOnHotChangedIfRequired();
		}

		private void DoCellMouseMove(MouseButtons button) {
			iGCellMouseMoveEventArgs e = new iGCellMouseMoveEventArgs(fMouseData.RowIndex, fColIdxFromOrd[fMouseData.ColOrder]-1, button, fMouseData.CellBounds, fMouseData.MousePos, fMouseData.ElemControl);
			OnCellMouseMove(e);
		}
		private bool DoCellMouseDown(MouseButtons buttons, Keys modifierKeys) {
			iGCellMouseDownEventArgs e = new iGCellMouseDownEventArgs(fMouseData.RowIndex, fColIdxFromOrd[fMouseData.ColOrder]-1, buttons, fMouseData.CellBounds, fMouseData.MousePos, modifierKeys, fMouseData.ElemControl);
			OnCellMouseDown(e);
			return e.DoDefault;
		}
		private bool DoCellMouseUp(MouseButtons button, Keys modifierKeys) {
			iGCellMouseUpEventArgs e = new iGCellMouseUpEventArgs(fMouseData.RowIndex, fColIdxFromOrd[fMouseData.ColOrder]-1, button, fMouseData.CellBounds, fMouseData.MousePos, modifierKeys, fMouseData.ElemControl);
			OnCellMouseUp(e);
			return e.DoDefault;
		}
		private bool DoCellClick(Keys modifierKeys, iGElemControl elemControl) {
            iGCellClickEventArgs e = new iGCellClickEventArgs(fMouseData.RowIndex, fColIdxFromOrd[fMouseData.ColOrder] - 1, fMouseData.CellBounds, modifierKeys, elemControl);
			OnCellClick(e);
			return e.DoDefault;
		}
		private bool DoCellDoubleClick() {
			iGCellDoubleClickEventArgs e = new iGCellDoubleClickEventArgs(fMouseData.RowIndex, fColIdxFromOrd[fMouseData.ColOrder]-1, fMouseData.CellBounds, fMouseData.ElemControl);
			OnCellDoubleClick(e);
			return e.DoDefault;
		}
		private void DoCellEllipsisButtonClick() {
			OnCellEllipsisButtonClick(new iGEllipsisButtonClickEventArgs(fMouseData.RowIndex, fColIdxFromOrd[fMouseData.ColOrder]-1));

		}
		private void DoStartDragCell(Keys modifierKeys) {
            iGStartDragCellEventArgs e = new iGStartDragCellEventArgs(fMouseData.RowIndex, fColIdxFromOrd[fMouseData.ColOrder] - 1, fMouseData.MouseButton, fMouseData.MousePos, modifierKeys);
            OnStartDragCell(e);
		}
#endregion

		public bool IsPointOverCellsArea(int x, int y) {
			// Tests against the same rectangle that a drag selection clips and stores as its
			// auto-scroll boundary.
			return GetCellsAreaBoundsNoRowHdr().Contains(x,y);
		}
		#endregion
	}
}
