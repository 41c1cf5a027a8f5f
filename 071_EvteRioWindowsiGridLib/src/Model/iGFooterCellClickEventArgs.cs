using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGFooterCellClickEventArgs : EventArgs {
		public iGFooterCellClickEventArgs(object rowIndex, int p1, iGFooterCellKind p2, object cellBounds, System.Windows.Forms.Keys modifierKeys) { }
	}
}
