/*
 * Implements the grid's public range select and deselect calls and the keyboard-style moves of the
 * current cell: first/last row, column or corner, previous/next column or row, and page up/down.
 * The range calls validate indexes and selection mode, pass the work to SelectRangeOfCells or
 * SelectRangeOfRows, then raise selection-changed once and repaint. Each move scans rows and
 * columns in draw order and redirects a merged cell to its root. It tests the candidate with
 * CanSelectCell, lets CurCellRowColChangeRequestAccepted veto it, and then sets the current cell.
 * fEnterMergedCellRowIndex and fEnterMergedCellColOrder store the position a merged cell was
 * entered from, and later moves read them to leave that cell along the same row or column.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;


namespace EvteRio.Windows.iGridLib
{
	public partial class iGrid : Control, ISupportInitialize, ICustomTypeDescriptor
	{
		#region Navigation & Selection

		#region Public methods

		#region SelectCell(s)

		#region Range

		/// <summary>
		/// Selects a cell range.
		/// </summary>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// 	The rowIndex is out of range
		/// - or -
		/// The colIndex is out of range
		/// </exception>
		/// <exception cref="System.InvalidOperationException">
		/// 	Row mode is set.
		/// - or -
		/// The selection mode is not MultiSelect.
		/// - or -
		/// The selection mode is One and the range is more than one cell.
		/// </exception>
		public void SelectCellRange(int startRowIndex, int startColIndex, int endRowIndex, int endColIndex)
		{
			// Both corners are validated before any mode check, so a bad index raises
			// ArgumentOutOfRangeException even when the mode would also reject the call.
			CheckCellIndexes(startRowIndex, startColIndex);
			CheckCellIndexes(endRowIndex, endColIndex);

			// Cell ranges are refused outright in row mode; row ranges go through SelectRowRange
			// instead.
			if (fRowMode) throw new System.InvalidOperationException();
			if (fSelectionMode == iGSelectionMode.None) throw new System.InvalidOperationException(
				 "Ranges can be selected only in multiselect mode");
			// In One mode a "range" is accepted only when both corners are the same cell, e.g.
			// (3,2)-(3,2) passes but (3,2)-(4,2) throws.
			if (fSelectionMode == iGSelectionMode.One)
				if (startRowIndex != endRowIndex || startColIndex != endColIndex) throw new System.InvalidOperationException(
					 "Ranges can be selected only in multiselect mode");

			// The range is added to the existing selection, and selection-changed is raised once
			// for the whole range rather than per cell.
			SelectRangeOfCells(new iGCellNavigator(startRowIndex, startColIndex), new iGCellNavigator(endRowIndex, endColIndex), true);
			DoSelectionChanged();

			// The whole control is repainted rather than each cell, and only while fRedraw is set.
			if (fRedraw) Invalidate();
		}

		#endregion

		#endregion

		#region SelectRow(s)

		#region Range

		/// <summary>
		/// Selects a rowRange.
		/// </summary>
		/// <param name="startRowIndex">A valid start row index.</param>
		/// <param name="endRowIndex">A valid end row index.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// 	The startRowIndex is out of range
		/// - or -
		/// The endRowIndex is out of range
		/// </exception>
		/// <exception cref="System.InvalidOperationException">
		/// 	Selection mode is set to NONE
		/// - or -
		/// The selection mode is One and the range is more than one row
		/// </exception>
		public void SelectRowRange(int startRowIndex, int endRowIndex)
		{
			CheckRowIndex(startRowIndex);
			CheckRowIndex(endRowIndex);

			// Row mode is governed by fSelectionMode, while cell mode is governed by
			// fRowSelectionInCellMode, so the same call can be legal in one mode and throw in the
			// other.
			if (fRowMode)
			{
				if (fSelectionMode == iGSelectionMode.None) throw new System.InvalidOperationException(
					 "Ranges can be selected only in multiselect mode");
				if (fSelectionMode == iGSelectionMode.One)
					if (startRowIndex != endRowIndex) throw new System.InvalidOperationException(
						 "Ranges can be selected only in multiselect mode");
			}
			else
			{
				if (fRowSelectionInCellMode == iGRowSelectionInCellModeTypes.None) throw new System.InvalidOperationException(
					 "Ranges can be selected only in multiselect mode");
				// SingleRow allows only start == end, e.g. (5,5) passes and (5,6) throws.
				if (fRowSelectionInCellMode == iGRowSelectionInCellModeTypes.SingleRow)
					if (startRowIndex != endRowIndex) throw new System.InvalidOperationException(
						 "Ranges can be selected only in multiselect mode");
			}

			// Passing true adds the rows; DeselectRowRange reuses the same routine with false.
			SelectRangeOfRows(startRowIndex, endRowIndex, true);
			DoSelectionChanged();

			if (fRedraw) Invalidate();
		}

		#endregion

		#endregion

		#region Deselect Cells

		#region Range

		/// <summary>
		/// Deselect a cell range.
		/// </summary>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// 	The rowIndex is out of range
		/// - or -
		/// The colIndex is out of range
		/// </exception>
		public void DeselectCellRange(int startRowIndex, int startColIndex, int endRowIndex, int endColIndex)
		{
			// Only the indexes are checked; deselecting is allowed in every mode and throws for no
			// selection state.
			CheckCellIndexes(startRowIndex, startColIndex);
			CheckCellIndexes(endRowIndex, endColIndex);

			// No range and selection mode check, as the cells must have been selected.
			SelectRangeOfCells(new iGCellNavigator(startRowIndex, startColIndex), new iGCellNavigator(endRowIndex, endColIndex), false);
			// Selection-changed is raised even if none of the cells in the range were selected.
			DoSelectionChanged();

			if (fRedraw) Invalidate();
		}

		#endregion

		#endregion

		#region Deselect Rows

		#region Range

		/// <summary>
		/// Deselect a row range.
		/// </summary>
		/// <param name="startRowIndex">A valid start row index.</param>
		/// <param name="endRowIndex">A valid end row index.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// 	The startRowIndex is out of range
		/// - or -
		/// The endRowIndex is out of range
		/// </exception>
		public void DeselectRowRange(int startRowIndex, int endRowIndex)
		{
			// As with cells, only the indexes are validated before the rows are removed.
			CheckRowIndex(startRowIndex);
			CheckRowIndex(endRowIndex);

			// No range and selection mode check, as the rows must have been selected.
			SelectRangeOfRows(startRowIndex, endRowIndex, false);
			// Selection-changed is raised unconditionally after the removal pass.
			DoSelectionChanged();

			if (fRedraw) Invalidate();
		}

		#endregion

		#endregion

		#endregion

		#region Internal methods

		/// <summary>
		/// Checks run from cheapest to most specific: row-level rules, then column-level rules,
		/// then range-only visibility rules, then style, then the scrollable-area test; the first
		/// failing check returns false.
		/// </summary>
		internal bool CanSelectCell(int rowIndex, int colOrder, bool isRangeSelection, bool checkRowColVisible)
		{
			if (!CanSelectCellsInRow(rowIndex, isRangeSelection, checkRowColVisible))
				return false;

			// Column order 0 bypasses the column check and is selectable only in a group row or
			// when IsRowTextDisplayed returns true.
			if (colOrder == 0)
			{
				if (!IsGroupRow(rowIndex) && !IsRowTextDisplayed())
					return false;
			}
			else if (!CanSelectCellsInCol(colOrder, isRangeSelection, checkRowColVisible))
				return false;

			int czColIndex = fColIdxFromOrd[colOrder];
			iGColData czCol = fColDatas[czColIndex];

			// These visibility checks apply only to range selection with fSelectInvisibleCells
			// off, so hidden rows or columns inside a dragged range are left out while single-cell
			// selection ignores visibility here.
			if (isRangeSelection && !fSelectInvisibleCells)
			{
				iGRowData czRow = GetRowDataInternal(rowIndex);
				if (!IsRowVisibleInternal(czRow.Visible, czRow.VisibleParentExpanded, czRow.VisibleFiltered))
					return false;

				// In a group row, only column order 0 can be part of a range; every other column
				// is rejected.
				if (IsGroupRow(czRow))
				{
					if (colOrder != 0)
						return false;
				}
				else
				{
					iGColDisposition czDisposition = GetColDisposition(colOrder);
					// Auxiliary columns never join a range; Normal and AboveRowText columns must
					// also be visible, and other dispositions skip the visibility test.
					if (czDisposition == iGColDisposition.Auxiliary)
						return false;
					if (czDisposition == iGColDisposition.Normal || czDisposition == iGColDisposition.AboveRowText)
					{
						if (!IsColVisible(czCol.Visible, czCol.ShowWhenGrouped, czColIndex))
							return false;
					}
				}
			}

			iGCellStyle czCellStyle = GetCellDataInternal(rowIndex, czColIndex).Style;
			iGCellStyle czRowCellStyle = GetRowDataInternal(rowIndex).CellStyle;
			// Selectability is resolved from the cell style, the row's cell style and the column's
			// cell style, so any of the three levels can make a cell unselectable.
			if (!GetPropFromStyles_Selectable(czCellStyle, czRowCellStyle, czCol.CellStyle))
				return false;

			// The scroll flags passed are true only when the grid cannot scroll in that direction
			// and the matching fAreCellsSrollable flag is set.
			if (!IsCellInClientScrollableArea(rowIndex, colOrder, !CanScrollVert() && fAreCellsSrollableVert, !CanScrollHorz() && fAreCellsSrollableHorz))
				return false;

			return true;
		}

		private bool SetItemSelectedToTrue(int rowIndex, int colIndex, bool multiSelect, bool invalidate)
		{
			// Dispatches on fRowMode, so colIndex is ignored in row mode.
			return fRowMode ? SetRowSelectedToTrue(rowIndex, multiSelect, invalidate) : SetCellSelectedToTrue(rowIndex, colIndex, multiSelect, invalidate);
		}

		internal bool SetRowSelectedToTrue(int rowIndex, bool multiSelect, bool invalidate)
		{
			// czAlreadyOne is true only when this row is the sole selected row; then nothing
			// changes and false is returned.
			bool czAlreadyOne = fSelectedRows.Count == 1 && fSelectedRows.GetItem(0) == rowIndex;

			// Without multiSelect, the old selection is cleared silently, and the caller raises
			// selection-changed once afterwards.
			if (!(czAlreadyOne || multiSelect))
				// Deselect all, but do not call selection-changed
				DeselectAllRows(invalidate, false);

			bool needInvalidateRow = false;
			// A row already inside a multi-row selection is not added twice and is not repainted,
			// but true is still returned.
			if (!czAlreadyOne && !fSelectedRows.Contains(rowIndex))
			{
				fSelectedRows.Add(rowIndex);
				needInvalidateRow = true;
			}

			if (fRedraw && invalidate && needInvalidateRow)
				InvalidateRow(rowIndex);

			// The return value tells the caller whether to raise selection-changed.
			return !czAlreadyOne; // The only case selection-change event is not called
		}

		private bool SetCellSelectedToTrue(int rowIndex, int colIndex, bool multiSelect, bool invalidate)
		{
			bool czAlreadyOne;

			// Equality of iGCellNavigator values decides whether this exact cell is the only one
			// selected.
			if (fSelectedCells.Count == 1 && fSelectedCells.GetItem(0) == new iGCellNavigator(rowIndex, colIndex))
				czAlreadyOne = true;
			else
				czAlreadyOne = false;

			if (!(czAlreadyOne || multiSelect))
				// Deselect all, but do not call selection-changed
				DeselectAllCells(invalidate, false);

			bool needInvalidateCell = false;
			// Duplicate entries are avoided by checking membership before Add; only a newly added
			// cell is repainted.
			if (!czAlreadyOne && !GetCellSelectedInternal(rowIndex, colIndex))
			{
				fSelectedCells.Add(new iGCellNavigator(rowIndex, colIndex));
				needInvalidateCell = true;
			}

			if (fRedraw && invalidate && needInvalidateCell)
				InvalidateCell(rowIndex, colIndex);

			return !czAlreadyOne; // The only case selection-change event is not called
		}

		private bool SetItemSelectedToFalse(int rowIndex, int colIndex, bool invalidate)
		{
			return fRowMode ? SetRowSelectedToFalse(rowIndex, invalidate) : SetCellSelectedToFalse(rowIndex, colIndex, invalidate);
		}

		private bool SetRowSelectedToFalse(int rowIndex, bool invalidate)
		{
			int czIndex;
			// Returns true only when the row was actually in fSelectedRows, so callers can raise
			// selection-changed only after a real change.
			czIndex = fSelectedRows.IndexOf(rowIndex);
			if (czIndex >= 0)
			{
				fSelectedRows.RemoveAt(czIndex);
				if (fRedraw && invalidate)
					InvalidateRow(rowIndex);
				return true;
			}
			else
				return false;
		}

		private bool SetCellSelectedToFalse(int rowIndex, int colIndex, bool invalidate)
		{
			// Same contract as the row variant: false means the cell was not selected and nothing
			// is repainted.
			int czIndex = fSelectedCells.IndexOf(new iGCellNavigator(rowIndex, colIndex));
			if (czIndex >= 0)
			{
				fSelectedCells.RemoveAt(czIndex);
				if (fRedraw && invalidate)
					InvalidateCell(rowIndex, colIndex);
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Answers for the whole row in row mode, and for the single cell otherwise.
		/// </summary>
		internal bool GetItemSelectedInternal(int rowIndex, int colIndex)
		{
			return fRowMode ? GetRowSelectedInternal(rowIndex) : GetCellSelectedInternal(rowIndex, colIndex);
		}

		internal bool GetCellSelectedInternal(int rowIndex, int colIndex)
		{
			return fSelectedCells.Contains(new iGCellNavigator(rowIndex, colIndex));
		}

		internal bool GetRowSelectedInternal(int rowIndex)
		{
			// A null fSelectedRows reads as "not selected" instead of throwing.
			if (fSelectedRows == null) return false;
			return fSelectedRows.Contains(rowIndex);
		}
		#endregion

		#region Private methods

		/// <summary>
		/// In row mode only the RowIndex of each navigator is used; the column parts are ignored.
		/// </summary>
		private void SelectRange(iGCellNavigator navigator1, iGCellNavigator navigator2, bool select)
		{
			if (fRowMode)
				SelectRangeOfRows(navigator1.RowIndex, navigator2.RowIndex, select);
			else
				SelectRangeOfCells(navigator1, navigator2, select);
		}
		#endregion

		#region Navigation

		#region Private methods

		#region Action methods

		/// <summary>
		/// Scans from the top row down and keeps the current column where possible, so
		/// Ctrl+Home-style moves stay in the same column.
		/// </summary>
		private void ActionFirstRow(bool initiatedFromCode, bool skipGroupRows)
		{
			if (fRowCount == 0 || fColCount == 0) return;

			// The loop variable may be redirected to a merged root below and is restored at the
			// end of each pass, so the scan never skips or repeats rows.
			for (int czRowIndex = 0; czRowIndex <= fRowCount - 1; czRowIndex++)
			{
				bool czIsGroupRow = IsGroupRow(czRowIndex);
				// Non-short-circuit & is used; both operands are plain bools, so the result is the
				// same as &&.
				if (skipGroupRows & czIsGroupRow)
					continue;

				int czColOrder = GetColOrderOfCellToSelectInRowNoMerged(czRowIndex);
				int czPrevColOrder;
				int czPrevRowIndex;
				// A negative order means the row has no navigable column, so the row is skipped.
				if (czColOrder < 0)
					continue;

				// The pre-redirect position is remembered and later stored as the enter point of
				// the merged cell.
				czPrevRowIndex = czRowIndex;
				czPrevColOrder = czColOrder;
				if (czIsGroupRow)
					czColOrder = 0;
				else
					IfMergedCellSetRowColToRoot(ref czRowIndex, ref czColOrder);

				// The three-argument overload is used here; the visibility-checked four-argument
				// form is used by the single-step moves.
				if (CanSelectCell(czRowIndex, czColOrder, false))
				{
					int czColIndex = fColIdxFromOrd[czColOrder];
					// If a handler vetoes the move, the search stops entirely instead of trying
					// the next row.
					if (!CurCellRowColChangeRequestAccepted(czRowIndex, czColIndex, initiatedFromCode))
						break;
					SetCurCellWithEventsEnsureVisibleIfSpecified(new iGCellNavigator(czRowIndex, czColIndex), initiatedFromCode, true);
					fEnterMergedCellRowIndex = czPrevRowIndex;
					fEnterMergedCellColOrder = czPrevColOrder;
					break;
				}
				// Undoes the move to the merged root so the next iteration continues from the row
				// that was tested.
				czRowIndex = czPrevRowIndex;
			}
		}

		/// <summary>
		/// Mirror of ActionFirstRow, scanning upward from the last row.
		/// </summary>
		private void ActionLastRow(bool initiatedFromCode, bool skipGroupRows)
		{
			if (fRowCount == 0 || fColCount == 0) return;

			for (int czRowIndex = fRowCount - 1; czRowIndex >= 0; czRowIndex--)
			{
				bool czIsGroupRow = IsGroupRow(czRowIndex);
				if (skipGroupRows & czIsGroupRow)
					continue;

				int czColOrder = GetColOrderOfCellToSelectInRowNoMerged(czRowIndex);
				int czPrevColOrder;
				int czPrevRowIndex;
				if (czColOrder < 0)
					continue;

				czPrevRowIndex = czRowIndex;
				czPrevColOrder = czColOrder;
				if (czIsGroupRow)
					czColOrder = 0;
				else
					IfMergedCellSetRowColToRoot(ref czRowIndex, ref czColOrder);

				if (CanSelectCell(czRowIndex, czColOrder, false))
				{
					int czColIndex = fColIdxFromOrd[czColOrder];
					if (!CurCellRowColChangeRequestAccepted(czRowIndex, czColIndex, initiatedFromCode))
						break;
					SetCurCellWithEventsEnsureVisibleIfSpecified(new iGCellNavigator(czRowIndex, czColIndex), initiatedFromCode, true);
					fEnterMergedCellRowIndex = czPrevRowIndex;
					fEnterMergedCellColOrder = czPrevColOrder;
					break;
				}
			}
		}

		/// <summary>
		/// Unlike the row moves, this does not update the merged-cell enter position.
		/// </summary>
		private void ActionFirstCol(bool initiatedFromCode)
		{
			int czRowIndex = 0;
			int czColOrder = 0;

			// FindFirstCol only reports a position; merged-root redirection and the veto events
			// are applied here afterwards.
			if (FindFirstCol(ref czRowIndex, ref czColOrder))
			{
				IfMergedCellSetRowColToRoot(ref czRowIndex, ref czColOrder);
				int czColIndex = fColIdxFromOrd[czColOrder];
				if (CurCellRowColChangeRequestAccepted(czRowIndex, czColIndex, initiatedFromCode))
					SetCurCellWithEventsEnsureVisibleIfSpecified(new iGCellNavigator(czRowIndex, czColIndex), initiatedFromCode, true);
			}
		}

		private bool FindFirstCol(ref int newCurCellRowIndex, ref int newCurCellColOrder)
		{
			// With no current cell, the first row that has a selectable navigable column wins;
			// otherwise only the current row is examined.
			if (fCurCell.IsEmpty)
			{
				for (int czRowIndex = 0; czRowIndex <= fRowCount - 1; czRowIndex++)
				{
					int czColOrder;
					// Group rows always use column order 0, because that is the only selectable
					// column in them.
					if (IsGroupRow(czRowIndex))
						czColOrder = 0;
					else
						czColOrder = GetColOrderOfFirstCellToNavigateInRow(czRowIndex);

					if (czColOrder >= 0 && CanSelectCell(czRowIndex, czColOrder, false))
					{
						newCurCellColOrder = czColOrder;
						newCurCellRowIndex = czRowIndex;
						return true;
					}
				}
			}
			else
			{
				int czColOrder;
				if (IsGroupRow(fCurCell.RowIndex))
					czColOrder = 0;
				else
					czColOrder = GetColOrderOfFirstCellToNavigateInRow(fCurCell.RowIndex);

				// A negative order means the current row has nothing navigable, so the move is
				// abandoned.
				if (czColOrder < 0)
					return false;
				if (CanSelectCell(fCurCell.RowIndex, czColOrder, false))
				{
					newCurCellColOrder = czColOrder;
					newCurCellRowIndex = fCurCell.RowIndex;
					return true;
				}
			}
			return false;
		}

		private void ActionLastCol(bool initiatedFromCode)
		{
			int czRowIndex = 0;
			int czColOrder = 0;

			if (FindLastCol(ref czRowIndex, ref czColOrder))
			{
				IfMergedCellSetRowColToRoot(ref czRowIndex, ref czColOrder);
				int czColIndex = fColIdxFromOrd[czColOrder];
				if (CurCellRowColChangeRequestAccepted(czRowIndex, czColIndex, initiatedFromCode))
					SetCurCellWithEventsEnsureVisibleIfSpecified(new iGCellNavigator(czRowIndex, czColIndex), initiatedFromCode, true);
			}
		}

		/// <summary>
		/// Same logic as FindFirstCol, but it takes the last navigable column of the row.
		/// </summary>
		private bool FindLastCol(ref int newCurCellRowIndex, ref int newCurCellColOrder)
		{
			if (fCurCell.IsEmpty)
			{
				for (int czRowIndex = 0; czRowIndex <= fRowCount - 1; czRowIndex++)
				{
					int czColOrder;
					if (IsGroupRow(czRowIndex))
						czColOrder = 0;
					else
						czColOrder = GetColOrderOfLastCellToNavigateInRow(czRowIndex);

					if (czColOrder >= 0 && CanSelectCell(czRowIndex, czColOrder, false))
					{
						newCurCellColOrder = czColOrder;
						newCurCellRowIndex = czRowIndex;
						return true;
					}
				}
			}
			else
			{
				int czColOrder;
				if (IsGroupRow(fCurCell.RowIndex))
					czColOrder = 0;
				else
					czColOrder = GetColOrderOfLastCellToNavigateInRow(fCurCell.RowIndex);

				if (czColOrder < 0)
					return false;
				if (CanSelectCell(fCurCell.RowIndex, czColOrder, false))
				{
					newCurCellColOrder = czColOrder;
					newCurCellRowIndex = fCurCell.RowIndex;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Moves to the first navigable cell of the first usable row; a veto still ends the search,
		/// and the enter position is not recorded.
		/// </summary>
		private void ActionFirstRowCol(bool initiatedFromCode, bool skipGroupRows)
		{
			if (fRowCount == 0 || fColCount == 0) return;

			for (int czRowIndex = 0; czRowIndex <= fRowCount - 1; czRowIndex++)
			{
				bool czIsGroupRow = IsGroupRow(czRowIndex);
				if (skipGroupRows & czIsGroupRow)
					continue;

				int czColOrder;
				if (czIsGroupRow)
					czColOrder = 0;
				else
					czColOrder = GetColOrderOfFirstCellToNavigateInRow(czRowIndex);

				if (czColOrder < 0)
					continue;
				if (!czIsGroupRow)
					IfMergedCellSetRowColToRoot(ref czRowIndex, ref czColOrder);

				if (CanSelectCell(czRowIndex, czColOrder, false))
				{
					int czColIndex = fColIdxFromOrd[czColOrder];
					if (CurCellRowColChangeRequestAccepted(czRowIndex, czColIndex, initiatedFromCode))
						SetCurCellWithEventsEnsureVisibleIfSpecified(new iGCellNavigator(czRowIndex, czColIndex), initiatedFromCode, true);
					break;
				}
			}
		}

		/// <summary>
		/// Mirror of ActionFirstRowCol, starting at the bottom row and the last navigable column.
		/// </summary>
		private void ActionLastRowCol(bool initiatedFromCode, bool skipGroupRows)
		{
			if (fRowCount == 0 || fColCount == 0) return;

			for (int czRowIndex = fRowCount - 1; czRowIndex >= 0; czRowIndex--)
			{
				bool czIsGroupRow = IsGroupRow(czRowIndex);
				if (skipGroupRows & czIsGroupRow)
					continue;

				int czColOrder;
				if (czIsGroupRow)
					czColOrder = 0;
				else
					czColOrder = GetColOrderOfLastCellToNavigateInRow(czRowIndex);

				if (czColOrder < 0)
					continue;
				if (!czIsGroupRow)
					IfMergedCellSetRowColToRoot(ref czRowIndex, ref czColOrder);

				if (CanSelectCell(czRowIndex, czColOrder, false))
				{
					int czColIndex = fColIdxFromOrd[czColOrder];
					if (CurCellRowColChangeRequestAccepted(czRowIndex, czColIndex, initiatedFromCode))
						SetCurCellWithEventsEnsureVisibleIfSpecified(new iGCellNavigator(czRowIndex, czColIndex), initiatedFromCode, true);
					break;
				}
			}
		}

		private void ActionPrevCol(bool initiatedFromCode)
		{
			// With no current cell, a previous-column move behaves like next-column, which picks
			// the first available cell.
			if (fColCount == 0 || fRowCount == 0) return;

			if (fCurCell.IsEmpty)
			{
				ActionNextCol(initiatedFromCode);
				return;
			}

			int czRowIndex = fCurCell.RowIndex;
			int czColOrder = GetColOrder(fCurCell.ColIndex);

			// When the current cell spans rows, stepping left continues on the row where the
			// merged cell was entered, not on its root row.
			if (fMergedCellCountAll > 0 && GetCellDataInternal(fCurCell.RowIndex, fCurCell.ColIndex).SpanRows > 1)
				czRowIndex = fEnterMergedCellRowIndex;

			while (true)
			{
				// In a group row, the step back starts from the order of column index 1 rather
				// than from the current order.
				if (IsGroupRow(czRowIndex))
					czColOrder = GetColOrder(1);

				// When no earlier column exists, GetPrevColToNavigate has already wrapped the
				// order to the last draw position, and the move goes up one row; if there is no
				// row either, nothing happens.
				if (!GetPrevColToNavigate(ref czColOrder) && !GetPrevRowToNavigate(ref czRowIndex))
					return;

				int czPrevRowIndex = czRowIndex;
				int czPrevColOrder = czColOrder;
				if (IsGroupRow(czRowIndex))
					czColOrder = 0;
				else
					IfMergedCellSetRowColToRoot(ref czRowIndex, ref czColOrder);

				// The four-argument overload is used for these single steps; a failed candidate
				// continues the loop from the row restored below.
				if (CanSelectCell(czRowIndex, czColOrder, false, true))
				{
					int czColIndex = fColIdxFromOrd[czColOrder];
					if (CurCellRowColChangeRequestAccepted(czRowIndex, czColIndex, initiatedFromCode))
					{
						SetCurCellWithEventsEnsureVisible(new iGCellNavigator(czRowIndex, czColIndex), initiatedFromCode);
						fEnterMergedCellRowIndex = czPrevRowIndex;
						fEnterMergedCellColOrder = czPrevColOrder;
					}
					return;
				}

				// Restores the row that a merged-root redirect may have changed, so the walk keeps
				// moving from the cell that was tested.
				czRowIndex = czPrevRowIndex;
			}
		}

		internal void ActionNextCol(bool initiatedFromCode)
		{
			if (fColCount == 0 || fRowCount == 0) return;

			// An empty current cell starts the walk with order -1.
			bool czCurCellIsEmpty = fCurCell.IsEmpty;
			int czRowIndex = fCurCell.RowIndex;
			int czColOrder = czCurCellIsEmpty ? -1 : GetColOrder(fCurCell.ColIndex);

			if (fMergedCellCountAll > 0 && !czCurCellIsEmpty)
			{
				iGCellData czCell = GetCellDataInternal(fCurCell.RowIndex, fCurCell.ColIndex);
				// Stepping right from a wide merged cell starts at its last column, e.g. a root at
				// order 3 spanning 2 columns starts from order 4, so the next step lands on order
				// 5.
				if (czCell.SpanCols > 1)
					czColOrder = czColOrder + czCell.SpanCols - 1;
				if (czCell.SpanRows > 1)
					czRowIndex = fEnterMergedCellRowIndex;
			}

			while (true)
			{
				// From a group row, the walk restarts at order 0 so the following step goes to the
				// next column in draw order.
				if (!czCurCellIsEmpty && IsGroupRow(czRowIndex))
					czColOrder = 0;
				// The | operator always runs GetNextColToNavigate, so on a wrap the order is reset
				// to draw position 0; an empty current cell always forces a row step as well.
				if ((!GetNextColToNavigate(ref czColOrder) | czCurCellIsEmpty) && !GetNextRowToNavigate(ref czRowIndex))
					return;

				int czPrevRowIndex = czRowIndex;
				int czPrevColOrder = czColOrder;
				if (IsGroupRow(czRowIndex))
					czColOrder = 0;
				else
					IfMergedCellSetRowColToRoot(ref czRowIndex, ref czColOrder);

				if (CanSelectCell(czRowIndex, czColOrder, false, true))
				{
					int czColIndex = fColIdxFromOrd[czColOrder];
					if (CurCellRowColChangeRequestAccepted(czRowIndex, czColIndex, initiatedFromCode))
					{
						SetCurCellWithEventsEnsureVisible(new iGCellNavigator(czRowIndex, czColIndex), initiatedFromCode);
						fEnterMergedCellRowIndex = czPrevRowIndex;
						fEnterMergedCellColOrder = czPrevColOrder;
					}
					return;
				}
				else
				{
					// A merged root that cannot be selected is jumped over as a whole, e.g. a root
					// at order 2 spanning 3 columns sets the order to 4, and the row goes back to
					// the one being walked.
					if (GetCellKindAsMerged(czRowIndex, czColOrder) == iGCellKindAsMerged.MergedRoot)
					{
						iGCellData czCell = GetCellDataInternal(czRowIndex, fColIdxFromOrd[czColOrder]);
						czColOrder = czColOrder + czCell.SpanCols - 1;
						czRowIndex = czPrevRowIndex;
					}
				}
			}
		}

		/// <summary>
		/// The column is chosen by GetColOrderOfCellToSelectInRowNoMerged, so moving up keeps the
		/// current column or the merged cell's entry column.
		/// </summary>
		private void ActionPrevRow(bool initiatedFromCode, bool skipGroupRows)
		{
			if (fColCount == 0 || fRowCount == 0) return;

			if (fCurCell.IsEmpty)
			{
				ActionNextCol(initiatedFromCode);
				return;
			}

			int czRowIndex = fCurCell.RowIndex;
			int czColOrder;
			int czPrevRowIndex;
			int czPrevColOrder;

			while (true)
			{
				// Reaching the top without a candidate leaves the current cell unchanged.
				if (!GetPrevRowToNavigate(ref czRowIndex))
					return;

				bool czIsGroupRow = IsGroupRow(czRowIndex);
				// Skipped group rows and rows without a navigable column move the search one more
				// row up.
				if (skipGroupRows & czIsGroupRow)
					continue;

				czColOrder = GetColOrderOfCellToSelectInRowNoMerged(czRowIndex);

				if (czColOrder < 0)
					continue;
				czPrevRowIndex = czRowIndex;
				czPrevColOrder = czColOrder;
				// czRowIndex is not restored after redirection, so when a merged root fails, the
				// search continues above that root.
				if (czIsGroupRow)
					czColOrder = 0;
				else
					IfMergedCellSetRowColToRoot(ref czRowIndex, ref czColOrder);

				if (CanSelectCell(czRowIndex, czColOrder, false, false))
					break;
			}

			// czColOrder and the enter values are always assigned here, because the loop exits
			// only through break after setting them.
			int czColIndex = fColIdxFromOrd[czColOrder];

			if (CurCellRowColChangeRequestAccepted(czRowIndex, czColIndex, initiatedFromCode))
			{
				SetCurCellWithEventsEnsureVisible(new iGCellNavigator(czRowIndex, czColIndex), initiatedFromCode);
				fEnterMergedCellRowIndex = czPrevRowIndex;
				fEnterMergedCellColOrder = czPrevColOrder;
			}
		}

		private void ActionNextRow(bool initiatedFromCode, bool skipGroupRows)
		{
			if (fColCount == 0 || fRowCount == 0) return;

			if (fCurCell.IsEmpty)
			{
				ActionNextCol(initiatedFromCode);
				return;
			}

			// Moving down from a tall merged cell starts below its last row, e.g. a root at row 5
			// spanning 3 rows resumes the search from row 7, so the first candidate is row 8.
			int czRowIndex = fCurCell.RowIndex;
			if (fMergedCellCountAll > 0)
			{
				iGCellData czCell = GetCellDataInternal(fCurCell.RowIndex, fCurCell.ColIndex);
				if (czCell.SpanRows > 1)
					czRowIndex = czRowIndex + czCell.SpanRows - 1;
			}

			while (true)
			{
				if (!GetNextRowToNavigate(ref czRowIndex))
					return;

				bool czIsGroupRow = IsGroupRow(czRowIndex);
				if (skipGroupRows & czIsGroupRow)
					continue;
				int czColOrder = GetColOrderOfCellToSelectInRowNoMerged(czRowIndex);
				if (czColOrder < 0)
					continue;

				int czPrevRowIndex = czRowIndex;
				int czPrevColOrder = czColOrder;
				if (czIsGroupRow)
					czColOrder = 0;
				else
					IfMergedCellSetRowColToRoot(ref czRowIndex, ref czColOrder);

				if (CanSelectCell(czRowIndex, czColOrder, false, false))
				{
					int czColIndex = fColIdxFromOrd[czColOrder];
					if (CurCellRowColChangeRequestAccepted(czRowIndex, czColIndex, initiatedFromCode))
					{
						SetCurCellWithEventsEnsureVisible(new iGCellNavigator(czRowIndex, czColIndex), initiatedFromCode);
						fEnterMergedCellRowIndex = czPrevRowIndex;
						fEnterMergedCellColOrder = czPrevColOrder;
					}
					return;
				}
				else
				{
					// A merged root that cannot be selected is skipped past its last spanned row
					// before the next step.
					if (GetCellKindAsMerged(czRowIndex, czColOrder) == iGCellKindAsMerged.MergedRoot)
					{
						iGCellData czCell = GetCellDataInternal(czRowIndex, fColIdxFromOrd[czColOrder]);
						czRowIndex = czRowIndex + czCell.SpanRows - 1;
					}
				}
			}
		}

		private void ActionPrevPage(bool initiatedFromCode, bool skipGroupRows)
		{
			if (fRowCount == 0 || fColCount == 0) return;

			if (fCurCell.IsEmpty)
			{
				ActionNextCol(initiatedFromCode);
				return;
			}

			// When the grid cannot scroll vertically, page-up is simply a move to the first row.
			if (!IsScrollableVert())
			{
				ActionFirstRow(initiatedFromCode, skipGroupRows);
				return;
			}

			// The page size is the scroll bar's large change, compared against summed heights of
			// visible rows.
			int czLargeChange = fVScrollBar.fLargeChange;
			int czSumHeight = 0;
			int czRowIndex = fCurCell.RowIndex;
			int czColOrder = GetColOrder(fCurCell.ColIndex);
			bool czCellToSelectFound = false;
			int czPrevColOrder = -1;
			int czPrevRowIndex = -1;

			// The loop continues while less than a page has been covered or no cell has been
			// found. Example: large change 100 and rows 20 high gives a sum of 100 at the fifth
			// row counted, including the current one, so the cell four rows up is the last
			// candidate kept.
			for (int czI = fCurCell.RowIndex; czI >= 0 && (czSumHeight < czLargeChange || !czCellToSelectFound); czI--)
			{
				iGRowData czRow = GetRowDataInternal(czI);
				// Hidden rows add no height and are never candidates.
				if (!IsRowVisibleInternal(czRow.Visible, czRow.VisibleParentExpanded, czRow.VisibleFiltered))
					continue;

				// Height is counted before the group-row skip, so skipped group rows still use up
				// page distance.
				czSumHeight = czSumHeight + czRow.Height;
				bool czIsGroupRow = IsGroupRow(czI);
				if (skipGroupRows & czIsGroupRow)
					continue;

				int czNewColOrder = GetColOrderOfCellToSelectInRowNoMerged(czI);
				if (czNewColOrder < 0)
					continue;

				czPrevColOrder = czNewColOrder;
				czPrevRowIndex = czI;
				if (czIsGroupRow)
					czNewColOrder = 0;
				else
					IfMergedCellSetRowColToRoot(ref czI, ref czNewColOrder);

				// Each selectable row found replaces the earlier candidate, so the farthest
				// selectable row within the page wins.
				if (CanSelectCell(czI, czNewColOrder, false))
				{
					czCellToSelectFound = true;
					czRowIndex = czI;
					czColOrder = czNewColOrder;
				}
			}

			if (czCellToSelectFound)
			{
				int czColIndex = fColIdxFromOrd[czColOrder];
				if (CurCellRowColChangeRequestAccepted(czRowIndex, czColIndex, initiatedFromCode))
				{
					// When the target lies among the frozen rows, the vertical scroll bar is reset
					// to 0 before the current cell is set.
					if (czRowIndex < fFrozenRowCount && CanScrollVert())
						SetVScrollBarValue(0, true); // Scroll to the first row

					SetCurCellWithEventsEnsureVisible(new iGCellNavigator(czRowIndex, czColIndex), initiatedFromCode);
					fEnterMergedCellRowIndex = czPrevRowIndex;
					fEnterMergedCellColOrder = czPrevColOrder;
				}
			}
		}

		private void ActionNextPage(bool initiatedFromCode, bool skipGroupRows)
		{
			if (fRowCount == 0 || fColCount == 0) return;

			if (fCurCell.IsEmpty)
			{
				ActionNextCol(initiatedFromCode);
				return;
			}

			// Without vertical scrolling, page-down falls back to moving to the last row.
			if (!IsScrollableVert())
			{
				ActionLastRow(initiatedFromCode, skipGroupRows);
				return;
			}

			int czLargeChange = fVScrollBar.fLargeChange;
			int czSumHeight = 0;
			int czRowIndex = fCurCell.RowIndex;
			int czColOrder = GetColOrder(fCurCell.ColIndex);
			bool czCellToSelectFound = false;
			int czPrevRowIndex = -1;
			int czPrevColOrder = -1;
			// Same height-accumulation rule as ActionPrevPage, walking downward from the current
			// row.
			for (int czI = fCurCell.RowIndex; czI <= fRowCount - 1 && (czSumHeight < czLargeChange || !czCellToSelectFound); czI++)
			{
				iGRowData czRow = GetRowDataInternal(czI);
				if (!IsRowVisibleInternal(czRow.Visible, czRow.VisibleParentExpanded, czRow.VisibleFiltered))
					continue;
				czSumHeight = czSumHeight + czRow.Height;
				bool czIsGroupRow = IsGroupRow(czI);
				if (skipGroupRows & czIsGroupRow)
					continue;
				int czNewColOrder = GetColOrderOfCellToSelectInRowNoMerged(czI);
				if (czNewColOrder < 0)
					continue;
				czPrevColOrder = czNewColOrder;
				czPrevRowIndex = czI;
				if (czIsGroupRow)
					czNewColOrder = 0;
				else
					IfMergedCellSetRowColToRoot(ref czI, ref czNewColOrder);

				if (CanSelectCell(czI, czNewColOrder, false))
				{
					czCellToSelectFound = true;
					czRowIndex = czI;
					czColOrder = czNewColOrder;
				}

				// Restores the loop variable after a merged-root redirect; a redirect could move
				// it up to a root, and the downward scan would then run through the same rows
				// again.
				czI = czPrevRowIndex;
			}

			if (czCellToSelectFound)
			{
				int czColIndex = fColIdxFromOrd[czColOrder];
				if (CurCellRowColChangeRequestAccepted(czRowIndex, czColIndex, initiatedFromCode))
				{
					SetCurCellWithEventsEnsureVisible(new iGCellNavigator(czRowIndex, czColIndex), initiatedFromCode);
					fEnterMergedCellRowIndex = czPrevRowIndex;
					fEnterMergedCellColOrder = czPrevColOrder;
				}
			}
		}

		#endregion

		/// <summary>
		/// Code-initiated moves skip all veto events; user moves raise row, then column, then cell
		/// change requests in that order, and the first handler that clears DoDefault cancels the
		/// move.
		/// </summary>
		private bool CurCellRowColChangeRequestAccepted(int rowIndex, int colIndex, bool initiatedFromCode)
		{
			if (initiatedFromCode)
				return true;

			if (fCurCell.IsEmpty || fCurCell.RowIndex != rowIndex)
			{
				iGCurRowChangeRequestEventArgs czArgs = new iGCurRowChangeRequestEventArgs(rowIndex, true);
				OnCurRowChangeRequest(czArgs);
				if (!czArgs.DoDefault)
					return false;
			}

			if (fCurCell.IsEmpty || fCurCell.ColIndex != colIndex)
			{
				// The column events receive colIndex minus one, one lower than the index used
				// internally.
				iGCurColChangeRequestEventArgs czArgs = new iGCurColChangeRequestEventArgs(colIndex - 1, true);
				OnCurColChangeRequest(czArgs);
				if (!czArgs.DoDefault)
					return false;
			}

			// The cell-level request is raised whenever either coordinate changes, so a row-only
			// move raises both the row and the cell request.
			if (fCurCell.IsEmpty || fCurCell.RowIndex != rowIndex || fCurCell.ColIndex != colIndex)
			{
				iGCurCellChangeRequestEventArgs czArgs = new iGCurCellChangeRequestEventArgs(rowIndex, colIndex - 1, true);
				OnCurCellChangeRequest(czArgs);
				if (!czArgs.DoDefault)
					return false;
			}

			return true;
		}

		/// <summary>
		/// Chooses the column to use in another row: the first navigable column if there is no
		/// current cell, else the current column order.
		/// </summary>
		private int GetColOrderOfCellToSelectInRowNoMerged(int rowIndex)
		{
			int czColOrder;
			if (fCurCell.IsEmpty)
				czColOrder = GetColOrderOfFirstCellToNavigateInRow(rowIndex);
			else
			{
				czColOrder = GetColOrder(fCurCell.ColIndex);
				// From column order 0 or from a merged root, the stored entry column is preferred,
				// so moving vertically through a wide merged cell keeps the column it was entered
				// from.
				if (czColOrder == 0 || GetCellKindAsMerged(fCurCell) == iGCellKindAsMerged.MergedRoot)
				{
					if (fEnterMergedCellColOrder != -1)
						czColOrder = fEnterMergedCellColOrder;
					// If that column cannot be selected in the target row, a circular search
					// starting at it finds a substitute, or -1.
					if (!CanSelectCell(rowIndex, czColOrder, false))
						czColOrder = FindFirstSelectableCellColOrderInRowNoMerged(rowIndex, czColOrder);
				}
			}
			return czColOrder;
		}

		private int FindFirstSelectableCellColOrderInRowNoMerged(int rowIndex, int startColOrder)
		{
			// Scans in draw order from the start position and wraps around once, e.g. with 5
			// columns and a start at draw position 3 it tests 3, 4, 0, 1, 2 and returns -1 if none
			// qualifies.
			int czDrawColOrder = ColOrderToDrawColOrder(startColOrder);
			int czCrtDrawColOrder = czDrawColOrder;
			do
			{
				int czCrtColOrder = DrawColOrderToColOrder(czCrtDrawColOrder);
				if (CanNavigateToCellCheckColWidth(rowIndex, czCrtColOrder))
					return czCrtColOrder;
				czCrtDrawColOrder = czCrtDrawColOrder + 1;
				if (czCrtDrawColOrder == fColCount)
					czCrtDrawColOrder = 0;
			} while (czCrtDrawColOrder != czDrawColOrder);
			return -1;
		}

		private bool GetPrevColToNavigate(ref int colOrder)
		{
			int czDrawColOrder = ColOrderToDrawColOrder(colOrder);
			// Stops at draw position 0; on failure, colOrder is left at the last draw position so
			// the caller can continue on the previous row.
			for (int czI = czDrawColOrder - 1; czI >= 0 ; czI--)
			{
				colOrder = DrawColOrderToColOrder(czI);
				if (CanNavigateToCellsInCol(colOrder))
					return true;
			}
			colOrder = DrawColOrderToColOrder(fColCount - 1);
			return false;
		}

		private bool GetNextColToNavigate(ref int colOrder)
		{
			int czDrawColOrder = ColOrderToDrawColOrder(colOrder);
			for (int czI = czDrawColOrder + 1; czI <= fColCount - 1; czI++)
			{
				colOrder = DrawColOrderToColOrder(czI);
				// Column order 0 always counts as a valid next stop, even if
				// CanNavigateToCellsInCol rejects it.
				if (CanNavigateToCellsInCol(colOrder) || colOrder == 0)
					return true;
			}
			// On failure, the order wraps to draw position 0, the start of the next row.
			colOrder = DrawColOrderToColOrder(0);
			return false;
		}

		private bool CanNavigateToCellsInCol(int colOrder)
		{
			// Zero-width columns are skipped during navigation even when their cells are
			// selectable.
			return CanSelectCellsInCol(colOrder, false, true) && fColDatas[fColIdxFromOrd[colOrder]].Width > 0;
		}

		private bool CanNavigateToCellCheckColWidth(int rowIndex, int colOrder)
		{
			return CanSelectCell(rowIndex, colOrder, false) && fColDatas[fColIdxFromOrd[colOrder]].Width > 0;
		}

		private bool GetPrevRowToNavigate(ref int rowIndex)
		{
			// Returns false with rowIndex at 0 when no earlier row qualifies, so the value is
			// changed even on failure.
			while (rowIndex > 0)
			{
				rowIndex = rowIndex - 1;
				if (CanNavigateToCellsInRow(rowIndex))
					return true;
			}
			return false;
		}

		private bool GetNextRowToNavigate(ref int rowIndex)
		{
			// On failure, rowIndex ends at fRowCount - 1.
			while (rowIndex < fRowCount - 1)
			{
				rowIndex = rowIndex + 1;
				if (CanNavigateToCellsInRow(rowIndex))
					return true;
			}
			return false;
		}

		private bool CanNavigateToCellsInRow(int rowIndex)
		{
			// Rows with zero height are skipped, like zero-width columns.
			return CanSelectCellsInRow(rowIndex, false, true) && GetRowDataInternal(rowIndex).Height > 0;
		}

		private bool CanNavigateToCellCheckRowHeight(int rowIndex, int colOrder)
		{
			return CanSelectCell(rowIndex, colOrder, false) && GetRowDataInternal(rowIndex).Height > 0;
		}

		private int GetColOrderOfFirstCellToNavigateInRow(int rowIndex)
		{
			for (int czI = 0; czI <= fColCount - 1; czI++)
			{
				int czColOrder = DrawColOrderToColOrder(czI);
				int czRowIndex = rowIndex;
				// Each candidate is resolved to its merged root before testing, so the returned
				// order may be that of a root to the left of the scanned position.
				IfMergedCellSetRowColToRoot(ref czRowIndex, ref czColOrder);
				if (CanNavigateToCellCheckColWidth(czRowIndex, czColOrder))
					return czColOrder;
			}
			return -1;
		}

		private int GetColOrderOfLastCellToNavigateInRow(int rowIndex)
		{
			for (int czI = fColCount - 1; czI >= 0; czI--)
			{
				int czColOrder = DrawColOrderToColOrder(czI);
				int czRowIndex = rowIndex;
				// Same merged-root resolution as the forward scan; only the column order is
				// returned, not the root's row.
				IfMergedCellSetRowColToRoot(ref czRowIndex, ref czColOrder);
				if (CanNavigateToCellCheckColWidth(czRowIndex, czColOrder))
					return czColOrder;
			}
			return -1;
		}

		private int GetRowIndexOfFirstCellToNavigateInCol(int colIndex)
		{
			for (int czI = 0; czI <= fRowCount - 1; czI++)
			{
				// The column index is converted again on each pass, because the merged-root
				// redirect below changes czColOrder.
				int czColOrder = GetColOrder(colIndex);
				int czRowIndex = czI;
				IfMergedCellSetRowColToRoot(ref czRowIndex, ref czColOrder);
				if (CanNavigateToCellCheckRowHeight(czRowIndex, czColOrder))
				{
					// The returned row is the merged root's row, which can be above the row being
					// scanned.
					return czRowIndex;
				}
			}
			return -1;
		}
		#endregion

		#endregion
		#endregion
	}
}
