using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRowHdrClickEventArgs : EventArgs {
		public iGRowHdrClickEventArgs(object rowIndex, object cellBounds, System.Windows.Forms.Keys modifierKeys) { }
	}
}
