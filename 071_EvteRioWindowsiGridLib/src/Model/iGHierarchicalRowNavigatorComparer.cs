using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	/// <summary>Orders parent rows by their own cells, with the row comparer.</summary>
	public class iGHierarchicalRowNavigatorComparer : IComparer<iGHierarchicalRowNavigator> {
		private readonly iGRowNavigatorMapComparer fRowMapComparer;
		public iGHierarchicalRowNavigatorComparer(iGRowNavigatorMapComparer rowMapComparer) { fRowMapComparer = rowMapComparer; }
		public int Compare(iGHierarchicalRowNavigator x, iGHierarchicalRowNavigator y) { return fRowMapComparer.Compare(x.Item, y.Item); }
	}
}
