/*
 * Event arguments whose constructor stores its first argument in I, along with a column index, the
 * group value and a starting Text. A handler may overwrite Text, and every other property is
 * settable too.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCustomGroupValueTextEventArgs : EventArgs {
		public iGCustomGroupValueTextEventArgs(int i, int colIndex, object groupValue, string text) { I = i; ColIndex = colIndex; GroupValue = groupValue; Text = text; }
		public string Text { get; set; }
		public int I { get; set; }
		public int ColIndex { get; set; }
		public object GroupValue { get; set; }
	}
}
