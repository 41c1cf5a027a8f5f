using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGScrollBarCustomButtonDrawEventArgs : EventArgs {
		internal bool Handled;
		internal int Index;
		internal System.Drawing.Graphics Graphics;
		internal System.Drawing.Rectangle Bounds;
		internal iGControlState State;
	}
}
