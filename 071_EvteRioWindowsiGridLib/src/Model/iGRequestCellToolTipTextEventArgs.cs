/*
 * Holds a cell's row and column plus the tooltip text and auto-pop delay, all settable, so a
 * handler can overwrite the text or delay in place.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRequestCellToolTipTextEventArgs : EventArgs {
		public iGRequestCellToolTipTextEventArgs(int rowIndex, int colIndex, string text, int autoPopDelay) { RowIndex = rowIndex; ColIndex = colIndex; Text = text; AutoPopDelay = autoPopDelay; }
		public string Text { get; set; }
		public int AutoPopDelay { get; set; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
	}
}
