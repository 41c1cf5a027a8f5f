/*
 * Turns raw mouse input over the grid's header and footer into hit-tested state, kept in the
 * shared fMouseData, and into the grid's header and footer cell events. A move call hit-tests the
 * point, raises leave for the previous target and enter for a new one, refreshes the tooltip and
 * then raises a move event. Down, up, press-move and double-click calls have no hit test of their
 * own and work on the target stored by the last move. In the header, the move also chooses the
 * column-resize cursor, and later calls compare the cursor with it to decide between resizing,
 * dragging, sorting, grouping or auto-sizing. After each raised event the code returns if
 * fMouseData has become empty, so no later step reads a cleared target.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Linq;
using System.Resources;
using System.Security.Permissions;
using Microsoft.Win32;

namespace EvteRio.Windows.iGridLib
{
    public partial class iGrid: Control, ISupportInitialize, ICustomTypeDescriptor
    {
        #region iGrid

        #region Events

        /// <summary>
        /// Hit-tests the footer in three tiers: a real footer cell, then the footer row-header
        /// strip, and otherwise the footer extra cell, so every point handled here ends with some
        /// footer target. In each tier the previous footer target gets a leave event only when it
        /// differs. The new data is stored before the enter event and the tooltip is reinitialised.
        /// The final move event is raised only if no step emptied the mouse data.
        /// </summary>
        private void ProcessFooterMouseMove(int x, int y, MouseButtons button)
        {
            //check for mouse area changed
            if (!RaiseMouseLeaveEventForPreviousMouseArea(iGMouseArea.Footer)) return;

            // Filled by GetFooterCellFromPointInternal and read only when it reports a hit; the
            // row span and column count describe a merged footer cell.
            int cellRowIdx;
            int cellRowSpan;
            int cellColOrder;
            int cellColCount;
            Rectangle cellBounds;
            //if outside cells area footer rowheaders or extra cells area.
            if (GetFooterCellFromPointInternal(x, y, out cellRowIdx, out cellRowSpan, out cellColOrder, out cellColCount, out cellBounds))
            {
                // Footer cells are tracked in the Normal state, whereas header cells become Hot.
                // The group-box flag is false, no column is being dragged (-1), and no element
                // control is under the mouse.
                iGMouseEventsData cellMouseData = new iGMouseEventsData(
                    x, y, button, iGMouseArea.Footer, cellRowIdx, cellRowSpan, cellColOrder, cellColCount, iGControlState.Normal, cellBounds,
                    false, -1, iGElemControl.None, Rectangle.Empty, null);

                // A new target is the first move after the data was emptied, or any change of
                // area, row index or column order. Moving inside the same cell skips enter and
                // leave and only replaces the data, which keeps MousePos current for the move
                // event.
                if (fMouseData.IsEmpty
                    ||(fMouseData.Area != iGMouseArea.Footer)
                    || (fMouseData.RowIndex != cellRowIdx)
                    || (fMouseData.ColOrder != cellColOrder))
                {
                    // Only a previous footer target is left here; a target in another area was
                    // already handled by RaiseMouseLeaveEventForPreviousMouseArea at the top.
                    if (!fMouseData.IsEmpty && (fMouseData.Area == iGMouseArea.Footer))
                    {
                        DoFooterCellMouseLeaveWrapper();
                        // If the leave step left fMouseData empty, processing stops here instead
                        // of raising enter and move for a cleared target.
                        if (fMouseData.IsEmpty) return;
                    }

                    // Assigned before the enter event because DoFooterCellMouseEnter reads row,
                    // column and bounds from fMouseData.
                    fMouseData = cellMouseData;
                    DoFooterCellMouseEnter();
                    if (fMouseData.IsEmpty) return;

                    // Runs after enter so the tooltip is built from the newly stored target.
                    GridToolTipInitFromMouseData();
                }
                else
                    fMouseData = cellMouseData;
            }
            else
            {
                //check if in row header
                Rectangle footerRowHeaderBounds = GetFooterRowHdrBounds();
                // Leave goes out only when coming from a footer cell or the extra cell, not when
                // the pointer is already over this strip.
                if (footerRowHeaderBounds.Contains(x, y))
                {
                    //check for mouse area changed
                    if (!fMouseData.IsEmpty
                        && (fMouseData.Area == iGMouseArea.Footer)
                        && (!fMouseData.IsFooterRowHdr))
                    {
                        DoFooterCellMouseLeaveWrapper();
                        if (fMouseData.IsEmpty) return;
                    }

                    // Rebuilt on every move so the stored position and bounds stay current; enter
                    // fires only when arriving from an empty state or from another footer target.
                    iGMouseEventsData rowHdrMouseData = iGMouseEventsData.CreateFooterRowHdrData(
                        fFooterRowCount, footerRowHeaderBounds, new Point(x, y));
                    if (fMouseData.IsEmpty ||  !fMouseData.IsFooterRowHdr)
                    {
                        fMouseData = rowHdrMouseData;
                        DoFooterCellMouseEnter();
                        if (fMouseData.IsEmpty) return;

                        GridToolTipInitFromMouseData();
                    }
                    // Stored on both paths, so a move within the strip refreshes the position
                    // without raising enter again.
                    fMouseData = rowHdrMouseData;
                }
                else
                {
                    //here in empty space - out of the footer

                    //check for mouse area changed
                    if (!fMouseData.IsEmpty
                        && (fMouseData.Area == iGMouseArea.Footer)
                        && (!fMouseData.IsFooterExtraCell))
                    {
                        DoFooterCellMouseLeaveWrapper();
                        if (fMouseData.IsEmpty) return;
                    }

                    // Everything in the footer that is neither a cell nor the row-header strip
                    // counts as the single extra cell, with bounds from GetFooterExtraCellBounds.
                    iGMouseEventsData extraCellMouseData = iGMouseEventsData.CreateFooterExtraCellData(
                        fFooterRowCount, GetFooterExtraCellBounds(),
                        new Point(x, y));
                    if (fMouseData.IsEmpty ||  !fMouseData.IsFooterExtraCell)
                    {
                        fMouseData = extraCellMouseData;
                        DoFooterCellMouseEnter();
                        if (fMouseData.IsEmpty) return;

                        GridToolTipInitFromMouseData();
                    }

                    fMouseData = extraCellMouseData;
                }
            }

            // Reached only when no leave or enter step emptied fMouseData, so the move event
            // describes the target stored above.
            DoFooterCellMouseMove(button);
        }

        /// <summary>
        /// Relies on the target stored by the last footer move and marks it Pressed with the
        /// pressing button; ProcessFooterMouseUp checks both before raising a click.
        /// </summary>
        private void ProcessFooterMouseDown(int x, int y, MouseButtons button)
        {
            //here the current mouse position is the position with the mouse down
            fMouseData.MousePos = new Point(x, y);
            fMouseData.MouseDownMousePos = fMouseData.MousePos;

            //here region is Normal, Hot, Pressed
            fMouseData.State = iGControlState.Pressed;
            fMouseData.MouseButton = button;

            DoFooterCellMouseDown();
        }

        /// <summary>
        /// Raises the up event first. A click follows only when the stored target is Pressed, both
        /// the pressing and the releasing button are the left one, and the release point lies
        /// inside the bounds stored for the cell. For example, pressing in a footer cell, dragging
        /// out and releasing elsewhere gives an up event but no click. The state then returns to
        /// Normal, the footer's resting state.
        /// </summary>
        private void ProcessFooterMouseUp(int x, int y, MouseButtons button)
        {
            DoFooterCellMouseUp();
            if (fMouseData.IsEmpty) return;

            if ((fMouseData.State == iGControlState.Pressed)
                && (button == MouseButtons.Left) && (fMouseData.MouseButton == MouseButtons.Left)
                && (fMouseData.CellBounds.Contains(x, y)))
            {
                DoFooterCellClick(ModifierKeys);
                if (fMouseData.IsEmpty) return;
            }

            fMouseData.State = iGControlState.Normal;
            fMouseData.MouseButton = button;
        }

        /// <summary>
        /// Raises the footer double-click for the target stored by the last move.
        /// </summary>
        private void ProcessFooterDoubleClick()
        {
            DoFooterCellDoubleClick();
        }



        /// <summary>
        /// Hit-tests the header in priority order: group-box entries, column header cells, the
        /// header extra cell, the header row-header strip, and otherwise nothing, in which case the
        /// header target is left and fMouseData is cleared. For a column header cell it also works
        /// out merged bounds, whether the pointer sits on a resize divider, and which element
        /// control is under it. It then sets the cursor and raises enter, leave and move as the
        /// target changes.
        /// </summary>
        private void ProcessHeaderMouseMove(int x, int y, MouseButtons button)
        {
            // Defaults for the out values; cellRowIdx and cellColOrder stay -1 when no header cell
            // is found.
            int cellRowIdx = -1;
            int cellColOrder = -1;
            int cellX = 0;
            int cellY = 0;
            int cellWidth = 0;
            int cellHeight = 0;

            // Local copy: ColHdrMouseMoveCheckFrozenColsAndColWidth may narrow it for a narrow
            // column, and that narrowing applies to this move only, leaving the field unchanged.
            int colResizeAreaExtentToDivider = fColResizeAreaExtentToDivider;

            bool rightToLeft =  (RightToLeft == RightToLeft.Yes);
            bool isLastVisibleCol = false;
            bool colHdrCell = false;
            bool isOverGroupBox = false;
            bool groupBoxCell = false;

            //check for mouse area changed
            if (!RaiseMouseLeaveEventForPreviousMouseArea(iGMouseArea.Header)) return;

            //set groupbox
            Rectangle groupBoxBounds = GetGroupBoxBounds(rightToLeft);
            // The group box takes priority. When the point is inside it, column headers are not
            // tested, and the row-header tier further down is skipped as well.
            isOverGroupBox = groupBoxBounds.Contains(x, y);

            int draggedColHdrOrd = -1;
            if (isOverGroupBox)
            {
                colHdrCell = false;

                int groupBoxColIdx;
                // A Graphics object is needed to measure group-box entries; it is disposed in
                // finally even if the hit test throws.
                Graphics graphics = CreateGraphics();
                try
                {
                    groupBoxCell = GetGroupBoxColHdrFromPointInternal(graphics, x, y, rightToLeft,
                        out draggedColHdrOrd, out groupBoxColIdx,
                        out cellX, out cellY, out cellWidth, out cellHeight);
                    if (groupBoxCell)
                    {
                        // Group-box entries are treated as header row 0, and the column order is
                        // derived from the column index the hit test returned.
                        cellRowIdx = 0;
                        cellColOrder = GetColOrder(groupBoxColIdx);
                    }
                }
                finally
                { if (graphics != null) ((IDisposable)graphics).Dispose(); }
            }
            else
            {
                groupBoxCell = false;
                // Finds the unmerged header cell under the point and reports whether it is the
                // last visible column, which the resize checks below need.
                colHdrCell = GetColHdrFromPointNoMerge(x, y, out cellRowIdx, out cellColOrder,
                out cellX, out cellY, out cellWidth, out cellHeight,
                colResizeAreaExtentToDivider, rightToLeft, out isLastVisibleCol);
            }

            if (colHdrCell | groupBoxCell)
            {
                int rowSpan = 1;
                int colSpan = 1;

                int firstMergeColInvIdx;

                bool allowResize = false;

                if (colHdrCell)
                {
                    // Widens the cell to its horizontal merge; cellColOrder moves to the first
                    // column of the merge and colSpan becomes the merged column count.
                    Span__GetMergedCellBoundsHorz(iGGridSection.Header, cellRowIdx, ref cellColOrder, ref colSpan,
                        ref cellX, ref cellWidth, rightToLeft);

                    // Saved so that a divider hit which turns out not to allow resizing can
                    // restore the cell the pointer is really over.
                    int cellXSave = cellX;
                    int cellColOrderSave = cellColOrder;
                    int colSpanSave = colSpan;
                    int cellWidthSave = cellWidth;

                    ColHdrMouseMoveCheckFrozenColsAndColWidth(rightToLeft, x, ref colResizeAreaExtentToDivider,
                        ref cellColOrder, ref cellX, ref cellWidth, ref isLastVisibleCol);

                    // On a divider this may retarget the cell to the column before it, so the
                    // stored data describes the column that would be resized.
                    if (ColHdrMouseMoveCheckAndAdjustForResizing(rightToLeft, colResizeAreaExtentToDivider,
                        x, cellRowIdx, ref cellColOrder, ref colSpan,
                        ref cellX, ref cellWidth, isLastVisibleCol))
                    {
                        // allowResize becomes true only while no button is held, and only if at
                        // least one column of the span can be resized and no cell drop-down is
                        // open.
                        if (button == MouseButtons.None)
                            allowResize = CanResizeAtLeastOneCol(cellColOrder, colSpan) && !IsCellDropDownActive();

                        // Undoes the retargeting, so hovering over a divider that cannot be used
                        // reports the cell under the pointer, not its neighbour.
                        if (!allowResize)
                        {
                            cellX = cellXSave;
                            cellColOrder = cellColOrderSave;
                            colSpan = colSpanSave;
                            cellWidth = cellWidthSave;
                        }
                    }

                    // Vertical merging uses the final column order, so it runs after any
                    // retargeting.
                    Span__GetMergedCellBoundsVert(iGGridSection.Header, ref cellRowIdx, ref rowSpan, cellColOrder, ref cellY, ref cellHeight);
                }

                // Column index of the first merged column; it is used for element-control hit
                // tests, the hot navigator and tooltips.
                firstMergeColInvIdx = fColIdxFromOrd[cellColOrder];

                //set some general data
                IiGControlPaint colHeaderPainter;
                IiGControlPaint headerPainter;
                iGIndent colHeaderSeparatorIndent;
                bool cellThemesEnabled;
                bool gridLinesColHdr;

                // Only the separator indent and the themes flag are used here; they shrink the
                // cell to the area where element controls are hit-tested.
                GetHeaderDrawParams(true, out colHeaderPainter, out headerPainter, out colHeaderSeparatorIndent, out cellThemesEnabled, out gridLinesColHdr);

                int cellXExcludeGridlines = cellX;
                int cellYSep = cellY;
                int cellWidthSep = cellWidth;
                int cellHeightSep = cellHeight;
                if (colHdrCell)
                    ExcludeGridLinesFromColHdrBounds(cellRowIdx, cellColOrder, cellThemesEnabled, rightToLeft,
                    ref cellXExcludeGridlines, ref cellWidthSep, ref cellHeightSep);
                else if(groupBoxCell && !cellThemesEnabled){
                    // Without themes, a group-box entry loses one pixel on each side: a 100x20
                    // entry at (10, 5) is tested as 98x18 at (11, 6).
                    cellXExcludeGridlines += 1;
                    cellYSep += 1;
                    cellWidthSep -= 2;
                    cellHeightSep -= 2;
                }
                

                // The separator indent trims the content area further. With a left indent of 2 and
                // a right indent of 3, a width of 98 becomes 93 and the left edge moves right by
                // 2. Top and bottom are trimmed the same way.
                cellXExcludeGridlines += colHeaderSeparatorIndent.fLeft;
                cellWidthSep -= colHeaderSeparatorIndent.fRight + colHeaderSeparatorIndent.fLeft;

                cellYSep += colHeaderSeparatorIndent.fTop;
                cellHeightSep -= colHeaderSeparatorIndent.fTop + colHeaderSeparatorIndent.fBottom;

                Rectangle elemControlBounds;
                // Tests the trimmed content area, not the full cell bounds, for a button or other
                // element control under the pointer.
                iGElemControl elemControlUnderMouse = GetElemControlUnderMouse(iGGridSection.Header,
                    cellRowIdx, firstMergeColInvIdx, x, y,
                    cellXExcludeGridlines, cellYSep, cellWidthSep, cellHeightSep,
                    rightToLeft, groupBoxCell, out elemControlBounds);

                // An element control under the pointer, or any open drop-down, turns off the
                // resize cursor even on a divider.
                if ((elemControlUnderMouse != iGElemControl.None) || IsAnyDropDownActive())
                    allowResize = false;


                // The full bounds, not the trimmed area, are stored and later used for click
                // containment and repainting.
                Rectangle cellBounds = new Rectangle(cellX, cellY, cellWidth, cellHeight);

                iGMouseEventsData cellMouseData = new iGMouseEventsData(
                    x, y, button, iGMouseArea.Header, cellRowIdx, rowSpan,
                    cellColOrder, colSpan, iGControlState.Hot, cellBounds, groupBoxCell, draggedColHdrOrd,
                    elemControlUnderMouse, elemControlBounds, null);

                // The group-box flag is part of the identity because group-box entries use row 0
                // and can share a column order with a row-0 column header.
                if (fMouseData.IsEmpty
                    || (groupBoxCell != fMouseData.HeaderGroupBox) || (fMouseData.Area != iGMouseArea.Header)
                    || (cellRowIdx != fMouseData.RowIndex) || (cellColOrder != fMouseData.ColOrder))
                {
                    if (!fMouseData.IsEmpty && (fMouseData.Area == iGMouseArea.Header))
                    {
                        DoColHdrMouseLeaveWrapper();
                        if (fMouseData.IsEmpty) return;
                    }

                    fMouseData = cellMouseData;

                    // The hot-drawn header is cleared while a cell drop-down is open, left
                    // unchanged while a column-header drop-down is open, and otherwise set to the
                    // new cell.
                    if (IsCellDropDownActive())
                        fColHdrDrawnHot = iGColHdrNavigator.Empty;
                    else if (!fColHdrDropDownActive)
                        fColHdrDrawnHot = new iGColHdrNavigator(cellRowIdx, firstMergeColInvIdx, cellBounds);

                    DoColHdrMouseEnter();
                    if (fMouseData.IsEmpty) return;

                    GridToolTipInitFromMouseData();

                    // Arriving straight onto an element control switches the tooltip to that
                    // control and repaints the cell.
                    if (elemControlUnderMouse != iGElemControl.None)
                    {
                        GridToolTipAdjustForElemControl(cellRowIdx, firstMergeColInvIdx, true, elemControlUnderMouse);
                        Invalidate(cellBounds);
                    }
                }
                else
                {
                    //this issue is Mouse button independent
                    if (elemControlUnderMouse != fMouseData.ElemControl)
                    {
                        if (elemControlUnderMouse != iGElemControl.None)
                            GridToolTipAdjustForElemControl(cellRowIdx, firstMergeColInvIdx, true, elemControlUnderMouse);
                        else if (fToolTipForCellControlDiffers)
                            GridToolTipSetTo(fToolTipTextForCell, fToolTipAutoPopDelay);

                        Invalidate(cellBounds);
                    }

                    fMouseData = cellMouseData;
                }

                // The cursor chosen here is what press, press-move, up and double-click later
                // compare with fCursorColResize to detect a resize.
                if (allowResize)
                    SetCursor(fCursorColResize);
                else
                    SetCursor(null);

                DoColHdrMouseMove(button);
            }
            else
            {
                // No column header or group-box entry was hit; the extra cell is tested next, then
                // the row-header strip.
                Rectangle headerExtraCellBounds = GetHeaderExtraCellBounds(rightToLeft);
                //In header extra cell area
                if (headerExtraCellBounds.Contains(x, y))
                {
                    //check for mouse area changed
                    if (!fMouseData.IsEmpty
                        && (fMouseData.Area == iGMouseArea.Header)
                        && (!fMouseData.IsHeaderExtraCell))
                    {
                        DoColHdrMouseLeaveWrapper();
                        if (fMouseData.IsEmpty) return;
                    }

                    // Stays true when the pointer was already over the extra cell. It becomes
                    // false when fresh data is created for an arrival, so that data is not rebuilt
                    // a second time below.
                    bool newCreatedHeaderExtraCellData = true;
                    if (fMouseData.IsEmpty  ||  !fMouseData.IsHeaderExtraCell)
                    {
                        fMouseData = iGMouseEventsData.CreateHeaderExtraCellData(
                            fHeaderRowCount, iGControlState.Hot, headerExtraCellBounds, new Point(x, y));
                        newCreatedHeaderExtraCellData = false;

                        DoColHdrMouseEnter();
                        if (fMouseData.IsEmpty) return;

                        GridToolTipInitFromMouseData();
                    }

                    // Runs while fMouseData still holds the state from before this move; freshly
                    // created data is already Hot and skips this.
                    if (fMouseData.State != iGControlState.Hot)
                        InvalidateMouseDataCellOnHotChangedIfRequired();

                    // Rebuilt as Hot with the current position when the pointer was already over
                    // the extra cell.
                    if (newCreatedHeaderExtraCellData)
                        fMouseData = iGMouseEventsData.CreateHeaderExtraCellData(
                            fHeaderRowCount, iGControlState.Hot, headerExtraCellBounds, new Point(x, y));

                    DoColHdrMouseMove(button);
                }
                else
                {
                    //In empty space - possibly Row Headers Area- out of the grid.
                    int rowHeaderAreaLeft = GetRowHeaderAreaLeft(rightToLeft);
                    // The row-header strip is tested as the half-open range [left, left + width);
                    // the group-box check keeps points inside the group box out of this tier.
                    int rowHeaderAreaWidth = fRowHeader.EffectiveWidth();
                    if (!isOverGroupBox && (x >= rowHeaderAreaLeft)  && (x < (rowHeaderAreaLeft + rowHeaderAreaWidth)))
                    {
                        // The stored bounds cover the row-header width and the full height of the
                        // visible header rows.
                        Rectangle rowHdrBounds
                            = new Rectangle(
                                    rowHeaderAreaLeft,
                                    GetColumnHeaderAreaTopEdge(),
                                    rowHeaderAreaWidth,
                                    HeaderVisibleRowsTotalHeight);

                        //check for mouse area changed
                        if (!fMouseData.IsEmpty
                            && (fMouseData.Area == iGMouseArea.Header)
                            && (!fMouseData.IsHeaderRowHdr))
                        {
                            DoColHdrMouseLeaveWrapper();
                            if (fMouseData.IsEmpty) return;
                        }

                        // Stored as Normal rather than Hot while any drop-down is open.
                        iGMouseEventsData rowHdrMouseData = iGMouseEventsData.CreateHeaderRowHdrData(
                            fHeaderRowCount, (IsAnyDropDownActive() ? iGControlState.Normal : iGControlState.Hot),
                            rowHdrBounds, new Point(x, y));
                        if (fMouseData.IsEmpty || !fMouseData.IsHeaderRowHdr)
                        {
                            fMouseData = rowHdrMouseData;

                            DoColHdrMouseEnter();
                            if (fMouseData.IsEmpty) return;

                            GridToolTipInitFromMouseData();
                        }
                        fMouseData = rowHdrMouseData;

                        DoColHdrMouseMove(button);
                    }
                    else
                    {
                        // Outside every header target, the previous header target is left and the
                        // data is cleared; no move event is raised.
                        if (!fMouseData.IsEmpty && (fMouseData.Area == iGMouseArea.Header))
                            DoColHdrMouseLeaveWrapper();

                        fMouseData = iGMouseEventsData.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Marks the target from the last move as Pressed and lets DoColHdrMouseDown decide whether
        /// the header may be pressed. Its answer is kept in fCurColHeaderAllowPress, which the
        /// click test in ProcessHeaderMouseUp requires again. Only a left press goes further. A
        /// press while the resize cursor is shown stops here, because resizing is driven by
        /// ProcessHeaderMouseMovePressed.
        /// </summary>
        private void ProcessHeaderMouseDown(int x, int y, MouseButtons button)
        {
            // Cleared on each press; while set, it blocks column dragging in
            // ProcessHeaderMouseMovePressed.
            fClosingColHdrDropDown = false;

            //here the current mouse position is the position with the mouse down
            fMouseData.MousePos = new Point(x, y);
            fMouseData.MouseDownMousePos = fMouseData.MousePos;

            fCurColHeaderAllowPress = DoColHdrMouseDown(button);
            if (fMouseData.IsEmpty) return;

            //here region is Normal, Hot, Pressed
            fMouseData.State = iGControlState.Pressed;

            fMouseData.MouseButton = button;

            if ((button != MouseButtons.Left))
                return;

            //here is resize col
            if (Cursor == fCursorColResize)
                return;

            if (fCurColHeaderAllowPress)
            {
                fMouseData.MouseDownOnAColHdr = true;

                // A plain header repaints its pressed look and an X button repaints its cell. A
                // combo button starts header editing only if a header is currently drawn hot. The
                // other controls do nothing on press.
                switch(fMouseData.ElemControl)
                {
                    case iGElemControl.None:
                        InvalidateMouseDataCellOnPressChangedIfRequired();
                        break;
                    case iGElemControl.XButton:
                        Invalidate(fMouseData.CellBounds);
                        break;
                    case iGElemControl.ComboButton:

                        if (!fColHdrDrawnHot.IsEmpty) RequestEditColHdrInternal();
                        break;
                    case iGElemControl.EllipsisButton:
                        break;
                    case iGElemControl.CheckBox:
                        break;
                    case iGElemControl.TreeButton:
                        break;

                }

            }
        }

        /// <summary>
        /// With the left button held, the resize cursor means column resizing, and a pressed X
        /// button is tracked. A plain column header with no drop-down open or being closed starts
        /// or continues a column drag. Every other case, and any other button, only raises the move
        /// event.
        /// </summary>
        private void ProcessHeaderMouseMovePressed(int x, int y, MouseButtons button)
        {

            if (fMouseData.MouseButton == MouseButtons.Left)
            {

                if (Cursor == fCursorColResize)
                {
                    ProcessHeaderMouseMoveColResize(x);
                    return;
                }

                if (fMouseData.ElemControl == iGElemControl.XButton)
                {
                    ProcessHeaderMouseMovePressedXButton(x, y, button);
                    return;
                }

                if (!fMouseData.IsHeaderExtraCell && !fMouseData.IsHeaderRowHdr)
                {
                    if (!IsAnyDropDownActive() && !fClosingColHdrDropDown)
                    {
                        if (fMouseData.ElemControl == iGElemControl.None)
                    {
                        ProcessHeaderMouseMoveColMove(x, y);
                        return;
                    }
                    }
                }

                DoColHdrMouseMove(button);
            }
            else
                DoColHdrMouseMove(button);
        }

        /// <summary>
        /// Only the position changes; the stored target stays the pressed one, and the cell is
        /// repainted after the move event.
        /// </summary>
        private void ProcessHeaderMouseMovePressedXButton(int x, int y, MouseButtons button)
        {
            fMouseData.MousePos = new Point(x, y);

            DoColHdrMouseMove(button);

            Invalidate(fMouseData.CellBounds);
        }

        /// <summary>
        /// A left release first finishes any resize or column move, keeping the result, and returns
        /// without up or click events. Otherwise the up event is raised. A click is then processed
        /// only if the target is still Pressed with the left button and the release is inside the
        /// stored cell bounds. No resize cursor may be shown, both the grid-wide and per-press
        /// allow-press flags must be set, and no drop-down may be open.
        /// </summary>
        private void ProcessHeaderMouseUp(int x, int y, MouseButtons button)
        {
            if ((button == MouseButtons.Left) && StopHeaderAction(true))
                return;

            Keys modifierKeys = ModifierKeys;

            DoColHdrMouseUp(modifierKeys, button);
            if (fMouseData.IsEmpty) return;

            #region Click

            if ((fMouseData.State == iGControlState.Pressed)
                && (button == MouseButtons.Left)
                && (fMouseData.CellBounds.Contains(x, y))
                && (Cursor != fCursorColResize)
                && (fHeaderAllowPress && fCurColHeaderAllowPress)
                && !IsAnyDropDownActive())
            {
                #region LeftMouseButtonClick

                // Column header data excludes the row-header strip and the extra cell; group-box
                // entries count as column header data.
                bool isColHdrData = !fMouseData.IsHeaderRowHdr && !fMouseData.IsHeaderExtraCell;

                bool headerGroupBox = fMouseData.HeaderGroupBox;
                // Only a column header pressed with no element control can sort.
                bool sortable = isColHdrData && (fMouseData.ElemControl == iGElemControl.None);

                int cellColOrder = fMouseData.ColOrder;
                int cellColCount = fMouseData.ColCount;


                Rectangle elemControlBounds;
                iGElemControl elemControlUnderMouse = iGElemControl.None;

                //can not call this for RowHeader and Extra

                if (isColHdrData)
                {
                    // Re-tests the element control at the release point, using the full stored
                    // cell bounds rather than the trimmed area used while moving.
                    elemControlUnderMouse = GetElemControlUnderMouse(iGGridSection.Header,
                        fMouseData.RowIndex, fColIdxFromOrd[fMouseData.ColOrder],
                        x, y,
                        fMouseData.CellBounds.X, fMouseData.CellBounds.Y,
                        fMouseData.CellBounds.Width, fMouseData.CellBounds.Height,
                    RightToLeft == RightToLeft.Yes, fMouseData.HeaderGroupBox, out elemControlBounds);
                }

                // The click counts only if the release lands on the same element control as the
                // press; pressing an X button and releasing on plain header text gives no click.
                if (elemControlUnderMouse == fMouseData.ElemControl)
                {
                    // DoColHdrClick decides whether the default action follows.
                    if (DoColHdrClick(modifierKeys, elemControlUnderMouse))
                    {
                        if (elemControlUnderMouse == iGElemControl.XButton)
                        {
                            // The X button also needs the last recorded position inside its
                            // bounds, and DoColHdrXButtonClick must return true before the column
                            // is removed from the group box.
                            if (fMouseData.ElemControlBounds.Contains(fMouseData.MousePos))
                            {
                                if (DoColHdrXButtonClick())
                                    RemoveColFromGroupBox(fMouseData.ColOrder, fMouseData.ColOrder, fMouseData.ColOrder, 1);
                            }
                        }
                        else if ((sortable || headerGroupBox) && CheckUnmergeCellsSortGroup( iGUnmergeCellsRequiredReason.Sorting, fColIdxFromOrd[cellColOrder] - 1))
                        {
                            // A group-box entry regroups by its column; a sortable column header
                            // sorts.
                            if (headerGroupBox)
                                DoDefaultGroupInternal(fColIdxFromOrd[cellColOrder]);
                            else if (sortable)
                            {
                                #region Sort

                                // AdjustSortObject runs first because the loop below reads
                                // fSortObject.
                                AdjustSortObject();

                                // Derives one current order for all columns of a merged header.
                                // Columns grouped in fLastGroupObject are read from it and set
                                // allSortTypeIsGroup, other sorted columns are read from
                                // fSortObject, and unsorted columns are skipped. Example over
                                // three merged columns: Ascending, unsorted, Ascending gives
                                // Ascending, while Ascending with Descending gives None.
                                bool allSortTypeIsGroup = false;
                                iGSortOrder allSortOrder = iGSortOrder.None;

                                bool first = false;

                                for (int i = cellColOrder; i < cellColOrder + cellColCount; ++i)
                                {
                                    int colIdx = GetColIndex(i);

                                    iGColData colData = GetColData(colIdx);

                                    if (fLastGroupObject != null &&
                                        fLastGroupObject.fParams[colIdx].SortType !=
                                        iGSortType.None)
                                    {
                                        if (!first)
                                            allSortOrder =
                                                fLastGroupObject.fParams[colIdx].SortOrder;
                                        else if (allSortOrder !=
                                                 fLastGroupObject.fParams[colIdx].SortOrder)
                                                allSortOrder = iGSortOrder.None;

                                        first = true;
                                        allSortTypeIsGroup = true;
                                    }
                                    else if (colData.SortType != iGSortType.None)
                                    {
                                        if (!first)
                                            allSortOrder = fSortObject.fParams[colIdx].SortOrder;
                                        else if (fSortObject.fParams[colIdx].SortOrder != allSortOrder)
                                            allSortOrder = iGSortOrder.None;

                                        first = true;
                                    }
                                }

                                // Order stored on the first column of the merge, used when the
                                // derived order gives no answer.
                                iGSortOrder sortOrder = fColDatas[GetColIndex(cellColOrder)].SortOrder;

                                // Toggles the order. Ascending becomes Descending; Descending, or
                                // a first column with no order, becomes Ascending; otherwise the
                                // first column's order is kept. Example: mixed orders give None,
                                // and with the first column Ascending the result is Ascending.
                                if (allSortOrder == iGSortOrder.Ascending)
                                    allSortOrder = iGSortOrder.Descending;
                                else if (allSortOrder == iGSortOrder.Descending ||
                                         sortOrder == iGSortOrder.None)
                                    allSortOrder = iGSortOrder.Ascending;
                                else
                                    allSortOrder = sortOrder;

                                // When grouped columns were clicked, the group object is rebuilt
                                // from the last one and each grouped column in the span gets the
                                // new order. Sorting then runs, and Group reapplies the grouping.
                                if (allSortTypeIsGroup)
                                {
                                    SetGroupObjPropsFromLastGroupObj();

                                    for (int i = cellColOrder; i < cellColOrder + cellColCount; ++i)
                                    {
                                        int colIdx = GetColIndex(i);
                                        
                                        if (fLastGroupObject != null &&
                                            fLastGroupObject.fParams[colIdx].SortType !=
                                            iGSortType.None)
                                            fGroupObject.fParams[colIdx].SortOrder = allSortOrder;
                                    }
                                }

                                DoDefaultSortInternal(cellColOrder, cellColCount, modifierKeys,
                                    allSortOrder, !allSortTypeIsGroup);

                                if (allSortTypeIsGroup)
                                    Group();

                                #endregion Sort
                            }
                        }

                        // Rebuilds the tooltip from the mouse data after the default action.
                        GridToolTipInitFromMouseData();
                    }
                    else if (fMouseData.IsEmpty)
                        return;
                }

                #endregion LeftMouseButtonClick
            }

            #endregion Click

            // Every release that gets this far returns the target to Hot with no button; only a
            // left release asks for the press-change repaint.
            fMouseData.State = iGControlState.Hot;
            fMouseData.MouseButton = MouseButtons.None;

            UpdateColHdrDrawnHot();
            if(button == MouseButtons.Left)
            InvalidateMouseDataCellOnPressChangedIfRequired();
        }

        /// <summary>
        /// With the resize cursor shown, a double-click auto-sizes each sizable column of the
        /// stored span for which DoColDividerDoubleClick returns true. AutoWidthCol gets 0 and
        /// fRowCount as its row range, inside start and end width-change events. The mouse data is
        /// then emptied and no header double-click event is raised.
        /// </summary>
        private void ProcessHeaderDoubleClick()
        {
            if (Cursor == fCursorColResize)
            {
                iGMouseEventsData mouseData = fMouseData;

                for (int i = 0; i < mouseData.ColCount; ++i)
                {
                    int colIdx = fColIdxFromOrd[mouseData.ColOrder+i];
                    if (fColDatas[colIdx].AllowSizing)
                    {
                        if (DoColDividerDoubleClick(mouseData.RowIndex, mouseData.ColOrder+i))
                        {
                            DoColWidthStartChange(fColDatas[colIdx].Width);
                            AutoWidthCol(colIdx, false, 0, fRowCount, true, iGRowTextKinds.All);
                            DoColWidthEndChange(fColDatas[colIdx].Width);
                        }
                    }
                }

                EmptyMouse();

                return;
            }

            DoColHdrDoubleClick();
        }

        /// <summary>
        /// Order matters: the extra-cell and row-header flags are checked before the column order,
        /// and column order 0 is reported as the row-text kind.
        /// </summary>
        private iGColHdrKind GetColHdrKindFromMouseData()
        {
            if (fMouseData.IsHeaderExtraCell)
                return iGColHdrKind.Extra;

            if (fMouseData.IsHeaderRowHdr)
                return iGColHdrKind.RowHdr;

            if (fMouseData.ColOrder == 0)
                return iGColHdrKind.RowText;

            return iGColHdrKind.Normal;
        }

        /// <summary>
        /// Extra and row-header cells have no column and map to 0; other cells resolve through
        /// their merged header cells.
        /// </summary>
        private int GetColIndexOfColHdr(bool isExtraCell, bool isRowHdr, int rowIndex, int colOrder)
        {
            if (isExtraCell | isRowHdr)
                return 0;

            return GetColIndexOfMergedColHdrs(rowIndex, colOrder);
        }

        private int GetColIndexOfColHdrFromMouseData()
        {
            return GetColIndexOfColHdr(fMouseData.IsHeaderExtraCell, fMouseData.IsHeaderRowHdr, fMouseData.RowIndex, fMouseData.ColOrder);
        }

        private iGFooterCellKind GetFooterCellKindFromMouseData()
        {
            if (fMouseData.IsFooterExtraCell)
                return iGFooterCellKind.Extra;

            if (fMouseData.IsFooterRowHdr)
                return iGFooterCellKind.RowHdr;

            return iGFooterCellKind.Normal;
        }

        /// <summary>
        /// Same rule for the footer. The footer event builders below subtract 1, so extra and
        /// row-header cells are reported with column index -1.
        /// </summary>
        private int GetColIndexOfFooterCell(bool isExtraBand, bool isRowHdrBand, int rowIndex, int colOrder)
        {
            if (isExtraBand | isRowHdrBand)
                return 0;

            return GetColIndexOfMergedFooterCells(rowIndex, colOrder);
        }

        private int GetColIndexOfFooterCellFromMouseData()
        {
            return GetColIndexOfFooterCell(fMouseData.IsFooterExtraCell, fMouseData.IsFooterRowHdr, fMouseData.RowIndex, fMouseData.ColOrder);
        }

        /// <summary>
        /// Check if a given point with coordinates is located within bounds of the header area
        /// </summary>
        /// <param name="x">X coordinate.</param>
        /// <param name="y">Y coordinate.</param>
        /// <returns>True if point is located within bounds of the header area, false otherwise..</returns>
        public bool IsPointOverHeader(int x, int y)
        {
            // Both public tests use Rectangle.Contains, which is half-open, so a point on the
            // right or bottom edge counts as outside.
            Rectangle headerAreaBounds = GetHeaderAreaBounds();
            return headerAreaBounds.Contains(x, y);
        }

        /// <summary>
        /// Check if a given point with coordinates is located within bounds of the footer area
        /// </summary>
        /// <param name="x">X coordinate.</param>
        /// <param name="y">Y coordinate.</param>
        /// <returns>True if point is located within bounds of the footer area, false otherwise..</returns>
        public bool IsPointOverFooter(int x, int y)
        {
            Rectangle footerAreaBounds = GetFooterAreaBounds();
            return footerAreaBounds.Contains(x, y);
        }

        /// <summary>
        /// Helper method used when checking from where the column resizing is done
        /// Checks frozen columns and adjusts the resizeOffset that has a default value of the
        /// ColResizeAreaProtectedSpace divided by 2
        /// </summary>
        /// <param name="rightToLeft">if grid is right to left</param>
        /// <param name="mouseX">Mouse x coordinate</param>
        /// <param name="resizeOffset">determines how close to the edge (either left or right)
        /// the resize functionality is triggered</param>
        /// <param name="colOrder">Column order.</param>
        /// <param name="x">x coordinate</param>
        /// <param name="width">column width</param>
        /// <param name="isLastVisibleCol">if column is last visible col</param>
        private void ColHdrMouseMoveCheckFrozenColsAndColWidth(bool rightToLeft, int mouseX, ref int resizeOffset, ref int colOrder, ref int x, ref int width, ref bool isLastVisibleCol)
        {
            // Frozen-column boundary. In left-to-right layout it lies border + row header + frozen
            // width from the left, for example 1 + 20 + 100 = 121; in right-to-left it is Width
            // minus the same sum. areaWidth holds that boundary x.
            int borderWidth = GetEffectiveBorderWidth();
            int rowHeaderWidth = fRowHeader.EffectiveWidth();

            int areaWidth;
            if (rightToLeft)
                areaWidth = Width - fFrozenColsWidth - borderWidth - rowHeaderWidth;
            else
                areaWidth = fFrozenColsWidth + borderWidth + rowHeaderWidth;

            // Visible width of the column, which shrinks when the column is partly scrolled under
            // the frozen area.
            int resizeAreaWidth = width;

            //Resizing not allowed inside frozen area, recalculate cellColOrder, cellX and cellWidth, to the first not frozen.
            bool changeCellColCount = false;
            // Only a scrolling column can be partly hidden, and only while frozen columns are
            // visible. Left-to-right example: x = 100, width = 80 and boundary 121 give a visible
            // width of 80 - 21 = 59.
            if ((fFrozenVisibleColCount > 0) && (colOrder >= fFrozenColCount))
            {
                if (rightToLeft)
                {
                    if (x + width > areaWidth)
                    {
                        changeCellColCount = true;
                        resizeAreaWidth = areaWidth - x;
                    }
                }
                else
                {
                    if (x < areaWidth)
                    {
                        changeCellColCount = true;
                        resizeAreaWidth -= areaWidth - x;
                    }
                }
            }

            //if col width is enough for only one px on each edge
            if (resizeAreaWidth < fColResizeAreaProtectedSpace + 2 * fColResizeAreaExtentToDivider)
            {
                //then resize near the divider
                resizeOffset = (resizeAreaWidth - fColResizeAreaProtectedSpace)/2;
                // Narrow columns get a smaller divider zone. With protected space 10 and extent 4
                // the limit is 18, so a 14-pixel column gets an offset of (14 - 10) / 2 = 2, and a
                // 6-pixel column would give -2, clamped to 0.
                if (resizeOffset < 0)
                    resizeOffset = 0;
            }

            // For a partly hidden column, a pointer within the offset of the frozen boundary is
            // treated as being on a zero-width cell at that boundary, starting at the first
            // visible scrolling column. That cell is not the last visible one, so only the
            // near-edge test applies there.
            if (changeCellColCount)
            {
                bool isOverFrozenArea;
                if (rightToLeft)
                    isOverFrozenArea = (mouseX >= areaWidth - resizeOffset);
                else
                    isOverFrozenArea = (mouseX < areaWidth + resizeOffset);

                if (isOverFrozenArea)
                {
                    int firstVisibleColInvOrd = fFrozenColCount;
                    // Scans column orders from the first non-frozen one up to colOrder and stops
                    // at the first visible column.
                    for (; firstVisibleColInvOrd <= colOrder; ++firstVisibleColInvOrd)
                        if (IsColVisible(fColIdxFromOrd[firstVisibleColInvOrd]))
                            break;

                    colOrder = firstVisibleColInvOrd;
                    x = areaWidth;
                    width = 0;
                    isLastVisibleCol = false;
                }
            }
        }

        /// <summary>
        /// Check if mouse should resize any column and resize.
        /// </summary>
        /// <param name="rightToLeft">if grid is right to left</param>
        /// <param name="resizeOffset">determines how close to the edge (either left or right)
        /// the resize functionality is triggered
        /// </param>
        /// <param name="mouseX">Mouse x coordinate</param>
        /// <param name="rowIndex">row index</param>
        /// <param name="colOrder">Column order.</param>
        /// <param name="colCount">Number of cols.</param>
        /// <param name="x">x coordinate</param>
        /// <param name="width">column width</param>
        /// <param name="isLastVisibleCol">if column is last visible col</param>
        /// <returns>True if any column is asking for resizing, false otherwise.</returns>
        private bool ColHdrMouseMoveCheckAndAdjustForResizing(bool rightToLeft, int resizeOffset, int mouseX, int rowIndex, ref int colOrder, ref int colCount, ref int x, ref int width, bool isLastVisibleCol)
        {
            // Left-to-right example with x = 200, width = 80 and offset 3: at 201 the pointer is
            // in the near zone and the previous visible column is chosen. At 278 it is in the far
            // zone (278 >= 277) and the current column is the one to resize; at 240 neither
            // applies. Right-to-left is mirrored. Returns false when the near zone finds no
            // previous visible column.
            bool isOverLastColWhenFreeSpace;
            // A pointer past the last visible column is kept out of the near-zone branch, so there
            // it can only resize the last column through the far-zone test.
            if (rightToLeft)
                isOverLastColWhenFreeSpace = isLastVisibleCol && (mouseX < x);
            else
                isOverLastColWhenFreeSpace = isLastVisibleCol && (mouseX >= (x + width));

            if (IsPointOverNearResizeArea(mouseX, x, width, resizeOffset, rightToLeft) && !isOverLastColWhenFreeSpace)
            {
                //search col for resize, may be a previous invisible or empty col, if nothing return col hdr

                for (int i = colOrder - 1; i >= 0; i--)
                {
                    int resizeColIdx = fColIdxFromOrd[i];
                    iGColData resizeColData = fColDatas[resizeColIdx];
                    if (IsColVisible(resizeColData.Visible, resizeColData.ShowWhenGrouped, resizeColIdx))

                    {
                        colOrder = i;
                        int resizeColWidth = resizeColData.Width;
                        // The first visible column also carries the group-level extra width, so
                        // its resize width includes it.
                        if (IsFirstVisibleCol(i))
                            resizeColWidth += GetGroupLevelsExtraWidth();

                        // In right-to-left the previous column lies to the right, starting at x +
                        // width; in left-to-right it starts at x minus its own width.
                        if (rightToLeft)
                            x = x + width;
                        else
                            x = x - resizeColWidth;

                        width = resizeColWidth;

                        colCount = 1;
                        // The retargeted column is widened to its own header merge in the same
                        // row.
                        Span__GetMergedCellBoundsHorz(iGGridSection.Header, rowIndex, ref colOrder, ref colCount,
                                        ref x, ref width, rightToLeft);

                        return true;
                    }
                }
            }
            else
            {
                // With automatic column resizing on, the last visible column offers no far-edge
                // resize.
                if(isLastVisibleCol && fAutoResizeCols)
                {
                    return false;
                }

                if (IsPointOverFarResizeArea(mouseX, x, width, resizeOffset, rightToLeft))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Walks draw positions in order, maps each to a column order and returns the first visible
        /// one. It returns -1 when no column is visible, which IsFirstVisibleCol never matches with
        /// a valid order.
        /// </summary>
        private int GetFirstVisibleColOrder()
        {
            for (int i = 0; i < fColCount; ++i)
            {
                int colOrder = DrawColOrderToColOrder(i);
                int originalColIdx = fColIdxFromOrd[colOrder];
                if (IsColVisible(originalColIdx))
                    return colOrder;
            }
            return -1;
        }

        private bool IsFirstVisibleCol(int colOrder)
        {
            return (GetFirstVisibleColOrder() == colOrder);
        }

        /// <summary>
        /// The near edge is the left side in left-to-right and the right side in right-to-left; the
        /// far test below is its mirror. Example, left-to-right, x = 50, width = 40, offset 3: near
        /// is pointX &lt; 53 and far is pointX &gt;= 87.
        /// </summary>
        private bool IsPointOverNearResizeArea(int pointX, int x, int width, int resizeOffset, bool rightToLeft)
        {
            if (rightToLeft)
                return pointX >= (x + width - resizeOffset);
            else
                return pointX < (x + resizeOffset);
        }
        private bool IsPointOverFarResizeArea(int pointX, int x, int width, int resizeOffset, bool rightToLeft)
        {
            if (rightToLeft)
                return pointX < (x + resizeOffset);
            else
                return pointX >= (x + width - resizeOffset);
        }

        /// <summary>
        /// Stops the current header action (column resizing or column moving).
        /// </summary>
        /// <param name="apply">True if the current sizing col width should be kept.</param>
        private bool StopHeaderAction(bool apply)
        {
            // Column resizing is checked before column moving. Returns true when either was in
            // progress, which makes ProcessHeaderMouseUp skip its up and click handling. After a
            // resize the tooltip is rebuilt only if mouse data remains.
            if (fIsColResizing)
            {
                DoStopHeaderActionColResize(apply);

                if (!fMouseData.IsEmpty)
                    GridToolTipInitFromMouseData();

                return true;
            }

            if (IsColMoving())
            {
                DoStopHeaderActionColMove(apply);
                return true;
            }

            return false;
        }
        #endregion Events

        #region Mouse action

        #region MouseAction

        /// <summary>
        /// Each On method raises its event only when a handler is attached; being protected
        /// virtual, they let derived classes observe or replace the footer events.
        /// </summary>
        protected virtual void OnFooterCellMouseMove(iGFooterCellMouseMoveEventArgs e)
        {
            if (FooterCellMouseMove != null)
                FooterCellMouseMove(this, e);
        }

        protected virtual void OnFooterCellMouseDown(iGFooterCellMouseDownEventArgs e)
        {
            if (FooterCellMouseDown != null)
                FooterCellMouseDown(this, e);
        }

        protected virtual void OnFooterCellMouseUp(iGFooterCellMouseUpEventArgs e)
        {
            if (FooterCellMouseUp != null)
                FooterCellMouseUp(this, e);
        }

        protected virtual void OnFooterCellMouseEnter(iGFooterCellMouseEnterLeaveEventArgs e)
        {
            if (FooterCellMouseEnter != null)
                FooterCellMouseEnter(this, e);
        }

        protected virtual void OnFooterCellMouseLeave(iGFooterCellMouseEnterLeaveEventArgs e)
        {
            if (FooterCellMouseLeave != null)
                FooterCellMouseLeave(this, e);
        }

        protected virtual void OnFooterCellClick(iGFooterCellClickEventArgs e)
        {
            if (FooterCellClick != null)
                FooterCellClick(this, e);
        }

        protected virtual void OnFooterCellDoubleClick(iGFooterCellDoubleClickEventArgs e)
        {
            if (FooterCellDoubleClick != null)
                FooterCellDoubleClick(this, e);
        }

        /// <summary>
        /// Args are built from the stored target. The move event reports the button passed in by
        /// the caller, while down and up report the button stored at press time.
        /// </summary>
        private void DoFooterCellMouseMove(MouseButtons button)
        {
            iGFooterCellMouseMoveEventArgs e = new iGFooterCellMouseMoveEventArgs(
                fMouseData.RowIndex,
                GetColIndexOfFooterCellFromMouseData() - 1,
                GetFooterCellKindFromMouseData(),
                button,
                fMouseData.CellBounds,
                fMouseData.MousePos,
                ModifierKeys);
            OnFooterCellMouseMove(e);
        }

        private void DoFooterCellMouseDown()
        {
            iGFooterCellMouseDownEventArgs e = new iGFooterCellMouseDownEventArgs(
                fMouseData.RowIndex,
                GetColIndexOfFooterCellFromMouseData() - 1,
                GetFooterCellKindFromMouseData(),
                fMouseData.MouseButton,
                fMouseData.CellBounds,
                fMouseData.MousePos,
                ModifierKeys);
            OnFooterCellMouseDown(e);
        }

        private void DoFooterCellMouseUp()
        {
            iGFooterCellMouseUpEventArgs e = new iGFooterCellMouseUpEventArgs(
                fMouseData.RowIndex,
                GetColIndexOfFooterCellFromMouseData() - 1,
                GetFooterCellKindFromMouseData(),
                fMouseData.MouseButton,
                fMouseData.CellBounds,
                fMouseData.MousePos,
                ModifierKeys);
            OnFooterCellMouseUp(e);
        }

        /// <summary>
        /// Leave is always followed by clearing the tooltip, so the next target starts without a
        /// leftover tooltip.
        /// </summary>
        private void DoFooterCellMouseLeaveWrapper()
        {
            DoFooterCellMouseLeave();
            GridToolTipClear();
        }

        private void DoFooterCellMouseLeave()
        {
            iGFooterCellMouseEnterLeaveEventArgs e = new iGFooterCellMouseEnterLeaveEventArgs(
                fMouseData.RowIndex,
                GetColIndexOfFooterCellFromMouseData() - 1,
                GetFooterCellKindFromMouseData(),
                fMouseData.CellBounds);
            OnFooterCellMouseLeave(e);
        }

        /// <summary>
        /// Called right after fMouseData is replaced, so the enter args describe the new target.
        /// </summary>
        private void DoFooterCellMouseEnter()
        {
            iGFooterCellMouseEnterLeaveEventArgs e = new iGFooterCellMouseEnterLeaveEventArgs(
                fMouseData.RowIndex,
                GetColIndexOfFooterCellFromMouseData() - 1,
                GetFooterCellKindFromMouseData(),
                fMouseData.CellBounds);
            OnFooterCellMouseEnter(e);
        }

        private void DoFooterCellClick(Keys modifierKeys)
        {
            iGFooterCellClickEventArgs e = new iGFooterCellClickEventArgs(
                fMouseData.RowIndex,
                GetColIndexOfFooterCellFromMouseData() - 1,
                GetFooterCellKindFromMouseData(),
                fMouseData.CellBounds,
                modifierKeys);

            OnFooterCellClick(e);
        }

        private void DoFooterCellDoubleClick()
        {
            iGFooterCellDoubleClickEventArgs e = new iGFooterCellDoubleClickEventArgs(
                fMouseData.RowIndex,
                GetColIndexOfFooterCellFromMouseData() - 1,
                GetFooterCellKindFromMouseData(),
                fMouseData.CellBounds);

            OnFooterCellDoubleClick(e);
        }
        #endregion MouseAction

        /// <summary>
        /// Handles the release of the middle mouse button for auto scrolling.
        /// </summary>
        /// <param name="x">Mouse x position.</param>
        /// <param name="y">Mouse y position.</param>
        private void AutoScrollMiddleButtonUp(int x, int y)
        {
            // Second middle click - stop scrolling and process last mouse move
            if (fCursor == null)
            {
                // With fCursor null this release starts middle-button auto-scrolling. Otherwise it
                // stops scrolling and replays a move at the release point, using the buttons
                // currently held as reported by Control.MouseButtons.
                StartAutoScrollOnMiddleButtonUp(x, y);
            }
            else
            {
                StopAutoScroll();
                ProcessMouseMove(x, y, MouseButtons);
            }
        }
        #endregion Mouse action
        #endregion iGrid
    }
}
