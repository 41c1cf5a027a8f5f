/*
 * Handles three kinds of mouse work for the grid: auto scrolling started with the middle button,
 * row header mouse events, and resizing rows by dragging a row divider. All three share
 * fMouseData. Its Area, RowIndex, State, CellBounds and MousePos describe what the pointer is
 * over. Its Tag holds iGAutoScrollData during auto scroll or iGResizeRowData over a divider, and
 * IsAutoScroll tests which one. Auto scroll draws a center bitmap at the press point, and a 50 ms
 * timer then scrolls both bars by an amount that grows with the pointer's distance outside that
 * bitmap. Row header and resize handlers raise public events and stop early whenever a handler
 * empties fMouseData.
 */
#define TRACE

using System;
using System.Collections.Generic; // 12.0
using System.Collections.ObjectModel; // 12.0
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq; // 12.0
using System.Security.Permissions;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.VisualStyles;
using Microsoft.Win32;

namespace EvteRio.Windows.iGridLib
{
  public partial class iGrid : Control, ISupportInitialize, ICustomTypeDescriptor
  {
    #region Auto scroll

    /// <summary>
    /// Called after a middle-button release. Capture is taken on the first tick of a 1 ms one-shot
    /// timer, not here. The press state is cleared, so while the pointer is outside the client area
    /// the scrolling timer keeps going only because fIsAutoScrollCapture was set by that tick.
    /// </summary>
    private void StartAutoScrollOnMiddleButtonUp(int x, int y)
    {
      fAutoScrollSetCaptureTimer = new Timer();
      fAutoScrollSetCaptureTimer.Interval = 1;
      fAutoScrollSetCaptureTimer.Tick += fTimerAutoScrollSetCapture_Tick;
      fAutoScrollSetCaptureTimer.Start();
      fMouseData.State = iGControlState.Normal;
      fMouseData.MouseButton = MouseButtons.None;
      StartAutoScrollAct(x, y);
    }

    /// <summary>
    /// Only records a pressed state and auto scroll data holding the allowed directions with zero
    /// deltas; nothing is drawn until AutoScrollMouseMove sees the pointer move. If neither bar can
    /// scroll, fMouseData is left as it was and no auto scroll begins.
    /// </summary>
    private void StartAutoScrollOnMouseDown(int x, int y, MouseButtons button)
    {
      iGAutoScrollDirections scrollDirections = GetAutoScrollDirections();
      if (scrollDirections == iGAutoScrollDirections.None)
        return;

      fMouseData = new iGMouseEventsData(
        x, y, button, iGMouseArea.None, 0, 0, 0, 0,
        iGControlState.Pressed, Rectangle.Empty, false, -1, iGElemControl.None, Rectangle.Empty,
        new iGAutoScrollData(scrollDirections, 0, 0));
    }

    /// <summary>
    /// Combines the flags of the bars that can scroll: only vertical gives Vertical, both give
    /// Vertical|Horizontal, neither gives None.
    /// </summary>
    private iGAutoScrollDirections GetAutoScrollDirections()
    {
      iGAutoScrollDirections scrollDirections = iGAutoScrollDirections.None;
      if (CanScrollVert())
        scrollDirections |= iGAutoScrollDirections.Vertical;
      if (CanScrollHorz())
        scrollDirections |= iGAutoScrollDirections.Horizontal;

      return scrollDirections;
    }
    
    /// <summary>
    /// A press on a scroll bar clears the tracked mouse state, then focuses the grid unless
    /// fDoNotFocusOnMouseDown is set.
    /// </summary>
    private void AutoScroll_OnScrollBarMouseDown(object sender, MouseEventArgs e)
    {
      EmptyMouse();

      if (!Focused && !fDoNotFocusOnMouseDown)
        Focus();
    }
    
    /// <summary>
    /// During auto scroll, moves over a scroll bar are converted from the bar's coordinates through
    /// screen coordinates into grid client coordinates. This lets ProcessMouseMove handle them like
    /// moves over the grid itself.
    /// </summary>
    private void AutoScroll_OnScrollBarMouseMove(object sender, MouseEventArgs e)
    {
      if (!IsAutoScroll())
        return;

      Point sbPos = new Point(e.X, e.Y);
      sbPos = ((Control) sender).PointToScreen(sbPos);
      sbPos = PointToClient(sbPos);
      ProcessMouseMove(sbPos.X, sbPos.Y, MouseButtons);
    }

    /// <summary>
    /// While no auto scroll cursor is set yet (fCursor null), moves under 2 pixels on both axes
    /// from the press point are ignored, so a click without dragging does not start scrolling. For
    /// example, with a press at (100,100), a move to (101,101) returns, while a move to (103,100)
    /// starts it.
    /// </summary>
    private void AutoScrollMouseMove(int x, int y)
    {
      if (fCursor == null)
      {
        if (Math.Abs(x - fMouseData.MousePos.X) < 2 && Math.Abs(y - fMouseData.MousePos.Y) < 2)
          return;

        StartAutoScrollAct(x, y);
      }

      SetAutoScrollCursor(x, y);
    }

    /// <summary>
    /// Paints the center bitmap straight onto the control at the press point, then picks the cursor
    /// and starts the repeating scroll timer. StopAutoScroll invalidates the same rectangle to
    /// erase the bitmap.
    /// </summary>
    private void StartAutoScrollAct(int x, int y)
    {
      // Draw center
      using (Graphics g = CreateGraphics())
        DrawAutoScrollBitmap(g);

      SetAutoScrollCursor(x, y);
      StartAutoScrollTimer(AutoScrollTimerMiddleButton_Tick);
    }

