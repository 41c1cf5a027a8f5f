/*
 * Event arguments whose constructor names a row, a column and a string Key. Value stays null until
 * a handler assigns it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomGroupSummaryEventArgs : EventArgs {
		public iGCustomGroupSummaryEventArgs(int rowIndex, int colIndex, string key) { RowIndex = rowIndex; ColIndex = colIndex; Key = key; }
		public object Value { get; set; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public string Key { get; set; }
	}
}
