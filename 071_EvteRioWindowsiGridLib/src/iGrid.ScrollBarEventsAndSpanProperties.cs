/*
 * Manages the grid's two scroll bars and the row and column spans of header and footer cells. When
 * redraw is on, the horizontal bar's range, position and size come from how far the scrollable
 * columns overflow the visible area; when redraw is off, only a pending maximum offset is kept.
 * The value-changed handlers move the viewport's first-row fields along with the vertical bar.
 * They then either shift the existing pixels with ScrollWindowEx and repaint at once, or
 * invalidate the scrolled region. Last, they store the new value as the old one and raise the
 * public events. The span members check indices, overlap and the frozen-column edge, then split
 * and merge the header or footer span map picked by the section argument.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.ComponentModel.Design.Serialization;

namespace EvteRio.Windows.iGridLib
{
    #region iGrid
    public partial class iGrid : System.Windows.Forms.Control, System.ComponentModel.ISupportInitialize, ICustomTypeDescriptor
    {
        /// <summary>
        /// Sizes and places the horizontal bar. With redraw off it only tracks the largest allowed
        /// offset. With redraw on it sets the range and clamps the value, then shows, positions and
        /// locks the bar or hides it. r is how far the columns overflow the area; for example, 1200
        /// px of columns in an 800 px area gives r = 400.
        /// </summary>
        void SetHScrollBarVisibility(bool hScrollBarVisible, bool vScrollBarVisible, int scrollableColsWidth, int scrollableAreaWidth, int borderSize)
        {
            int r = scrollableColsWidth - scrollableAreaWidth;            
            if (!fRedraw)
            {
                // With redraw off the pending maximum can only shrink, because Min keeps the
                // smaller of the stored and new overflow. Without any overflow it drops to 0.
                if (r > 0)
                    fRedrawOffHScrollBarMaxValue = Math.Min(fRedrawOffHScrollBarMaxValue, r);
                else
                    fRedrawOffHScrollBarMaxValue = 0;
            }
            else
            {
                if (r > 0)
                {
                    fAreCellsSrollableHorz = true;
                    // With the example above, Maximum becomes 1199 and LargeChange 800, so one
                    // page equals the visible width.
                    fHScrollBar.Maximum = scrollableColsWidth - 1;                    
                    fHScrollBar.LargeChange = scrollableAreaWidth;
                    // If the columns shrank, an offset beyond the new overflow is pulled back to
                    // r, so the view never scrolls past the last column.
                    if (fHScrollBar.Value > r)
                        SetHScrollBarValue(r, true);
                }
                else
                {
                    HideHScrollBar();
                }

                if (hScrollBarVisible)
                {
                    // In right-to-left layout the vertical bar sits at the left border (see
                    // LayoutVScrollBar), so the horizontal bar starts just to its right.
                    if (RightToLeft == RightToLeft.Yes && vScrollBarVisible)
                        fHScrollBar.Left = borderSize + fVScrollBar.Width;
                    else
                        fHScrollBar.Left = borderSize;
                    // Left is set above because LayoutHScrollBar sets only Top and Width.
                    LayoutHScrollBar(borderSize, vScrollBarVisible);
                    // The bar is shown but locked when a page would be zero pixels or when the
                    // cells have not been marked horizontally scrollable.
                    fHScrollBar.Locked = fHScrollBar.LargeChange == 0 || !fAreCellsSrollableHorz;
                    SetHScrollBarVisible(true);
                }
                else
                {
                    SetHScrollBarVisible(false);
                }
            }
        }

        /// <summary>
        /// Puts the vertical bar against the left border in right-to-left layout and against the
        /// right border otherwise. Its height runs from its current Top down to the bottom border
        /// and leaves room for a visible horizontal bar. Example: Height 300, border 1, Top 20 and
        /// a 17 px horizontal bar give 300 - 1 - 20 - 17 = 262.
        /// </summary>
        void LayoutVScrollBar(int borderSize, bool hScrollVisible)
        {
            if (RightToLeft == RightToLeft.Yes)
            {
                fVScrollBar.Left = borderSize;
            }
            else
            {
                fVScrollBar.Left = Width - borderSize - fVScrollBar.Width; 
            }
            int height = (Height - borderSize - fVScrollBar.Top);
            if (hScrollVisible)
                height -= fHScrollBar.Height;
            fVScrollBar.Height = height;
        }

        /// <summary>
        /// Puts the horizontal bar just above the bottom border and spans the inner width, less the
        /// vertical bar when it is shown. Example: Width 500, border 2 and a 17 px vertical bar
        /// give 500 - 4 - 17 = 479.
        /// </summary>
        void LayoutHScrollBar(int borderSize, bool vScrollVisible)
        {
            fHScrollBar.Top = Height - borderSize - fHScrollBar.Height;            
            int width = Width - 2 * borderSize;
            if (vScrollVisible)
                width -= fVScrollBar.Width;
            fHScrollBar.Width = width;
        }

        /// <summary>
        /// True only when every condition holds: native scrolling is not blocked for this change,
        /// there is no background image, the back color is fully opaque, nothing is waiting to be
        /// repainted, and no watermark, custom background or post-paint drawing is active. Both
        /// value-changed handlers require it before they shift pixels with ScrollWindowEx instead
        /// of repainting.
        /// </summary>
        bool CanUseNativeScrollGeneral()
        {
            return !fProhibitNativeScrollWindow && BackgroundImage == null && BackColor.A == 255 && ControlHasNoUpdateRegion() &&
                   !fWatermarkWasDrawn && !fDrawCustomBackground && !fPostPaintEnabled;
        }
        /// <summary>
        /// Win32 GetUpdateRect with a null rectangle pointer only reports whether the window's
        /// update region is non-empty, so a false return means no pending invalid area.
        /// </summary>
        bool ControlHasNoUpdateRegion()
        {
            return !iGNativeMethods.GetUpdateRect(this.Handle, System.IntPtr.Zero, false);
        }

        /// <summary>
        /// Handles a change of the vertical bar's value. It cancels any edit even when redraw is
        /// off. In that case it returns before fOldVScrollValue is updated, so the next handled
        /// change measures its delta from the last value handled with redraw on.
        /// </summary>
        void fVScrollBar_ValueChanged(object sender, System.EventArgs e)
        {
            CancelAnyEdit();
            if (!fRedraw)
                return;
            // The argument is the scroll position of the top edge of the current first viewport
            // row: the old value less the part of that row hidden above the view. The Plus walk
            // moves forward from it and the Minus walk moves backward.
            if (fVScrollBar.Value > fOldVScrollValue)
                AdjustViewportFirstRowVars_Plus(fOldVScrollValue - fViewportFirstRowHiddenHeight);
            else
                if (fVScrollBar.Value < fOldVScrollValue)
                    AdjustViewportFirstRowVars_Minus(fOldVScrollValue - fViewportFirstRowHiddenHeight);
            // Pixel shifting is used only while the bar paints itself (opacity 1), the general
            // conditions allow it, and no vertically merged cells exist.
            if (!fVScrollBar.SuppressOnPaint && CanUseNativeScrollGeneral() && fMergedCellCountVert == 0)
            {
                Rectangle scrollableArea = GetBoundsOfScrollableVertArea();
                // A positive delta means the value went down and the content moves down. Example:
                // old 100, new 60 gives delta 40, and the area's pixels shift 40 px down.
                int scrollValueDelta = fOldVScrollValue - fVScrollBar.Value;
                // If the shift is as tall as the area or taller, no pixels would stay on screen,
                // so the region is simply invalidated.
                if (scrollableArea.Height > Math.Abs(scrollValueDelta))
                {
                    iGNativeMethods.iGRECT scrollableArea_e = new iGNativeMethods.iGRECT(scrollableArea);
                    // The same rectangle serves as scroll and clip area, so header and frozen rows
                    // outside it stay put. SW_INVALIDATE marks the uncovered strip for repainting.
                    iGNativeMethods.ScrollWindowEx(Handle, 0, scrollValueDelta, ref scrollableArea_e, ref scrollableArea_e, System.IntPtr.Zero, System.IntPtr.Zero, iGNativeMethods.ScrollWindowExFlags.SW_INVALIDATE);
                    // Records that the last native scroll was vertical; the horizontal handler
                    // sets this to false.
                    fScrollWindowVert = true;
                    // Paints the uncovered strip at once, before the events below are raised.
                    Update();
                }
                else
                    InvalidateAfterScrollVert();
            }
            else
                InvalidateAfterScrollVert();
            // The block on native scrolling lasts for one handled change and is cleared here.
            fProhibitNativeScrollWindow = false;
            fOldVScrollValue = fVScrollBar.Value;
            MouseOnScroll();
            OnVScrollBarValueChanged(System.EventArgs.Empty);
        }

        /// <summary>
        /// Returns the cell and row-header area with the frozen rows cut off its top, which is the
        /// band that moves when scrolling vertically.
        /// </summary>
        Rectangle GetBoundsOfScrollableVertArea()
        {
            Rectangle rect = GetCellsAndRowHeaderAreaBounds(true);
            rect.Y += fFrozenRowsHeight;
            rect.Height -= fFrozenRowsHeight;
            return rect;
        }

        /// <summary>
        /// Invalidates everything inside the border below the column header and the frozen rows,
        /// across the full width. Example: border 1, header 24, frozen rows 40 give a top edge of
        /// 65.
        /// </summary>
        void InvalidateAfterScrollVert()
        {
            int borderSize = GetEffectiveBorderWidth();
            int hdrAreaHeight = GetHeaderAreaHeight();
            Invalidate(System.Drawing.Rectangle.FromLTRB(borderSize, hdrAreaHeight + borderSize + fFrozenRowsHeight, Width - borderSize, Height - borderSize));
        }

        /// <summary>
        /// Horizontal counterpart of fVScrollBar_ValueChanged. It has no first-row walk. Native
        /// scrolling also requires that there are no group rows, or that the level area scrolls.
        /// </summary>
        void fHScrollBar_ValueChanged(object sender, System.EventArgs e)
        {
            CancelAnyEdit();
            if (!fRedraw)
                return;                
            if (!fHScrollBar.SuppressOnPaint && CanUseNativeScrollGeneral() && (fGroupRowCount == 0 || IsLevelAreaScrollable()))
            {
                Rectangle scrollableArea = GetBoundsOfScrollableHorzArea();
                int scrollValueDelta = fOldHScrollValue - fHScrollBar.Value;
                if (scrollableArea.Width > Math.Abs(scrollValueDelta))
                {
                    // In right-to-left layout the columns run the other way, so the sign is
                    // flipped. Example: old 0, new 30 gives -30, which becomes +30 and shifts the
                    // pixels right.
                    if (RightToLeft == RightToLeft.Yes)
                        scrollValueDelta = -scrollValueDelta;
                    iGNativeMethods.iGRECT scrollableArea_e = new iGNativeMethods.iGRECT(scrollableArea);
                    iGNativeMethods.ScrollWindowEx(Handle, scrollValueDelta, 0, ref scrollableArea_e, ref scrollableArea_e, System.IntPtr.Zero, System.IntPtr.Zero, iGNativeMethods.ScrollWindowExFlags.SW_INVALIDATE);
                    fScrollWindowVert = false;
                    Update();
                }
                else
                    InvalidateAfterScrollHorz();
            }
            else
                InvalidateAfterScrollHorz();
            fProhibitNativeScrollWindow = false;
            fOldHScrollValue = fHScrollBar.Value;
            MouseOnScroll();
            OnHScrollBarValueChanged(System.EventArgs.Empty);
        }

        /// <summary>
        /// Returns the band that moves horizontally: inside the border, below the group box, above
        /// the horizontal bar, and without the row header, frozen columns and vertical bar. In
        /// right-to-left layout these sit on the other side, so only x changes. Example: Width 600,
        /// border 1, row header 40, vertical bar 17, frozen 100 give width 441, with x = 141
        /// left-to-right or x = 18 right-to-left.
        /// </summary>
        Rectangle GetBoundsOfScrollableHorzArea()
        {
            int borderSize = GetEffectiveBorderWidth();
            int rowHdrWidth = fRowHeader.EffectiveWidth();
            int groupBoxHeight = GetGroupBoxHeight();
            int vScrollBarWidth = GetVScrollBarWidth();
            int x = RightToLeft == RightToLeft.Yes ?
                borderSize + vScrollBarWidth :
                borderSize + rowHdrWidth + fFrozenColsWidth;
            int y = borderSize + groupBoxHeight;
            int width = Width - 2 * borderSize - rowHdrWidth - vScrollBarWidth - fFrozenColsWidth;
            int height = Height - 2 * borderSize - groupBoxHeight - GetHScrollBarHeight();
            return new Rectangle(x, y, width,  height);
        }

        /// <summary>
        /// Invalidates the full inner height and every column except the row-header strip. That
        /// strip is at the left normally and at the right in right-to-left layout.
        /// </summary>
        void InvalidateAfterScrollHorz()
        {
            int borderSize = GetEffectiveBorderWidth();
            int rowHdrWidth = fRowHeader.EffectiveWidth();
            if (RightToLeft == RightToLeft.Yes)
                Invalidate(System.Drawing.Rectangle.FromLTRB(borderSize, borderSize, Width - borderSize - rowHdrWidth, Height - borderSize));
            else
                Invalidate(System.Drawing.Rectangle.FromLTRB(borderSize + rowHdrWidth, borderSize, Width - borderSize, Height - borderSize));
        }

        /// <summary>
        /// Resets the viewport to the first non-frozen row with nothing hidden. Its visible-before
        /// count becomes the number of visible frozen rows, up to fRowCount. Example: 3 frozen rows
        /// with one hidden gives index 3 and count 2.
        /// </summary>
        void NullViewportFirstRowVars()
        {
            fViewportFirstRowIndex = fFrozenRowCount;
            fViewportFirstRowHiddenHeight = 0;
            fViewportFirstRowVisibleCountBefore = 0;
            for (int i = 0; i < fFrozenRowCount && i < fRowCount; i++)
            {
                iGRowData rowData = GetRowDataInternal(i);
                if (IsRowVisibleInternal(rowData.Visible, rowData.VisibleParentExpanded, rowData.VisibleFiltered))
                    fViewportFirstRowVisibleCountBefore++;
            }
        }

        /// <summary>
        /// The old value is zeroed before the bar is set, so later deltas are measured from 0.
        /// </summary>
        void NullVScrollBar()
        {
            fOldVScrollValue = 0;
            SetVScrollBarValue(0, true); 
        }

        /// <summary>
        /// Walks backward from the current first row until a row top is at or above the bar value.
        /// It stops at the first non-frozen row. Hidden rows are passed over without changing top.
        /// Example: row 10 at top 500, value 470, rows 9 and 8 each 20 px: top goes 480, then 460.
        /// The result is index 8 with 10 px hidden.
        /// </summary>
        void AdjustViewportFirstRowVars_Minus(int top)
        {
            // When this flag is set, the first-row fields are left as they are.
            if (fIgnoreAdjustViewportFirstRowVars)
                return;
            int vScrollBarValue = fVScrollBar.Value;
            while(vScrollBarValue < top)
            {
                if (fViewportFirstRowIndex <= fFrozenRowCount)
                    break;
                iGRowData rowData = GetRowDataInternal(--fViewportFirstRowIndex);
                if (IsRowVisibleInternal(rowData.Visible, rowData.VisibleParentExpanded, rowData.VisibleFiltered)
                    )
                {
                    fViewportFirstRowVisibleCountBefore--;
                    top -= rowData.Height;
                }
            }
            fViewportFirstRowHiddenHeight = vScrollBarValue - top;
        }

        void AdjustViewportFirstRowVars_Plus(int top)
        {
            if (fIgnoreAdjustViewportFirstRowVars)
                return;
            int vScrollBarValue = fVScrollBar.Value;
            // top becomes the bottom edge of the current first row when that row is visible. A
            // hidden row adds no height.
            iGRowData rowData = GetRowDataInternal(fViewportFirstRowIndex);
            if (IsRowVisibleInternal(rowData.Visible, rowData.VisibleParentExpanded, rowData.VisibleFiltered)
                )
                top += rowData.Height;
            // Moves forward while the bar value is at or past that bottom edge. Each visible row
            // left behind is counted, and the next row's height is added. The walk stops at the
            // last row.
            while (vScrollBarValue >= top)
            {
                if (fViewportFirstRowIndex >= fRowCount - 1)
                    break;                
                if (IsRowVisibleInternal(rowData.Visible, rowData.VisibleParentExpanded, rowData.VisibleFiltered)
                    )
                    fViewportFirstRowVisibleCountBefore++;
                rowData = GetRowDataInternal(++fViewportFirstRowIndex);
                if (IsRowVisibleInternal(rowData.Visible, rowData.VisibleParentExpanded, rowData.VisibleFiltered)
                    )
                    top += rowData.Height;
            }
            // value - top + the current row's height is the value minus that row's top edge.
            // Example: row 5 at 200, rows 20 px each, value 245: top goes 220, then 240, then 260
            // and stops at row 7. The result is 245 - 260 + 20 = 5.
            fViewportFirstRowHiddenHeight = -top + vScrollBarValue;
            if (IsRowVisibleInternal(rowData.Visible, rowData.VisibleParentExpanded, rowData.VisibleFiltered))
                fViewportFirstRowHiddenHeight += rowData.Height;
        }

        /// <summary>
        /// Returns true in case the specified point is over the visible vertical scroll bar.
        /// </summary>
        /// <param name="x">The x-coordinate of a point. This point is relative to the control's coordinates.</param>
        /// <param name="y">The y-coordinate of a point. This point is relative to the control's coordinates.</param>
        /// <returns>True if is point over vertical scroll bar.</returns>
        public bool IsPointOverVScrollBar(int x, int y)
        {
            // A hidden bar still has bounds, so visibility is checked first. Bounds are in the
            // grid's client coordinates, which is also how the Invalidated handlers offset them.
            if (fVScrollBar.Visible)
                return fVScrollBar.Bounds.Contains(x, y);
            else
                return false;
        }
        /// <summary>
        /// Returns true in case the specified point is over the visible horizontal scroll bar.
        /// </summary>
        /// <param name="x">The x-coordinate of a point. This point is relative to the control's coordinates.</param>
        /// <param name="y">The y-coordinate of a point. This point is relative to the control's coordinates.</param>
        /// <returns>True if is point over horizontal scroll bar.</returns>
        public bool IsPointOverHScrollBar(int x, int y)
        {
            if (fHScrollBar.Visible)
                return fHScrollBar.Bounds.Contains(x, y);
            else
                return false;
        }

        /// <summary>
        /// This method returns true in a particular case when the specified point is over the size box area of the control. Otherwise, it returns false.
        /// </summary>
        /// <param name="x">The x-coordinate of a point. This point is relative to the control's coordinates.</param>
        /// <param name="y">The y-coordinate of a point. This point is relative to the control's coordinates.</param>
        /// <param name="checkSizeGripVisible">If true then the method first checks if the size grip of the top level parent is visible. If the size grip is not visible then the method immediately returns false.</param>
        /// <returns>True in a particular case when the point is over size box area.</returns>
        public bool IsPointOverSizeBox(int x, int y, bool checkSizeGripVisible)
        {
            // Checks from cheapest to most specific: the size box must be shown, then the
            // top-level size grip if asked, then the point itself.
            if (!IsSizeBoxVisible())
                return false;
            if (checkSizeGripVisible && !IsSizeGripVisible())
                return false;
            return IsPointOverSizeBoxArea(x, y, /*wm_nchittest*/false);
        }

        /// <summary>
        /// The size box is the corner square past the horizontal bar's end and below the vertical
        /// bar. Left-to-right, x must be at or past the horizontal bar's right edge and y at or
        /// below the vertical bar's bottom. Unless wmNCHitTest is true, x must also be left of the
        /// vertical bar's right edge and y above the horizontal bar's bottom. This closes the
        /// square, whereas hit testing accepts anything beyond the corner.
        /// </summary>
        bool IsPointOverSizeBoxArea(int x, int y, bool wmNCHitTest)
        {
            if (RightToLeft == RightToLeft.Yes)
                return x <= fHScrollBar.Left && fVScrollBar.Bottom <= y && 
                    (wmNCHitTest || x < fVScrollBar.Right && y < fHScrollBar.Bottom);
            else
                return fHScrollBar.Right <= x && fVScrollBar.Bottom <= y && 
                    (wmNCHitTest || x < fVScrollBar.Right && y < fHScrollBar.Bottom);
        }

        /// <summary>
        /// Forwards the bar's ValueChanging arguments to the grid's event unchanged, so subscribers
        /// get the same object the bar created.
        /// </summary>
        void fVScrollBar_ValueChanging(object sender, iGScrollBarValueChangingEventArgs e)
        {
            OnVScrollBarValueChanging(e);
        }

        void fHScrollBar_ValueChanging(object sender, iGScrollBarValueChangingEventArgs e)
        {
            OnHScrollBarValueChanging(e);
        }

        /// <summary>
        /// Like the other protected virtual On methods below, this raises its event only when there
        /// is a subscriber. A derived class can override it to add work or suppress the event.
        /// </summary>
        protected virtual void OnVScrollBarWidthChanged(System.EventArgs e)
        {
            if (VScrollBarWidthChanged != null)
                VScrollBarWidthChanged(this, e);
        }
        protected virtual void OnHScrollBarHeightChanged(System.EventArgs e)
        {
            if (HScrollBarHeightChanged != null)
                HScrollBarHeightChanged(this, e);
        }
        protected virtual void OnVScrollBarVisibleChanged(System.EventArgs e)
        {
            if (VScrollBarVisibleChanged != null)
                VScrollBarVisibleChanged(this, e);
        }
        protected virtual void OnHScrollBarVisibleChanged(System.EventArgs e)
        {
            if (HScrollBarVisibleChanged != null)
                HScrollBarVisibleChanged(this, e);
        }
        protected virtual void OnVScrollBarScroll(iGScrollEventArgs e)
        {
            if (VScrollBarScroll != null)
                VScrollBarScroll(this, e);
        }
        protected virtual void OnHScrollBarScroll(iGScrollEventArgs e)
        {
            if (HScrollBarScroll != null)
                HScrollBarScroll(this, e);
        }
        protected virtual void OnVScrollBarValueChanging(iGScrollBarValueChangingEventArgs e)
        {
            if (VScrollBarValueChanging != null)
                VScrollBarValueChanging(this, e);
        }
        protected virtual void OnHScrollBarValueChanging(iGScrollBarValueChangingEventArgs e)
        {
            if (HScrollBarValueChanging != null)
                    HScrollBarValueChanging(this, e);
        }
        protected virtual void OnVScrollBarValueChanged(System.EventArgs e)
        {
            if (VScrollBarValueChanged != null)
                VScrollBarValueChanged(this, e);
        }
        protected virtual void OnHScrollBarValueChanged(System.EventArgs e)
        {
            if (HScrollBarValueChanged != null)
                HScrollBarValueChanged(this, e);
        }
        protected virtual void OnVScrollBarCustomButtonClick(iGScrollBarCustomButtonClickEventArgs e)
        {
            if (VScrollBarCustomButtonClick != null)
                VScrollBarCustomButtonClick(this, e);
        }
        protected virtual void OnVScrollBarCustomButtonDrawBackground(iGScrollBarCustomButtonDrawEventArgs e)
        {
            if (VScrollBarCustomButtonDrawBackground != null)
                VScrollBarCustomButtonDrawBackground(this, e);
        }
        protected virtual void OnVScrollBarCustomButtonDrawForeground(iGScrollBarCustomButtonDrawEventArgs e)
        {
            if (VScrollBarCustomButtonDrawForeground != null)
                VScrollBarCustomButtonDrawForeground(this, e);
        }
        protected virtual void OnVScrollBarCustomButtonMouseDown(iGScrollBarCustomButtonMouseDownUpEventArgs e)
        {
            if (VScrollBarCustomButtonMouseDown != null)
                VScrollBarCustomButtonMouseDown(this, e);
        }
        protected virtual void OnVScrollBarCustomButtonMouseUp(iGScrollBarCustomButtonMouseDownUpEventArgs e)
        {
            if (VScrollBarCustomButtonMouseUp != null)
                VScrollBarCustomButtonMouseUp(this, e);
        }
        protected virtual void OnVScrollBarCustomButtonMouseEnter(iGScrollBarCustomButtonMouseEnterLeaveEventArgs e)
        {
            if (VScrollBarCustomButtonMouseEnter != null)
                VScrollBarCustomButtonMouseEnter(this, e);
        }
        protected virtual void OnVScrollBarCustomButtonMouseLeave(iGScrollBarCustomButtonMouseEnterLeaveEventArgs e)
        {
            if (VScrollBarCustomButtonMouseLeave != null)
                VScrollBarCustomButtonMouseLeave(this, e);
        }
        protected virtual void OnVScrollBarCustomButtonMouseMove(iGScrollBarCustomButtonMouseMoveEventArgs e)
        {
            if (VScrollBarCustomButtonMouseMove != null)
                VScrollBarCustomButtonMouseMove(this, e);
        }
        protected virtual void OnHScrollBarCustomButtonClick(iGScrollBarCustomButtonClickEventArgs e)
        {
            if (HScrollBarCustomButtonClick != null)
                HScrollBarCustomButtonClick(this, e);
        }
        protected virtual void OnHScrollBarCustomButtonDrawBackground(iGScrollBarCustomButtonDrawEventArgs e)
        {
            if (HScrollBarCustomButtonDrawBackground != null)
                HScrollBarCustomButtonDrawBackground(this, e);
        }
        protected virtual void OnHScrollBarCustomButtonDrawForeground(iGScrollBarCustomButtonDrawEventArgs e)
        {
            if (HScrollBarCustomButtonDrawForeground != null)
                HScrollBarCustomButtonDrawForeground(this, e);
        }
        protected virtual void OnHScrollBarCustomButtonMouseDown(iGScrollBarCustomButtonMouseDownUpEventArgs e)
        {
            if (HScrollBarCustomButtonMouseDown != null)
                HScrollBarCustomButtonMouseDown(this, e);
        }
        protected virtual void OnHScrollBarCustomButtonMouseUp(iGScrollBarCustomButtonMouseDownUpEventArgs e)
        {
            if (HScrollBarCustomButtonMouseUp != null)
                HScrollBarCustomButtonMouseUp(this, e);
        }
        protected virtual void OnHScrollBarCustomButtonMouseEnter(iGScrollBarCustomButtonMouseEnterLeaveEventArgs e)
        {
            if (HScrollBarCustomButtonMouseEnter != null)
                HScrollBarCustomButtonMouseEnter(this, e);
        }
        protected virtual void OnHScrollBarCustomButtonMouseLeave(iGScrollBarCustomButtonMouseEnterLeaveEventArgs e)
        {
            if (HScrollBarCustomButtonMouseLeave != null)
                HScrollBarCustomButtonMouseLeave(this, e);
        }
        protected virtual void OnHScrollBarCustomButtonMouseMove(iGScrollBarCustomButtonMouseMoveEventArgs e)
        {
            if (HScrollBarCustomButtonMouseMove != null)
                HScrollBarCustomButtonMouseMove(this, e);
        }


        /// <summary>
        /// A user scroll of the vertical bar ends search-as-type unless that search is filtering
        /// rows. The horizontal Scroll handler does not do this.
        /// </summary>
        void fVScrollBar_Scroll(object sender, iGScrollEventArgs e)
        {
            if (!IsSearchAsTypeFilteringActive())
                CancelSearchAsType();
            OnVScrollBarScroll(e);
        }

        void fHScrollBar_Scroll(object sender, iGScrollEventArgs e)
        {
            OnHScrollBarScroll(e);
        }

        /// <summary>
        /// A change in thickness changes the space left for columns, so auto-sized columns are
        /// recomputed first. The bars are laid out again only when redraw is on, and then the width
        /// event is raised.
        /// </summary>
        void fVScrollBar_ThicknessChanged(object sender, System.EventArgs e)
        {
            if (fAutoResizeCols)
                DoAutoResizeCols(0, 0, false, /*doEvent*/true, /*minSize*/true);
            if (fRedraw) 
                AdjustScrollBars();
            OnVScrollBarWidthChanged(System.EventArgs.Empty);
        }

        /// <summary>
        /// The same sequence as the vertical thickness handler, including the column auto-resize.
        /// </summary>
        void fHScrollBar_ThicknessChanged(object sender, System.EventArgs e)
        {
            if (fAutoResizeCols)
                DoAutoResizeCols(0, 0, false, /*doEvent*/true, /*minSize*/true);
            if (fRedraw) 
                AdjustScrollBars();
            OnHScrollBarHeightChanged(System.EventArgs.Empty);
        }

        /// <summary>
        /// While the bar does not paint itself (opacity below 1), the grid draws it, so the bar's
        /// invalid area is moved into grid coordinates and invalidated there. Example: a bar at
        /// (483, 20) with invalid area (0, 5, 17, 10) invalidates (483, 25, 17, 10).
        /// </summary>
        void fVScrollBar_Invalidated(object sender, System.Windows.Forms.InvalidateEventArgs e)
        {
            if (fRedraw && fVScrollBar.SuppressOnPaint)
            {
                Rectangle invRect = e.InvalidRect;
                invRect.Offset(fVScrollBar.Left, fVScrollBar.Top);
                Invalidate(invRect);
            }
        }

        void fHScrollBar_Invalidated(object sender, System.Windows.Forms.InvalidateEventArgs e)
        {
            if (fRedraw && fHScrollBar.SuppressOnPaint)
            {
                Rectangle invRect = e.InvalidRect;
                invRect.Offset(fHScrollBar.Left, fHScrollBar.Top);
                Invalidate(invRect);
            }
        }

        void VScrollBar_CustomButtonDrawBackground(object sender, iGScrollBarCustomButtonDrawEventArgs e)
        {
            OnVScrollBarCustomButtonDrawBackground(e);
        }

        /// <summary>
        /// Subscribers draw first. If none set Handled and the button has no image (ImageIndex
        /// below 0), the built-in action icon is drawn, enabled unless the button state is
        /// Disabled, and only for actions that DrawActionIconSupported accepts.
        /// </summary>
        void VScrollBar_CustomButtonDrawForeground(object sender, iGScrollBarCustomButtonDrawEventArgs e)
        {
            OnVScrollBarCustomButtonDrawForeground(e);
            if (!e.Handled)
            {
                if (fVScrollBar.CustomButtons[e.Index].ImageIndex < 0)
                {
                    iGActions ai = fVScrollBar.CustomButtons[e.Index].Action;
                    if (DrawActionIconSupported(ai))
                        DrawActionIcon(e.Graphics, e.Bounds, ai, !(e.State == iGControlState.Disabled));
                }
            }
        }

        /// <summary>
        /// The button's built-in action runs before subscribers hear of the click.
        /// </summary>
        void VScrollBar_CustomButtonClick(object sender, iGScrollBarCustomButtonClickEventArgs e)
        {
            PerformAction(fVScrollBar.CustomButtons[e.Index].Action);
            OnVScrollBarCustomButtonClick(e);
        }

        void VScrollBar_CustomButtonMouseDown(object sender, iGScrollBarCustomButtonMouseDownUpEventArgs e)
        {
            OnVScrollBarCustomButtonMouseDown(e);
        }

        void VScrollBar_CustomButtonMouseUp(object sender, iGScrollBarCustomButtonMouseDownUpEventArgs e)
        {
            OnVScrollBarCustomButtonMouseUp(e);
        }

        void VScrollBar_CustomButtonMouseEnter(object sender, iGScrollBarCustomButtonMouseEnterLeaveEventArgs e)
        {
            OnVScrollBarCustomButtonMouseEnter(e);
        }

        void VScrollBar_CustomButtonMouseLeave(object sender, iGScrollBarCustomButtonMouseEnterLeaveEventArgs e)
        {
            OnVScrollBarCustomButtonMouseLeave(e);
        }

        void VScrollBar_CustomButtonMouseMove(object sender, iGScrollBarCustomButtonMouseMoveEventArgs e)
        {
            OnVScrollBarCustomButtonMouseMove(e);
        }

        void HScrollBar_CustomButtonClick(object sender, iGScrollBarCustomButtonClickEventArgs e)
        {
            PerformAction(fHScrollBar.CustomButtons[e.Index].Action);
            OnHScrollBarCustomButtonClick(e);
        }

        void HScrollBar_CustomButtonDrawBackground(object sender, iGScrollBarCustomButtonDrawEventArgs e)
        {
            OnHScrollBarCustomButtonDrawBackground(e);
        }

        /// <summary>
        /// The same fallback as the vertical bar's foreground drawing: the built-in icon is drawn
        /// only when subscribers left it unhandled and the button has no image.
        /// </summary>
        void HScrollBar_CustomButtonDrawForeground(object sender, iGScrollBarCustomButtonDrawEventArgs e)
        {
            OnHScrollBarCustomButtonDrawForeground(e);
            if (!e.Handled)
            {
                if (fHScrollBar.CustomButtons[e.Index].ImageIndex < 0)
                {
                    iGActions ai = fHScrollBar.CustomButtons[e.Index].Action;
                    if (DrawActionIconSupported(ai))
                        DrawActionIcon(e.Graphics, e.Bounds, ai, !(e.State == iGControlState.Disabled));
                }
            }
        }

        void HScrollBar_CustomButtonMouseDown(object sender, iGScrollBarCustomButtonMouseDownUpEventArgs e)
        {
            OnHScrollBarCustomButtonMouseDown(e);
        }

        void HScrollBar_CustomButtonMouseUp(object sender, iGScrollBarCustomButtonMouseDownUpEventArgs e)
        {
            OnHScrollBarCustomButtonMouseUp(e);
        }

        void HScrollBar_CustomButtonMouseEnter(object sender, iGScrollBarCustomButtonMouseEnterLeaveEventArgs e)
        {
            OnHScrollBarCustomButtonMouseEnter(e);
        }

        void HScrollBar_CustomButtonMouseLeave(object sender, iGScrollBarCustomButtonMouseEnterLeaveEventArgs e)
        {
            OnHScrollBarCustomButtonMouseLeave(e);
        }

        void HScrollBar_CustomButtonMouseMove(object sender, iGScrollBarCustomButtonMouseMoveEventArgs e)
        {
            OnHScrollBarCustomButtonMouseMove(e);
        }

        /// <summary>
        /// Opacity of the grid-drawn scroll bars, from 0 to 1. Setting the current value returns
        /// before the range check. At exactly 1 the bars paint themselves. Any smaller value makes
        /// them suppress their own painting, and their invalidations are routed to the grid.
        /// Example: 0.5 sets SuppressOnPaint on both bars.
        /// </summary>
        internal double ScrollBarOpacity
        {
            get
            {
                return fScrollBarOpacity;
            }
            set
            {
                if (fScrollBarOpacity == value)
                    return;
                if (value < 0 || value > 1)
                    throw new ArgumentOutOfRangeException();
                fScrollBarOpacity = value;
                if (fScrollBarOpacity == 1)
                {
                    fVScrollBar.SuppressOnPaint = false;
                    fHScrollBar.SuppressOnPaint = false;
                }
                else
                {
                    fVScrollBar.SuppressOnPaint = true;
                    fHScrollBar.SuppressOnPaint = true;
                }
                // Cached image attributes depend on the old opacity, so they are released here and
                // the whole grid is repainted if redraw is on.
                DisposeScrollBarOpacityImageAttributes();
                if (fRedraw)
                    Invalidate();
            }
        }

        #region Span

        /// <summary>
        /// Picks the span map array of the header or footer; any other section throws.
        /// </summary>
        int[] Span__GetMapArray(iGGridSection gridSection)
        {
            switch (gridSection)
            {
                case iGGridSection.Header: return fHeaderSpanMap;
                case iGGridSection.Footer: return fFooterSpanMap;
                default: throw new Exception();
            }
        }

        /// <summary>
        /// Row count of the header or footer; any other section throws.
        /// </summary>
        int Span__GetSectionRowCount(iGGridSection gridSection)
        {
            switch (gridSection)
            {
                case iGGridSection.Header: return fHeaderRowCount;
                case iGGridSection.Footer: return fFooterRowCount;
                default: throw new Exception();
            }
        }

        /// <summary>
        /// The visibility and height of one header or footer row, read through a single type.
        /// </summary>
        struct Span__SectionRowInfo
        {
            public bool Visible;
            public int Height;
        }

        /// <summary>
        /// Copies Visible and Height from the header or footer row. For other sections it returns
        /// the default: not visible, height 0.
        /// </summary>
        Span__SectionRowInfo Span__GetSectionRowInfo(iGGridSection gridSection, int rowIndex)
        {
            Span__SectionRowInfo srInfo = new Span__SectionRowInfo();
            switch (gridSection)
            {
                case iGGridSection.Header:
                    iGHdrRowData header = fHeaderRows[rowIndex];
                    srInfo.Visible = header.Visible;
                    srInfo.Height = header.Height;
                    break;
                case iGGridSection.Footer:
                    iGFooterRowData footer = fFooterRows[rowIndex];
                    srInfo.Visible = footer.Visible;
                    srInfo.Height = footer.Height;
                    break;
            }
            return srInfo;
        }

        /// <summary>
        /// Checks the row index against the header or footer; other sections pass without a check.
        /// </summary>
        void Span__CheckRowIndex(iGGridSection gridSection, int rowIndex)
        {
            switch (gridSection)
            {
                case iGGridSection.Header: CheckHeaderRowIndex(rowIndex); break;
                case iGGridSection.Footer: CheckFooterRowIndex(rowIndex); break;
            }
        }

        void Span__InvalidateSectionIfRedraw(iGGridSection gridSection)
        {
            switch (gridSection)
            {
                case iGGridSection.Header: InvalidateHeaderIfRedraw(); break;
                case iGGridSection.Footer: InvalidateFooterIfRedraw(); break;
            }
        }

        /// <summary>
        /// Validates both indices and turns the column index into display order. Only the root cell
        /// of a merged block reports its row span; every other cell reports 1.
        /// </summary>
        internal int Span__PropertySpanRowsGet(iGGridSection gridSection, int rowIndex, int colIndex)
        {
            CheckColIndex(colIndex);
            Span__CheckRowIndex(gridSection, rowIndex);

            int colOrder = GetColOrder(colIndex);
            if (Span__IsRoot(gridSection, rowIndex, colOrder))
                return Span__CalcSpanRowsFarInternal(gridSection, rowIndex, colOrder);
            else
                return 1;
        }

        internal int Span__PropertySpanColsGet(iGGridSection gridSection, int rowIndex, int colIndex)
        {
            CheckColIndex(colIndex);
            Span__CheckRowIndex(gridSection, rowIndex);

            int colOrder = GetColOrder(colIndex);
            if (Span__IsRoot(gridSection, rowIndex, colOrder))
                return Span__CalcSpanColsFarInternal(gridSection, rowIndex, colOrder);
            else
                return 1;
        }

        /// <summary>
        /// Sets how many rows a header or footer cell spans. The getter runs first, so an equal
        /// value returns early after the index checks. The row range for the new span is then
        /// checked. The cell must be a root and not the row text column. A larger span must cover
        /// only standalone cells in the rectangle of spanRows by the current column span from the
        /// root.
        /// </summary>
        internal void Span__PropertySpanRowsSet(iGGridSection gridSection, int rowIndex, int colIndex, int spanRows)
        {
            CheckColIndex(colIndex);

            if (Span__PropertySpanRowsGet(gridSection, rowIndex, colIndex) == spanRows)
                return;

            int colOrder = GetColOrder(colIndex);

            switch (gridSection)
            {
                case iGGridSection.Header: CheckHeaderRowIndexAndCount(rowIndex, spanRows); break;
                case iGGridSection.Footer: CheckFooterRowIndexAndCount(rowIndex, spanRows); break;
            }

            if (!Span__IsRoot(gridSection, rowIndex, colOrder))
                throw new ArgumentException("Merged cells cannot overlap");

            int maxSpanRows = Span__CalcSpanRowsFarInternal(gridSection, rowIndex, colOrder);
            int maxSpanCols = Span__CalcSpanColsFarInternal(gridSection, rowIndex, colOrder);

            if (IsExtraCol(colOrder))
                throw new ArgumentException("Row text column cannot be spanned");

            if (maxSpanRows < spanRows)
                if (!Span__AreCellsStandalone(gridSection, rowIndex, colOrder, spanRows, maxSpanCols))
                    throw new ArgumentException("Merged cells cannot overlap");

            // Split comes before merge, so the old block is broken up and then the new one is
            // built. The section is repainted afterwards only when redraw is on.
            Span__SplitRows(gridSection, rowIndex, colOrder, spanRows, maxSpanRows, maxSpanCols);
            Span__MergeRows(gridSection, rowIndex, colOrder, spanRows, maxSpanRows, maxSpanCols);
            Span__InvalidateSectionIfRedraw(gridSection);
        }

        /// <summary>
        /// Column counterpart of Span__PropertySpanRowsSet. The column range is checked in display
        /// order against spanCols.
        /// </summary>
        internal void Span__PropertySpanColsSet(iGGridSection gridSection, int rowIndex, int colIndex, int spanCols)
        {
            CheckColIndex(colIndex);

            if (Span__PropertySpanColsGet(gridSection, rowIndex, colIndex) == spanCols)
                return;

            int colOrder = GetColOrder(colIndex);
            CheckColIndexAndCount(colOrder, spanCols, "colIndex");
            Span__CheckRowIndex(gridSection, rowIndex);

            if (IsExtraCol(colOrder))
                throw new ArgumentException("Row text column cannot be spanned");

            if (!Span__IsRoot(gridSection, rowIndex, colOrder))
                throw new ArgumentException("Merged cells cannot overlap");

            int maxSpanRows = Span__CalcSpanRowsFarInternal(gridSection, rowIndex, colOrder);
            int maxSpanCols = Span__CalcSpanColsFarInternal(gridSection, rowIndex, colOrder);

            if (maxSpanCols < spanCols)
            {
                // A larger span may not cross out of the frozen columns. Example: 2 frozen
                // columns, a root at order 1 and a span of 2 reach order 3, which is past 2, so it
                // throws.
                if (colOrder < fFrozenColCount && colOrder + spanCols > fFrozenColCount)
                    throw new ArgumentException("Frozen area edge cannot break merged cells");

                // Every cell the wider block would cover, across the current row span, must be
                // standalone.
                if (!Span__AreCellsStandalone(gridSection, rowIndex, colOrder, maxSpanRows, spanCols))
                    throw new ArgumentException("Merged cells cannot overlap");
            }

            Span__SplitCols(gridSection, rowIndex, colOrder, spanCols, maxSpanRows, maxSpanCols);
            Span__MergeCols(gridSection, rowIndex, colOrder, spanCols, maxSpanRows, maxSpanCols);
            Span__InvalidateSectionIfRedraw(gridSection);
        }

        /// <summary>
        /// The Near and Far getters validate the indices, turn the column index into display order
        /// and return the internal result for any cell. Unlike the property getters, they do not
        /// return 1 for cells that are not roots.
        /// </summary>
        internal int Span__GetSpanRowsNear(iGGridSection gridSection, int rowIndex, int colIndex)
        {
            CheckColIndex(colIndex);
            Span__CheckRowIndex(gridSection, rowIndex);
            return Span__CalcSpanRowsNearInternal(gridSection, rowIndex, GetColOrder(colIndex));
        }

        internal int Span__GetSpanRowsFar(iGGridSection gridSection, int rowIndex, int colIndex)
        {
            CheckColIndex(colIndex);
            Span__CheckRowIndex(gridSection, rowIndex);
            return Span__CalcSpanRowsFarInternal(gridSection, rowIndex, GetColOrder(colIndex));
        }

        internal int Span__GetSpanColsNear(iGGridSection gridSection, int rowIndex, int colIndex)
        {
            CheckColIndex(colIndex);
            Span__CheckRowIndex(gridSection, rowIndex);

            int colOrder = GetColOrder(colIndex);
            return Span__CalcSpanColsNearInternal(gridSection, rowIndex, colOrder);
        }

        internal int Span__GetSpanColsFar(iGGridSection gridSection, int rowIndex, int colIndex)
        {
            CheckColIndex(colIndex);
            Span__CheckRowIndex(gridSection, rowIndex);

            int colOrder = GetColOrder(colIndex);
            return Span__CalcSpanColsFarInternal(gridSection, rowIndex, colOrder);
        }

        #endregion
    }
    #endregion
}
