using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGColHdrMouseEnterLeaveEventArgs : EventArgs {
		public iGColHdrMouseEnterLeaveEventArgs(object rowIndex, int p1, iGColHdrKind p2, object cellBounds) { }
	}
}
