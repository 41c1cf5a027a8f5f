namespace EvteRio.Windows.iGridLib {
	/// <summary>The frozen (non-scrolling) leading columns and rows of an iGrid (FrozenArea).</summary>
	public class iGFrozenArea {
		private readonly iGrid fGrid;
		public iGFrozenArea(iGrid grid) { fGrid = grid; }
		public int ColCount { get { return fGrid.FrozenColCount; } set { fGrid.FrozenColCount = value; } }
		public int RowCount { get { return fGrid.FrozenRowCount; } set { fGrid.FrozenRowCount = value; } }
	}
}
