using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGHierarchicalRowNavigatorComparer : IComparer<iGHierarchicalRowNavigator> {
		public int Compare(iGHierarchicalRowNavigator x, iGHierarchicalRowNavigator y) { throw new NotImplementedException(); }
		public iGHierarchicalRowNavigatorComparer(iGRowNavigatorMapComparer rowMapComparer) { }
	}
}
