using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGHScrollBar : Control {
		public iGHScrollBar(bool p0, bool p1, bool p2) { }
		internal int Value;
		internal bool HotTracking;
		internal bool MouseDownLocked;
		internal object PaintTo;
		internal int Maximum;
		internal int LargeChange;
		internal bool Locked;
		internal bool SuppressOnPaint;
		internal object CustomButtons;
		internal IiGControlPaint CustomControlPaint;
		internal int SmallChange;
		internal object ValueChanging;
		internal object ValueChanged;
		internal object Scroll;
		internal object ThicknessChanged;
		internal object CustomButtonClick;
		internal object CustomButtonDrawBackground;
		internal object CustomButtonDrawForeground;
		internal object CustomButtonMouseDown;
		internal object CustomButtonMouseUp;
		internal object CustomButtonMouseEnter;
		internal object CustomButtonMouseLeave;
		internal object CustomButtonMouseMove;
		internal bool fSomePressed;
		internal bool DoNotFocusOnMouseDown;
	}
}
