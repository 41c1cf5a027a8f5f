using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGHierarchicalRowNavigator {
		public iGHierarchicalRowNavigator(iGRowNavigatorMapItem p0, int irstNodeRowIndex, int p2) { }
		internal int RowIndexBefore;
		internal int Count;
	}
}
