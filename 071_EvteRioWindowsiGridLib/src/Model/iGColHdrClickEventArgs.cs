using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGColHdrClickEventArgs : EventArgs {
		public iGColHdrClickEventArgs(object rowIndex, int p1, iGColHdrKind p2, object cellBounds, System.Windows.Forms.Keys mofifierKeys, iGElemControl elemControl) { }
		internal bool DoDefault;
	}
}
