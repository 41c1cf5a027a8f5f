/*
 * Carries a row position and a count with events about a set of rows. Both properties stay
 * writable after construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRowSetChangeEventArgs : EventArgs {
		public iGRowSetChangeEventArgs(int rowBefore, int count) { RowBefore = rowBefore; Count = count; }
		public int RowBefore { get; set; }
		public int Count { get; set; }
	}
}
