/*
 * Only the row index comes from the constructor; MinHeight and MaxHeight start at 0 and
 * AllowResizing at false until a handler sets them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRequestRowResizeEventArgs : EventArgs {
		public iGRequestRowResizeEventArgs(int rowIndex) { RowIndex = rowIndex; }
		public int MinHeight { get; set; }
		public int MaxHeight { get; set; }
		public bool AllowResizing { get; set; }
		public int RowIndex { get; set; }
	}
}