    /// <summary>
    /// Does nothing when no timer exists. The field is nulled so a later StartAutoScrollTimer
    /// creates a fresh one.
    /// </summary>
    private void StopAutoScrollTimer()
    {
      if (fAutoScrollTimer != null)
      {
        fAutoScrollTimer.Stop();
        fAutoScrollTimer.Dispose();
        fAutoScrollTimer = null;
      }
    }

    /// <summary>
    /// The new timer ticks every 50 ms and calls the given handler.
    /// </summary>
    private void StartAutoScrollTimer(EventHandler tick)
    {
      fAutoScrollTimer = new Timer();
      fAutoScrollTimer.Tick += tick;
      fAutoScrollTimer.Interval = 50;
      fAutoScrollTimer.Start();
    }

    /// <summary>
    /// Each tick first stops the timer once fMouseData no longer holds auto scroll data. This is
    /// how clearing the mouse state elsewhere ends scrolling.
    /// </summary>
    private void AutoScrollTimerMiddleButton_Tick(object sender, EventArgs e)
    {
      if (!IsAutoScroll())
      {
        StopAutoScrollTimer();
        return;
      }

      // Note: MousePosition property is in Windows screen coordinates.
      // Points outside of window are allowed.
      Point p = MousePosition;
      p = PointToClient(p);
      // Outside the client area, scrolling continues only while the middle button is still held
      // pressed or the grid holds capture.
      if (!ClientRectangle.Contains(p) &&
        !(fMouseData.State == iGControlState.Pressed && fMouseData.MouseButton == MouseButtons.Middle) &&
        !fIsAutoScrollCapture)
        return;

      // With capture, the deltas are recomputed from the current pointer position. Otherwise the
      // ones last stored by mouse moves are used.
      if (fIsAutoScrollCapture)
        AdjustAutoScrollData(p.X, p.Y);

      iGAutoScrollData scrollData = (iGAutoScrollData) fMouseData.Tag;
      AutoScrollScrollBars(scrollData.DX, scrollData.DY);
    }
    
    /// <summary>
    /// Each axis moves by 3*(|d/20|+1)*sign(d), with integer division; d of 0 gives no move. For
    /// example, dx of -45 gives -45/20 = -2, then 3*(2+1) = 9, so the bar moves by -9. A dx of 10
    /// gives 3.
    /// </summary>
    private void AutoScrollScrollBars(int dx, int dy)
    {
      SetHScrollBarValue(fHScrollBar.Value + 3 * (Math.Abs(dx/20) + 1) * Math.Sign(dx), true);
      SetVScrollBarValue(fVScrollBar.Value + 3 * (Math.Abs(dy/20) + 1) * Math.Sign(dy), true);
    }

    /// <summary>
    /// The bitmap is centered on the press point: a 32x32 bitmap at (100,100) is drawn at (84,84).
    /// </summary>
    private void DrawAutoScrollBitmap(Graphics g)
    {
      Bitmap autoScrollCenterBitmap = GetAutoScrollCenterBitmap(((iGAutoScrollData) fMouseData.Tag).Direction);
      g.DrawImage(
        autoScrollCenterBitmap,
        new Rectangle(
          fMouseData.MousePos.X - autoScrollCenterBitmap.Width/2,
          fMouseData.MousePos.Y - autoScrollCenterBitmap.Height/2,
          autoScrollCenterBitmap.Width, autoScrollCenterBitmap.Height),
        0, 0, autoScrollCenterBitmap.Width, autoScrollCenterBitmap.Height,
        GraphicsUnit.Pixel,
        fAutoScrollBitmapImageAttributes);
    }

    /// <summary>
    /// Reads the bitmap size from Tag before fMouseData is emptied, so the invalidated rectangle
    /// matches the one DrawAutoScrollBitmap used. It then restores the default cursor and drops the
    /// capture flag.
    /// </summary>
    private void StopAutoScroll()
    {
      Size bitmapSize = GetAutoScrollCenterBitmap(((iGAutoScrollData) fMouseData.Tag).Direction).Size;
      Invalidate(new Rectangle(
        fMouseData.MousePos.X - bitmapSize.Width/2, fMouseData.MousePos.Y - bitmapSize.Height/2,
        bitmapSize.Width, bitmapSize.Height));
      fMouseData = iGMouseEventsData.Empty;
      SetCursor(null);
      fIsAutoScrollCapture = false;
    }
    
    /// <summary>
    /// The dead zone is the bitmap's rectangle around the press point. The deltas computed against
    /// it are written into the local scrollData and stored back into Tag, so the timer tick can
    /// read them.
    /// </summary>
    private iGAutoScrollMoveDirection AdjustAutoScrollData(int x, int y)
    {
      iGAutoScrollData scrollData = (iGAutoScrollData) fMouseData.Tag;
      Size autoScrollCenterBitmapSize = GetAutoScrollCenterBitmap(scrollData.Direction).Size;
      Point p = fMouseData.MousePos;
      p.Offset(-autoScrollCenterBitmapSize.Width/2, -autoScrollCenterBitmapSize.Height/2);
      iGAutoScrollMoveDirection md = GetAutoScrollMoveDirection(
        x, y, new Rectangle(p, autoScrollCenterBitmapSize),
        scrollData.Direction, out scrollData.DX, out scrollData.DY);
      fMouseData.Tag = scrollData;

      return md;
    }
    
