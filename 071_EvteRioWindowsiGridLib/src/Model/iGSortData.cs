using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public struct iGSortData {
		internal int ColIndex;
		internal object[] CustomGroupValues;
		internal iGSortType Type;
		internal iGSortOrder Order;
	}
}
