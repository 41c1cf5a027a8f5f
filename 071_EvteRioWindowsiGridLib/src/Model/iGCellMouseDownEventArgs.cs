/*
 * Mouse-down event data: the cell's row and column, the pressed buttons, cell bounds, mouse
 * position, modifier keys and element control, with DoDefault starting true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCellMouseDownEventArgs : EventArgs {
		/// <summary>
		/// The buttons parameter is stored in Button; DoDefault is not a parameter and keeps its
		/// initial true.
		/// </summary>
		public iGCellMouseDownEventArgs(int rowIndex, int colIndex, MouseButtons buttons, Rectangle cellBounds, System.Drawing.Point mousePos, Keys modifierKeys, iGElemControl elemControl) { RowIndex = rowIndex; ColIndex = colIndex; Button = buttons; CellBounds = cellBounds; MousePos = mousePos; ModifierKeys = modifierKeys; ElemControl = elemControl; }
		public bool DoDefault { get; set; } = true;
		public System.Windows.Forms.MouseButtons Button { get; set; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public System.Drawing.Point MousePos { get; set; }
		public Rectangle CellBounds { get; set; }
		public Keys ModifierKeys { get; set; }
		public iGElemControl ElemControl { get; set; }
	}
}
