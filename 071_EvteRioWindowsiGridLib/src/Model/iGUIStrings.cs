/*
 * Holds the grid's interface strings: the group value texts for the selected and not-selected
 * states, and the group box hint text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGUIStrings {
		public iGUIStrings(iGrid grid) { }
		public string fGroupValueTextSelected;
		public string fGroupValueTextNotSelected;
		public string fGroupBoxHintText;
	}
}
