/*
 * Plain record of one column's settings. As a struct it is copied on each read, so a change only
 * takes effect after it is written back through SetColData.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public struct iGColData {
		public bool IncludeInSelect;
		public iGCellStyle CellStyle;
		public bool Visible;
		public bool ShowWhenGrouped;
		public int Width;
		public iGSummaryType GroupSummaryType;
		public int MinWidth;
		public int MaxWidth;
		public iGColHdrStyle ColHdrStyle;
		public object Key;
		public bool AllowSizing;
		public bool AllowMoving;
		public bool AllowGrouping;
		public iGSortType SortType;
		public iGSortOrder SortOrder;
		public object Tag;
	}
}
