/*
 * Turns mouse input over grid cells and column headers into grid behaviour. The ProcessCells*
 * methods handle move, press, release, pressed-move and double-click over cells, raising cell
 * events, changing selection, expanding or collapsing tree rows and requesting edits. All of them
 * share the hover and press snapshot in fMouseData. After each raised event they check
 * fMouseData.IsEmpty and stop if it is set, because a handler can clear it. The On* raisers fire
 * the public events, and the Do* helpers build event args from fMouseData and return DoDefault
 * where the caller needs it. Column resizing starts in BeginColResize, which stores an
 * iGColResizeData in fMouseData.Tag; ProcessHeaderMouseMoveColResize then reads and updates it on
 * every header move.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using EvteRio.Windows.iGridLib.iGWinAPI;

#pragma warning disable 1591

namespace EvteRio.Windows.iGridLib {
  public partial class iGrid : Control, ISupportInitialize, ICustomTypeDescriptor
  {
    //PRIVATE METHODS

    //..............................................................................
    private void ProcessCellsMouseMove(int x, int y, MouseButtons button) {
      // Stops here when the leave step for the previously hovered area returns false, so no cell
      // hit test is done for this move.
      if (!RaiseMouseLeaveEventForPreviousMouseArea(iGMouseArea.Cells))
        return;

      int newRowIndex;
      int newColOrder;
      Rectangle newCellBounds;
      // Hit-tests the point and returns the row index, the column order (not the column index) and
      // the full bounds of the cell under the pointer.
      bool cellUnderMouse = GetCellFromPointInternal(x, y, false, out newRowIndex, out newColOrder, out newCellBounds);
      if (cellUnderMouse) {
        int newColIndex = GetColIndex(newColOrder);
        int elemLeft = newCellBounds.X;
        int elemTop = newCellBounds.Y;
        int elemWidth = newCellBounds.Width;
        int elemHeight = newCellBounds.Height;
        bool rightToLeft = RightToLeft == RightToLeft.Yes;
        // Grid lines are trimmed only from the local copies used to hit-test element controls;
        // newCellBounds stays untrimmed, and that is what gets stored and invalidated.
        ExcludeGridLinesFromCellBounds(newRowIndex, newColOrder, rightToLeft, ref elemLeft, ref elemWidth, ref elemHeight);
        Rectangle newElemControlBounds;
        iGElemControl newElemControl = GetElemControlUnderMouse(iGGridSection.Cells, newRowIndex, newColIndex, x, y, elemLeft, elemTop, elemWidth, elemHeight, rightToLeft, false, out newElemControlBounds);
        // Hover snapshot: the state is Hot, or Normal while any drop-down is active.
        // MouseDownOnTheCurCell is false and HotColHdr is -1, because no button is pressed and the
        // pointer is not over a header.
        iGMouseEventsData newMouseData = new iGMouseEventsData(
          x, y,                                 //MousePos
          button,                               //MouseButton
          iGMouseArea.Cells,                    //Area
          newRowIndex, 1,                       //RowIndex
          newColOrder, 1,                       //ColOrder
          IsAnyDropDownActive() ? iGControlState.Normal : iGControlState.Hot,  //State
          newCellBounds,                        //CellBounds
          false,                                //MouseDownOnTheCurCell
          -1,                                   //HotColHdr
          newElemControl,                       //ElemControl
          newElemControlBounds);                //ElemControlBounds
        // True when nothing was hovered, when the pointer came from another area, or when the row
        // or column order changed. For example, moving from (10,5) to (12,5) inside one cell gives
        // false, and only the element-control branch runs.
        bool posDiffers = fMouseData.IsEmpty || fMouseData.Area != iGMouseArea.Cells || fMouseData.RowIndex != newRowIndex || fMouseData.ColOrder != newColOrder;
        if (posDiffers) {
          // A cell leave is raised only if the previous hover was a cell; leaving other areas goes
          // through the check at the top of the method.
          if (!fMouseData.IsEmpty && fMouseData.Area == iGMouseArea.Cells) {
            DoCellMouseLeaveWrapper();
            // A leave handler may have cleared the mouse data, for example by changing the grid,
            // so processing stops.
            if (fMouseData.IsEmpty)
              return;
          }
          // fMouseData is replaced before DoCellMouseEnter so that the enter event reports the new
          // cell.
          fMouseData = newMouseData;
          DoCellMouseEnter();
          if (fMouseData.IsEmpty)
            return;
          // The tooltip is set up from the new cell. If the pointer is already over an element
          // control, the tooltip is adjusted for it and the cell is repainted so the control is
          // drawn hot.
          GridToolTipInitFromMouseData();
          if (newElemControl != iGElemControl.None) {
            GridToolTipAdjustForElemControl(newRowIndex, newColIndex, false, newElemControl);
            Invalidate(newCellBounds);
          }
        }
        else {
          // Same cell as before: only a change of the element control under the pointer updates
          // the tooltip and repaints. When the pointer leaves a control, the cell's own tooltip is
          // restored only if fToolTipForCellControlDiffers says it differs.
          if (newElemControl != fMouseData.ElemControl) {
            if (newElemControl != iGElemControl.None)
              GridToolTipAdjustForElemControl(newRowIndex, newColIndex, false, newElemControl);
            else if (fToolTipForCellControlDiffers)
              GridToolTipSetTo(fToolTipTextForCell, fToolTipAutoPopDelay);
            Invalidate(newCellBounds);
          }
          //update mouse data
          fMouseData = newMouseData;
        }
        // The cell mouse-move event is raised on every move over a cell, after any enter event.
        DoCellMouseMove(button);
        if (fMouseData.IsEmpty)
          return;
      }
      else {
        // The pointer is not over any cell, so a cell hover that is still recorded gets its leave
        // event.
        if (!fMouseData.IsEmpty && fMouseData.Area == iGMouseArea.Cells) {
          DoCellMouseLeaveWrapper();
          if (fMouseData.IsEmpty)
            return;
        }
        // Clears the snapshot so the next move into a cell counts as a new position.
        fMouseData = iGMouseEventsData.Empty;
      }
    }

    /// <summary>
    /// Relies on fMouseData already describing the hovered cell from the last move; it only adds
    /// the press details to that snapshot.
    /// </summary>
    private void ProcessCellsMouseDown(int x, int y, MouseButtons button) {
      //check cell down
      fMouseData.MousePos = new Point(x, y);
      fMouseData.MouseDownMousePos = fMouseData.MousePos;
      // Compares the current cell with the column index mapped from the hovered order.
      // ProcessCellsMouseUp later uses this flag to decide whether a click starts editing.
      fMouseData.MouseDownOnTheCurCell = fCurCell.RowIndex == fMouseData.RowIndex && fCurCell.ColIndex == fColIdxFromOrd[fMouseData.ColOrder];
      fMouseData.State = iGControlState.Pressed;
      fMouseData.MouseButton = button;
      // Reset on every press so that the drag-start event fires at most once per press in
      // ProcessCellsMouseMovePressed.
      fStartDragCellWasRaised = false;
      InvalidateMouseDataCellOnPressChangedIfRequired();
      Keys modifierKeys = ModifierKeys;
      // A false result from DoCellMouseDown skips all the built-in handling below.
      if (DoCellMouseDown(button, modifierKeys))
        if (!fMouseData.IsEmpty) {
          // Only the left button expands or collapses tree rows or changes selection and the
          // current cell.
          if (button == MouseButtons.Left) {
            //check for mouse down on the tree button
            iGRowData rowData = GetRowDataInternal(fMouseData.RowIndex);
            bool overTreeButton = false;
            // The hit test runs only for rows whose tree button is visible; for all other rows
            // overTreeButton stays false.
            if (rowData.TreeButton == iGTreeButtonState.Visible) {
              Rectangle dummy;
              overTreeButton = IsPointOverTreeButton(x, y, fMouseData.RowIndex, fMouseData.ColOrder, rowData.Type, rowData.Level, fMouseData.CellBounds.X, fMouseData.CellBounds.Y, fMouseData.CellBounds.Width, fMouseData.CellBounds.Height, out dummy);
            }
            if (overTreeButton) {
              int oldCurRowIdx = fMouseData.RowIndex;
              // DoBeforeRowStateChanged can refuse the change. Its handlers may also remove rows,
              // so the saved index is checked against fRowCount before it is used.
              if (DoBeforeRowStateChanged(oldCurRowIdx, rowData.Expanded)) {
                if (oldCurRowIdx >= fRowCount)
                  return;
                // The row index passed after the change is the one saved before the handlers ran.
                ExpandCollapseRow(oldCurRowIdx, rowData, !rowData.Expanded);
                DoAfterRowStateChanged(oldCurRowIdx, !rowData.Expanded);
              }
            }
            else if (ChangeSelectionAndCurCellOnMouseDownInCell(modifierKeys)) {
              // Changing selection can raise events whose handlers clear the mouse data.
              if (fMouseData.IsEmpty)
                return;
              // A press on a combo button starts editing right away on mouse down, instead of
              // waiting for a click on release.
              if (fMouseData.ElemControl == iGElemControl.ComboButton) {
                StartEditCellOnMouseDown(ModifierKeys, GetRequestEditDoDefault(rowData.Type));
                if (fMouseData.IsEmpty)
                  return;
              }
            }
          }
        }
    }

    /// <summary>
    /// Release handling: raises CellMouseUp, changes selection on release if asked to, detects a
    /// click and may then raise an ellipsis click or request an edit, and finally resets the press
    /// state.
    /// </summary>
    private void ProcessCellsMouseUp(int x, int y, MouseButtons button) {
      // If a left release ends a mouse action that was in progress, and StopAnyMouseAction reports
      // it, none of the click logic runs.
      if (button == MouseButtons.Left && StopAnyMouseAction(true))
        return;
      Keys modifierKeys = ModifierKeys;
      int colIndex = GetColIndex(fMouseData.ColOrder);
      bool changeSelectionAndCurCellOnCellMouseUp = DoCellMouseUp(button, modifierKeys);
      if (fMouseData.IsEmpty)
        return;
      // Measured before ChangeSelectionOnCellMouseUp, so it shows the selection as it was at
      // release. It is true only if the released cell is selected and exactly one row (row mode)
      // or one cell is selected.
      bool curCellIsTheOnlySelectedCell = true;
      if (!GetItemSelectedInternal(fMouseData.RowIndex, colIndex))
        curCellIsTheOnlySelectedCell = false;
      else {
        if (fRowMode) {
          if (fSelectedRows.Count != 1)
            curCellIsTheOnlySelectedCell = false;
        }
        else {
          if (fSelectedCells.Count != 1)
            curCellIsTheOnlySelectedCell = false;
        }
      }
      // The return value of DoCellMouseUp decides whether the selection changes on release.
      if (changeSelectionAndCurCellOnCellMouseUp)
        ChangeSelectionOnCellMouseUp();
      if (fMouseData.IsEmpty)
        return;
      // A click needs all of these: the state is still Pressed, the left button was both pressed
      // and released, and the release point is inside the pressed cell. For example, with bounds
      // (0,0,100,20) a release at (150,10) is no click.
      if (fMouseData.State == iGControlState.Pressed && button == MouseButtons.Left && fMouseData.MouseButton == MouseButtons.Left && fMouseData.CellBounds.Contains(x, y)) {
        //CellClick and EllipsisButtonClick
        Rectangle elemControlBounds;
        // The element control is hit-tested again at the release point, using the untrimmed bounds
        // stored at hover time.
        iGElemControl elemControl = GetElemControlUnderMouse(iGGridSection.Cells, fMouseData.RowIndex, fColIdxFromOrd[fMouseData.ColOrder], x, y, fMouseData.CellBounds.X, fMouseData.CellBounds.Y, fMouseData.CellBounds.Width, fMouseData.CellBounds.Height, RightToLeft == RightToLeft.Yes, false, out elemControlBounds);
                    
        // If the control under the release point differs from the one recorded while hovering, the
        // event is reported as a plain cell click with no element control.
        if (elemControl != fMouseData.ElemControl) //cannot cell arbitrary control -> cause a cell click
          elemControl = iGElemControl.None;
        //OnCellClick
        if (DoCellClick(modifierKeys, elemControl)) {
          if (fMouseData.IsEmpty)
            return;
          // Cell, row and column styles are read separately so that each property can be resolved
          // across all three levels.
          iGRowData rowData = GetRowDataInternal(fMouseData.RowIndex);
          iGCellData cellDataMerged = GetCellDataInternal(fMouseData.RowIndex, colIndex);
          iGCellStyle cellStyleResulted = cellDataMerged.Style;
          iGCellStyle rowStyle = rowData.CellStyle;
          iGCellStyle colStyle = fColDatas[colIndex].CellStyle;
          bool cellSingleClickEdit = GetPropFromStyles_SingleClickEdit(cellStyleResulted, rowStyle, colStyle);
          // Read-only or disabled cells get neither an ellipsis click nor an edit request from a
          // click.
          if (!IsCellReadOnlyOrDisabled(cellStyleResulted, rowStyle, colStyle)) {
            if (elemControl == iGElemControl.EllipsisButton) {
              // The ellipsis click fires only with single-click editing, when the press began on
              // the current cell, or when fShowControlsInAllCells is set.
              if (cellSingleClickEdit || fMouseData.MouseDownOnTheCurCell || fShowControlsInAllCells)
                DoCellEllipsisButtonClick();
            }
            else if (!fCurCell.IsEmpty && fCurCell.RowIndex == fMouseData.RowIndex && fCurCell.ColIndex == colIndex && fSelectionMode != iGSelectionMode.MultiSimple && (fSelectionMode != iGSelectionMode.MultiExtended || modifierKeys == Keys.None && curCellIsTheOnlySelectedCell)) {
              // Editing on click needs the clicked cell to be the current cell. It is never
              // allowed in MultiSimple mode; in MultiExtended mode only with no modifier keys and
              // the cell as the only selected item.
              iGCellDrawType drawTypeResulted = GetPropFromStyles_DrawType(cellStyleResulted, rowStyle, colStyle);
              // Since && binds tighter than ||, the edit is requested when the element control is
              // None, or when it is a checkbox in a cell drawn as Check. Either way, single-click
              // editing or a press on the current cell is also required.
              if ((cellSingleClickEdit || fMouseData.MouseDownOnTheCurCell) && (drawTypeResulted == iGCellDrawType.Check && fMouseData.ElemControl == iGElemControl.CheckBox || fMouseData.ElemControl == iGElemControl.None))
                RequestEditCellInternal(fMouseData.RowIndex, colIndex, '\0', fMouseData.ElemControl == iGElemControl.ComboButton, GetRequestEditDoDefault(rowData.Type));
            }
          }
          // The click or edit handlers may have cleared the mouse data.
          if (fMouseData.IsEmpty)
            return;
        }
        if (fMouseData.IsEmpty)
          return;
      }
      // The press ends: the cell is repainted as not pressed, and ProcessMouseMove recomputes the
      // hover for the current pointer position.
      fMouseData.State = iGControlState.Normal;
      fMouseData.MouseButton = MouseButtons.None;
      InvalidateMouseDataCellOnPressChangedIfRequired();
      ProcessMouseMove();
    }

    /// <summary>
    /// Runs while a button is held over a cell. It may start a pressed (rubber-band) selection,
    /// raises the drag-start event once, then raises cell mouse-move.
    /// </summary>
    private void ProcessCellsMouseMovePressed(int x, int y, MouseButtons button) {
      // Pressed selection only applies in the two multi-select modes.
      bool multiSelection = fSelectionMode == iGSelectionMode.MultiExtended || fSelectionMode == iGSelectionMode.MultiSimple;
      bool selectable;
      // The anchor is the cell or row that was pressed; in row mode the whole row must be
      // selectable.
      if (fRowMode)
        selectable = CanSelectRow(fMouseData.RowIndex, false);
      else
        selectable = CanSelectCell(fMouseData.RowIndex, fMouseData.ColOrder, false);
      // Needs the left button, Selection as the pressed-move mode, multi-select and a selectable
      // anchor.
      if (fMouseData.MouseButton == MouseButtons.Left && fPressedMouseMoveMode == iGPressedMouseMoveMode.Selection && multiSelection && selectable) {
        int newRowIndex;
        int newColOrder;
        Rectangle newCellBounds;
        // Selection starts once the pointer leaves the anchor: no cell is found, the row differs,
        // or (in cell mode only) the column differs. In row mode, moving sideways within the row
        // starts nothing.
        if (!GetCellAtPointForMousePressedSelection(x, y, fMouseData.RowIndex, fMouseData.ColOrder, out newRowIndex, out newColOrder, out newCellBounds) || newRowIndex != fMouseData.RowIndex || !fRowMode && newColOrder != fMouseData.ColOrder) {
          // The anchor bounds are adjusted for row-text cells first. A true result means pressed
          // selection has taken over the move, so no cell mouse-move is raised.
          if (StartMousePressedSelection(x, y, fMouseData.RowIndex, fMouseData.ColOrder, MousePressedSelection_AdjustBoundsForRowTextCell(fMouseData.CellBounds), newRowIndex, newColOrder, newCellBounds, button))
            return;
        }
      }
      //CellMouseMove
      if (fMouseData.IsEmpty)
        return;
      // The threshold applies to each axis on its own, measured from the press point. For example,
      // with fStartDragCellDelta 4 and a press at (50,50), a move to (53,54) raises the event
      // because the Y distance is 4.
      if (!fStartDragCellWasRaised) {
        if (Math.Abs(fMouseData.MouseDownMousePos.X - x) >= fStartDragCellDelta || Math.Abs(fMouseData.MouseDownMousePos.Y - y) >= fStartDragCellDelta) {
          fStartDragCellWasRaised = true;
          //OnStartDragCell
          DoStartDragCell(ModifierKeys);
        }
      }
      if (fMouseData.IsEmpty)
        return;
      // The pointer position is updated before the move event so that handlers see it;
      // MouseDownMousePos keeps the press point for the threshold above.
      fMouseData.MousePos = new Point(x, y);
      DoCellMouseMove(button);
    }

    /// <summary>
    /// Presses on the tree button are already toggled in ProcessCellsMouseDown. So a double-click
    /// toggles the row only when it lands elsewhere in a row that has a visible tree button.
    /// </summary>
    private void ProcessCellsDoubleClick() {
      if (DoCellDoubleClick()) {
        if (fMouseData.IsEmpty)
          return;
        iGRowData rowData = GetRowDataInternal(fMouseData.RowIndex);
        Rectangle dummy;
        // The test uses the position and bounds stored in fMouseData, not a new hit test.
        if (rowData.TreeButton == iGTreeButtonState.Visible && !IsPointOverTreeButton(fMouseData.MousePos.X, fMouseData.MousePos.Y, fMouseData.RowIndex, fMouseData.ColOrder, rowData.Type, rowData.Level, fMouseData.CellBounds.X, fMouseData.CellBounds.Y, fMouseData.CellBounds.Width, fMouseData.CellBounds.Height, out dummy)) //OnCellDoubleClick
          if (DoBeforeRowStateChanged(fMouseData.RowIndex, rowData.Expanded)) {
            // The before-change handler may have cleared the mouse data.
            if (fMouseData.IsEmpty)
              return;
            int oldCurRowIdx = fMouseData.RowIndex;
            ExpandCollapseRow(oldCurRowIdx, rowData, !rowData.Expanded);
            DoAfterRowStateChanged(oldCurRowIdx, !rowData.Expanded);
          }
      }
    }
    #region event raisers
    //EVENT INVOKERS

    //..............................................................................

    //SelectionStartChange

    protected virtual void OnSelectionStartChange(iGSelectionStartEndChangeEventArgs e) {
      // Each raiser calls its event only when it has subscribers; a derived class can override the
      // virtual ones to add work or to suppress the event.
      if (SelectionStartChange != null)
        SelectionStartChange(this, e);
    }

    //SelectionChanging

    protected virtual void OnSelectionChanging(iGSelectionChangingEventArgs e) {
      if (SelectionChanging != null)
        SelectionChanging(this, e);
    }

    //SelectionEndChange

    protected virtual void OnSelectionEndChange(iGSelectionStartEndChangeEventArgs e) {
      if (SelectionEndChange != null)
        SelectionEndChange(this, e);
    }

    //Cells

    protected virtual void OnCellDoubleClick(iGCellDoubleClickEventArgs e) {
      if (CellDoubleClick != null)
        CellDoubleClick(this, e);
    }

    protected virtual void OnCellMouseDown(iGCellMouseDownEventArgs e) {
      if (CellMouseDown != null)
        CellMouseDown(this, e);
    }

    protected virtual void OnCellMouseUp(iGCellMouseUpEventArgs e) {
      if (CellMouseUp != null)
        CellMouseUp(this, e);
    }

    protected virtual void OnCellMouseEnter(iGCellMouseEnterLeaveEventArgs e) {
      if (CellMouseEnter != null)
        CellMouseEnter(this, e);
    }

    protected virtual void OnCellMouseLeave(iGCellMouseEnterLeaveEventArgs e) {
      if (CellMouseLeave != null)
        CellMouseLeave(this, e);
    }

    protected virtual void OnCellMouseMove(iGCellMouseMoveEventArgs e) {
      if (CellMouseMove != null)
        CellMouseMove(this, e);
    }

    protected virtual void OnCellClick(iGCellClickEventArgs e) {
      if (CellClick != null)
        CellClick(this, e);
    }

    protected virtual void OnCellEllipsisButtonClick(iGEllipsisButtonClickEventArgs e) {
      if (CellEllipsisButtonClick != null)
        CellEllipsisButtonClick(this, e);
    }

    protected virtual void OnStartDragCell(iGStartDragCellEventArgs e) {
      if (StartDragCell != null)
        StartDragCell(this, e);
    }

    //Col Hdrs

    protected virtual void OnColHdrMouseEnter(iGColHdrMouseEnterLeaveEventArgs e) {
      if (ColHdrMouseEnter != null)
        ColHdrMouseEnter(this, e);
    }

    protected virtual void OnColHdrMouseLeave(iGColHdrMouseEnterLeaveEventArgs e) {
      if (ColHdrMouseLeave != null)
        ColHdrMouseLeave(this, e);
    }

    protected virtual void OnColHdrMouseMove(iGColHdrMouseMoveEventArgs e) {
      if (ColHdrMouseMove != null)
        ColHdrMouseMove(this, e);
    }

    protected virtual void OnColHdrClick(iGColHdrClickEventArgs e) {
      if (ColHdrClick != null)
        ColHdrClick(this, e);
    }

    protected virtual void OnColHdrDoubleClick(iGColHdrDoubleClickEventArgs e) {
      if (ColHdrDoubleClick != null)
        ColHdrDoubleClick(this, e);
    }

    protected virtual void OnColDividerDoubleClick(iGColDividerDoubleClickEventArgs e) {
      if (ColDividerDoubleClick != null)
        ColDividerDoubleClick(this, e);
    }

    protected virtual void OnColHdrMouseDown(iGColHdrMouseDownEventArgs e) {
      if (ColHdrMouseDown != null)
        ColHdrMouseDown(this, e);
    }

    protected virtual void OnColHdrMouseUp(iGColHdrMouseUpEventArgs e) {
      if (ColHdrMouseUp != null)
        ColHdrMouseUp(this, e);
    }

    protected virtual void OnColWidthStartChange(iGColWidthEventArgs e) {
      if (ColWidthStartChange != null)
        ColWidthStartChange(this, e);
    }

    protected virtual void OnColWidthChanging(iGColWidthEventArgs e) {
      if (ColWidthChanging != null)
        ColWidthChanging(this, e);
    }

    protected virtual void OnColWidthEndChange(iGColWidthEventArgs e) {
      if (ColWidthEndChange != null)
        ColWidthEndChange(this, e);
    }

    protected virtual void OnColHdrEndDrag(iGColHdrEndDragEventArgs e) {
      if (ColHdrEndDrag != null)
        ColHdrEndDrag(this, e);
    }

    protected void OnColHdrStartDrag(iGColHdrStartDragEventArgs e) {
      if (ColHdrStartDrag != null)
        ColHdrStartDrag(this, e);
    }

    protected virtual void OnColHdrDragging(iGColHdrEndDragEventArgs e) {
      if (ColHdrDragging != null)
        ColHdrDragging(this, e);
    }

    protected virtual void OnColHdrXButtonClick(iGColHdrXButtonClickEventArgs e) {
      if (ColHdrXButtonClick != null)
        ColHdrXButtonClick(this, e);
    }
    #endregion

    //HELPER PRIVATE METHODS

    //..............................................................................

    //OnColHdrMouseLeave / OnColHdrMouseEnter / OnColHdrMouseMove / OnColHdrMouseUp / OnColHdrMouseDown / OnColHdrClick

    #region OnColHdrMouse...
    private void DoColHdrMouseLeaveWrapper() {
      // The hot header mark is kept while a header drop-down is active, and cleared otherwise.
      if (!fColHdrDropDownActive)
        fColHdrDrawnHot = iGColHdrNavigator.Empty;
      DoColHdrMouseLeave();
      // The tooltip is cleared after the leave event and the cursor reset have run.
      GridToolTipClear();
    }

    private void DoColHdrMouseLeave() {
      // Header events pass the row index, the header column index from
      // GetColIndexOfColHdrFromMouseData minus one, and the header kind; SetCursor(null) resets
      // the cursor.
      OnColHdrMouseLeave(new iGColHdrMouseEnterLeaveEventArgs(fMouseData.RowIndex, GetColIndexOfColHdrFromMouseData() - 1, GetColHdrKindFromMouseData(), fMouseData.CellBounds));
      SetCursor(null);
      InvalidateMouseDataCellOnHotChangedIfRequired();
    }

    private void DoColHdrMouseEnter() {
      // The hot repaint happens after the handler, so changes made in the handler are drawn.
      OnColHdrMouseEnter(new iGColHdrMouseEnterLeaveEventArgs(fMouseData.RowIndex, GetColIndexOfColHdrFromMouseData() - 1, GetColHdrKindFromMouseData(), fMouseData.CellBounds));
      InvalidateMouseDataCellOnHotChangedIfRequired();
    }

    private void DoColHdrMouseMove(MouseButtons button) {
      iGColHdrMouseMoveEventArgs e = new iGColHdrMouseMoveEventArgs(fMouseData.RowIndex, GetColIndexOfColHdrFromMouseData() - 1,
        GetColHdrKindFromMouseData(), button, fMouseData.CellBounds, fMouseData.MousePos, ModifierKeys, fMouseData.ElemControl);
      OnColHdrMouseMove(e);
    }

    private void DoColWidthStartChange(int width) {
      // Width events find the column with GetColIndexOfMergedColHdrs on the row and column order,
      // not with the hover lookup used by the enter, leave and move events.
      iGColWidthEventArgs e = new iGColWidthEventArgs(fMouseData.RowIndex, GetColIndexOfMergedColHdrs(fMouseData.RowIndex, fMouseData.ColOrder) - 1, width);
      OnColWidthStartChange(e);
    }

    private void DoColWidthEndChange(int width) {
      iGColWidthEventArgs e = new iGColWidthEventArgs(fMouseData.RowIndex, GetColIndexOfMergedColHdrs(fMouseData.RowIndex, fMouseData.ColOrder) - 1, width);
      OnColWidthEndChange(e);
    }

    private void DoColWidthChanging(int newWidth) {
      iGColWidthEventArgs e = new iGColWidthEventArgs(fMouseData.RowIndex, GetColIndexOfMergedColHdrs(fMouseData.RowIndex, fMouseData.ColOrder) - 1, newWidth);
      OnColWidthChanging(e);
    }

    /// <summary>
    /// DoDefault is returned so the caller can skip the built-in press handling.
    /// </summary>
    private bool DoColHdrMouseDown(MouseButtons button) {
      iGColHdrMouseDownEventArgs e = new iGColHdrMouseDownEventArgs(fMouseData.RowIndex, GetColIndexOfColHdrFromMouseData() - 1, GetColHdrKindFromMouseData(), button, fMouseData.CellBounds, fMouseData.MousePos, ModifierKeys, fMouseData.ElemControl);
      OnColHdrMouseDown(e);
      return e.DoDefault;
    }

    private void DoColHdrMouseUp(Keys modifierKeys, MouseButtons button) {
      iGColHdrMouseUpEventArgs e = new iGColHdrMouseUpEventArgs(fMouseData.RowIndex, GetColIndexOfColHdrFromMouseData() - 1, GetColHdrKindFromMouseData(), button, fMouseData.CellBounds, fMouseData.MousePos, modifierKeys, fMouseData.ElemControl);
      OnColHdrMouseUp(e);
    }

    private bool DoColHdrDragging(int newOrder, bool toGroupBox) {
      // The target order is passed unchanged for a drop into the group box, and minus one for a
      // drop among the headers.
      iGColHdrEndDragEventArgs e = new iGColHdrEndDragEventArgs(fMouseData.RowIndex, GetColIndexOfMergedColHdrs(fMouseData.RowIndex, fMouseData.ColOrder) - 1, toGroupBox ? newOrder : newOrder - 1, toGroupBox);
      OnColHdrDragging(e);
      return e.DoDefault;
    }

    private bool DoColHdrStartDrag() {
      iGColHdrStartDragEventArgs e = new iGColHdrStartDragEventArgs(fMouseData.RowIndex, GetColIndexOfMergedColHdrs(fMouseData.RowIndex, fMouseData.ColOrder) - 1);
      OnColHdrStartDrag(e);
      return e.DoDefault;
    }

    private bool DoColHdrEndDrag(int newOrder, bool toGroupBox) {
      iGColHdrEndDragEventArgs e = new iGColHdrEndDragEventArgs(fMouseData.RowIndex, GetColIndexOfMergedColHdrs(fMouseData.RowIndex, fMouseData.ColOrder) - 1, toGroupBox ? newOrder : newOrder - 1, toGroupBox);
      OnColHdrEndDrag(e);
      return e.DoDefault;
    }

    private bool DoColDividerDoubleClick(int rowIndex, int colOrder) {
      // The column order is mapped to an index through fColIdxFromOrd before one is subtracted.
      iGColDividerDoubleClickEventArgs e = new iGColDividerDoubleClickEventArgs(rowIndex, fColIdxFromOrd[colOrder] - 1);
      OnColDividerDoubleClick(e);
      return e.DoDefault;
    }

    private void DoColHdrDoubleClick() {
      iGColHdrDoubleClickEventArgs e = new iGColHdrDoubleClickEventArgs(fMouseData.RowIndex, GetColIndexOfColHdrFromMouseData() - 1, GetColHdrKindFromMouseData(), fMouseData.CellBounds);
      OnColHdrDoubleClick(e);
    }

    private bool DoColHdrClick(Keys mofifierKeys, iGElemControl elemControl) {
      iGColHdrClickEventArgs e = new iGColHdrClickEventArgs(fMouseData.RowIndex, GetColIndexOfColHdrFromMouseData() - 1, GetColHdrKindFromMouseData(), fMouseData.CellBounds, mofifierKeys, elemControl);
      OnColHdrClick(e);
      return e.DoDefault;
    }

    private bool DoColHdrXButtonClick() {
      // Unlike most header helpers, this uses the plain order-to-index map instead of a header
      // lookup.
      iGColHdrXButtonClickEventArgs e = new iGColHdrXButtonClickEventArgs(fMouseData.RowIndex, fColIdxFromOrd[fMouseData.ColOrder] - 1);
      OnColHdrXButtonClick(e);
      return e.DoDefault;
    }
    #endregion

    //resizing

    #region Column Width
    private void ProcessHeaderMouseMoveColResize(int x) {
      // The first resize move calls BeginColResize, which raises the start event and stores the
      // resize data. The flag is set only if the handler left the mouse data in place.
      if (!fIsColResizing) {
        BeginColResize();
        if (fMouseData.IsEmpty)
          return;
        fIsColResizing = true;
      }
      bool rightToLeft = RightToLeft == RightToLeft.Yes;
      // d is written back to Tag at the end, so the updated OldX and DeltaScrollPos carry over to
      // the next move.
      iGColResizeData d = (iGColResizeData)fMouseData.Tag;
      // Measured from MousePos.X, the press point, so delta is the total movement since the resize
      // began, not the step since the last move.
      int delta = x - fMouseData.MousePos.X;
      int adjustedDelta = 0;
      // DeltaScrollPos > 0 means the grid scrolled back during immediate resizing. Outward moves
      // (right in LTR, left in RTL) use that up first, shifting the reference point without
      // changing any width. For example, with DeltaScrollPos 30, OldX 200 and x 210, MousePos.X
      // grows by 10 and DeltaScrollPos drops to 20.
      if (d.DeltaScrollPos > 0 && (x - d.OldX > 0 && !rightToLeft || x - d.OldX < 0 && rightToLeft)) {
        delta = x - d.OldX;
        fMouseData.MousePos.X += delta;
        delta = Math.Abs(delta);
        d.DeltaScrollPos -= delta;
      }
      else {
        // In right-to-left layout the sign is flipped, so a positive delta always widens the
        // column.
        if (rightToLeft)
          delta = -delta;
        // AdjustDelta gets d, which carries the minDelta and maxDelta computed in BeginColResize.
        adjustedDelta = AdjustDelta(delta, d);
        int newWidth;
        // Immediate mode changes the widths on every move; otherwise only a vertical line is drawn
        // until the resize ends.
        if (fImmediateColResizing) {
          int hScrollBarValue = fHScrollBar.Value;
          // SetColWidths always starts from the saved OldWidths, so the total delta is applied to
          // the original widths; it returns the delta it actually applied.
          adjustedDelta = SetColWidths(fMouseData.ColOrder, d.OldWidths, d.VisibleAllowedCount, adjustedDelta);
          // Auto-resize covers every column up to the end of the resized span.
          if (fAutoResizeCols)
            DoAutoResizeCols(0, fMouseData.ColOrder + fMouseData.ColCount, false, false, false);
          AutoHeightHeaderOnEvent(iGAutoHeightEvents.OnResizeCol, false);
          AutoHeightFooterOnEvent(iGAutoHeightEvents.OnResizeCol, false);
          if (adjustedDelta != 0)
            InvalidateGridAndAdjustScrollBarsIfRedraw();
          // The reported width is the new total width of the resized span.
          newWidth = GetWidthFromWidths(fMouseData.ColOrder, fMouseData.ColCount);
          //check if we scrolled to the right (for scrolling back)
          int deltaHScrollBarValue = hScrollBarValue - fHScrollBar.Value;
          // Positive when the scroll bar value dropped during this change. For unfrozen columns it
          // is added to DeltaScrollPos, so the first branch can use up later outward moves.
          if (deltaHScrollBarValue > 0 && fMouseData.ColOrder >= fFrozenColCount)
            d.DeltaScrollPos += deltaHScrollBarValue;
        }
        else {
          // The line is drawn again at its old position before LastRight moves and the line is
          // drawn at the new one; BeginColResize draws the first line.
          DrawVResizeLine(d.LastRight);
          if (rightToLeft)
            d.LastRight = fMouseData.CellBounds.Left - adjustedDelta;
          else
            d.LastRight = fMouseData.CellBounds.Right + adjustedDelta - 1;
          DrawVResizeLine(d.LastRight);
          newWidth = fMouseData.CellBounds.Width + adjustedDelta;
        }
        // The changing event is skipped when the clamped delta is zero.
        if (adjustedDelta != 0) {
          //RAISE ColWidthChanging
          DoColWidthChanging(newWidth);
          if (fMouseData.IsEmpty)
            return;
        }
      }
      // OldX keeps this move's position so the next move can tell its direction in the scroll-back
      // test.
      d.OldX = x;
      fMouseData.Tag = d;
    }

    private void BeginColResize() {
      int visibleAllowedCount;
      int[] oldWidths;
      // Saves the original widths of the span and the number of visible resizable columns; every
      // later move measures against these.
      GetDataForSetColWidths(fMouseData.ColOrder, fMouseData.ColCount, out visibleAllowedCount, out oldWidths);
      // RAISE ColWidthStartChange
      DoColWidthStartChange(GetWidthFromWidths(fMouseData.ColOrder, fMouseData.ColCount));
      if (fMouseData.IsEmpty)
        return;
      int lastRight;
      bool rightToLeft = RightToLeft == RightToLeft.Yes;
      // LastRight is the edge being dragged: the left edge in right-to-left layout, otherwise the
      // last pixel on the right.
      if (rightToLeft)
        lastRight = fMouseData.CellBounds.Left;
      else
        lastRight = fMouseData.CellBounds.Right - 1;
      int minDelta, maxDelta;
      int colBoundsLeft;
      int colBoundsWidth;
      // The first visible column also holds the group level indent, which is removed from its
      // bounds. For example, X=0, Width=120 and an indent of 40 give a left of 40 and a width of
      // 80 in left-to-right layout; in RTL only the width shrinks.
      if (IsFirstVisibleCol(fMouseData.ColOrder)) {
        int groupLevelsWidth = GetGroupLevelsExtraWidth();
        colBoundsLeft = fMouseData.CellBounds.X;
        colBoundsWidth = fMouseData.CellBounds.Width - groupLevelsWidth;
        if (!rightToLeft)
          colBoundsLeft += groupLevelsWidth;
      }
      else {
        colBoundsLeft = fMouseData.CellBounds.X;
        colBoundsWidth = fMouseData.CellBounds.Width;
      }
      // Gets the min and max for the span, checking visibility and AllowSizing.
      GetColsMinMaxWidth(fMouseData.ColOrder, fMouseData.ColCount, colBoundsLeft, colBoundsLeft + colBoundsWidth, true, true, out minDelta, out maxDelta);
      // DeltaScrollPos starts at 0 and OldX at the press X.
      fMouseData.Tag = new iGColResizeData(oldWidths, 0, fMouseData.MousePos.X, lastRight, visibleAllowedCount, minDelta, maxDelta, colBoundsLeft, colBoundsWidth);
      // In non-immediate mode the first resize line is drawn here.
      if (!fImmediateColResizing)
        DrawVResizeLine(lastRight);
    }

    /// <summary>
    /// Returns sum of widths of affected columns.
    /// visibleAllowResizeCount - the number of visible columns that can be resized
    /// oldWidths - array of column widths
    /// </summary>
    private int GetDataForSetColWidths(int colOrder, int colCount, out int visibleAllowResizeCount, out int[] oldWidths) {
      int visibleAllowDecreaseCount;
      return GetDataForSetColWidths(colOrder, colCount, 0, 0, out visibleAllowResizeCount, out visibleAllowDecreaseCount, out oldWidths);
    }

    /// <summary>
    /// Walks colCount consecutive orders from colOrder. Hidden columns leave 0 in oldWidths and are
    /// not counted. A resizable column inside the prohibited order range counts as resizable but
    /// not decreasable. For example, with range 3 and count 2, orders 3 and 4 are left out of
    /// visibleAllowDecreaseCount. With a count of 0 the range is empty, so both counts match.
    /// </summary>
    private int GetDataForSetColWidths(int colOrder, int colCount, int prohibitDecreaseColOrder, int prohibitDecreaseColCount, out int visibleAllowResizeCount, out int visibleAllowDecreaseCount, out int[] oldWidths) {
      oldWidths = new int[colCount];
      int i = 0;
      visibleAllowResizeCount = 0;
      visibleAllowDecreaseCount = 0;
      int totalWidth = 0;
      while (i < colCount) {
        int colIdx = fColIdxFromOrd[colOrder];
        iGColData colData = fColDatas[colIdx];
        if (IsColVisible(colData.Visible, colData.ShowWhenGrouped, colIdx)) {
          oldWidths[i] = colData.Width;
          totalWidth += colData.Width;
          if (colData.AllowSizing) {
            visibleAllowResizeCount++;
            // The order is outside [prohibitDecreaseColOrder, prohibitDecreaseColOrder +
            // prohibitDecreaseColCount).
            if (colOrder < prohibitDecreaseColOrder || colOrder >= prohibitDecreaseColOrder + prohibitDecreaseColCount)
              visibleAllowDecreaseCount++;
          }
        }
        i++;
        colOrder++;
      }
      return totalWidth;
    }

    /// <summary>
    /// Adds one column's lower and upper width limits to min and max. A column that is not sizable
    /// (when AllowSizing is checked) is fixed at its width. A negative MinWidth counts as 0.
    /// </summary>
    private void GetSimpleNormalColMinMaxWidth(int colOrder, bool checkVisible, bool checkAllowSizing, ref int min, ref int max) {
      int tmpMin, tmpMax;
      int colIdx = fColIdxFromOrd[colOrder];
      iGColData colData = fColDatas[colIdx];
      // A hidden column adds nothing when visibility is checked.
      if (checkVisible && !IsColVisible(colData.Visible, colData.ShowWhenGrouped, colIdx))
        return;
      //increment Min
      if (checkAllowSizing && !colData.AllowSizing)
        tmpMin = colData.Width;
      else {
        if (colData.MinWidth < 0)
          tmpMin = 0;
        else
          tmpMin = colData.MinWidth;
      }
      min += tmpMin;
      //increment Max
      if (max < Int32.MaxValue) {
        if (checkAllowSizing && !colData.AllowSizing)
          tmpMax = colData.Width;
        else {
          // A negative MaxWidth means no limit: adding Int32.MaxValue - max makes max exactly
          // Int32.MaxValue. For example, 300 + (Int32.MaxValue - 300).
          if (colData.MaxWidth < 0)
            tmpMax = Int32.MaxValue - max;
          else
            tmpMax = colData.MaxWidth;
        }
        max += tmpMax;
      }
    }

    private void GetSimpleNormalColsMinMaxWidth(int colOrder, int colCount, bool checkVisible, bool checkAllowSizing, ref int min, ref int max) {
      // vis is the last order in the span, so the loop covers colCount columns inclusive.
      int vis = colOrder + colCount - 1;
      while (colOrder <= vis) {
        GetSimpleNormalColMinMaxWidth(colOrder, checkVisible, checkAllowSizing, ref min, ref max);
        colOrder++;
      }
    }

    /// <summary>
    /// Gets the width range allowed for a span of columns. Auxiliary columns get 0..0. A row-text
    /// column widens the span to the whole row-text run, with visibility always checked.
    /// </summary>
    private void GetColsMinMaxWidth(int colOrder, int colCount, int colLeft, int colRight, bool checkVisible, bool checkAllowSizing, out int min, out int max) {
      min = 0;
      max = 0;
      iGColDisposition disposition = GetColDisposition(colOrder);
      if (disposition == iGColDisposition.Auxiliary)
        return;
      if (disposition == iGColDisposition.RowText) {
        // Reassigning colOrder and colCount also moves the start of the auto-resize scan below to
        // the end of the row-text run.
        colOrder = fRowTextStartColNear;
        colCount = GetRowTextEndColOrder() - fRowTextStartColNear + 1;
        GetSimpleNormalColsMinMaxWidth(colOrder, colCount, true, checkAllowSizing, ref min, ref max);
      }
      else
        GetSimpleNormalColsMinMaxWidth(colOrder, colCount, checkVisible, checkAllowSizing, ref min, ref max);
      // With auto-resize, the columns to the right of the span have to fill the rest of the
      // visible width, so their limits narrow the span's range.
      if (fAutoResizeCols) {
        //AutoResizeCols:
        int horzGridScrMax = 0;
        int visibleWidthToTake = 0;
        int c = colOrder + colCount;
        while (c < fColCount) {
          int colIdx = fColIdxFromOrd[c];
          iGColData colData = fColDatas[colIdx];
          if (IsColVisible(colData.Visible, colData.ShowWhenGrouped, colIdx)) {
            if (colData.AllowSizing) {
              // horzGridScrMax adds up the least width the following columns need: MinWidth when
              // positive, or the fixed width of columns that are not sizable.
              if (colData.MinWidth > 0)
                horzGridScrMax += colData.MinWidth;
              // visibleWidthToTake adds up the most width they can take; any sizable column
              // without a positive MaxWidth makes it Int32.MaxValue.
              if (colData.MaxWidth > 0 && visibleWidthToTake < Int32.MaxValue)
                visibleWidthToTake += colData.MaxWidth;
              else
                visibleWidthToTake = Int32.MaxValue;
            }
            else {
              horzGridScrMax += colData.Width;
              if (visibleWidthToTake < Int32.MaxValue)
                visibleWidthToTake += colData.Width;
            }
          }
          c++;
        }
        int gridScrWidth;
        // Available width: in RTL from the client edge to the span's right; otherwise from the
        // span's left to the control's right, minus the border and vertical scroll bar.
        if (RightToLeft == RightToLeft.Yes)
          gridScrWidth = colRight - GetEffectiveBorderWidth() - GetVScrollBarWidth();
        else
          gridScrWidth = Width - GetEffectiveBorderWidth() - GetVScrollBarWidth() - colLeft;
        // For example, with gridScrWidth 500, following minimums of 150 and maximums of 300, the
        // span is limited to 200..350, intersected with its own limits. An unlimited maximum makes
        // the lower limit negative, so it is clamped to 0.
        int minAutoResizeCols = gridScrWidth - visibleWidthToTake;
        int maxAutoResizeCols = gridScrWidth - horzGridScrMax;
        if (maxAutoResizeCols < 0)
          maxAutoResizeCols = 0;
        if (minAutoResizeCols < 0)
          minAutoResizeCols = 0;
        if (minAutoResizeCols > min)
          min = minAutoResizeCols;
        if (maxAutoResizeCols < max)
          max = maxAutoResizeCols;
      }
      // If the limits cross, max is raised to min, so that min <= max always holds.
      if (min > max)
        max = min;
    }

    private int SetColWidths(int colOrder, int[] oldWidths, int visibleAllowResizeCount, int delta) {
      // No columns are protected from shrinking: the prohibited range is empty and both counts are
      // the same.
      return SetColWidths(colOrder, oldWidths, 0, 0, visibleAllowResizeCount, visibleAllowResizeCount, delta);
    }
    #endregion
  }
}
#pragma warning restore 1591
