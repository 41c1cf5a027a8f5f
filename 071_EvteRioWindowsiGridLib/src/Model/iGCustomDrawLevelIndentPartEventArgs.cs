using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomDrawLevelIndentPartEventArgs : EventArgs {
		public iGCustomDrawLevelIndentPartEventArgs(int rowIndex, int partIndex, System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds) { }
		internal bool DoDefault;
	}
}
