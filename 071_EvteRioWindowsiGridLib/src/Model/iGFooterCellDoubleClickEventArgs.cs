using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGFooterCellDoubleClickEventArgs : EventArgs {
		public iGFooterCellDoubleClickEventArgs(object rowIndex, int p1, iGFooterCellKind p2, object cellBounds) { }
	}
}
