using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomDrawColHdrGetHeightEventArgs : EventArgs {
		public iGCustomDrawColHdrGetHeightEventArgs(int rowIndex, int jColIndex, int availableWidth) { }
		internal sbyte Height;
	}
}
