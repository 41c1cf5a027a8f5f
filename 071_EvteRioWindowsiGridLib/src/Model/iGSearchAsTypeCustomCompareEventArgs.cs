using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGSearchAsTypeCustomCompareEventArgs : EventArgs {
		public iGSearchAsTypeCustomCompareEventArgs(int rowIndex, int p1, string searchText) { }
		internal bool Match;
	}
}
