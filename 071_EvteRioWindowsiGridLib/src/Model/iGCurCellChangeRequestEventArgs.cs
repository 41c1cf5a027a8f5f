using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCurCellChangeRequestEventArgs : EventArgs {
		public iGCurCellChangeRequestEventArgs(int rowIndex, int p1, bool p2) { }
		internal bool DoDefault;
	}
}
