using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomDrawFooterCellGetHeightEventArgs : EventArgs {
		public iGCustomDrawFooterCellGetHeightEventArgs(int rowIndex, int jColIndex, int availableWidth) { }
		internal sbyte Height;
	}
}
