/*
 * Keeps the summary definitions shown in group row titles, with the strings used to join their
 * values. It updates each definition's column index as grid columns are inserted or removed, so
 * the definitions keep pointing at the same columns.
 */
using System;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	/// <summary>The summaries written into group row titles, and how their values are joined.</summary>
	public class iGGroupTitleSummaries {
		public string JoinValuesDelimiter = ", ";
		public string JoinValuesPrefix = " [";
		public string JoinValuesSuffix = "]";
		public List<iGSummaryDef> fItems = new List<iGSummaryDef>();

		public int Count { get { return fItems.Count; } }
		public iGSummaryDef Add(int colIndex, iGSummaryType summaryType, string displayFormat) {
			// Key joins the column and the type, so column 2 with None gives "2:None". Add does
			// not check for duplicates, so adding the same pair twice gives two items with one
			// key.
			iGSummaryDef d = new iGSummaryDef { ColIndex = colIndex, SummaryType = summaryType, DisplayFormat = displayFormat, Key = colIndex + ":" + summaryType };
			fItems.Add(d);
			return d;
		}
		public void Clear() { fItems.Clear(); }

		/// <summary>
		/// Definitions at or after the insertion point move right by count; inserting 2 columns
		/// before column 3 turns 3 into 5 and leaves 2 alone.
		/// </summary>
		public void OnGridAddColRange(int colBeforeIndex, int count) { foreach (iGSummaryDef d in fItems) if (d.ColIndex >= colBeforeIndex) d.ColIndex += count; }
		public void OnGridRemoveColRange(int colIndex, int count) {
			// Definitions on the removed columns are dropped first, and then later ones shift
			// left. Removing 3 columns at 2 drops columns 2 to 4 and turns 6 into 3.
			fItems.RemoveAll(d => d.ColIndex >= colIndex && d.ColIndex < colIndex + count);
			foreach (iGSummaryDef d in fItems) if (d.ColIndex >= colIndex + count) d.ColIndex -= count;
		}
	}
}
