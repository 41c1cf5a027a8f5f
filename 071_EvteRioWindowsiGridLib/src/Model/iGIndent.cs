using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public struct iGIndent {
		internal int fLeft;
		internal int fRight;
		internal int fTop;
		internal int fBottom;
		internal static object Zero;
		internal static iGIndent fNotSetIndent;
		internal static iGIndent NotSet;
		internal int Left;
		internal int Right;
		internal int Top;
		internal int Bottom;
	}
}
