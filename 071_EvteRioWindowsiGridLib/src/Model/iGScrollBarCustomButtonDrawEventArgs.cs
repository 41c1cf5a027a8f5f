using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGScrollBarCustomButtonDrawEventArgs : EventArgs {
		public bool Handled;
		public int Index;
		public System.Drawing.Graphics Graphics;
		public System.Drawing.Rectangle Bounds;
		public iGControlState State;
	}
}
