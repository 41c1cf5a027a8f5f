/*
 * Event data asking whether one cell joins a group summary. DoDefault starts as true, and the row,
 * column and key can all be set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGIncludeCellInGroupSummaryEventArgs : EventArgs {
		public iGIncludeCellInGroupSummaryEventArgs(int rowIndex, int colIndex, string key) { RowIndex = rowIndex; ColIndex = colIndex; Key = key; }
		public bool DoDefault { get; set; } = true;
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public string Key { get; set; }
	}
}
