using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCellStyleDesign {
		public iGBool ReadOnly;
		public iGContentAlignment TextAlign;
		public System.Type ValueType;
		public string FormatString;
		public iGContentAlignment ImageAlign;
	}
}
