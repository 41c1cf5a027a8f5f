using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRowCollection {
		public iGRowCollection(iGrid p0) { }
		internal void Clear() { throw new NotImplementedException(); }
		internal void AddRange(int rowCount) { throw new NotImplementedException(); }
	}
}
