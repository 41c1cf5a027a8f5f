using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGLayout {
		public iGLayout(iGrid p0) { }
		public object Flags;
		public object Text;
	}
}
