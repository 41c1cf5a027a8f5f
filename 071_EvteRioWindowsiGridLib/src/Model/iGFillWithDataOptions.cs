using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGFillWithDataOptions {
		internal int DataRowCount;
		internal bool CloseDataReader;
		internal bool UseCurColSet;
		internal int DataStartRow;
		internal string RowKeyCol;
		internal string RowLevelCol;
		internal bool AddRowKeyCol;
		internal bool AddRowLevelCol;
		internal bool AddTreeButtons;
		internal bool AppendRows;
	}
}
