using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomDrawFooterRowHdrEventArgs : EventArgs {
		public iGCustomDrawFooterRowHdrEventArgs(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, bool adjustForPrinter) { }
	}
}
