/*
 * A value type describing what lies under the mouse for the grid's mouse handling. The main
 * constructor fills in the hit data. Four static factories build the header and footer extra cells
 * and row-header parts by calling CreateSpecial and then setting one marker flag. A default
 * instance counts as empty, because emptiness is stored in the inverted fNotEmpty field.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib {
	/// <summary>
	/// What is under the mouse: the grid area, the cell (row index and column order, with their spans),
	/// its bounds and state, the element control (check box, combo button ...) and a per-operation tag.
	/// </summary>
	public struct iGMouseEventsData {
		/// <summary>
		/// The default value: fNotEmpty is false, so IsEmpty is true.
		/// </summary>
		internal static readonly iGMouseEventsData Empty = new iGMouseEventsData();
		private bool fNotEmpty;
		internal int RowIndex;
		internal int RowCount;
		internal int ColOrder;
		internal int ColCount;
		internal iGMouseArea Area;
		internal iGControlState State;
		internal Rectangle CellBounds;
		internal bool HeaderGroupBox;
		internal iGElemControl ElemControl;
		internal Rectangle ElemControlBounds;
		internal object Tag;
		internal MouseButtons MouseButton;
		internal Point MousePos;
		internal Point MouseDownMousePos;
		internal bool MouseDownOnTheCurCell;
		internal bool MouseDownOnAColHdr;
		internal bool IsHeaderExtraCell;
		internal bool IsHeaderRowHdr;
		internal bool IsFooterExtraCell;
		internal bool IsFooterRowHdr;

		internal bool IsEmpty { get { return !fNotEmpty; } }

		public iGMouseEventsData(int x, int y, MouseButtons button, iGMouseArea area, int rowIndex, int rowCount, int colOrder, int colCount,
			iGControlState state, Rectangle cellBounds, bool headerGroupBox, int draggedColHdrOrder, iGElemControl elemControl, Rectangle elemControlBounds, object tag = null) {
			// Clears every field first, so the marker flags and mouse-down fields that the
			// parameters do not cover start as false or zero.
			this = new iGMouseEventsData();
			fNotEmpty = true;
			// The mouse-down position starts out equal to the current position.
			MousePos = MouseDownMousePos = new Point(x, y);
			MouseButton = button;
			Area = area;
			RowIndex = rowIndex;
			RowCount = rowCount;
			ColOrder = colOrder;
			ColCount = colCount;
			State = state;
			CellBounds = cellBounds;
			HeaderGroupBox = headerGroupBox;
			ElemControl = elemControl;
			ElemControlBounds = elemControlBounds;
			Tag = tag;
		}

		/// <summary>
		/// A special cell starts at row 0, spans rowCount rows and one column at order -1, and has
		/// no button or element control.
		/// </summary>
		private static iGMouseEventsData CreateSpecial(iGMouseArea area, int rowCount, iGControlState state, Rectangle bounds, Point pos) {
			return new iGMouseEventsData(pos.X, pos.Y, MouseButtons.None, area, 0, rowCount, -1, 1, state, bounds, false, -1, iGElemControl.None, Rectangle.Empty);
		}

		internal static iGMouseEventsData CreateHeaderExtraCellData(int headerRowCount, iGControlState state, Rectangle bounds, Point pos) {
			iGMouseEventsData d = CreateSpecial(iGMouseArea.Header, headerRowCount, state, bounds, pos);
			d.IsHeaderExtraCell = true;
			return d;
		}

		internal static iGMouseEventsData CreateHeaderRowHdrData(int headerRowCount, iGControlState state, Rectangle bounds, Point pos) {
			iGMouseEventsData d = CreateSpecial(iGMouseArea.Header, headerRowCount, state, bounds, pos);
			d.IsHeaderRowHdr = true;
			return d;
		}

		internal static iGMouseEventsData CreateFooterExtraCellData(int footerRowCount, Rectangle bounds, Point pos) {
			// Footer special cells always take the Normal state, while the header ones take the
			// state they are given.
			iGMouseEventsData d = CreateSpecial(iGMouseArea.Footer, footerRowCount, iGControlState.Normal, bounds, pos);
			d.IsFooterExtraCell = true;
			return d;
		}

		internal static iGMouseEventsData CreateFooterRowHdrData(int footerRowCount, Rectangle bounds, Point pos) {
			iGMouseEventsData d = CreateSpecial(iGMouseArea.Footer, footerRowCount, iGControlState.Normal, bounds, pos);
			d.IsFooterRowHdr = true;
			return d;
		}
	}
}
