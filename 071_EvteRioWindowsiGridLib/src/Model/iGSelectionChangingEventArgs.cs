using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGSelectionChangingEventArgs : EventArgs {
		public iGSelectionChangingEventArgs(object rowIndex, object p1, object endRowIndex, object p3) { }
	}
}
