using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGRequestSearchAsTypeMatchRuleEventArgs : EventArgs {
		public iGRequestSearchAsTypeMatchRuleEventArgs(int p0, iGMatchRule matchRule) { }
		internal iGMatchRule MatchRule;
	}
}
