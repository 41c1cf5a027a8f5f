/*
 * One summary's settings: column index, summary type, key and display format string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGSummaryDef {
		public int ColIndex;
		public iGSummaryType SummaryType;
		public string Key;
		public string DisplayFormat;
	}
}
