using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGAutoScrollData {
		public iGAutoScrollData(iGAutoScrollDirections scrollDirections, int p1, int p2) { }
		internal int DX;
		internal int DY;
		internal iGAutoScrollDirections Direction;
	}
}
