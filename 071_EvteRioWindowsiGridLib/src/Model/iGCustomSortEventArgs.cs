using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomSortEventArgs : EventArgs {
		public int RowIndex1 { get; set; }
		public int ColIndex { get; set; }
		public int RowIndex2 { get; set; }
		public int Result { get; set; }
	}
}
