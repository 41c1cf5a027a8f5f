using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGComplexPropertyDescriptor {
		public iGComplexPropertyDescriptor(iGrid p0, string name, Attribute[] p2) { }
	}
}
