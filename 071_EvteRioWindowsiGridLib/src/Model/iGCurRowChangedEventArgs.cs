/*
 * Reports the current row changing from PrevRow to CurRow; both are nullable.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCurRowChangedEventArgs : EventArgs {
		public iGCurRowChangedEventArgs(int? prevRow, int? curRow) { PrevRow = prevRow; CurRow = curRow; }
		public int? PrevRow { get; set; }
		public int? CurRow { get; set; }
	}
}
