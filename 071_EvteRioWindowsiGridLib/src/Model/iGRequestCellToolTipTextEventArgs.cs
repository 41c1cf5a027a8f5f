using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRequestCellToolTipTextEventArgs : EventArgs {
		public iGRequestCellToolTipTextEventArgs(int rowIndex, int p1, string text, int autoPopDelay) { }
		internal string Text;
		internal int AutoPopDelay;
	}
}
