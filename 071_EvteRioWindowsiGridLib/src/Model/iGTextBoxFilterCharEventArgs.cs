/*
 * Event data for filtering a character typed in a cell's text box: the cell's row and column, and
 * a settable Char.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGTextBoxFilterCharEventArgs : EventArgs {
		public iGTextBoxFilterCharEventArgs(int rowIndex, int colIndex, char @char) { RowIndex = rowIndex; ColIndex = colIndex; Char = @char; }
		public char Char { get; set; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
	}
}