    /// <summary>
    /// Inside the dead zone it shows a no-move cursor matching the allowed directions. Outside it,
    /// it shows a pan cursor pointing in the move direction, and a diagonal one when both axes are
    /// off center.
    /// </summary>
    private void SetAutoScrollCursor(int x, int y)
    {
      iGAutoScrollMoveDirection md = AdjustAutoScrollData(x, y);
      iGAutoScrollData scrollData = (iGAutoScrollData) fMouseData.Tag;

      if (md == iGAutoScrollMoveDirection.None)
      {
        if ((scrollData.Direction & iGAutoScrollDirections.Horizontal) != 0)
        {
          if ((scrollData.Direction & iGAutoScrollDirections.Vertical) != 0)
            SetCursor(Cursors.NoMove2D);
          else
            SetCursor(Cursors.NoMoveHoriz);
        }
        else
          SetCursor(Cursors.NoMoveVert);

        return;
      }

      if ((md & iGAutoScrollMoveDirection.Left) != 0)
      {
        if ((md & iGAutoScrollMoveDirection.Up) != 0)
          SetCursor(Cursors.PanNW);
        else if ((md & iGAutoScrollMoveDirection.Down) != 0)
          SetCursor(Cursors.PanSW);
        else
          SetCursor(Cursors.PanWest);
      }
      else if ((md & iGAutoScrollMoveDirection.Right) != 0)
      {
        if ((md & iGAutoScrollMoveDirection.Up) != 0)
          SetCursor(Cursors.PanNE);
        else if ((md & iGAutoScrollMoveDirection.Down) != 0)
          SetCursor(Cursors.PanSE);
        else
          SetCursor(Cursors.PanEast);
      }
      else if ((md & iGAutoScrollMoveDirection.Up) != 0)
        SetCursor(Cursors.PanNorth);
      else
        SetCursor(Cursors.PanSouth);
    }
    
    /// <summary>
    /// On each allowed axis the delta is the distance beyond the center rectangle: negative to the
    /// left or up, positive to the right or down, and 0 inside. For example, with center X 84 and
    /// Right 116, x=70 gives dx=-14 with Left. A coordinate equal to Right or Bottom counts as
    /// inside. Axes that are not allowed stay 0.
    /// </summary>
    private iGAutoScrollMoveDirection GetAutoScrollMoveDirection(int x, int y, Rectangle center,
      iGAutoScrollDirections directions, out int dx, out int dy)
    {
      iGAutoScrollMoveDirection scrollDirection = iGAutoScrollMoveDirection.None;
      dx = 0;
      dy = 0;
      if ((directions & iGAutoScrollDirections.Horizontal) != 0)
      {
        if (x < center.X)
        {
          scrollDirection |= iGAutoScrollMoveDirection.Left;
          dx = x - center.X;
        }
        else if (x > center.Right)
        {
          scrollDirection |= iGAutoScrollMoveDirection.Right;
          dx = x - center.Right;
        }
      }
      if ((directions & iGAutoScrollDirections.Vertical) != 0)
      {
        if (y < center.Y)
        {
          scrollDirection |= iGAutoScrollMoveDirection.Up;
          dy = y - center.Y;
        }
        else if (y > center.Bottom)
        {
          scrollDirection |= iGAutoScrollMoveDirection.Down;
          dy = y - center.Bottom;
        }
      }

      // In right-to-left layout only dx is negated, so the bar moves mirrored. The returned
      // direction flags still describe the physical side, which is what the cursor shows.
      if (RightToLeft == RightToLeft.Yes)
        dx = -dx;

      return scrollDirection;
    }
    
    /// <summary>
    /// Loads one of three bitmaps from resources on first use and caches it in a static field, so
    /// every grid instance shares it. Horizontal plus Vertical uses the combined image, Horizontal
    /// alone the horizontal one, and any other value the vertical one. White pixels are made
    /// transparent.
    /// </summary>
    private static Bitmap GetAutoScrollCenterBitmap(iGAutoScrollDirections directions)
    {
      if ((directions & iGAutoScrollDirections.Horizontal) != 0)
      {
        if ((directions & iGAutoScrollDirections.Vertical) != 0)
        {
          if (fAutoScrollCenterBitmap == null)
          {
            fAutoScrollCenterBitmap = new Bitmap(GetResourceStream("Runtime.AutoScrollCenter.bmp"));
            fAutoScrollCenterBitmap.MakeTransparent(Color.White);
          }
          return fAutoScrollCenterBitmap;
        }
        if (fAutoScrollCenterBitmapHorz == null)
        {
          fAutoScrollCenterBitmapHorz = new Bitmap(GetResourceStream("Runtime.AutoScrollCenterHorz.bmp"));
          fAutoScrollCenterBitmapHorz.MakeTransparent(Color.White);
        }
        return fAutoScrollCenterBitmapHorz;
      }
      if (fAutoScrollCenterBitmapVert == null)
      {
        fAutoScrollCenterBitmapVert = new Bitmap(GetResourceStream("Runtime.AutoScrollCenterVert.bmp"));
        fAutoScrollCenterBitmapVert.MakeTransparent(Color.White);
      }
      return fAutoScrollCenterBitmapVert;
    }

    /// <summary>
    /// Auto scroll counts as active exactly while Tag holds iGAutoScrollData.
    /// </summary>
    private bool IsAutoScroll()
    {
      return fMouseData.Tag is iGAutoScrollData;
    }

    /// <summary>
    /// The Enabled check ignores a tick that arrives after the timer was stopped. On the first tick
    /// the one-shot timer is disposed, and the flag records whether capture was actually obtained.
    /// </summary>
    private void fTimerAutoScrollSetCapture_Tick(object sender, EventArgs e)
    {
      if (fAutoScrollSetCaptureTimer.Enabled)
      {
        fAutoScrollSetCaptureTimer.Stop();
        fAutoScrollSetCaptureTimer.Dispose();
        Capture = true;
        fIsAutoScrollCapture = Capture;
      }
    }

