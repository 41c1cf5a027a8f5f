/*
 * Wraps a system vertical or horizontal scroll bar in a control that keeps its own position in
 * fValue. Every change goes through the Value setter, which clamps the position and raises
 * ValueChanging before the update and ValueChanged after it. User scrolling arrives through the
 * inner bar's Scroll event and reaches the same setter unless the control is locked. Setting
 * Maximum or LargeChange re-applies the stored position so it fits the new range. The small class
 * beside it holds a custom button's action and its image index, which starts at -1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib {
	/// <summary>A custom button on a grid scroll bar: the action it performs and its image.</summary>
	public class iGScrollBarCustomButton {
		public iGActions Action { get; set; }
		public int ImageIndex { get; set; } = -1;
	}

	/// <summary>
	/// The grid's own scroll bar control (iGHScrollBar/iGVScrollBar): a system scroll bar inside, with
	/// the value range (Value runs from 0 to Maximum - LargeChange + 1), locking, custom buttons and the
	/// events the grid listens to.
	/// </summary>
	public class iGScrollBarControl : Control {
		/// <summary>
		/// The inner system bar fills this control; the constructor adds it to Controls.
		/// </summary>
		private readonly ScrollBar fBar;
		private readonly bool fVertical;
		/// <summary>
		/// The position that Value returns; the inner bar's value is resynced from it rather than
		/// read back.
		/// </summary>
		private int fValue;
		private bool fLocked;

		/// <summary>
		/// Creates the inner bar for the chosen direction, docks it to fill and hooks its Scroll
		/// event. It then sizes this control to the system thickness, with a length of 100.
		/// </summary>
		protected iGScrollBarControl(bool vertical) {
			fVertical = vertical;
			fBar = vertical ? new VScrollBar() : new HScrollBar();
			fBar.Dock = DockStyle.Fill;
			fBar.Minimum = 0;
			fBar.Scroll += Bar_Scroll;
			Controls.Add(fBar);
			Size = vertical ? new Size(SystemInformation.VerticalScrollBarWidth, 100) : new Size(100, SystemInformation.HorizontalScrollBarHeight);
		}

		internal bool HotTracking;
		internal bool MouseDownLocked;
		internal bool SuppressOnPaint;
		internal bool DoNotFocusOnMouseDown;
		internal bool fSomePressed;
		internal int fLargeChange;
		internal List<iGScrollBarCustomButton> CustomButtons = new List<iGScrollBarCustomButton>();
		internal IiGControlPaint CustomControlPaint { get { return fCustomControlPaint; } set { fCustomControlPaint = value; } }
		internal IiGControlPaint fCustomControlPaint;
		internal iGControlPaintStyle fControlPaintStyle = new iGControlPaintStyle();

		/// <summary>
		/// Negative values become 0, and the stored position is re-clamped. Example: with
		/// LargeChange 10 and Value 80, lowering Maximum to 50 gives a top of 41, so Value becomes
		/// 41 and both change events fire.
		/// </summary>
		internal int Maximum { get { return fBar.Maximum; } set { fBar.Maximum = Math.Max(value, 0); Value = fValue; } }
		/// <summary>
		/// fLargeChange keeps the value as given, while the inner bar receives it floored at 0; the
		/// stored position is then re-clamped as for Maximum.
		/// </summary>
		internal int LargeChange { get { return fBar.LargeChange; } set { fLargeChange = value; fBar.LargeChange = Math.Max(value, 0); Value = fValue; } }
		internal int SmallChange { get { return fBar.SmallChange; } set { fBar.SmallChange = Math.Max(value, 0); } }
		/// <summary>
		/// Locking also disables the inner bar, and Bar_Scroll ignores its events while locked.
		/// </summary>
		internal bool Locked { get { return fLocked; } set { fLocked = value; fBar.Enabled = !value; } }

		/// <summary>
		/// LargeChange counts as at least 1 and the result is at least 0. Example: Maximum 99 with
		/// LargeChange 10 gives 90; Maximum 5 with LargeChange 10 gives 0.
		/// </summary>
		private int MaxValue { get { return Math.Max(0, fBar.Maximum - Math.Max(fBar.LargeChange, 1) + 1); } }

		/// <summary>The scroll position; set values are kept inside 0..Maximum - LargeChange + 1.</summary>
		internal int Value {
			get { return fValue; }
			set {
				int v = Math.Max(0, Math.Min(value, MaxValue));
				// An unchanged position raises no events, but the inner bar is still set back to
				// it if it differs.
				if (v == fValue) { if (fBar.Value != v) fBar.Value = v; return; }
				// Handlers run while Value still returns the old position.
				if (ValueChanging != null) ValueChanging(this, new iGScrollBarValueChangingEventArgs());
				fValue = v;
				fBar.Value = Math.Min(v, fBar.Maximum);
				if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Scroll is raised before the new position is applied, so handlers still see the old
		/// Value; the setter then clamps e.NewValue.
		/// </summary>
		private void Bar_Scroll(object sender, ScrollEventArgs e) {
			if (fLocked) return;
			if (Scroll != null) Scroll(this, new iGScrollEventArgs());
			Value = e.NewValue;
		}

		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged(e);
			// Fires on any size change while the thickness across the bar (width if vertical,
			// height if horizontal) differs from the system default; resizes at the default
			// thickness fire nothing.
			if (ThicknessChanged != null && (fVertical ? Width : Height) != (fVertical ? SystemInformation.VerticalScrollBarWidth : SystemInformation.HorizontalScrollBarHeight))
				ThicknessChanged(this, EventArgs.Empty);
		}

		internal event iGScrollBarValueChangingEventHandler ValueChanging;
		internal event EventHandler ValueChanged;
		internal event iGScrollEventHandler Scroll;
		internal event EventHandler ThicknessChanged;
		internal event iGScrollBarCustomButtonClickEventHandler CustomButtonClick;
		internal event iGScrollBarCustomButtonDrawEventHandler CustomButtonDrawBackground;
		internal event iGScrollBarCustomButtonDrawEventHandler CustomButtonDrawForeground;
		internal event iGScrollBarCustomButtonMouseDownUpEventHandler CustomButtonMouseDown;
		internal event iGScrollBarCustomButtonMouseDownUpEventHandler CustomButtonMouseUp;
		internal event iGScrollBarCustomButtonMouseEnterLeaveEventHandler CustomButtonMouseEnter;
		internal event iGScrollBarCustomButtonMouseEnterLeaveEventHandler CustomButtonMouseLeave;
		internal event iGScrollBarCustomButtonMouseMoveEventHandler CustomButtonMouseMove;

		/// <summary>Draws the bar onto g at (x, y) (used to paint it translucent).</summary>
		internal void PaintTo(Graphics g, int x, int y) {
			// A Bitmap cannot have a zero or negative size, so a collapsed control paints nothing.
			if (Width <= 0 || Height <= 0) return;
			// The inner bar is rendered into a temporary bitmap, which is drawn onto g and
			// disposed at the end of the using block.
			using (Bitmap b = new Bitmap(Width, Height)) {
				fBar.DrawToBitmap(b, new Rectangle(0, 0, Width, Height));
				g.DrawImage(b, x, y);
			}
		}
	}
}
