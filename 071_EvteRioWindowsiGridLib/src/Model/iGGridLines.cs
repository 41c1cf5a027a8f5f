using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGGridLines {
		internal static iGPenStyle cDefaultGridLineStyle;
		internal static iGPenStyle cDefaultFrozenAreaGridLineStyle;
		public iGGridLines(iGrid p0) { }
	}
}
