/*
 * Holds no state; its constructor takes an iGrid and keeps nothing from it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGCellValues {
		public iGCellValues(iGrid grid) { }
	}
}
