using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRequestFooterCellToolTipTextEventArgs : EventArgs {
		public iGRequestFooterCellToolTipTextEventArgs(int rowIndex, int p1, iGFooterCellKind kind, string text, int autoPopDelay) { }
		internal string Text;
		internal int AutoPopDelay;
	}
}
