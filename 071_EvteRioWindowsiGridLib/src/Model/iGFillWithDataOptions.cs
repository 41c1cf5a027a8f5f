using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGFillWithDataOptions {
		public int DataRowCount;
		public bool CloseDataReader;
		public bool UseCurColSet;
		public int DataStartRow;
		public string RowKeyCol;
		public string RowLevelCol;
		public bool AddRowKeyCol;
		public bool AddRowLevelCol;
		public bool AddTreeButtons;
		public bool AppendRows;
	}
}
