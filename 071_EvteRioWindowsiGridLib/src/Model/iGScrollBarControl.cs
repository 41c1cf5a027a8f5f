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
	/// The grid's own scroll bar control (iGHScrollBar/iGVScrollBar): value, range, custom buttons and
	/// the events the grid subscribes to.
	/// </summary>
	public class iGScrollBarControl : Control {
		public iGScrollBarControl(bool p0, bool p1, bool p2) { }
		internal int Value;
		internal bool HotTracking;
		internal bool MouseDownLocked;
		internal int Maximum;
		internal int LargeChange;
		internal int fLargeChange;
		internal bool Locked;
		internal bool SuppressOnPaint;
		internal List<iGScrollBarCustomButton> CustomButtons = new List<iGScrollBarCustomButton>();
		internal IiGControlPaint CustomControlPaint;
		internal IiGControlPaint fCustomControlPaint;
		internal iGControlPaintStyle fControlPaintStyle;
		internal int SmallChange;
		internal bool fSomePressed;
		internal bool DoNotFocusOnMouseDown;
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
		internal void PaintTo(Graphics g, int x, int y) { throw new NotImplementedException(); }
	}
}
