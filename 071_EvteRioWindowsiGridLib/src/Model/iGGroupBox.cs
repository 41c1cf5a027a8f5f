using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGGroupBox {
		internal static System.Drawing.Color cDefaultHintForeColor;
		internal static System.Drawing.Color cDefaultHintBackColor;
		internal static System.Drawing.Color cDefaultBackColor;
		internal static System.Drawing.Color cDefaultColHdrBorderColor;
	}
}
