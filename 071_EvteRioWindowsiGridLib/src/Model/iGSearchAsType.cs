using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGSearchAsType {
		public iGSearchAsType(iGrid p0) { }
		internal void Dispose() { throw new NotImplementedException(); }
		internal iGSearchAsTypeManager fManager;
		internal bool IsActive;
		internal void Cancel(bool p0) { throw new NotImplementedException(); }
		internal iGSearchAsTypeMode Mode;
		internal void AdjustManager() { throw new NotImplementedException(); }
	}
}
