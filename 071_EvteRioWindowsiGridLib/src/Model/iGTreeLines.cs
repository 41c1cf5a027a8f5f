using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGTreeLines {
		internal static System.Drawing.Color cDefaultColor;
		public iGTreeLines(iGrid p0) { }
	}
}
