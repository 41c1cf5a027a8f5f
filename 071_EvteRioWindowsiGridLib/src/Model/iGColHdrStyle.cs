using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGColHdrStyle : iGStyleBase {
		public iGColHdrStyle() { }
		/// <summary>designTime: the style is created by the designer (same settings).</summary>
		public iGColHdrStyle(bool designTime) { }
		public iGBool SortInfoVisible;
		public iGColHdrStyle Clone() { return (iGColHdrStyle)MemberwiseClone(); }
	}
}
