using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomDrawComboButtonEventArgs : EventArgs {
		public iGCustomDrawComboButtonEventArgs(int rowIndex, int p1, System.Drawing.Graphics g, System.Drawing.Rectangle buttonBounds, iGControlState buttonState, bool adjustDrawingForPrinter) { }
		internal bool DoDefault;
	}
}
