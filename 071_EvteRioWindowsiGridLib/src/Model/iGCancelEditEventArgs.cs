/*
 * Event data naming the row and column of the cell whose edit is cancelled; both can be set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCancelEditEventArgs : EventArgs {
		public iGCancelEditEventArgs(int rowIndex, int colIndex) { RowIndex = rowIndex; ColIndex = colIndex; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
	}
}
