/*
 * Asks handlers about moving the current cell to RowIndex and ColIndex.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCurCellChangeRequestEventArgs : EventArgs {
		public iGCurCellChangeRequestEventArgs(int rowIndex, int colIndex, bool doDefault) { RowIndex = rowIndex; ColIndex = colIndex; DoDefault = doDefault; }
		/// <summary>
		/// The initializer runs before the constructor body, so the doDefault argument replaces
		/// this true.
		/// </summary>
		public bool DoDefault { get; set; } = true;
		public int RowIndex { get; set; }
		public int ColIndex { get; set; }
	}
}
