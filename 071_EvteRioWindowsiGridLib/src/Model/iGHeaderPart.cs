using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGHeaderPart {
		internal static object XButton;
		internal static object SortAsc;
		internal static object SortDesc;
		internal static object ItemRight;
		internal static object Item;
	}
}
