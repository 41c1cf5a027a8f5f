using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomDrawEllipsisButtonEventArgs : EventArgs {
		public iGCustomDrawEllipsisButtonEventArgs(int rowIndex, int p1, System.Drawing.Graphics g, System.Drawing.Rectangle buttonBounds, iGControlState ellipsisState, bool adjustDrawingForPrinter) { }
		internal bool DoDefault;
	}
}
