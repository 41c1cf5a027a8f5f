using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomDrawFooterCellGetWidthEventArgs : EventArgs {
		public iGCustomDrawFooterCellGetWidthEventArgs(int rowIndex, int jColIndex, int availHeight) { }
		internal int Width;
	}
}
