using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public struct iGColData {
		internal bool IncludeInSelect;
		internal iGCellStyle CellStyle;
		internal bool Visible;
		internal bool ShowWhenGrouped;
		internal int Width;
		internal iGSummaryType GroupSummaryType;
		internal int MinWidth;
		internal int MaxWidth;
		internal iGColHdrStyle ColHdrStyle;
		internal object Key;
		internal bool AllowSizing;
		internal bool AllowMoving;
		internal bool AllowGrouping;
		internal iGSortType SortType;
		internal iGSortOrder SortOrder;
	}
}
