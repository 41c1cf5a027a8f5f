using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRowNavigatorMapComparer : IComparer<iGRowNavigatorMapItem> {
		public iGRowNavigatorMapComparer(iGrid p0, iGSortData[] sortData, bool isGrouping) { }
		public int Compare(iGRowNavigatorMapItem x, iGRowNavigatorMapItem y) { throw new NotImplementedException(); }
	}
}
