using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGSelectionStartEndChangeEventArgs : EventArgs {
		public iGSelectionStartEndChangeEventArgs(int startRowIndex, int p1, int endRowIndex, int p3) { }
		internal bool DoDefault;
		public iGSelectionStartEndChangeEventArgs(object rowIndex, object p1, object endRowIndex, object p3) { }
	}
}
