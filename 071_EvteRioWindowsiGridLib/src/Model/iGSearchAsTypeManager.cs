using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGSearchAsTypeManager {
		public void OnColAdded(int colBeforeIndex, int count) { throw new NotImplementedException(); }
		public void OnColRemoved(int colIndex, int count) { throw new NotImplementedException(); }
		public bool IsActive;
		public iGSearchAsTypeMode Mode;
		public void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e) { throw new NotImplementedException(); }
		public bool IsInputChar(char charCode) { throw new NotImplementedException(); }
		public void OnKeyDown(System.Windows.Forms.KeyEventArgs e) { throw new NotImplementedException(); }
	}
}
