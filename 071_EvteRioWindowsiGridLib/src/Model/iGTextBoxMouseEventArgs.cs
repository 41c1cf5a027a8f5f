/*
 * Mouse event data for a cell's text box: the cell's row and column index plus the Windows Forms
 * MouseEventArgs, kept as E.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGTextBoxMouseEventArgs : EventArgs {
		public iGTextBoxMouseEventArgs(int rowIndex, int colIndex, MouseEventArgs e) { RowIndex = rowIndex; ColIndex = colIndex; E = e; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public MouseEventArgs E { get; set; }
	}
}
