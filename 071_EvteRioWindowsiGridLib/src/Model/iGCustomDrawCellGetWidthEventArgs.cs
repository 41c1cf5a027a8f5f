/*
 * Asks a handler for a cell's Width given AvailHeight. The constructor does not set Width, so it
 * starts at 0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomDrawCellGetWidthEventArgs : EventArgs {
		public iGCustomDrawCellGetWidthEventArgs(int rowIndex, int colIndex, int availHeight) { RowIndex = rowIndex; ColIndex = colIndex; AvailHeight = availHeight; }
		public int Width { get; set; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public int AvailHeight { get; set; }
	}
}
