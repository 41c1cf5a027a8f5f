using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGFooter {
		internal static System.Drawing.Color cDefaultBackColor;
		internal static System.Drawing.Color cDefaultForeColor;
		internal static iGPenStyle cDefaultSeparatingLine;
		public iGFooter(iGrid p0) { }
	}
}
