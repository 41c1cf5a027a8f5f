/*
 * Key-up event data for a cell's text box: the cell's row and column index and the released key's
 * KeyData.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGTextBoxKeyUpEventArgs : EventArgs {
		public iGTextBoxKeyUpEventArgs(int rowIndex, int colIndex, Keys keyData) { RowIndex = rowIndex; ColIndex = colIndex; KeyData = keyData; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public Keys KeyData { get; set; }
	}
}
