/*
 * Holds plain settable fields for a group row: Height, Expanded and a tree-button state. The
 * constructor stores nothing from the grid it is given.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGDefaultAutoGroupRow {
		public int Height;
		public iGDefaultAutoGroupRow(iGrid grid) { }
		public bool Expanded;
		public iGTreeButtonState TreeButton;
	}
}
