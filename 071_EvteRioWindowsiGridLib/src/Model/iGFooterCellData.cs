/*
 * Plain public fields for one footer cell: its style, summary type, total, value, auxiliary value
 * and image index.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGFooterCellData {
		public iGFooterCellStyle Style;
		public iGSummaryType SummaryType;
		public object Total;
		public object Value;
		public object AuxValue;
		public int ImageIndex;
	}
}
