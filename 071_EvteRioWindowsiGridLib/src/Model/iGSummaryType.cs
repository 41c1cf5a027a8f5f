using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public enum iGSummaryType {
		None,
		Sum,
		Average,
		Min,
		Max,
		Count,
		Custom,
	}
}
