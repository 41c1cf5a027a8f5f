/*
 * Mouse-up event data: the cell's row, column and bounds, the button, mouse position, modifier
 * keys and element control, all set by the constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCellMouseUpEventArgs : EventArgs {
		public iGCellMouseUpEventArgs(int rowIndex, int colIndex, MouseButtons button, Rectangle cellBounds, Point mousePos, Keys modifierKeys, iGElemControl elemControl) { RowIndex = rowIndex; ColIndex = colIndex; Button = button; CellBounds = cellBounds; MousePos = mousePos; ModifierKeys = modifierKeys; ElemControl = elemControl; }
		/// <summary>
		/// DoDefault starts true and no constructor argument changes it; only a handler can set it
		/// false.
		/// </summary>
		public bool DoDefault { get; set; } = true;
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public MouseButtons Button { get; set; }
		public Rectangle CellBounds { get; set; }
		public Point MousePos { get; set; }
		public Keys ModifierKeys { get; set; }
		public iGElemControl ElemControl { get; set; }
	}
}
