/*
 * Carries the row, column and search text for a custom match test. It also has a writable Match
 * result, which starts false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGSearchAsTypeCustomCompareEventArgs : EventArgs {
		public iGSearchAsTypeCustomCompareEventArgs(int rowIndex, int colIndex, string searchText) { RowIndex = rowIndex; ColIndex = colIndex; SearchText = searchText; }
		public bool Match { get; set; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public string SearchText { get; set; }
	}
}
