/*
 * Event arguments for comparing two rows in one column. The constructor sets both row indexes and
 * the column, and Result stays 0 until a handler sets it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomSortEventArgs : EventArgs {
		public iGCustomSortEventArgs(int rowIndex1, int rowIndex2, int colIndex) { RowIndex1 = rowIndex1; RowIndex2 = rowIndex2; ColIndex = colIndex; }
		public int RowIndex1 { get; set; }
		public int ColIndex { get; set; }
		public int RowIndex2 { get; set; }
		public int Result { get; set; }
	}
}
