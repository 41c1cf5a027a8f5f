using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGSelectionChangingEventArgs : EventArgs {
		public iGSelectionChangingEventArgs(object rowIndex, object p1, object endRowIndex, object p3) { }
		public object ColIndex1;
		public object ColIndex2;
		public sbyte RowIndex1;
		public sbyte RowIndex2;
	}
}
