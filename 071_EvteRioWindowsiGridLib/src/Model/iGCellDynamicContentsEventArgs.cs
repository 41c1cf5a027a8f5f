/*
 * Event data for one cell's dynamic contents: the row and column, then the text, image index and
 * check state, each of which a handler can set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCellDynamicContentsEventArgs : EventArgs {
		public iGCellDynamicContentsEventArgs(int rowIndex, int colIndex, string text, int imageIndex, System.Windows.Forms.CheckState checkState) { RowIndex = rowIndex; ColIndex = colIndex; Text = text; ImageIndex = imageIndex; CheckState = checkState; }
		public string Text { get; set; }
		public int ImageIndex { get; set; }
		public System.Windows.Forms.CheckState CheckState { get; set; }
		public int ColIndex { get; set; }
		public int RowIndex { get; set; }
	}
}
