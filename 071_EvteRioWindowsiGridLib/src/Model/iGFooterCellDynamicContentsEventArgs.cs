/*
 * Event arguments through which a handler can change a footer cell's Text and ImageIndex. The
 * constructor also supplies the row, the column and the cell's total object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGFooterCellDynamicContentsEventArgs : EventArgs {
		public iGFooterCellDynamicContentsEventArgs(int rowIndex, int colIndex, object total, string text, int imageIndex) { RowIndex = rowIndex; ColIndex = colIndex; Total = total; Text = text; ImageIndex = imageIndex; }
		public string Text { get; set; }
		public int ImageIndex { get; set; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public object Total { get; set; }
	}
}
