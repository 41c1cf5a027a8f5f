/*
 * Holds parts of the grid control's painting and layout code. It keeps the level indent and the
 * width cached for group summary columns up to date. It draws the small icons for navigation,
 * selection and expand/collapse actions, and the size box where the two scroll bars meet. It draws
 * reversible resize lines and paints the scroll bars at partial opacity. For that blending, the
 * content is painted into an off-screen GDI bitmap and then drawn through an alpha colour matrix.
 */
namespace EvteRio.Windows.iGridLib
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Windows.Forms;

	#region iGrid

	#region iGrid Control

	/// <summary>
	/// Represents the iGrid grid control. Allows you to display and edit tabular data.
	/// </summary>
	public partial class iGrid : Control, ISupportInitialize, ICustomTypeDescriptor
	{
		#region Level

		#region Auxiliaries

		private void CalcLevelIndent()
		{
			// An explicit override wins; otherwise the automatically computed value is used.
			if (fLevelIndentOverride != null)
				fLevelIndent = fLevelIndentOverride.Value;
			else
			{
				fLevelIndent = LevelIndentAutoValue;
			}
		}

		/// <summary>
		/// The old indent must be read before recalculating so the delta can be applied to the
		/// cached visible width. For example, an indent change from 16 to 20 with two group object
		/// columns adds 8.
		/// </summary>
		private void UpdateLevelIndentVars()
		{
			int w = fLevelIndent;
			CalcLevelIndent();
			fVisibleColsWidth += (fLevelIndent - w) * GetGroupObjectColCount();
		}
		#endregion

		#endregion

		#region DisplayCellValuesInGroups

		/// <summary>
		/// Only the first visible row after rowIndex decides the result. The method returns true if
		/// that row is not a data row, and false when the grid has no group rows or no visible row
		/// follows.
		/// </summary>
		private bool IsNextVisibleRowGroup(int rowIndex)
		{
			if (fGroupRowCount > 0)
			{
				for (var i = (rowIndex + 1); i < fRowCount; i++)
				{
					var rowData = GetRowDataInternal(i);
					if (IsRowVisibleInternal(rowData.Visible, rowData.VisibleParentExpanded, rowData.VisibleFiltered))
						return rowData.Type != iGRowType.Data;
				}
			}
			return false;
		}

		/// <summary>
		/// Scans columns in drawing order and rebuilds three cached values from scratch. The first
		/// visible column with a group summary turns the mode on and records its order. From that
		/// column on, visible widths are summed; before it, the last visible order is kept as the
		/// group title's end. For example, visible columns A (no summary), B (summary, 50 px) and C
		/// (60 px) give title end A, first order B and total width 110.
		/// </summary>
		private void UpdateDisplayCellValuesInGroupsVars()
		{
			fDisplayCellValuesInGroups = false;
			fDisplayCellValuesInGroupsFirstColOrder = null;
			fDisplayCellValuesInGroupsTotalWidth = 0;
			fGroupTitleLastVisibleColOrder = -1;
			// Stops before the last drawing order, so that order never enters the three values.
			for (var i = 0; i < fColCount - 1; i++)
			{
				var colOrder = DrawColOrderToColOrder(i);
				var colIndex = fColIdxFromOrd[colOrder];
				var colData = fColDatas[colIndex];
				if (IsColVisible(colIndex))
				{
					if (colData.GroupSummaryType != iGGroupSummaryType.None &&
						!fDisplayCellValuesInGroups)
					{
						fDisplayCellValuesInGroups = true;
						fDisplayCellValuesInGroupsFirstColOrder = colOrder;
					}
					if (fDisplayCellValuesInGroups)
						fDisplayCellValuesInGroupsTotalWidth += colData.Width;
					else
						fGroupTitleLastVisibleColOrder = colOrder;
				}
			}
		}
		#endregion

		#region Control Paint Level

		#region DrawIcon

		/// <summary>
		/// Lists the only actions DrawActionIcon accepts; any other action makes it throw.
		/// </summary>
		private bool DrawActionIconSupported(iGActions action)
		{
			switch (action)
			{
				case iGActions.GoNextPage:
				case iGActions.GoPrevPage:
				case iGActions.GoFirstRow:
				case iGActions.GoFirstCol:
				case iGActions.GoLastRow:
				case iGActions.GoLastCol:
				case iGActions.SelectAllCells:
				case iGActions.DeselectAllCells:
				case iGActions.SelectAllRows:
				case iGActions.DeselectAllRows:
				case iGActions.ExpandAll:
				case iGActions.CollapseAll:
					return true;
			}
			return false;
		}

		private void DrawSelectDeselectAllCells(Graphics g, Rectangle bounds,
			iGActions action, Color color, bool enabled)
		{
			// Leaves an 8-pixel margin inside the bounds; nothing is drawn when the smaller side
			// is 8 pixels or less.
			var m = Math.Min(bounds.Width, bounds.Height);
			const int k = 8;
			m -= k;
			if (m <= 0)
				return;
			Pen pen = null;
			Brush brush = null;
			try
			{
				pen = new Pen(color);
				// The fill brush uses the highlight colour when enabled and a light control colour
				// when disabled. Only SelectAllCells fills the squares; DeselectAllCells draws
				// empty outlines.
				brush = (enabled) ? new SolidBrush(SystemColors.Highlight) : new SolidBrush(SystemColors.ControlLight);
				// Below 7 pixels a single square is drawn, since four squares with gaps would not
				// fit.
				if (m < 7)
				{
					var left = bounds.X + (bounds.Width - m) / 2;
					var top = bounds.Y + (bounds.Height - m) / 2;
					g.DrawRectangle(pen, left, top, m - 1, m - 1);
					if (m > 2)
					{
						if (action == iGActions.SelectAllCells)
							g.FillRectangle(brush, left + 1, top + 1, m - 2, m - 2);
					}
				}
				else
				{
					// Rounds m down to an odd size so that two squares plus a 1-pixel gap fill it
					// exactly. For example, bounds of 20 give m 12, rounded to 11, so s is 5 and 5
					// + 1 + 5 = 11.
					m = 5 + 2 * ((m - 5) / 2);
					var left = bounds.X + (bounds.Width - m) / 2;
					var top = bounds.Y + (bounds.Height - m) / 2;

					var s = (m - 5) / 2 + 2;
					if (s <= 0)
						return;
					// DrawRectangle with width s - 1 covers s pixels, so each outline is s by s
					// and the fill sits one pixel inside it.
					g.DrawRectangle(pen, left, top, s - 1, s - 1);
					if (s > 2)
					{
						if (action == iGActions.SelectAllCells)
							g.FillRectangle(brush, left + 1, top + 1, s - 2, s - 2);
					}
					g.DrawRectangle(pen, left + s + 1, top, s - 1, s - 1);
					if (s > 2)
					{
						if (action == iGActions.SelectAllCells)
							g.FillRectangle(brush, left + s + 2, top + 1, s - 2, s - 2);
					}
					g.DrawRectangle(pen, left, top + s + 1, s - 1, s - 1);
					if (s > 2)
					{
						if (action == iGActions.SelectAllCells)
							g.FillRectangle(brush, left + 1, top + s + 2, s - 2, s - 2);
					}
					g.DrawRectangle(pen, left + s + 1, top + s + 1, s - 1, s - 1);
					if (s > 2)
					{
						if (action == iGActions.SelectAllCells)
							g.FillRectangle(brush, left + s + 2, top + s + 2, s - 2, s - 2);
					}
				}
			}
			finally
			{
				if (pen != null)
					pen.Dispose();
				if (brush != null)
					brush.Dispose();
			}
		}

		private void DrawSelectDeselectAllRows(Graphics g, Rectangle bounds,
			iGActions action, Color color, bool enabled)
		{
			var m = Math.Min(bounds.Width, bounds.Height);
			const int k = 8;
			m -= k;
			if (m <= 0)
				return;
			Pen pen = null;
			Brush brush = null;
			try
			{
				pen = new Pen(color);
				brush = (enabled) ? new SolidBrush(SystemColors.Highlight) : new SolidBrush(SystemColors.ControlLight);
				// In the small case one bar m wide and m/2 high is drawn, and nothing at all when
				// m/2 is zero.
				if (m < 7)
				{
					var cx = m;
					var cy = m / 2;
					if (cy <= 0)
						return;
					var left = bounds.X + (bounds.Width - cx) / 2;
					var top = bounds.Y + (bounds.Height - cy) / 2;
					g.DrawRectangle(pen, left, top, cx - 1, cy - 1);
					if (cx > 2 && cy > 2)
					{
						if (action == iGActions.SelectAllRows)
							g.FillRectangle(brush, left + 1, top + 1, cx - 2, cy - 2);
					}
				}
				else
				{
					// Uses the same odd rounding as the cells icon, so two bars s high with a
					// 1-pixel gap fill height m. Each bar spans the full width m.
					m = 5 + 2 * ((m - 5) / 2);
					var left = bounds.X + (bounds.Width - m) / 2;
					var top = bounds.Y + (bounds.Height - m) / 2;
					var s = (m - 5) / 2 + 2;

					if (s <= 0)
						return;
					g.DrawRectangle(pen, left, top, m - 1, s - 1);
					if (s > 2 && m > 2)
					{
						if (action == iGActions.SelectAllRows)
							g.FillRectangle(brush, left + 1, top + 1, m - 2, s - 2);
					}
					g.DrawRectangle(pen, left, top + s + 1, m - 1, s - 1);
					if (s > 2 && m > 2)
					{
						if (action == iGActions.SelectAllRows)
							g.FillRectangle(brush, left + 1, top + s + 2, m - 2, s - 2);
					}
				}
			}
			finally
			{
				if (pen != null)
					pen.Dispose();
				if (brush != null)
					brush.Dispose();
			}
		}

		private void DrawExpandCollapseAll(Graphics g, Rectangle bounds, iGActions action, Color color)
		{
			var m = Math.Min(bounds.Width, bounds.Height);
			const int k = 8;
			m -= k;

			// s is both the stroke width and the unit of the layout. Below 9 pixels it is zero,
			// and fixed pixel patterns are used instead.
			var s = m / 9;
			if (s == 0)
			{
				// With 7 or 8 pixels a 7-pixel pattern is used; otherwise, even when the bounds
				// are below the margin, a 5-pixel pattern is used. The pen has width zero, which
				// GDI+ draws one pixel wide. For expand, the middle lines are shorter and start
				// further right; for collapse, all lines are full width.
				if (m >= 7)
				{
					var left = bounds.X + (bounds.Width - 7) / 2;
					if (action == iGActions.ExpandAll)
					{
						var top = bounds.Y + (bounds.Height - 7) / 2;
						using (var pen = new Pen(color, s))
						{
							g.DrawLine(pen, left, top, left + 6, top);
							g.DrawLine(pen, left + 3, top + 2, left + 6, top + 2);
							g.DrawLine(pen, left + 3, top + 4, left + 6, top + 4);
							g.DrawLine(pen, left, top + 6, left + 6, top + 6);
						}
					}
					else
					{
						var top = bounds.Y + (bounds.Height - 5) / 2;
						using (var pen = new Pen(color, s))
						{
							g.DrawLine(pen, left, top, left + 6, top);
							g.DrawLine(pen, left, top + 2, left + 6, top + 2);
							g.DrawLine(pen, left, top + 4, left + 6, top + 4);
						}
					}
				}
				else
				{
					var left = bounds.X + (bounds.Width - 5) / 2;
					if (action == iGActions.ExpandAll)
					{
						var top = bounds.Y + (bounds.Height - 5) / 2;
						using (var pen = new Pen(color, s))
						{
							g.DrawLine(pen, left, top, left + 4, top);
							g.DrawLine(pen, left + 2, top + 2, left + 4, top + 2);
							g.DrawLine(pen, left, top + 4, left + 4, top + 4);
						}
					}
					else
					{
						var top = bounds.Y + (bounds.Height - 3) / 2;
						using (var pen = new Pen(color, s))
						{
							g.DrawLine(pen, left, top, left + 4, top);
							g.DrawLine(pen, left, top + 2, left + 4, top + 2);
						}
					}
				}
				return;
			}
			// 5s + 4dif = m
			var dif = (m - 5 * s) / 4;
			m = 5 * s + 4 * dif;
			// y holds the horizontal start and x the vertical one. The s/2 offset keeps the stroke
			// inside the area, since a wide pen is centred on the outline.
			var y = bounds.X + (bounds.Width - m) / 2 + s / 2;
			if (action == iGActions.ExpandAll)
			{
				var x = bounds.Y + (bounds.Height - m) / 2 + s / 2;
				// Expand stacks four rectangles at a pitch of s + dif. The middle two are only two
				// thirds as wide (12 of 18 in the example) and are aligned to the right edge.
				var r = (2 * m) / 3;
				using (var pen = new Pen(color, s))
				{
					g.DrawRectangle(pen, y, x, m - s, s + dif);
					g.DrawRectangle(pen, y + m - r, x + (s + dif), r - s, s + dif);
					g.DrawRectangle(pen, y + m - r, x + 2 * (s + dif), r - s, s + dif);
					g.DrawRectangle(pen, y, x + 3 * (s + dif), m - s, s + dif);
				}
			}
			else
			{
				// Collapse stacks three full-width rectangles, vertically centred on their total
				// height of four strokes and three gaps.
				var h = 4 * s + 3 * dif;
				var x = bounds.Y + (bounds.Height - h) / 2 + s / 2;
				using (var pen = new Pen(color, s))
				{
					g.DrawRectangle(pen, y, x, m - s, s + dif);
					g.DrawRectangle(pen, y, x + (s + dif), m - s, s + dif);
					g.DrawRectangle(pen, y, x + 2 * (s + dif), m - s, s + dif);
				}
			}
		}

		private void DrawLastPrevRowCol(Graphics g, Rectangle bounds, iGActions action, Color color)
		{
			// Insets the arrow by 2 pixels on each side. In right-to-left layout the first and
			// last column arrows swap direction.
			var left = bounds.X + 2;
			var top = bounds.Y + 2;
			iGArrowDirection dir;
			switch (action)
			{
				case iGActions.GoFirstCol:
					dir = (RightToLeft == RightToLeft.Yes) ? iGArrowDirection.Right : iGArrowDirection.Left;
					break;
				case iGActions.GoLastCol:
					dir = RightToLeft == RightToLeft.Yes ? iGArrowDirection.Left : iGArrowDirection.Right;
					break;
				case iGActions.GoFirstRow:
					dir = iGArrowDirection.Up;
					break;
				default:
					dir = iGArrowDirection.Down;
					break;
			}
			// left and top are passed by reference so the helper can place the arrow within the
			// reduced area; h is the arrow height.
			var h = iGDrawGridItem.GetTriangleArrowHeight(
				ref left, ref top, bounds.Width - 4, bounds.Height - 4, dir, false);
			// d is a quarter of the arrow height, rounded to nearest; for example, h 8 gives d 2.
			// It is both the bar thickness and the gap between arrow and bar.
			var d = (int)(h / 4.0 + 0.5);
			if (d <= 0)
				d = 0;
			// Moves the arrow away from its tip by d so that the arrow and the bar together stay
			// centred.
			switch (dir)
			{
				case iGArrowDirection.Left:
					left += d;
					break;
				case iGArrowDirection.Right:
					left -= d;
					break;
				case iGArrowDirection.Up:
					top += d;
					break;
				default:
					top -= d;
					break;
			}
			var l = iGDrawGridItem.DrawTriangleArrow(g, color, left, top,
				h, dir);
			// l is the arrow's base length as returned by the drawing helper; a non-positive value
			// means nothing was drawn, so no bar is added.
			if (l <= 0)
				return;
			using (var brush = new SolidBrush(color))
			{
				// Draws the bar at the tip side, one gap d beyond the arrow. For a right arrow the
				// tip is at left + h - 1, so the bar starts d pixels after it.
				switch (dir)
				{
					case iGArrowDirection.Left:
						g.FillRectangle(brush, left - 2 * d, top, d, l);
						break;
					case iGArrowDirection.Right:
						g.FillRectangle(brush, left + h + 2 * d - 1, top, d, l);
						break;
					case iGArrowDirection.Up:
						g.FillRectangle(brush, left, top - 2 * d, l, d);
						break;
					case iGArrowDirection.Down:
						g.FillRectangle(brush, left, top + h + 2 * d - 1, l, d);
						break;
				}
			}
		}

		/// <summary>
		/// Draws an action icon onto a Windows Forms graphics Object.
		/// </summary>
		/// <param name="g">The Graphics Object in which the drawing takes place.</param>
		/// <param name="bounds">The rectangle outlining the icon.</param>
		/// <param name="action">The action to draw the icon for.</param>
		/// <param name="enabled">Specifies an icon state is enabled or disabled.</param>
		public void DrawActionIcon(Graphics g, Rectangle bounds, iGActions action, bool enabled)
		{
			// Unsupported actions are rejected with ArgumentException before any drawing.
			if (!DrawActionIconSupported(action))
				throw new ArgumentException();
			Color col;
			// Icon colours come from the vertical scroll bar's paint style, so icons match the
			// grid's controls.
			var paint = fVScrollBar.fControlPaintStyle.ControlPaint;
			if (enabled)
			{
				col = paint.ControlsForeColor;
			}
			else
			{
				col = paint.ControlsDisabledForeColor;
			}
			switch (action)
			{
				case iGActions.GoFirstRow:
				case iGActions.GoFirstCol:
				case iGActions.GoLastRow:
				case iGActions.GoLastCol:
					DrawLastPrevRowCol(g, bounds, action, col);
					break;
				// Page arrows use the button arrow helper instead of the bar-and-arrow icon used
				// for first and last.
				case iGActions.GoPrevPage:
					iGDrawGridItem.DrawTriangleArrowOnButton(
						g, col, bounds.X, bounds.Y, bounds.Width, bounds.Height, iGArrowDirection.Up, true);
					break;
				case iGActions.GoNextPage:
					iGDrawGridItem.DrawTriangleArrowOnButton(
						g, col, bounds.X, bounds.Y, bounds.Width, bounds.Height, iGArrowDirection.Down, true);
					break;
				case iGActions.ExpandAll:
				case iGActions.CollapseAll:
					DrawExpandCollapseAll(g, bounds, action, col);
					break;
				case iGActions.SelectAllCells:
				case iGActions.DeselectAllCells:
					DrawSelectDeselectAllCells(g, bounds, action, col, enabled);
					break;
				case iGActions.SelectAllRows:
				case iGActions.DeselectAllRows:
					DrawSelectDeselectAllRows(g, bounds, action, col, enabled);
					break;
			}
		}

		#endregion

		#region Size Grip 

		/// <summary>
		/// Returns true if size box is visible.
		/// </summary>
		/// <returns></returns>
		private bool IsSizeBoxVisible()
		{
			// The size box occupies the corner between the scroll bars, which exists only when
			// both are visible.
			return fHScrollBar.Visible && fVScrollBar.Visible;
		}

		/// <summary>
		/// Returns true if size grip is visible. 
		/// </summary>
		/// <returns></returns>
		private bool IsSizeGripVisible()
		{
			// control is on the form's client area
			var form = TopLevelControl as Form;
			if (form == null)
				return false;
			if (form.WindowState != FormWindowState.Normal)
				return false;
			if (form.FormBorderStyle != FormBorderStyle.Sizable &&
				form.FormBorderStyle != FormBorderStyle.SizableToolWindow)
				return false;
			var location = PointToScreen(new Point(0, 0));
			location = form.PointToClient(location);
			// to avoid rounding error
			const int e = 1;
			if (location.X + Width < form.ClientRectangle.Width - e)
				return false;
			if (location.Y + Height < form.ClientRectangle.Height - e)
				return false;
			return true;
		}

		private void DrawSizeBox(Graphics g, int x, int y)
		{
			IiGControlPaint paint;
			// A custom painter is used only if it declares SizeBox among its supported functions;
			// otherwise the built-in style paints the box.
			if (fVScrollBar.fCustomControlPaint != null &&
				(fVScrollBar.fCustomControlPaint.SupportedFunctions & iGControlPaintFunctions.SizeBox) != 0)
				paint = fVScrollBar.fCustomControlPaint;
			else
				paint = fVScrollBar.fControlPaintStyle.ControlPaint;
			// The box is sized from the vertical bar's width and the horizontal bar's height. Its
			// alignment is mirrored in right-to-left layout.
			var align = RightToLeft == RightToLeft.Yes
							? iGSizeBoxAlign.TopLeft
							: iGSizeBoxAlign.TopRight;
			var hasSizeGrip = IsSizeGripVisible();
			paint.DrawSizeBox(g, x, y, fVScrollBar.Width, fHScrollBar.Height, align, hasSizeGrip);
		}

		#endregion

		#endregion

		#region Resize line

		/// <summary>
		/// The line is drawn in screen coordinates with a reversible draw, so drawing it again at
		/// the same x erases it. Positions outside the cell and row header area are ignored.
		/// </summary>
		private void DrawVResizeLine(int x)
		{
			var areaBounds = GetCellsAndRowHeaderAreaBounds(true);
			if (x < areaBounds.Left || x >= areaBounds.Right)
				return;
			ControlPaint.DrawReversibleLine(PointToScreen(new Point(x, areaBounds.Top)),
											PointToScreen(new Point(x, areaBounds.Bottom)),
											Color.Black);
		}

		/// <summary>
		/// Horizontal counterpart of DrawVResizeLine, with the same erase-by-redraw behaviour and
		/// clipping to the area's top and bottom.
		/// </summary>
		private void DrawHResizeLine(int y)
		{
			var areaBounds = GetCellsAndRowHeaderAreaBounds(true);
			if (y < areaBounds.Top || y >= areaBounds.Bottom)
				return;
			ControlPaint.DrawReversibleLine(PointToScreen(new Point(areaBounds.Left, y)),
											PointToScreen(new Point(areaBounds.Right, y)),
											Color.Black);
		}

		#endregion

		#region Scroll Bar Opacity

		private void DrawScrollBars(Graphics g)
		{
			if (!fHScrollBar.Visible && !fVScrollBar.Visible)
				return;
			var sizeBox = IsSizeBoxVisible();
			// At full opacity only the size box is painted here.
			if (fScrollBarOpacity == 1)
			{
				if (sizeBox)
					DrawSizeBox(g, fVScrollBar.Left, fHScrollBar.Top);
				return;
			}

			// The attributes are built only when null, so a changed opacity takes effect only
			// after this field is cleared.
			if (fScrollBarOpacityImageAttributes == null)
				fScrollBarOpacityImageAttributes = GetImageAttributes((float)fScrollBarOpacity);

			if (fHScrollBar.Visible)
			{
				DrawTransparent(
					g, fHScrollBar.Bounds, fScrollBarOpacityImageAttributes,
					new iGDrawTransparentDelegate(fHScrollBar.PaintTo));
			}
			if (fVScrollBar.Visible)
			{
				DrawTransparent(
					g, fVScrollBar.Bounds, fScrollBarOpacityImageAttributes,
					new iGDrawTransparentDelegate(fVScrollBar.PaintTo));
			}
			// DrawSizeBox has the delegate's signature, so the corner is blended the same way as
			// the bars, at the origin of the off-screen bitmap.
			if (sizeBox)
			{
				DrawTransparent(
					g, new Rectangle(fVScrollBar.Left, fHScrollBar.Top,
									  fVScrollBar.Width, fHScrollBar.Height),
					fScrollBarOpacityImageAttributes, new iGDrawTransparentDelegate(DrawSizeBox));
			}
		}

		private void DrawTransparent(Graphics g, Rectangle bounds, ImageAttributes attributes,
			iGDrawTransparentDelegate paint)
		{
			// The device context must be released before g is used again, hence the separate try
			// block for creating the compatible bitmap and DC.
			IntPtr startDC = g.GetHdc();
			IntPtr cachedBitmap;
			IntPtr bitmapDC;
			IntPtr oldBitmap = IntPtr.Zero;
			try
			{
				cachedBitmap = iGNativeMethods.CreateCompatibleBitmap(startDC, bounds.Width, bounds.Height);
				bitmapDC = iGNativeMethods.CreateCompatibleDC(startDC);
			}
			finally
			{
				g.ReleaseHdc(startDC);
			}
			try
			{
				// The bitmap is selected into the memory DC so painting through g2 lands in it.
				// The paint callback draws at 0,0, and the result is then blended onto g with the
				// given attributes.
				oldBitmap = iGNativeMethods.SelectObject(bitmapDC, cachedBitmap);

				using (Graphics g2 = Graphics.FromHdc(bitmapDC))
				{
					paint(g2, 0, 0);
				}
				using (Image image = Image.FromHbitmap(cachedBitmap))
				{
					g.DrawImage(image, bounds, 0, 0, bounds.Width, bounds.Height,
								 GraphicsUnit.Pixel, attributes);
				}
			}
			finally
			{
				// Restores the DC's original bitmap before deleting the DC and the bitmap, so
				// neither is deleted while still selected.
				if (oldBitmap != IntPtr.Zero)
					iGNativeMethods.SelectObject(bitmapDC, oldBitmap);
				iGNativeMethods.DeleteDC(bitmapDC);
				iGNativeMethods.DeleteObject(cachedBitmap);
			}
		}

		#endregion

		#region DrawControlName

		private void DrawControlNameAtDesignTime(Graphics g)
		{
			// Only in the designer and only for an empty grid is the control's name written in the
			// cell area, inset by 3 pixels.
			if (DesignMode && fRowCount == 0)
			{
				var bounds = (RectangleF)GetCellsAreaBoundsNoRowHdr();
				bounds.Inflate(-3, -3);
				g.TextRenderingHint = fTextRenderingHint;
				g.DrawString(Name, Font, SystemBrushes.WindowText, bounds);
			}
		}

		private static ImageAttributes GetImageAttributes(float transparency)
		{
			// Builds an identity colour matrix except for the alpha entry at [3][3]. Alpha is
			// multiplied by transparency; for example, 0.5 halves each pixel's alpha.
			var matrix = new float[5][];
			for (var i = 0; i < 5; i++)
			{
				matrix[i] = new float[5];
				if (i != 3)
					matrix[i][i] = 1;
				else
					matrix[i][i] = transparency;
			}
			var imageAttr = new ImageAttributes();
			var cm = new ColorMatrix(matrix);
			imageAttr.SetColorMatrix(cm);
			return imageAttr;
		}

		#endregion
	}
	#endregion

	#endregion
}
