using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGGroupInfo {
		internal object fItemCount;
		internal string fGroupValueText;
		internal System.Collections.Specialized.OrderedDictionary fSummaryValues;
		public System.Collections.Specialized.OrderedDictionary SummaryValues { get { return fSummaryValues; } }
	}
}
