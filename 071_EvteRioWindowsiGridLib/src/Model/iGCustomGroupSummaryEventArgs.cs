using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomGroupSummaryEventArgs : EventArgs {
		public iGCustomGroupSummaryEventArgs(int rowIndex, int p1, string key) { }
		internal object Value;
	}
}
