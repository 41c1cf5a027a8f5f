/*
 * Request to make ColIndex the current column.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCurColChangeRequestEventArgs : EventArgs {
		public iGCurColChangeRequestEventArgs(int colIndex, bool doDefault) { ColIndex = colIndex; DoDefault = doDefault; }
		/// <summary>
		/// The doDefault constructor argument overwrites this initial true.
		/// </summary>
		public bool DoDefault { get; set; } = true;
		public int ColIndex { get; set; }
	}
}
