/*
 * Event data at the end of a header drag: position, new order, and whether it was dropped on the
 * group box. DoDefault starts true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGColHdrEndDragEventArgs : EventArgs {
		public iGColHdrEndDragEventArgs(int rowIndex, int colIndex, int newOrder, bool toGroupBox) { RowIndex = rowIndex; ColIndex = colIndex; NewOrder = newOrder; ToGroupBox = toGroupBox; }
		public bool DoDefault { get; set; } = true;
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
		public int NewOrder { get; set; }
		public bool ToGroupBox { get; set; }
	}
}
