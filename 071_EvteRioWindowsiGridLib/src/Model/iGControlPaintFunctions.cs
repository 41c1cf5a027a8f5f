using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public enum iGControlPaintFunctions {
		SizeBox,
		TreeButton,
		Header,
		ComboButton,
		GroupBoxBackground,
		EllipsisButton,
		CheckBox,
	}
}
