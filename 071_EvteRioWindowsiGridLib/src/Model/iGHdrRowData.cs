using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public struct iGHdrRowData {
		internal bool Visible;
		internal int Height;
		public iGHdrRowData(int p0, bool p1) { }
	}
}
