/*
 * Event arguments that give a handler a footer cell's StringFormat along with its row, column and
 * total. The handler can adjust that StringFormat or assign a different one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGFooterCellDynamicStringFormatEventArgs : EventArgs {
		public iGFooterCellDynamicStringFormatEventArgs(int rowIndex, int colIndex, object total, System.Drawing.StringFormat stringFormat) { RowIndex = rowIndex; ColIndex = colIndex; Total = total; StringFormat = stringFormat; }
		public System.Drawing.StringFormat StringFormat { get; set; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public object Total { get; set; }
	}
}
