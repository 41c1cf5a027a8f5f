using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGColHdrDynamicFormattingEventArgs : EventArgs {
		public iGColHdrDynamicFormattingEventArgs(int rowIndex, int p1, iGControlState state, bool adjustDrawingForPrinter, System.Drawing.Color backColor, System.Drawing.Color oreColor, System.Drawing.Font ont) { }
		public System.Drawing.Color BackColor;
		public System.Drawing.Color ForeColor;
		public System.Drawing.Font Font;
	}
}
