using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGGroupTitleSummaries {
		internal void OnGridAddColRange(int colBeforeIndex, int count) { throw new NotImplementedException(); }
		internal void OnGridRemoveColRange(int colIndex, int count) { throw new NotImplementedException(); }
		internal string JoinValuesDelimiter;
		internal string JoinValuesPrefix;
		internal object JoinValuesSuffix;
		internal System.Collections.Generic.IEnumerable<iGSummaryDef> fItems;
		internal void Clear() { throw new NotImplementedException(); }
	}
}
