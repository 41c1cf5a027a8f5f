using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGFooterCellDynamicStringFormatEventArgs : EventArgs {
		public iGFooterCellDynamicStringFormatEventArgs(int rowIndex, int p1, object total, System.Drawing.StringFormat stringFormat) { }
		internal System.Drawing.StringFormat StringFormat;
	}
}
