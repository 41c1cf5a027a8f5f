/*
 * Holds no state; its constructor takes a grid and stores nothing from it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGScrollBarSettings {
		public iGScrollBarSettings(iGrid grid) { }
	}
}
