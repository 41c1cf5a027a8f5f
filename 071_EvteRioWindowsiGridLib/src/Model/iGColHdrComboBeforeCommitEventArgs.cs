using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGColHdrComboBeforeCommitEventArgs : EventArgs {
		public iGColHdrComboBeforeCommitEventArgs(int rowIndex, int p1, object newValue, int newImageIndex, object newDropDownControlItem) { }
		internal iGEditResult Result;
	}
}
