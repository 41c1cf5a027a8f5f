/*
 * Click event data: the cell's row and column, its bounds, the modifier keys held, an element
 * control, and DoDefault.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCellClickEventArgs : EventArgs {
		public iGCellClickEventArgs(int rowIndex, int colIndex, Rectangle cellBounds, Keys modifierKeys, iGElemControl elemControl) { RowIndex = rowIndex; ColIndex = colIndex; CellBounds = cellBounds; ModifierKeys = modifierKeys; ElemControl = elemControl; }
		/// <summary>
		/// DoDefault starts true and is not a constructor argument; only a handler setting it false
		/// changes it.
		/// </summary>
		public bool DoDefault { get; set; } = true;
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public Rectangle CellBounds { get; set; }
		public Keys ModifierKeys { get; set; }
		public iGElemControl ElemControl { get; set; }
	}
}
