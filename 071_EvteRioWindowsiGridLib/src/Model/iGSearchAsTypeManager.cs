/*
 * Builds a search text from typed characters and ties it to one column. After each change it moves
 * the current cell to the first row whose cell text starts with the text. In Filter mode it also
 * hides the rows that do not match first. OnKeyPress starts and extends the text, and OnKeyDown
 * handles Escape and Backspace. The column handlers shift or drop the search column when columns
 * are inserted or removed.
 */
using System;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib {
	/// <summary>Runs one search-as-type: the typed text, the column searched and the matching.</summary>
	public class iGSearchAsTypeManager {
		private readonly iGrid fGrid;
		private string fText = "";
		private int fColIndex = -1;
		public iGSearchAsTypeMode Mode;

		public iGSearchAsTypeManager(iGrid grid) { fGrid = grid; }

		public bool IsActive { get { return fText.Length > 0; } }

		public bool IsInputChar(char c) { return !char.IsControl(c); }

		public void OnKeyPress(KeyPressEventArgs e) {
			if (!IsInputChar(e.KeyChar)) return;
			// The column is picked on the first character only. It is the current cell's column,
			// or index 1 when there is no current cell and there are at least two columns,
			// otherwise 0.
			if (fText.Length == 0) fColIndex = fGrid.fCurCell.IsEmpty ? (fGrid.fColCount > 1 ? 1 : 0) : fGrid.fCurCell.ColIndex;
			fText += e.KeyChar;
			Apply();
			e.Handled = true;
		}

		public void OnKeyDown(KeyEventArgs e) {
			if (!IsActive) return;
			if (e.KeyCode == Keys.Escape) { Cancel(); e.Handled = true; }
			else if (e.KeyCode == Keys.Back) { fText = fText.Substring(0, fText.Length - 1); Apply(); e.Handled = true; }
		}

		private bool Matches(int rowIndex) {
			string text = fGrid.GetCellTextInternal(rowIndex, fColIndex) ?? "";
			return text.StartsWith(fText, fGrid.fSearchAsTypeStringComparison);
		}

		private void Apply() {
			// A column out of range, including -1 before any typing, makes the call do nothing.
			if (fColIndex < 0 || fColIndex >= fGrid.fColCount) return;
			if (Mode == iGSearchAsTypeMode.Filter) {
				fGrid.BeginUpdate();
				// An empty text shows every row again, which is how Cancel and Backspace to empty
				// undo the filter.
				try { for (int r = 0; r < fGrid.fRowCount; r++) fGrid.SetRowVisibleFiltered(r, fText.Length == 0 || Matches(r)); }
				finally { fGrid.EndUpdate(); }
			}
			if (fText.Length == 0) return;
			for (int r = 0; r < fGrid.fRowCount; r++)
				if (Matches(r)) { fGrid.SetCurCell(r, fColIndex - 1); return; }
		}

		public void Cancel() {
			bool filtered = Mode == iGSearchAsTypeMode.Filter && fText.Length > 0;
			fText = "";
			if (filtered) Apply();
		}

		public void OnColAdded(int colBeforeIndex, int count) { if (fColIndex >= colBeforeIndex) fColIndex += count; }
		/// <summary>
		/// Removing a range that holds the search column ends the search; removing columns before
		/// it shifts the index down by count.
		/// </summary>
		public void OnColRemoved(int colIndex, int count) { if (fColIndex >= colIndex && fColIndex < colIndex + count) Cancel(); else if (fColIndex >= colIndex + count) fColIndex -= count; }
	}
}
