/*
 * Event arguments holding a row and column index from the constructor. Value starts null for a
 * handler to set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomGroupValueEventArgs : EventArgs {
		public iGCustomGroupValueEventArgs(int rowIndex, int colIndex) { RowIndex = rowIndex; ColIndex = colIndex; }
		public object Value { get; set; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
	}
}
