/*
 * Writes the grid's user-adjustable layout as one XML string and reads it back. The getter always
 * writes each column's index and width, each sort item and the frozen counts, and it adds column
 * order and visibility and row height and visibility according to Flags. The setter applies what
 * it finds inside one BeginUpdate/EndUpdate pair, looking columns up by key or else by index, and
 * skips entries that match nothing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

namespace EvteRio.Windows.iGridLib {
	/// <summary>
	/// The user-changeable layout of an iGrid as text (XML): the columns' widths and, per Flags, their
	/// display order and visibility, the sort, the frozen column and row counts, and the rows' heights
	/// and visibility. Setting Text restores it; columns are matched by key, else by index.
	/// </summary>
	public class iGLayout {
		private readonly iGrid fGrid;

		public iGLayout(iGrid grid) { fGrid = grid; }

		/// <summary>
		/// By default only column order and visibility are added; row heights and visibility are
		/// saved only when their flags are set.
		/// </summary>
		public iGLayoutFlags Flags { get; set; } = iGLayoutFlags.UseColPositions | iGLayoutFlags.UseColVisibility;

		/// <summary>
		/// True when any bit of f is also set in Flags.
		/// </summary>
		private bool Has(iGLayoutFlags f) { return (Flags & f) != 0; }

		public string Text {
			get {
				XElement root = new XElement("iGLayout");
				XElement cols = new XElement("Cols");
				foreach (iGCol col in fGrid.Cols) {
					// Index and Width are always written, and the setter casts Width without a
					// check, so every matched column entry needs it.
					XElement c = new XElement("Col", new XAttribute("Index", col.Index), new XAttribute("Width", col.Width));
					if (!string.IsNullOrEmpty(col.Key)) c.Add(new XAttribute("Key", col.Key));
					if (Has(iGLayoutFlags.UseColPositions)) c.Add(new XAttribute("Order", col.Order));
					if (Has(iGLayoutFlags.UseColVisibility)) c.Add(new XAttribute("Visible", col.Visible));
					cols.Add(c);
				}
				root.Add(cols);
				XElement sort = new XElement("Sort");
				for (int i = 0; i < fGrid.SortObject.Count; i++) {
					iGSortItem item = fGrid.SortObject[i];
					// Sort entries carry no Key, so on restore they are matched by index alone.
					// The order is written as the enum's name, which Enum.Parse reads back.
					sort.Add(new XElement("Col", new XAttribute("Index", item.ColIndex), new XAttribute("Order", item.SortOrder)));
				}
				root.Add(sort);
				root.Add(new XElement("Frozen", new XAttribute("Cols", fGrid.FrozenArea.ColCount), new XAttribute("Rows", fGrid.FrozenArea.RowCount)));
				if (Has(iGLayoutFlags.UseRowHeights) || Has(iGLayoutFlags.UseRowVisibility)) {
					XElement rows = new XElement("Rows");
					foreach (iGRow row in fGrid.Rows) {
						XElement r = new XElement("Row", new XAttribute("Index", row.Index));
						if (Has(iGLayoutFlags.UseRowHeights)) r.Add(new XAttribute("Height", row.Height));
						if (Has(iGLayoutFlags.UseRowVisibility)) r.Add(new XAttribute("Visible", row.Visible));
						rows.Add(r);
					}
					root.Add(rows);
				}
				// DisableFormatting keeps the whole layout on one line, with no indentation.
				return root.ToString(SaveOptions.DisableFormatting);
			}
			set {
				// Null or empty text leaves the grid unchanged.
				if (string.IsNullOrEmpty(value)) return;
				// The text is parsed before BeginUpdate, so malformed XML throws before anything
				// is changed.
				XElement root = XElement.Parse(value);
				fGrid.BeginUpdate();
				// The finally block ends the update even if a later cast or parse throws, but the
				// changes applied before the throw remain.
				try {
					List<KeyValuePair<iGCol, int>> orders = new List<KeyValuePair<iGCol, int>>();
					XElement cols = root.Element("Cols");
					if (cols != null)
						foreach (XElement c in cols.Elements("Col")) {
							iGCol col = FindCol(c);
							if (col == null) continue;
							col.Width = (int)c.Attribute("Width");
							if (Has(iGLayoutFlags.UseColVisibility) && c.Attribute("Visible") != null) col.Visible = (bool)c.Attribute("Visible");
							// Orders are only collected here and are applied after every column's
							// width and visibility.
							if (Has(iGLayoutFlags.UseColPositions) && c.Attribute("Order") != null) orders.Add(new KeyValuePair<iGCol, int>(col, (int)c.Attribute("Order")));
						}
					// Orders are applied from the lowest up; an order at or past the column count
					// is skipped, and a column already at its order is left alone.
					orders.Sort((a, b) => a.Value.CompareTo(b.Value));
					foreach (KeyValuePair<iGCol, int> o in orders)
						if (o.Value < fGrid.Cols.Count && o.Key.Order != o.Value) o.Key.Order = o.Value;
					XElement sort = root.Element("Sort");
					if (sort != null) {
						// The old sort is cleared only when a Sort element exists, and the rows
						// are re-sorted only if at least one sort column was found.
						fGrid.SortObject.Clear();
						foreach (XElement c in sort.Elements("Col")) {
							iGCol col = FindCol(c);
							if (col != null) fGrid.SortObject.Add(col.Index, (iGSortOrder)Enum.Parse(typeof(iGSortOrder), (string)c.Attribute("Order")));
						}
						if (fGrid.SortObject.Count > 0) fGrid.Sort();
					}
					XElement frozen = root.Element("Frozen");
					if (frozen != null) {
						// Counts are capped at the current numbers of columns and rows, so a saved
						// 5 on a 3-column grid freezes 3 columns.
						fGrid.FrozenArea.ColCount = Math.Min((int)frozen.Attribute("Cols"), fGrid.Cols.Count);
						fGrid.FrozenArea.RowCount = Math.Min((int)frozen.Attribute("Rows"), fGrid.Rows.Count);
					}
					XElement rows = root.Element("Rows");
					if (rows != null)
						foreach (XElement r in rows.Elements("Row")) {
							int index = (int)r.Attribute("Index");
							// Rows are matched by index only; entries at or past the current row
							// count are skipped.
							if (index >= fGrid.Rows.Count) continue;
							if (Has(iGLayoutFlags.UseRowHeights) && r.Attribute("Height") != null) fGrid.Rows[index].Height = (int)r.Attribute("Height");
							if (Has(iGLayoutFlags.UseRowVisibility) && r.Attribute("Visible") != null) fGrid.Rows[index].Visible = (bool)r.Attribute("Visible");
						}
				} finally {
					fGrid.EndUpdate();
				}
			}
		}

		/// <summary>
		/// A non-empty Key decides alone, so an unknown key returns null even if Index would match.
		/// Without a key, Index must be present, and an index at or past the column count returns
		/// null.
		/// </summary>
		private iGCol FindCol(XElement c) {
			string key = (string)c.Attribute("Key");
			if (!string.IsNullOrEmpty(key)) return fGrid.Cols.KeyExists(key) ? fGrid.Cols[key] : null;
			int index = (int)c.Attribute("Index");
			return index < fGrid.Cols.Count ? fGrid.Cols[index] : null;
		}
	}
}
