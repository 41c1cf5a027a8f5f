using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRowDividerDoubleClickEventArgs : EventArgs {
		public iGRowDividerDoubleClickEventArgs(object rowIndex) { }
		internal bool DoDefault;
	}
}
