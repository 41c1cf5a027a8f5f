/*
 * Event data carrying a cell's row and column and a StringFormat, all three of which a handler can
 * set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCellDynamicStringFormatEventArgs : EventArgs {
		public iGCellDynamicStringFormatEventArgs(int rowIndex, int colIndex, System.Drawing.StringFormat stringFormat) { RowIndex = rowIndex; ColIndex = colIndex; StringFormat = stringFormat; }
		public System.Drawing.StringFormat StringFormat { get; set; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
	}
}
