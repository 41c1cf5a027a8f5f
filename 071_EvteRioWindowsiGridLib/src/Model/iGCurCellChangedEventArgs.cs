/*
 * Reports the current cell moving from PrevRow and PrevCol to CurRow and CurCol. Each is int?, so
 * any of them may hold no value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCurCellChangedEventArgs : EventArgs {
		public iGCurCellChangedEventArgs(int? prevRow, int? prevCol, int? curRow, int? curCol) { PrevRow = prevRow; PrevCol = prevCol; CurRow = curRow; CurCol = curCol; }
		public int? PrevRow { get; set; }
		public int? PrevCol { get; set; }
		public int? CurRow { get; set; }
		public int? CurCol { get; set; }
	}
}
