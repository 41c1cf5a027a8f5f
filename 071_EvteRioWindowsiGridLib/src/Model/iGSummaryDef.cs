using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGSummaryDef {
		internal int ColIndex;
		internal iGSummaryType SummaryType;
		internal string Key;
		internal string DisplayFormat;
	}
}
