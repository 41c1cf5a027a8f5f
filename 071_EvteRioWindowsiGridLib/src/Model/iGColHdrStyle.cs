using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGColHdrStyle : iGStyleBase {
		public iGColHdrStyle(bool p0) { }
		internal iGBool SortInfoVisible;
		internal iGColHdrStyle Clone() { throw new NotImplementedException(); }
	}
}
