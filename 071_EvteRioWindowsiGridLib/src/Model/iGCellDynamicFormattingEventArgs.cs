using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCellDynamicFormattingEventArgs : EventArgs {
		public iGCellDynamicFormattingEventArgs(int rowIndex, int p1, bool cellSelected, bool rowSelected, bool adjustDrawingForPrinter, System.Drawing.Color backColor, System.Drawing.Color oreColor, System.Drawing.Font ont) { }
		internal System.Drawing.Color BackColor;
		internal System.Drawing.Color ForeColor;
		internal System.Drawing.Font Font;
	}
}
