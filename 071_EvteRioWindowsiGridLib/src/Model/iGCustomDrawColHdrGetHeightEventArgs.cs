/*
 * Asks a handler for a column header cell's height given AvailableWidth. Height is an sbyte, so an
 * answer must lie between -128 and 127.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomDrawColHdrGetHeightEventArgs : EventArgs {
		public iGCustomDrawColHdrGetHeightEventArgs(int rowIndex, int colIndex, int availableWidth) { RowIndex = rowIndex; ColIndex = colIndex; AvailableWidth = availableWidth; }
		public sbyte Height { get; set; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public int AvailableWidth { get; set; }
	}
}
