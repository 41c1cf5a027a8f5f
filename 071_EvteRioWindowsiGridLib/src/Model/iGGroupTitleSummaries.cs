using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public class iGGroupTitleSummaries {
		public void OnGridAddColRange(int colBeforeIndex, int count) { throw new NotImplementedException(); }
		public void OnGridRemoveColRange(int colIndex, int count) { throw new NotImplementedException(); }
		public string JoinValuesDelimiter;
		public string JoinValuesPrefix;
		public object JoinValuesSuffix;
		public System.Collections.Generic.IEnumerable<iGSummaryDef> fItems;
		public void Clear() { throw new NotImplementedException(); }
	}
}
