using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGFooterCellMouseDownEventArgs : EventArgs {
		public iGFooterCellMouseDownEventArgs(object rowIndex, int p1, iGFooterCellKind p2, object mouseButton, object cellBounds, object mousePos, System.Windows.Forms.Keys modifierKeys) { }
	}
}
