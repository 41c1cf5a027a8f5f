using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGDefaultAutoGroupRow {
		internal int Height;
		public iGDefaultAutoGroupRow(iGrid p0) { }
		internal bool Expanded;
		internal iGTreeButtonState TreeButton;
	}
}
