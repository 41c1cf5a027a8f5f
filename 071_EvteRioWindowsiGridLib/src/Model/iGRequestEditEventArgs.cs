using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRequestEditEventArgs : EventArgs {
		public iGRequestEditEventArgs(int rowIndex, int p1, char keyChar, string text, bool doDefault) { }
		internal string Text;
		internal bool DoDefault;
	}
}
