using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGSearchAsTypeManager {
		internal void OnColAdded(int colBeforeIndex, int count) { throw new NotImplementedException(); }
		internal void OnColRemoved(int colIndex, int count) { throw new NotImplementedException(); }
		internal bool IsActive;
		internal iGSearchAsTypeMode Mode;
		internal void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e) { throw new NotImplementedException(); }
		internal bool IsInputChar(char charCode) { throw new NotImplementedException(); }
		internal void OnKeyDown(System.Windows.Forms.KeyEventArgs e) { throw new NotImplementedException(); }
	}
}
