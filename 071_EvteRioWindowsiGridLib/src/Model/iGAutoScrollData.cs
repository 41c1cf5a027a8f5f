/*
 * Mutable holder of scroll directions and the x and y step amounts, kept in public fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGAutoScrollData {
		public iGAutoScrollData(iGAutoScrollDirections scrollDirections, int dx, int dy) { Direction = scrollDirections; DX = dx; DY = dy; }
		public int DX;
		public int DY;
		public iGAutoScrollDirections Direction;
	}
}
