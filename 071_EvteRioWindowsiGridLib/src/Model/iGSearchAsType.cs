using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGSearchAsType {
		public iGSearchAsType(iGrid p0) { }
		public void Dispose() { throw new NotImplementedException(); }
		public iGSearchAsTypeManager fManager;
		public bool IsActive;
		public void Cancel(bool p0) { throw new NotImplementedException(); }
		public iGSearchAsTypeMode Mode;
		public void AdjustManager() { throw new NotImplementedException(); }
	}
}
