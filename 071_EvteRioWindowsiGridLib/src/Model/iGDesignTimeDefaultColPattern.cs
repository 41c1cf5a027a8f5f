using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGDesignTimeDefaultColPattern : iGColPattern {
		public iGDesignTimeDefaultColPattern(iGrid grid) : base(grid) { }
	}
}
