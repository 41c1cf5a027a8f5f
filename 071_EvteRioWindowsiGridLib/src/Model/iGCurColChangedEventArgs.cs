/*
 * Reports the current column changing from PrevCol to CurCol; either may be null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCurColChangedEventArgs : EventArgs {
		public iGCurColChangedEventArgs(int? prevCol, int? curCol) { PrevCol = prevCol; CurCol = curCol; }
		public int? PrevCol { get; set; }
		public int? CurCol { get; set; }
	}
}
