using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGFooterCellData {
		internal iGFooterCellStyle Style;
		internal iGSummaryType SummaryType;
		internal object Total;
		internal object Value;
		internal object AuxValue;
		internal int ImageIndex;
	}
}
