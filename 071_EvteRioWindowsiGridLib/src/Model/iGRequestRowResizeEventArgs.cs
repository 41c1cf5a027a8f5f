using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRequestRowResizeEventArgs : EventArgs {
		public iGRequestRowResizeEventArgs(int rowIndex) { }
		public int MinHeight;
		public int MaxHeight;
		public bool AllowResizing;
	}
}
