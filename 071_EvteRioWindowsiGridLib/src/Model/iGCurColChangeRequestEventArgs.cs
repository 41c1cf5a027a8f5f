using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCurColChangeRequestEventArgs : EventArgs {
		public iGCurColChangeRequestEventArgs(int p0, bool p1) { }
		internal bool DoDefault;
	}
}
