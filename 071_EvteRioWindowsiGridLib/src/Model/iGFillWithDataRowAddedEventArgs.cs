using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGFillWithDataRowAddedEventArgs : EventArgs {
		public iGFillWithDataRowAddedEventArgs(int iGridRowIndex, System.Data.DataRow dataRow, System.Data.IDataReader dataReader) { RowIndex = iGridRowIndex; DataRow = dataRow; DataReader = dataReader; }
		public int RowIndex { get; }
		public System.Data.DataRow DataRow { get; }
		public System.Data.IDataReader DataReader { get; }
	}
}
