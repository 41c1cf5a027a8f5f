using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCellCollection {
		public iGCellCollection(iGrid p0) { }
	}
}