    /// <summary>
    /// If capture changes while auto scroll holds it, the running mouse action is stopped. When one
    /// was stopped, the mouse state is rebuilt from the current pointer position.
    /// </summary>
    private void AutoScrollOnCaptureChanged()
    {
      if (fIsAutoScrollCapture)
      {
        if (StopAnyMouseAction(false))
          ProcessMouseMove();
      }
    }
    
    #endregion

    #region Row Header

    /// <summary>
    /// Returns whether the specified mouse point is over row header.
    /// </summary>
    /// <param name="x">X coordinate.</param>
    /// <param name="y">Y coordinate.</param>
    public bool IsPointOverRowHeader(int x, int y)
    {
      return GetRowHeaderAreaBounds().Contains(x, y);
    }

    /// <summary>
    /// Returns whether the specified mouse point is over a row tree image or row cell spaces used for row tree level indenting.
    /// </summary>
    /// <param name="x">X coordinate.</param>
    /// <param name="y">Y coordinate.</param>
    /// <param name="rowIndex">If function returns true, 0-based index of the row includes point (x, y); otherwise, -1.</param>
    public bool IsPointOverRowLevelArea(int x, int y, out int rowIndex)
    {
      rowIndex = -1;
      // In right-to-left layout x is mirrored into left-to-right terms: with Width 500, x=10
      // becomes 489.
      if (RightToLeft == RightToLeft.Yes)
        x = Width - x - 1;

      int tmp = GetEffectiveBorderWidth();
      int rowHeaderAreaWidth = fRowHeader.EffectiveWidth();
      if (x <= tmp + rowHeaderAreaWidth)
        return false;

      int index, rowTop, rowBottom;
      if (!GetRowFromY(y, out index, out rowTop, out rowBottom))
        return false;

      iGRowData rd = GetRowDataInternal(index);
      // The level area runs from just after the border and row header to Level*fLevelIndent beyond
      // them. With border 1, header 20, level 2 and indent 16, x from 22 to 52 qualifies. A level
      // 0 row never does.
      int rowLevelAreaWidth = rd.Level*fLevelIndent;
      if (x >= rowLevelAreaWidth + tmp + rowHeaderAreaWidth)
        return false;
      
      rowIndex = index;
      return true;
    }
    
    private void ProcessRowHdrMouseMove(int x, int y, MouseButtons button)
    {
      // The previous area gets to raise its own leave event first; if that step reports false,
      // nothing happens for the row header.
      if (!RaiseMouseLeaveEventForPreviousMouseArea(iGMouseArea.RowHdr))
        return;

      int rowIndex, rowTop, rowHeight;
      if (GetRowFromY(y, out rowIndex, out rowTop, out rowHeight))
      {
        // While a drop-down is open, the header is drawn Normal rather than hot.
        iGControlState rhState = (IsAnyDropDownActive()) ? iGControlState.Normal : iGControlState.Hot;

        iGMouseEventsData newMouseData = new iGMouseEventsData(
          x, y, button, iGMouseArea.RowHdr, rowIndex, 1, -1, 0,
          rhState, new Rectangle(GetRowHeaderAreaLeft(), rowTop, fRowHeader.EffectiveWidth(), rowHeight), false, -1, iGElemControl.None, Rectangle.Empty,
          null);

        // Enter and leave are raised only when the pointer reaches a different row header, or
        // comes from another area or an empty state. After each event the code stops if a handler
        // emptied fMouseData.
        if (fMouseData.IsEmpty || fMouseData.Area != iGMouseArea.RowHdr || fMouseData.RowIndex != rowIndex)
        {
          // Mouse enter new area, mouse leave from the previous if it's not empty
          if (!fMouseData.IsEmpty && fMouseData.Area == iGMouseArea.RowHdr)
          {
            DoRowHdrMouseLeave();
            if (fMouseData.IsEmpty)
              return;
          }
          fMouseData = newMouseData;
          DoRowHdrMouseEnter();
          if (fMouseData.IsEmpty)
            return;
        }
        else
          fMouseData = newMouseData;

        DoRowHdrMouseMove(button);
        if (fMouseData.IsEmpty)
          return;
      }
      else if (!fMouseData.IsEmpty)
      {
        // Mouse pos is empty - outside row hdr area
        if (fMouseData.Area == iGMouseArea.RowHdr)
          DoRowHdrMouseLeave();
        fMouseData = iGMouseEventsData.Empty;
      }
    }

    /// <summary>
    /// ModifierKeys is read once, so the event and the default handling see the same keys. If a
    /// handler sets DoDefault to false, the left-button change to selection and current cell is
    /// skipped.
    /// </summary>
    private void ProcessRowHdrMouseDown(int x, int y, MouseButtons button)
    {
      fMouseData.MousePos = new Point(x, y);
      fMouseData.MouseDownMousePos = fMouseData.MousePos;
      fMouseData.State = iGControlState.Pressed;
      fMouseData.MouseButton = button;
      InvalidateMouseDataCellOnPressChangedIfRequired(); // Because of cell after pressed state

      Keys modifierKeys = ModifierKeys;
      bool doDefault = DoRowHdrMouseDown(button, modifierKeys);
      if (fMouseData.IsEmpty)
        return;

      if (doDefault)
      {
        if (button == MouseButtons.Left)
          ChangeSelectionAndCurCellOnMouseDownInRowHeader(modifierKeys);          
      }
    }
    
