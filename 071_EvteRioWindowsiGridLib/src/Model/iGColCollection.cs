using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGColCollection {
		public iGColCollection(iGrid p0) { }
		internal void Clear() { throw new NotImplementedException(); }
		internal void AddRange(int colCount) { throw new NotImplementedException(); }
		public iGCol this[int iGridColIndex] { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	}
}
