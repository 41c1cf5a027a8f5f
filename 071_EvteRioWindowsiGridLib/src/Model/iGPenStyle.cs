using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGPenStyle {
		internal int Width;
		internal System.Drawing.Color Color;
		internal System.Drawing.Drawing2D.DashStyle DashStyle;
		internal iGPenStyle Clone() { throw new NotImplementedException(); }
	}
}
