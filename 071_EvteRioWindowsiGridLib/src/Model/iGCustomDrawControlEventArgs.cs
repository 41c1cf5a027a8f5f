using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomDrawControlEventArgs : EventArgs {
		public iGCustomDrawControlEventArgs(System.Drawing.Graphics graphics, System.Drawing.Rectangle clientRectangle, System.Drawing.Rectangle clipRectangle) { }
	}
}
