using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGDropDownListItem {
		public object BackColor;
		public object ForeColor;
		public object Text;
	}
}