    private void ProcessRowHdrMouseMovePressed(int x, int y, MouseButtons button)
    {
      fMouseData.MousePos = new Point(x, y);

      // In row mode, a left-button drag with Selection move mode, a multi-select mode and a
      // selectable row may hand over to pressed-mouse selection. The selection rectangle spans the
      // full control width at the pressed row. If that selection starts, no row header move event
      // is raised.
      if (fRowMode)
      {
        bool isMultiMode = fSelectionMode == iGSelectionMode.MultiExtended || fSelectionMode == iGSelectionMode.MultiSimple;
        bool canSelectRow = CanSelectRow(fMouseData.RowIndex, false);
        if (fMouseData.MouseButton == MouseButtons.Left)
        {
          if (fPressedMouseMoveMode == iGPressedMouseMoveMode.Selection && isMultiMode && canSelectRow)
          {
            int colIndex, rowTop;
            Rectangle cellBounds;
            if (!GetCellAtPointForMousePressedSelection(x, y, fMouseData.RowIndex, 0, out colIndex, out rowTop, out cellBounds) ||
              colIndex != fMouseData.RowIndex)
            {
              Rectangle cellRect = new Rectangle(0, fMouseData.CellBounds.Y, Width, fMouseData.CellBounds.Height);
              if (StartMousePressedSelection(x, y, fMouseData.RowIndex, 0, cellRect, colIndex, rowTop, cellBounds, button))
                return;
            }
          }
        }
      }
      
      if (fMouseData.IsEmpty)
        return;

      DoRowHdrMouseMove(button);
    }

    private void ProcessRowHdrMouseUp(int x, int y, MouseButtons button)
    {
      // A left release that ends a running mouse action only refreshes the mouse state from the
      // current buttons. Otherwise the normal MouseUp, default selection and click steps follow.
      if (button == MouseButtons.Left && StopAnyMouseAction(true))
        ProcessMouseMove(x, y, MouseButtons);
      else
      {
        Keys modifierKeys = ModifierKeys;
        bool doDefault = DoRowHdrMouseUp(button, modifierKeys);
        if (fMouseData.IsEmpty)
          return;

        if (doDefault)
        {
          ChangeSelectionOnRowHdrMouseUp();
        }

        if (fMouseData.IsEmpty)
          return;

        // A click is raised only when the left button was both pressed and released, and the
        // release point lies inside the same row header. A press on one header released over
        // another gives no click.
        if (fMouseData.State == iGControlState.Pressed && button == MouseButtons.Left &&
          fMouseData.MouseButton == MouseButtons.Left)
        {
          // Minimize iGrid problems when not MouseDown but MouseUp called
          if (GetRowHdrBounds(fMouseData.RowIndex).Contains(x, y))
          {
            DoRowHdrClick(modifierKeys);

            if (fMouseData.IsEmpty)
              return;
          }
        }

        // Back to Hot with no button, then ProcessMouseMove works out again what the pointer is
        // over.
        fMouseData.State = iGControlState.Hot;
        fMouseData.MouseButton = MouseButtons.None;
        InvalidateMouseDataCellOnPressChangedIfRequired(); // Because of cell after pressed state

        ProcessMouseMove();
      }
    }

    private void ProcessRowHdrDoubleClick()
    {
      DoRowHdrDoubleClick();
      if (fMouseData.IsEmpty)
        return;
    }

    /// <summary>
    /// Raised before fMouseData is replaced, so it reports the row being left, and that header is
    /// repainted to drop its hot look.
    /// </summary>
    private void DoRowHdrMouseLeave()
    {
      iGRowHdrMouseEnterLeaveEventArgs e = new iGRowHdrMouseEnterLeaveEventArgs(
        fMouseData.RowIndex, fMouseData.CellBounds);
      OnRowHdrMouseLeave(e);
      InvalidateMouseDataCellOnHotChangedIfRequired();
    }

    /// <summary>
    /// Raised after fMouseData holds the new row, so it reports the row just entered and repaints
    /// it as hot.
    /// </summary>
    private void DoRowHdrMouseEnter()
    {
      iGRowHdrMouseEnterLeaveEventArgs e = new iGRowHdrMouseEnterLeaveEventArgs(
        fMouseData.RowIndex, fMouseData.CellBounds);
      OnRowHdrMouseEnter(e);
      InvalidateMouseDataCellOnHotChangedIfRequired();
    }

    private void DoRowHdrMouseMove(MouseButtons button)
    {
      iGRowHdrMouseMoveEventArgs e = new iGRowHdrMouseMoveEventArgs(
        fMouseData.RowIndex, button, fMouseData.CellBounds, fMouseData.MousePos);
      OnRowHdrMouseMove(e);
    }

    /// <summary>
    /// Returns DoDefault from the event args, letting a handler suppress the default selection
    /// change.
    /// </summary>
    private bool DoRowHdrMouseDown(MouseButtons buttons, Keys modifierKeys)
    {
      iGRowHdrMouseDownEventArgs e = new iGRowHdrMouseDownEventArgs(
        fMouseData.RowIndex, buttons, fMouseData.CellBounds, fMouseData.MousePos, modifierKeys);
      OnRowHdrMouseDown(e);
      return e.DoDefault;
    }

    private bool DoRowHdrMouseUp(MouseButtons button, Keys modifierKeys)
    {
      iGRowHdrMouseUpEventArgs e = new iGRowHdrMouseUpEventArgs(
        fMouseData.RowIndex, button, fMouseData.CellBounds, fMouseData.MousePos, modifierKeys);
      OnRowHdrMouseUp(e);
      return e.DoDefault;
    }

    private void DoRowHdrClick(Keys modifierKeys)
    {
      iGRowHdrClickEventArgs e = new iGRowHdrClickEventArgs(fMouseData.RowIndex, fMouseData.CellBounds, modifierKeys);
      OnRowHdrClick(e);
    }

    private void DoRowHdrDoubleClick()
    {
      iGRowHdrDoubleClickEventArgs e = new iGRowHdrDoubleClickEventArgs(fMouseData.RowIndex, fMouseData.CellBounds);
      OnRowHdrDoubleClick(e);
    }
    
