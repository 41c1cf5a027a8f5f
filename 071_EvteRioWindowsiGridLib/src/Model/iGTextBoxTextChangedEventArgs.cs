/*
 * Event data for a text change in a cell's text box: the cell's row and column index and the text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGTextBoxTextChangedEventArgs : EventArgs {
		public iGTextBoxTextChangedEventArgs(int rowIndex, int colIndex, string text) { RowIndex = rowIndex; ColIndex = colIndex; Text = text; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public string Text { get; set; }
	}
}
