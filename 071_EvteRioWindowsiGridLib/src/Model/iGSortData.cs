/*
 * Describes one sort column as a value type: its column index, sort type, order and custom group
 * values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public struct iGSortData {
		public int ColIndex;
		public object[] CustomGroupValues;
		public iGSortType Type;
		public iGSortOrder Order;
	}
}