    /// <exclude/>
    protected virtual void OnRowHdrDoubleClick(iGRowHdrDoubleClickEventArgs e)
    {
      if (RowHdrDoubleClick != null)
        RowHdrDoubleClick(this, e);
    }
    
    /// <exclude/>
    protected virtual void OnRowHdrMouseDown(iGRowHdrMouseDownEventArgs e)
    {
      if (RowHdrMouseDown != null)
        RowHdrMouseDown(this, e);
    }

    /// <exclude/>
    protected virtual void OnRowHdrMouseUp(iGRowHdrMouseUpEventArgs e)
    {
      if (RowHdrMouseUp != null)
        RowHdrMouseUp(this, e);
    }

    /// <exclude/>
    protected virtual void OnRowHdrMouseEnter(iGRowHdrMouseEnterLeaveEventArgs e)
    {
      if (RowHdrMouseEnter != null)
        RowHdrMouseEnter(this, e);
    }

    /// <exclude/>
    protected virtual void OnRowHdrMouseLeave(iGRowHdrMouseEnterLeaveEventArgs e)
    {
      if (RowHdrMouseLeave != null)
        RowHdrMouseLeave(this, e);
    }

    /// <exclude/>
    protected virtual void OnRowHdrMouseMove(iGRowHdrMouseMoveEventArgs e)
    {
      if (RowHdrMouseMove != null)
        RowHdrMouseMove(this, e);
    }
    
    /// <exclude/>
    protected virtual void OnRowHdrClick(iGRowHdrClickEventArgs e)
    {
      if (RowHdrClick != null)
        RowHdrClick(this, e);
    }
    
    #endregion Row Header
    
    #region Row resizing

    /// <summary>
    /// On first arrival over a divider it creates resize data with zero heights and the min and max
    /// limits obtained in GetRowToResize. IsOverRowHdr records whether the pointer is inside the
    /// row header area. While the pointer stays on the same divider, only a change of that flag
    /// repaints the header.
    /// </summary>
    private void ProcessRowResizeAreaMouseMove(int x, int y, MouseButtons button, RowToResizeInfo rowToResizeInfo)
    {
      if (!RaiseMouseLeaveEventForPreviousMouseArea(iGMouseArea.RowResize))
        return;

      // Check if the area is hot for header
      bool isOverRowHdr = GetRowHeaderAreaBounds().Contains(x, y);

      iGControlState rsState = IsAnyDropDownActive() ? iGControlState.Normal : iGControlState.Hot;

      if (fMouseData.IsEmpty || fMouseData.Area != iGMouseArea.RowResize || fMouseData.RowIndex != rowToResizeInfo.Index)
      {
        // Mouse left previous area, start a new one.
        if (!fMouseData.IsEmpty && fMouseData.Area == iGMouseArea.RowResize)
          DoRowResizeAreaMouseLeave();

        // CellBounds is the row header rectangle of the row being resized: header left and width,
        // with the row's Y and height.
        fMouseData = new iGMouseEventsData(
          x, y, button, iGMouseArea.RowResize, rowToResizeInfo.Index, 1, -1, 0,
          rsState, new Rectangle(GetRowHeaderAreaLeft(), rowToResizeInfo.Y, fRowHeader.EffectiveWidth(), rowToResizeInfo.Height), false, -1, iGElemControl.None, Rectangle.Empty,
          new iGResizeRowData(0, 0, 0, rowToResizeInfo.MinHeight, rowToResizeInfo.MaxHeight, isOverRowHdr));
        DoRowResizeMouseEnter();
      }
      else
      {
        // Mouse is over the same row divider, adjust header hot state only.
        iGResizeRowData resizeData = (iGResizeRowData) fMouseData.Tag;
        if (resizeData.IsOverRowHdr != isOverRowHdr)
        {
          resizeData.IsOverRowHdr = isOverRowHdr;
          fMouseData.Tag = resizeData;
          InvalidateMouseDataCellOnHotChangedIfRequired();
        }
        fMouseData.MousePos = new Point(x, y);
      }

      if (!IsAnyDropDownActive())
        SetCursor(fCursorRowResize);
    }

