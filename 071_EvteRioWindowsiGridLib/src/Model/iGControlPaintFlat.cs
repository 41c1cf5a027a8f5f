/*
 * Draws the grid's controls in a flat look with GDI+ and ControlPaint, implementing
 * IiGControlPaintInternal. Each draw method works from the given rectangle and state, and the
 * header, combo and ellipsis methods return early when width or height is not positive. The size
 * methods return fixed sizes whatever size they receive. Colours come from the arguments when
 * these are not empty, else from ControlsForeColor, ControlsDisabledForeColor or system colours.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib {
	/// <summary>
	/// The plain (flat) painter of the grid's controls: headers, check boxes, combo, ellipsis and tree
	/// buttons, size box and group box background, drawn with GDI+ and System.Windows.Forms.ControlPaint.
	/// </summary>
	public class iGControlPaintFlat : IiGControlPaintInternal {
		public Color ControlsForeColor { get; set; } = SystemColors.ControlText;
		public Color ControlsDisabledForeColor { get; set; } = SystemColors.GrayText;
		public bool HeaderHasBorder { get { return true; } }
		public bool OffsetScrollBarCustomButtonImageWhenPressed { get { return true; } }
		/// <summary>
		/// The value 0 sets no iGControlPaintFunctions bit.
		/// </summary>
		public iGControlPaintFunctions SupportedFunctions { get { return 0; } }

		public void DrawHeader(Graphics g, int x, int y, int width, int height, iGHeaderPart part, iGControlState state, Color foreColor, Color hotTrackBackColor, Color pressedBackColor, bool drawBackground, bool drawSystemBackground, bool rightToLeft) {
			if (width <= 0 || height <= 0) return;
			Rectangle r = new Rectangle(x, y, width, height);
			if (drawBackground) {
				// States are compared with ==, so only exactly Pressed picks pressedBackColor, and
				// only Hot or HotPressed picks hotTrackBackColor. An empty colour or any other
				// state, combined flags included, falls back to SystemColors.Control.
				Color back = state == iGControlState.Pressed && !pressedBackColor.IsEmpty ? pressedBackColor
					: (state == iGControlState.Hot || state == iGControlState.HotPressed) && !hotTrackBackColor.IsEmpty ? hotTrackBackColor
					: SystemColors.Control;
				// The fill is skipped when the result is the plain control colour and no system
				// background was asked for.
				if (drawSystemBackground || back != SystemColors.Control)
					using (SolidBrush b = new SolidBrush(back)) g.FillRectangle(b, r);
			}
			if (part == iGHeaderPart.SortAsc || part == iGHeaderPart.SortDesc) {
				// The sort icon: a triangle pointing up (ascending) or down (descending).
				using (SolidBrush b = new SolidBrush(foreColor.IsEmpty ? SystemColors.ControlDark : foreColor)) {
					// For x 0, y 0, width 9 and height 5, the ascending points are (0,4), (8,4)
					// and (4,0): the base is at the bottom and the apex at the top. Descending
					// mirrors this.
					Point[] pts = part == iGHeaderPart.SortAsc
						? new[] { new Point(x, y + height - 1), new Point(x + width - 1, y + height - 1), new Point(x + width / 2, y) }
						: new[] { new Point(x, y), new Point(x + width - 1, y), new Point(x + width / 2, y + height - 1) };
					g.FillPolygon(b, pts);
				}
				return;
			}
			if (part == iGHeaderPart.XButton) {
				using (Pen p = new Pen(foreColor.IsEmpty ? ControlsForeColor : foreColor)) {
					// Two diagonals inset 3 pixels from each edge form the cross; for a 12-pixel
					// square they run from 3 to 8.
					g.DrawLine(p, x + 3, y + 3, x + width - 4, y + height - 4);
					g.DrawLine(p, x + width - 4, y + 3, x + 3, y + height - 4);
				}
				return;
			}
			// Only parts other than the sort icons and the X button reach this border: sunken when
			// exactly Pressed, raised otherwise.
			ControlPaint.DrawBorder3D(g, r, state == iGControlState.Pressed ? Border3DStyle.SunkenOuter : Border3DStyle.RaisedInner);
		}

		/// <summary>
		/// The requested size is ignored; the icon is always 9 by 5.
		/// </summary>
		public Size GetHeaderSortIconSize(Size size) { return new Size(9, 5); }

		public iGIndent GetHeaderIndent(bool rightToLeft) { return new iGIndent(2, 2, 2, 2); }

		public void DrawComboButton(Graphics g, int x, int y, int width, int height, iGControlState state, bool headerBg) {
			if (width <= 0 || height <= 0) return;
			// Pressed maps to Pushed and Disabled to Inactive; every other state, Hot included,
			// draws flat.
			ControlPaint.DrawComboButton(g, x, y, width, height, state == iGControlState.Pressed ? ButtonState.Pushed : state == iGControlState.Disabled ? ButtonState.Inactive : ButtonState.Flat);
		}

		public void DrawEllipsisButton(Graphics g, int x, int y, int width, int height, iGControlState state) {
			if (width <= 0 || height <= 0) return;
			ControlPaint.DrawButton(g, x, y, width, height, state == iGControlState.Pressed ? ButtonState.Pushed : ButtonState.Flat);
			iGDrawGridItem.DrawEllipsisGlyph(g, state == iGControlState.Disabled ? ControlsDisabledForeColor : ControlsForeColor, x, y, width, height);
		}

		public Size GetCheckBoxSize(Size size) { return new Size(13, 13); }

		public void DrawCheckBox(Graphics g, int x, int y, int width, int height, CheckState checkState, iGControlState state) {
			ButtonState bs = ButtonState.Flat;
			if (checkState == CheckState.Checked) bs |= ButtonState.Checked;
			if (state == iGControlState.Disabled) bs |= ButtonState.Inactive;
			// Indeterminate goes through DrawMixedCheckBox with the Checked bit added to the flat
			// and disabled bits.
			if (checkState == CheckState.Indeterminate) ControlPaint.DrawMixedCheckBox(g, x, y, width, height, bs | ButtonState.Checked);
			else ControlPaint.DrawCheckBox(g, x, y, width, height, bs);
		}

		public Size GetTreeButtonSize(Size size) { return new Size(9, 9); }

		public void DrawTreeButton(Graphics g, int x, int y, int width, int height, bool expanded) {
			using (Pen p = new Pen(ControlsForeColor)) {
				// Fill and frame stop one pixel short, so they fit inside width by height; for 9
				// by 9 the frame spans x to x + 8.
				g.FillRectangle(SystemBrushes.Window, x, y, width - 1, height - 1);
				g.DrawRectangle(SystemPens.ControlDark, x, y, width - 1, height - 1);
				int my = y + height / 2, mx = x + width / 2;
				// A horizontal bar alone marks expanded; collapsed adds the vertical bar to make a
				// plus. At 9 pixels both bars run from offset 2 to 6 through the centre at 4.
				g.DrawLine(p, x + 2, my, x + width - 3, my);
				if (!expanded) g.DrawLine(p, mx, y + 2, mx, y + height - 3);
			}
		}

		public void DrawSizeBox(Graphics g, int x, int y, int width, int height, iGSizeBoxAlign align, bool hasSizeGrip) {
			g.FillRectangle(SystemBrushes.Control, x, y, width, height);
			if (hasSizeGrip) ControlPaint.DrawSizeGrip(g, SystemColors.Control, x, y, width, height);
		}

		public void DrawGroupBoxBackground(Graphics g, int x, int y, int width, int height, bool rightToLeft) {
			g.FillRectangle(SystemBrushes.ControlDark, x, y, width, height);
		}
	}
}
