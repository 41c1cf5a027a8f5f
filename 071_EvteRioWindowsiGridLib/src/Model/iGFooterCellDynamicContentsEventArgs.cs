using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGFooterCellDynamicContentsEventArgs : EventArgs {
		public iGFooterCellDynamicContentsEventArgs(int rowIndex, int p1, object total, string text, int imageIndex) { }
		internal string Text;
		internal int ImageIndex;
	}
}
