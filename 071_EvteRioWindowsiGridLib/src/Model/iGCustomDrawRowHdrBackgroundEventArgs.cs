using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomDrawRowHdrBackgroundEventArgs : EventArgs {
		public iGCustomDrawRowHdrBackgroundEventArgs(int rowIndex, System.Drawing.Graphics g, System.Drawing.Rectangle bounds, iGControlState state, bool selected) { }
		internal bool DoDefault;
	}
}
