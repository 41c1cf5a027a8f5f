using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCellDynamicContentsEventArgs : EventArgs {
		public iGCellDynamicContentsEventArgs(int rowIndex, int p1, string text, int imageIndex, System.Windows.Forms.CheckState checkState) { }
		public string Text;
		public int ImageIndex;
		public System.Windows.Forms.CheckState CheckState;
		public object ColIndex;
		public int RowIndex;
	}
}
