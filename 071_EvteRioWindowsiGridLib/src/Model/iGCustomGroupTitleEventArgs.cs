using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomGroupTitleEventArgs : EventArgs {
		public iGCustomGroupTitleEventArgs(int rowIndex, int p1, string colTitle, iGGroupInfo groupInfo, string groupTitle) { }
		internal object GroupTitle;
	}
}
