namespace EvteRio.Windows.iGridLib {
	/// <summary>A parent row in a hierarchical sort: its map item, its index before the sort and its child count.</summary>
	public class iGHierarchicalRowNavigator {
		public iGRowNavigatorMapItem Item;
		public int RowIndexBefore;
		public int Count;
		public iGHierarchicalRowNavigator(iGRowNavigatorMapItem item, int rowIndexBefore, int count) { Item = item; RowIndexBefore = rowIndexBefore; Count = count; }
	}
}
