/*
 * Carries the row index; DoDefault starts true, and a handler may set it to false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRowDividerDoubleClickEventArgs : EventArgs {
		public iGRowDividerDoubleClickEventArgs(int rowIndex) { RowIndex = rowIndex; }
		public bool DoDefault { get; set; } = true;
		public int RowIndex { get; set; }
	}
}
