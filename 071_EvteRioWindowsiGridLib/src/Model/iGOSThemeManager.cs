using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGOSThemeManager {
		internal static System.Drawing.Pen BorderPenOuter;
		internal static System.Drawing.Pen BorderPenInner;
	}
}
