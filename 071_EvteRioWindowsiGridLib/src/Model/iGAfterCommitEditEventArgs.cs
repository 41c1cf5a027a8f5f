using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGAfterCommitEditEventArgs : EventArgs {
		public iGAfterCommitEditEventArgs(int rowIndex, int p1, string oldText, object oldValue, int oldImageIndex, object oldDropDownControlItem, string newText, object newValue, int newImageIndex, object newDropDownControlItem) { }
	}
}
