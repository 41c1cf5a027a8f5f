/*
 * Request to move the current row to RowIndex; ColIndex here is a bool taken from the constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCurRowChangeRequestEventArgs : EventArgs {
		public iGCurRowChangeRequestEventArgs(int rowIndex, bool colIndex) { RowIndex = rowIndex; ColIndex = colIndex; }
		/// <summary>
		/// DoDefault is not a constructor parameter, so it stays true until a handler changes it.
		/// </summary>
		public bool DoDefault { get; set; } = true;
		public int RowIndex { get; set; }
		public bool ColIndex { get; set; }
	}
}
