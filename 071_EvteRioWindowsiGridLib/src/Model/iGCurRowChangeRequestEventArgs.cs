using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCurRowChangeRequestEventArgs : EventArgs {
		public iGCurRowChangeRequestEventArgs(int rowIndex, bool p1) { }
		internal bool DoDefault;
	}
}
