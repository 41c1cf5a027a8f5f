/*
 * Live view of one header cell: every read and write goes to the grid, so it reflects changes made
 * elsewhere.
 */
using System.Drawing;

namespace EvteRio.Windows.iGridLib {
	/// <summary>A column header cell: header row index and (internal) column index.</summary>
	public class iGColHdr {
		private readonly iGrid fGrid;
		private readonly int fRowIndex;
		private readonly int fColIndex;

		public iGColHdr(iGrid grid, int rowIndex, int colIndex) { fGrid = grid; fRowIndex = rowIndex; fColIndex = colIndex; }

		public int RowIndex { get { return fRowIndex; } }
		/// <summary>
		/// Returns the public index; the row text column's header (internal index 0) reports -1.
		/// </summary>
		public int ColIndex { get { return fColIndex - 1; } }
		/// <summary>
		/// Writing the value also invalidates the grid, so the new header shows on the next paint.
		/// </summary>
		public object Value { get { return fGrid.GetColHdrData(fRowIndex, fColIndex).Value; } set { fGrid.SetColHdrValueAndInvalidateGrid(fRowIndex, fColIndex, value); } }
		public string Text { get { object v = Value; return v == null ? null : v.ToString(); } set { Value = value; } }
		/// <summary>
		/// The grid locates bounds by the column's display order, so a moved column reports its new
		/// place.
		/// </summary>
		public Rectangle Bounds { get { return fGrid.GetColHdrBounds(fRowIndex, fGrid.GetColOrder(fColIndex)); } }
	}
}
