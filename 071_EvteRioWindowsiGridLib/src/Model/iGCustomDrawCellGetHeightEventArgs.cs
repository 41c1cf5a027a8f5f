using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomDrawCellGetHeightEventArgs : EventArgs {
		public iGCustomDrawCellGetHeightEventArgs(int rowIndex, int jColIndex, int availableWidth) { }
		internal sbyte Height;
	}
}
