using System;

namespace EvteRio.Windows.iGridLib {
	// The grid's side of the public object model (iGCol, iGRow, iGCell and their collections):
	// the key look-ups and row/column counts they read.
	public partial class iGrid {
		internal int ColIndexFromKey(string key) { return GetColIndexFromKey(key); }
		internal int ColIndexFromKeyChecked(string key) {
			int index = GetColIndexFromKey(key);
			if (index < 0) throw new ArgumentException(string.Format("Invalid column key: {0}.", key));
			return index;
		}
		internal int RowIndexFromKeyChecked(string key) {
			int index = GetRowIndexFromKey(key);
			if (index < 0) throw new ArgumentException(string.Format("Invalid row key: {0}.", key));
			return index;
		}
	}
}
