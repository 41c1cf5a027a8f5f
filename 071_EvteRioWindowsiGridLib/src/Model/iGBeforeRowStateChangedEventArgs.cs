/*
 * Event data with a row index, the bool ColIndex, and DoDefault, which starts true and stays true
 * until a handler sets it false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGBeforeRowStateChangedEventArgs : EventArgs {
		public iGBeforeRowStateChangedEventArgs(int rowIndex, bool colIndex) { RowIndex = rowIndex; ColIndex = colIndex; }
		public bool DoDefault { get; set; } = true;
		public int RowIndex { get; set; }
		public bool ColIndex { get; set; }
	}
}