    private bool GetRowToResize(int x, int y, out RowToResizeInfo rowToResizeInfo)
    {
      // User can resize row by mouse only if fRowResizeMode is not iGRowResizeMode.None.
      // If fRowResizeMode is iGRowResizeMode.RowHdr and the point is not over the row header, 
      // GetRowToResize returns false.
      // If fRowResizeMode is iGRowResizeMode.RowHdrAndFrozenCols and the point is not over the row header and frozen cols, 
      // GetRowToResize returns false.

      rowToResizeInfo = new RowToResizeInfo();
      if (fRowResizeMode == iGRowResizeMode.None)
        return false;

      if (fRowResizeMode == iGRowResizeMode.RowHdr)
      {
        if (!GetRowHeaderAreaBounds().Contains(x, y))
          return false;
      }
      else if (fRowResizeMode == iGRowResizeMode.RowHdrAndFrozenCols)
      {
        if (!GetRowHeaderAreaBounds().Contains(x, y) && !GetFrozenColsAreaBounds().Contains(x, y))
          return false;
      }
      else if (fRowResizeMode == iGRowResizeMode.RowHdrAndAllCols)
      {
        if (!GetRowHeaderAreaBounds().Contains(x, y))
        {
          // The cells span is computed left to right and then mirrored for right-to-left layout.
          // With Width 500, left 30 and width 300, it becomes 170 to 469.
          int cellsAreaLeft = GetCellsAreaLeft_NoRightToLeft();
          int cellsAreaWidth = fVisibleColsWidth;
          if (RightToLeft == RightToLeft.Yes)
            cellsAreaLeft = Width - cellsAreaLeft - cellsAreaWidth;
          if (x < cellsAreaLeft || x >= cellsAreaLeft + cellsAreaWidth)
            return false;
        }
      }

      // Whatever the mode, the point must also fall inside the combined cells and row header
      // bounds.
      if (!GetCellsAndRowHeaderAreaBounds(true).Contains(x, y))
        return false;

      // Below the last row, the last visible row's divider can still be grabbed while y is less
      // than its bottom plus fRowResizeAreaExtentToDivider.
      if (!GetRowFromY(y, out rowToResizeInfo.Index, out rowToResizeInfo.Y, out rowToResizeInfo.Height))
      {
        // Last drawn row and its divider is allowed to resize

        if (fLastVisibleRowIndex < 0)
          return false;

        int hr = RowToY(fLastVisibleRowIndex);
        int rowHeight = GetRowDataInternal(fLastVisibleRowIndex).Height;
        if (y >= hr + rowHeight + fRowResizeAreaExtentToDivider)
          return false;

        rowToResizeInfo.Index = fLastVisibleRowIndex;
        rowToResizeInfo.Y = hr;
        rowToResizeInfo.Height = rowHeight;
      }
      else
      {
        // If y in frozen row area, then row divider point (Y in row area) must not point to frozen row. Adjust Y and possible Height.

        int height = rowToResizeInfo.Height;
        int y0 = rowToResizeInfo.Y;

        // A scrolled row partly hidden under frozen rows has its top clipped to the frozen area's
        // bottom. With ymin 100, Y 90 and height 25, y0 becomes 100 and height becomes 15.
        if (fFrozenRowCount > 0 && rowToResizeInfo.Index >= fFrozenRowCount)
        {
          int ymin = GetEffectiveBorderWidth() + GetHeaderAreaHeight() + fFrozenRowsHeight;
          if (y0 < ymin)
          {
            int d = ymin - y0;
            y0 += d;
            height -= d;
          }
        }

        // In short rows the grab extent shrinks so a middle band of fRowResizeAreaProtectedSpace
        // stays free. With protected space 4, extent 3 and height 6, extent becomes (6-4)/2 = 1.
        // Any height up to 5 gives 0.
        int extent = fRowResizeAreaExtentToDivider;
        if (height < fRowResizeAreaProtectedSpace + 2*fRowResizeAreaExtentToDivider)
        {
          extent = (height - fRowResizeAreaProtectedSpace)/2;
          if (extent < 0)
            extent = 0;
        }

        // Check the divider corresponding to the row prior to rowToResizeInfo.Index first
        if (!IsRowFirstVisibleInternal(rowToResizeInfo.Index) && y >= y0 - extent && y < y0 + extent)
        {
          rowToResizeInfo.Index = GetPrevVisibleRow(rowToResizeInfo.Index);
          rowToResizeInfo.Height = GetRowDataInternal(rowToResizeInfo.Index).Height;
          rowToResizeInfo.Y -= rowToResizeInfo.Height;
        }
        else
        {
          if (y < y0 + height - extent || y >= y0 + height + extent)
            return false;
        }
      }
      
      // A RequestRowResize handler can refuse the resize and set the min and max heights used
      // while dragging.
      return DoRequestRowResize(rowToResizeInfo.Index, out rowToResizeInfo.MinHeight, out rowToResizeInfo.MaxHeight);
    }
    
    /// <summary>
    /// Walks backward to the nearest row that is visible under its own, parent-expanded and filter
    /// flags. It returns -1 when no earlier row qualifies.
    /// </summary>
    private int GetPrevVisibleRow(int rowIndex)
    {
      CheckRowIndex(rowIndex);
      for (rowIndex--; rowIndex >= 0; rowIndex--)
      {
        iGRowData rd = GetRowDataInternal(rowIndex);
        if (IsRowVisibleInternal(rd.Visible, rd.VisibleParentExpanded, rd.VisibleFiltered))
          return rowIndex;
      }

      return -1;
    }
    
    /// <summary>
    /// Only the left button starts a resize. The starting height and vertical scroll value are
    /// stored, and NewRowHeight starts equal to the base height.
    /// </summary>
    private void ProcessRowResizeAreaMouseDown(int x, int y, MouseButtons button)
    {
      if (button != MouseButtons.Left)
        return;

      fMouseData.State = iGControlState.Pressed;
      fMouseData.MouseButton = button;
      fMouseData.MousePos = new Point(x, y);
      fMouseData.MouseDownMousePos = fMouseData.MousePos;

      // First memorize the row height and vScrollBarValue
      iGResizeRowData resizeData = (iGResizeRowData) fMouseData.Tag;
      resizeData.BaseRowHeight = resizeData.NewRowHeight = GetRowDataInternal(fMouseData.RowIndex).Height;
      resizeData.BaseVScrollBarValue = fVScrollBar.Value;
      fMouseData.Tag = resizeData;

      // In deferred mode a line marks the row's current bottom, at CellBounds.Y plus the height
      // minus 1.
      if (!fImmediateRowResizing)
        DrawHResizeLine(fMouseData.CellBounds.Y + resizeData.BaseRowHeight - 1);
    }

