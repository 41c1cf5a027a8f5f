using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGColSetChangeEventArgs : EventArgs {
		public iGColSetChangeEventArgs(int p0, int count) { }
	}
}
