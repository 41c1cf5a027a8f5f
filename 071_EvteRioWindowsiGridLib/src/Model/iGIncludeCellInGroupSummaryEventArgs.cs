using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGIncludeCellInGroupSummaryEventArgs : EventArgs {
		public iGIncludeCellInGroupSummaryEventArgs(int rowIndex, int p1, string key) { }
		internal bool DoDefault;
	}
}
