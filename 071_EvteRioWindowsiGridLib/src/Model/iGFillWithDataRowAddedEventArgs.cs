using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGFillWithDataRowAddedEventArgs : EventArgs {
		public iGFillWithDataRowAddedEventArgs(int iGridRowIndex, System.Data.DataRow dataRow, object p2) { }
		public iGFillWithDataRowAddedEventArgs(int iGridRowIndex, object p1, System.Data.IDataReader dataReader) { }
	}
}
