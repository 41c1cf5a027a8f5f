using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGBeforeCommitEditEventArgs : EventArgs {
		public iGBeforeCommitEditEventArgs(int rowIndex, int p1, string oldText, object oldValue, int oldImageIndex, object oldDropDownControlItem, string newText, object newValue, int newImageIndex, object newDropDownControlItem, System.Exception exception) { }
		internal object NewValue;
		internal int NewImageIndex;
		internal object NewDropDownControlItem;
		internal iGEditResult Result;
	}
}
