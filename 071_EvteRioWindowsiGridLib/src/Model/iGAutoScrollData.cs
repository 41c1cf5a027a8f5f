using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGAutoScrollData {
		public iGAutoScrollData(iGAutoScrollDirections scrollDirections, int p1, int p2) { Direction = scrollDirections; DX = p1; DY = p2; }
		public int DX;
		public int DY;
		public iGAutoScrollDirections Direction;
	}
}
