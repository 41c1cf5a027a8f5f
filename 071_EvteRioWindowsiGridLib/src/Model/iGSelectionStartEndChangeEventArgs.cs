/*
 * Carries the start and end cells of a selection change. DoDefault starts true and stays writable,
 * so the default handling remains on unless it is cleared.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGSelectionStartEndChangeEventArgs : EventArgs {
		public iGSelectionStartEndChangeEventArgs(int startRowIndex, int startColIndex, int endRowIndex, int endColIndex) { StartRowIndex = startRowIndex; StartColIndex = startColIndex; EndRowIndex = endRowIndex; EndColIndex = endColIndex; }
		public bool DoDefault { get; set; } = true;
		public int StartRowIndex { get; set; }
		public int StartColIndex { get; set; }
		public int EndRowIndex { get; set; }
		public int EndColIndex { get; set; }
	}
}
