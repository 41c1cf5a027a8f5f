namespace EvteRio.Windows.iGridLib {
	/// <summary>Where a grid row is stored: the page and the row index inside that page.</summary>
	public struct iGRowNavigator {
		public int PageIndex;
		public int RowIndex;
		public iGRowNavigator(int pageIndex, int rowIndex) { PageIndex = pageIndex; RowIndex = rowIndex; }
	}
}
