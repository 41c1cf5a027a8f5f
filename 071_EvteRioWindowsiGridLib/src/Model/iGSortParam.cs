namespace EvteRio.Windows.iGridLib {
	/// <summary>A column's place in a sort (-1: not sorted), its order and sort type.</summary>
	public class iGSortParam {
		public int SortIndex = -1;
		public iGSortOrder SortOrder;
		public iGSortType SortType;
	}
}
