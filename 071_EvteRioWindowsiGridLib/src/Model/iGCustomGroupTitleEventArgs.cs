/*
 * Event arguments filled entirely by the constructor with row and column indexes, the column
 * title, an iGGroupInfo and a starting GroupTitle. Every property is settable, so a handler can
 * replace GroupTitle with its own text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomGroupTitleEventArgs : EventArgs {
		public iGCustomGroupTitleEventArgs(int rowIndex, int colIndex, string colTitle, iGGroupInfo groupInfo, string groupTitle) { RowIndex = rowIndex; ColIndex = colIndex; ColTitle = colTitle; GroupInfo = groupInfo; GroupTitle = groupTitle; }
		public string GroupTitle { get; set; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public string ColTitle { get; set; }
		public iGGroupInfo GroupInfo { get; set; }
	}
}
