/*
 * Event data naming a cell by RowIndex and ColIndex, together with a Width. The constructor sets
 * all three, and each stays writable.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGColWidthEventArgs : EventArgs {
		public iGColWidthEventArgs(int rowIndex, int colIndex, int width) { RowIndex = rowIndex; ColIndex = colIndex; Width = width; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public int Width { get; set; }
	}
}
