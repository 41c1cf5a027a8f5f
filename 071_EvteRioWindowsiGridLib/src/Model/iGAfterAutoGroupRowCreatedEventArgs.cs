/*
 * Event data for a newly created auto group row: its index, the index of the grouped row, a column
 * index and the group info, all filled by the constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGAfterAutoGroupRowCreatedEventArgs : EventArgs {
		public iGAfterAutoGroupRowCreatedEventArgs(int autoGroupRowIndex, int groupedRowIndex, int colIndex, iGGroupInfo groupInfo) { AutoGroupRowIndex = autoGroupRowIndex; GroupedRowIndex = groupedRowIndex; ColIndex = colIndex; GroupInfo = groupInfo; }
		public int AutoGroupRowIndex { get; set; }
		public int GroupedRowIndex { get; set; }
		public int ColIndex { get; set; }
		public iGGroupInfo GroupInfo { get; set; }
	}
}
