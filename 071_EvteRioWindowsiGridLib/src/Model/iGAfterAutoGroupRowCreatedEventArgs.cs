using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGAfterAutoGroupRowCreatedEventArgs : EventArgs {
		public iGAfterAutoGroupRowCreatedEventArgs(int autoGroupRowIndex, int groupedRowIndex, int p2, iGGroupInfo groupInfo) { }
	}
}
