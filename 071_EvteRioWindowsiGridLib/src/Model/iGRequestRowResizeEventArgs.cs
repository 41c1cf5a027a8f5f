using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRequestRowResizeEventArgs : EventArgs {
		public iGRequestRowResizeEventArgs(int rowIndex) { }
		internal int MinHeight;
		internal int MaxHeight;
		internal bool AllowResizing;
	}
}
