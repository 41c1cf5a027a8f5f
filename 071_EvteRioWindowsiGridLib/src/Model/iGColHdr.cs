using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGColHdr {
		public iGColHdr(iGrid grid, int rowIndex, int colIndex) { }
		public iGColHdr(iGrid p0, object rowIndex, object colIndex) { }
	}
}
