using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCellDynamicStringFormatEventArgs : EventArgs {
		public iGCellDynamicStringFormatEventArgs(int rowIndex, int p1, System.Drawing.StringFormat stringFormat) { }
		internal System.Drawing.StringFormat StringFormat;
	}
}
