using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomDrawRowHdrForegroundEventArgs : EventArgs {
		public iGCustomDrawRowHdrForegroundEventArgs(int rowIndex, System.Drawing.Graphics g, System.Drawing.Rectangle glyphAreaBounds, System.Drawing.Rectangle customAreaBounds, iGControlState state, bool selected) { }
		internal bool DoDefault;
	}
}
