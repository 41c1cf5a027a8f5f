using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomDrawFooterCellEventArgs : EventArgs {
		public iGCustomDrawFooterCellEventArgs(int rowIndex, int p1, System.Drawing.Graphics g, System.Drawing.Rectangle cellRect, iGControlState cellState, bool adjustDrawingForPrinter) { }
	}
}
