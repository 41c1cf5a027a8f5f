using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCellMouseMoveEventArgs : EventArgs {
		public iGCellMouseMoveEventArgs(object rowIndex, object p1, System.Windows.Forms.MouseButtons button, object cellBounds, object mousePos, object elemControl) { }
	}
}
