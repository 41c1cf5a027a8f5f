using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRequestColHdrToolTipTextEventArgs : EventArgs {
		public iGRequestColHdrToolTipTextEventArgs(int rowIndex, int p1, iGColHdrKind kind, string text, int autoPopDelay) { }
		internal string Text;
		internal int AutoPopDelay;
	}
}
