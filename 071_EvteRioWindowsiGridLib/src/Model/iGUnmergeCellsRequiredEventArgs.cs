using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGUnmergeCellsRequiredEventArgs : EventArgs {
		public iGUnmergeCellsRequiredEventArgs(bool p0, iGUnmergeCellsRequiredReason reason, int colIndex) { }
		internal bool CellsUnmerged;
	}
}
