using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCellDynamicFormattingEventArgs : EventArgs {
		public iGCellDynamicFormattingEventArgs(int rowIndex, int p1, bool cellSelected, bool rowSelected, bool adjustDrawingForPrinter, System.Drawing.Color backColor, System.Drawing.Color oreColor, System.Drawing.Font ont) { }
		public System.Drawing.Color BackColor;
		public System.Drawing.Color ForeColor;
		public System.Drawing.Font Font;
		public object ColIndex;
		public int RowIndex;
	}
}
