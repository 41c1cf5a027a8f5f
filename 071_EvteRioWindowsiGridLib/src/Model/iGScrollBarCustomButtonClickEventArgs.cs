/*
 * Carries the index of a clicked custom scroll bar button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGScrollBarCustomButtonClickEventArgs : EventArgs {
		public int Index { get; set; }
	}
}
