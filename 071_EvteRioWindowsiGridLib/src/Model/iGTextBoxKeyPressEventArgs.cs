/*
 * Key-press event data for a cell's text box: the cell's row and column, the typed KeyChar, and
 * DoDefault, which starts as true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGTextBoxKeyPressEventArgs : EventArgs {
		public iGTextBoxKeyPressEventArgs(int rowIndex, int colIndex, char keyChar) { RowIndex = rowIndex; ColIndex = colIndex; KeyChar = keyChar; }
		public bool DoDefault { get; set; } = true;
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public char KeyChar { get; set; }
	}
}
