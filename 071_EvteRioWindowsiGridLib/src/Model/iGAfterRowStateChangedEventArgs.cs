/*
 * Event data holding a row index and the bool ColIndex, both given to the constructor and settable
 * afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGAfterRowStateChangedEventArgs : EventArgs {
		public iGAfterRowStateChangedEventArgs(int rowIndex, bool colIndex) { RowIndex = rowIndex; ColIndex = colIndex; }
		public int RowIndex { get; set; }
		public bool ColIndex { get; set; }
	}
}