    private void ProcessRowResizeAreaMouseMovePressed(int y)
    {
      iGResizeRowData resizeData = (iGResizeRowData) fMouseData.Tag;
      if (!fIsRowResizing)
      {
        // The start-change event is raised on the first pressed move, not on mouse down, so a
        // plain click raises no height events.
        DoRowHeightStartChange(resizeData.BaseRowHeight);
        fIsRowResizing = true;
      }

      // The height is the base height plus the vertical drag distance. It is floored at 0, then
      // capped by MaxHeight, then raised to MinHeight, so MinHeight wins if it exceeds MaxHeight.
      // A negative limit means none. For example, base 20 dragged up 15 gives 5, or 8 with
      // MinHeight 8.
      int rowHeight = resizeData.BaseRowHeight + (y - fMouseData.MouseDownMousePos.Y);

      // Minimum for rowHeight is 0
      if (rowHeight < 0)
        rowHeight = 0;

      // Height optionally overrided by the user
      if (resizeData.MaxHeight >= 0 && rowHeight > resizeData.MaxHeight)
        rowHeight = resizeData.MaxHeight;
      if (resizeData.MinHeight >= 0 && rowHeight < resizeData.MinHeight)
        rowHeight = resizeData.MinHeight;

      if (fImmediateRowResizing)
      {
        // If the vertical bar's value has dropped since the press, growth up to that drop is taken
        // off the new height. The base scroll value and the press point are shifted by the same
        // amount. With scrollDelta 10, current height 30 and target 45, delta is 10, so the row
        // becomes 35 and the press Y moves down 10.
        int scrollDelta = resizeData.BaseVScrollBarValue - fVScrollBar.Value;
        if (scrollDelta > 0)
        {
          int resizeDelta = rowHeight - GetRowDataInternal(fMouseData.RowIndex).Height;
          if (resizeDelta > 0)
          {
            int delta = (resizeDelta > scrollDelta) ? scrollDelta : resizeDelta;
            resizeData.BaseVScrollBarValue -= delta;
            fMouseData.MouseDownMousePos = new Point(fMouseData.MouseDownMousePos.X, fMouseData.MouseDownMousePos.Y + delta);
            rowHeight -= delta;
          }
        }
        SetRowHeight(fMouseData.RowIndex, rowHeight);
        resizeData.NewRowHeight = rowHeight;
      }
      else
      {
        // The old line is drawn again at its old position before the new one is drawn; this is the
        // same pattern StopResizingRow uses to take the line away.
        if (rowHeight != resizeData.NewRowHeight)
        {
          DrawHResizeLine(fMouseData.CellBounds.Y + resizeData.NewRowHeight - 1);
          resizeData.NewRowHeight = rowHeight;
          DrawHResizeLine(fMouseData.CellBounds.Y + resizeData.NewRowHeight - 1);
        }
      }

      fMouseData.Tag = resizeData;

      DoRowHeightChanging(rowHeight);
    }

    /// <summary>
    /// In deferred mode it removes the tracking line and applies NewRowHeight only when apply is
    /// true; immediate mode has already set the height. CellBounds is refreshed because the height
    /// may have changed. The true result tells callers a resize was in progress.
    /// </summary>
    private bool StopResizingRow(bool apply)
    {
      if (fIsRowResizing)
      {
        // Draw the final/initial non-immediate resize line
        iGResizeRowData resizeData = (iGResizeRowData) fMouseData.Tag;
        if (!fImmediateRowResizing)
        {
          DrawHResizeLine(fMouseData.CellBounds.Y + resizeData.NewRowHeight - 1);

          if (apply)
            SetRowHeight(fMouseData.RowIndex, resizeData.NewRowHeight);
        }

        fMouseData.State = iGControlState.Normal;
        fMouseData.MouseButton = MouseButtons.None;

        fMouseData.CellBounds = GetRowHdrBounds(fMouseData.RowIndex);      
        DoRowHeightEndChange(resizeData.NewRowHeight);

        fIsRowResizing = false;

        // Don't restart row resizing on MouseMove
        return true;
      }

      return false;
    }

    /// <summary>
    /// A release without any drag only clears the pressed state.
    /// </summary>
    private void ProcessRowResizeAreaMouseUp(MouseButtons button)
    {
      if (button != MouseButtons.Left)
        return;

      if (StopResizingRow(true))
        return;

      fMouseData.State = iGControlState.Normal;
      fMouseData.MouseButton = MouseButtons.None;
    }
    
    /// <summary>
    /// When the divider double-click event allows it, the row is auto-fitted between start and end
    /// change events. The row index and BaseRowHeight are read before EmptyMouse clears fMouseData.
    /// </summary>
    private void ProcessRowResizeAreaDoubleClick()
    {
      if (DoRowDividerDoubleClick())
      {
        if (fMouseData.IsEmpty)
          return;
        
        int rowIndex = fMouseData.RowIndex;
        int oldHeight = ((iGResizeRowData) fMouseData.Tag).BaseRowHeight;

        EmptyMouse();

        DoRowHeightStartChange(oldHeight);
        int rowHeight = AutoHeightRow(rowIndex);
        DoRowHeightEndChange(rowHeight);
      }
    }
    
    /// <summary>
    /// Repaints the header out of its hot look and restores the default cursor.
    /// </summary>
    private void DoRowResizeAreaMouseLeave()
    {
      InvalidateMouseDataCellOnHotChangedIfRequired();
      SetCursor(null);
    }
    
    private void DoRowResizeMouseEnter()
    {
      InvalidateMouseDataCellOnHotChangedIfRequired();
    }

    /// <summary>
    /// Returns AllowResizing and passes back the handler's MinHeight and MaxHeight for clamping
    /// during the drag.
    /// </summary>
    private bool DoRequestRowResize(int rowIndex, out int minHeight, out int maxHeight)
    {
      iGRequestRowResizeEventArgs e = new iGRequestRowResizeEventArgs(rowIndex);
      OnRequestRowResize(e);
      minHeight = e.MinHeight;
      maxHeight = e.MaxHeight;
      return e.AllowResizing;
    }
    #endregion Row resizing
  }
}
