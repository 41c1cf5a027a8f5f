using System.Drawing;

namespace EvteRio.Windows.iGridLib {
	/// <summary>A column header cell (header row index, column index) with its bounds; Empty has index -1.</summary>
	public struct iGColHdrNavigator {
		public static readonly iGColHdrNavigator Empty = new iGColHdrNavigator(-1, -1, Rectangle.Empty);
		public int RowIndex;
		public int ColIndex;
		public Rectangle Bounds;
		public iGColHdrNavigator(int rowIndex, int colIndex, Rectangle bounds) { RowIndex = rowIndex; ColIndex = colIndex; Bounds = bounds; }
		public bool IsEmpty { get { return RowIndex < 0 || ColIndex < 0; } }
	}
}
