using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGVScrollBar : Control {
		public iGVScrollBar(bool p0, bool p1, bool p2) { }
		internal int Value;
		internal bool HotTracking;
		internal bool MouseDownLocked;
		internal iGControlPaintStyle fControlPaintStyle;
		internal IiGControlPaint fCustomControlPaint;
		internal object PaintTo;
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
		internal int Maximum;
		internal int LargeChange;
		internal bool Locked;
		internal int fLargeChange;
		internal bool fSomePressed;
		internal bool DoNotFocusOnMouseDown;
	}
}
