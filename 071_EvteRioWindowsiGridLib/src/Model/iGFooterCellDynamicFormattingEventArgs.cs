using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGFooterCellDynamicFormattingEventArgs : EventArgs {
		public iGFooterCellDynamicFormattingEventArgs(int rowIndex, int p1, object total, bool adjustDrawingForPrinter, System.Drawing.Color backColor, System.Drawing.Color oreColor, System.Drawing.Font ont) { }
		internal System.Drawing.Color BackColor;
		internal System.Drawing.Color ForeColor;
		internal System.Drawing.Font Font;
	}
}
