using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomGroupValueEventArgs : EventArgs {
		public iGCustomGroupValueEventArgs(int rowIndex, int p1) { }
		internal object Value;
	}
}
