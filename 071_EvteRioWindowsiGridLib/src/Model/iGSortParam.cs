using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGSortParam {
		public int SortIndex;
		public iGSortOrder SortOrder;
		public iGSortType SortType;
	}
}
