using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGSearchAsTypeMode {
		internal static object Filter;
		internal static object None;
	}
}
