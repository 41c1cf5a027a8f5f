/*
 * Carries one group's item count, its value text and its summary values. fSummaryValues starts as
 * null, and SummaryValues only reads it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGGroupInfo {
		public int fItemCount;
		public string fGroupValueText;
		public System.Collections.Specialized.OrderedDictionary fSummaryValues;
		public System.Collections.Specialized.OrderedDictionary SummaryValues { get { return fSummaryValues; } }
	}
}
