using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomGroupValueTextEventArgs : EventArgs {
		public iGCustomGroupValueTextEventArgs(int i, int p1, object groupValue, string p3) { }
		internal string Text;
	}
}
