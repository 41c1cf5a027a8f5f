using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRequestElemControlToolTipTextEventArgs : EventArgs {
		public iGRequestElemControlToolTipTextEventArgs(int rowIndex, int p1, iGElemControl elemControl, string text, int autoPopDelay) { }
		internal string Text;
		internal int AutoPopDelay;
	}
}
