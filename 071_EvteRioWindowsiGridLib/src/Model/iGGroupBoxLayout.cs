using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGGroupBoxLayout {
		internal static object Steps;
		internal static object Columns;
	}
}
