/*
 * Describes a change to the column set. ColBeforeIndex and Count come from the constructor and can
 * be reassigned.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGColSetChangeEventArgs : EventArgs {
		public iGColSetChangeEventArgs(int colBeforeIndex, int count) { ColBeforeIndex = colBeforeIndex; Count = count; }
		public int ColBeforeIndex { get; set; }
		public int Count { get; set; }
	}
}
