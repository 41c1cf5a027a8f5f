using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCellDynamicContentsEventArgs : EventArgs {
		public iGCellDynamicContentsEventArgs(int rowIndex, int p1, string text, int imageIndex, System.Windows.Forms.CheckState checkState) { }
		internal string Text;
		internal int ImageIndex;
		internal System.Windows.Forms.CheckState CheckState;
	}
}
