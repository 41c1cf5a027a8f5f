/*
 * Event data when a header combo is cancelled: the header row and column indexes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGColHdrComboCancelEventArgs : EventArgs {
		public iGColHdrComboCancelEventArgs(int rowIndex, int colIndex) { RowIndex = rowIndex; ColIndex = colIndex; }
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
	}
}
