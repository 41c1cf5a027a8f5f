/*
 * Carries the row index and a Rectangle in ColIndex, both set by the constructor and publicly
 * writable.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRowHdrMouseEnterLeaveEventArgs : EventArgs {
		public iGRowHdrMouseEnterLeaveEventArgs(int rowIndex, Rectangle colIndex) { RowIndex = rowIndex; ColIndex = colIndex; }
		public int RowIndex { get; set; }
		public Rectangle ColIndex { get; set; }
	}
}
