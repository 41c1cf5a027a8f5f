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
		public int Value;
		public bool HotTracking;
		public bool MouseDownLocked;
		public int Maximum;
		public int LargeChange;
		public int fLargeChange;
		public bool Locked;
		public bool SuppressOnPaint;
		public List<iGScrollBarCustomButton> CustomButtons = new List<iGScrollBarCustomButton>();
		public IiGControlPaint CustomControlPaint;
		public IiGControlPaint fCustomControlPaint;
		public iGControlPaintStyle fControlPaintStyle;
		public int SmallChange;
		public bool fSomePressed;
		public bool DoNotFocusOnMouseDown;
		public event iGScrollBarValueChangingEventHandler ValueChanging;
		public event EventHandler ValueChanged;
		public event iGScrollEventHandler Scroll;
		public event EventHandler ThicknessChanged;
		public event iGScrollBarCustomButtonClickEventHandler CustomButtonClick;
		public event iGScrollBarCustomButtonDrawEventHandler CustomButtonDrawBackground;
		public event iGScrollBarCustomButtonDrawEventHandler CustomButtonDrawForeground;
		public event iGScrollBarCustomButtonMouseDownUpEventHandler CustomButtonMouseDown;
		public event iGScrollBarCustomButtonMouseDownUpEventHandler CustomButtonMouseUp;
		public event iGScrollBarCustomButtonMouseEnterLeaveEventHandler CustomButtonMouseEnter;
		public event iGScrollBarCustomButtonMouseEnterLeaveEventHandler CustomButtonMouseLeave;
		public event iGScrollBarCustomButtonMouseMoveEventHandler CustomButtonMouseMove;
		public void PaintTo(Graphics g, int x, int y) { throw new NotImplementedException(); }
	}
}
