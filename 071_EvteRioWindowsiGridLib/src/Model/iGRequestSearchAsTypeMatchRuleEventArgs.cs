/*
 * Carries a column index and the iGMatchRule for search-as-you-type; a handler can replace the
 * rule through its setter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRequestSearchAsTypeMatchRuleEventArgs : EventArgs {
		public iGRequestSearchAsTypeMatchRuleEventArgs(int colIndex, iGMatchRule matchRule) { ColIndex = colIndex; MatchRule = matchRule; }
		public iGMatchRule MatchRule { get; set; }
		public int ColIndex { get; set; }
	}
}
