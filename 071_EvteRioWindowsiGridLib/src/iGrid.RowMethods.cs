#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Security;
using System.Linq;

#endregion

namespace EvteRio.Windows.iGridLib {
	#region iGrid

	/// <include file='XmlDoc/edoc2.xml' path='edoc/Members[@name="class_iGrid"]/*' />
	public partial class iGrid :
		Control, ISupportInitialize	, ICustomTypeDescriptor
	{

		/// <summary>
		/// Moves sequence of rows intact to the new position in the grid.
		/// </summary>
		/// <param name="srcIndex">The index of the row from which to start moving rows.</param>
		/// <param name="count">The number of rows to move.</param>
		/// <param name="rowBefore">The index of the row before which the rows are to be moved.
		/// Can be RowCount. The rows will be moved at the end of the grid then. Cannot be a
		/// row inside (srcIndex, srcIndex+count-1]
		/// </param>
		/// <exception cref='System.InvalidOperationException'>Rows cannot be moved in the 
		///	stay sorted mode.</exception>
		/// <exception cref="System.ArgumentOutOfRangeException">If any of the specified indexes or counts
		/// is out of range.</exception>
		internal void MoveRows(Int32 srcIndex, Int32 count, Int32 rowBefore) {
			CheckRowIndexAndCount(srcIndex, count, "count");
			if (rowBefore != fRowCount) {
				CheckRowIndex(rowBefore);
			}
			// The range may not land strictly inside itself; rowBefore equal to srcIndex or to
			// srcIndex+count leaves the rows where they are.
			if (rowBefore > srcIndex && rowBefore < srcIndex+count) {
				throw new System.ArgumentException();
			}
			// Moving rows would break the order that stay sorted mode keeps, so it is refused
			// before anything changes.
			if (fStaySorted)
            {
                throw new System.InvalidOperationException("Cannot move rows in stay sorted mode");
            }
			// A move cuts the grid at three places: above the first moved row, below the last one
			// and at the target. Each cut must not fall inside a vertically merged cell, and a cut
			// at row 0 or at RowCount never can.
			if (srcIndex > 0 && !CanSeparateRows(srcIndex)) {
				throw new System.ArgumentException("Cannot break merged cells");
			}
			if (srcIndex+count < fRowCount && !CanSeparateRows(srcIndex+count)) {
				throw new System.ArgumentException("Cannot break merged cells");
			}
			if (0 < rowBefore && rowBefore < fRowCount && !CanSeparateRows(rowBefore)) {
				throw new System.ArgumentException("Cannot break merged cells");
			}
			// Nothing has changed until this point, so a failed check leaves the grid exactly as
			// it was.
			MoveRowsInternal(srcIndex, count, GetDstIndexFromRowBefore(srcIndex, count, rowBefore));
			if (fRedraw) {
				Invalidate();
			}
        }

		/// <summary>
		/// Determines whether rows can be separated before RowIndex. Returns false
		/// if there is at least one merged cell vertically that would be broken.
		/// </summary>
		/// <param name="rowIndex2">Row to check.</param>
		private Boolean CanSeparateRows(Int32 rowIndex2) {
			// A negative SpanRows marks a cell covered by a merge that starts in an earlier row.
			// Such a cell on this row means the boundary above it would split the merge. The scan
			// is skipped entirely while no vertical merges exist.
			if (fMergedCellCountVert > 0) {
				// The scan starts at column 1, so column 0 is never checked here.
				for (Int32 i=1; i<fColCount; i++) {
					if (GetCellDataInternal(rowIndex2, i).SpanRows < 0) {
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// rowBefore counts positions before the block is taken out. When the target is below the
		/// source, removing the block shifts the target up by count. For example, moving rows 2..3
		/// (count 2) before row 6 gives a destination index of 4.
		/// </summary>
		private Int32 GetDstIndexFromRowBefore(Int32 srcIndex, Int32 count, Int32 rowBefore) {
			if (srcIndex < rowBefore) {
				return rowBefore - count;
			}
			return rowBefore;
		}

		private void MoveRowsInternal(Int32 srcIndex, Int32 count, Int32 dstIndex) {
			// The edit is cancelled before the early return, so a no-op move still ends any active
			// edit.
			CancelAnyEdit();
			if (srcIndex == dstIndex) {
				return;
			}

			// Only the index map is reordered; cell and row data stay in their pages. The merge,
			// selection and key bookkeeping below must then be shifted with the same (src, dst,
			// count) so it stays consistent with the map.
			iGArrayManager.MoveElement(fRowsMap, srcIndex, dstIndex, count);
			fMergedCells.OnRowRangeMoved(srcIndex, dstIndex, count);
			fSelectedCells.OnRowRangeMoved(srcIndex, dstIndex, count);
			fSelectedRows.OnRowRangeMoved(srcIndex, dstIndex, count);
			// The anchor row of cell-mode selection may no longer refer to the same row, so it is
			// reset.
			fLastSelectedInCellModeRowIndex = -1;

			CurCellAfterRowsMove(srcIndex, count, dstIndex);

			fRowKeys.AfterItemIndexesChanged(srcIndex, count, dstIndex);

			if (fRedraw) {
				// The viewport-first-row state is rebuilt from the top rather than patched,
				// because rows both above and below it may have changed places.
				NullViewportFirstRowVars();
				if (fVisibleRowsCount != 0) {
					AdjustViewportFirstRowVars_Plus(0);
				}
			}

			// Case 1: the last visible row was inside the moved block. Moving down shifts it by
			// the same distance. Moving up leaves the rows now at the old block end as the bottom
			// candidates, so a scan is needed.
			if (fLastVisibleRowIndex >= srcIndex && fLastVisibleRowIndex < srcIndex+count) {
				if (dstIndex > srcIndex) {
					fLastVisibleRowIndex += dstIndex - srcIndex;
				} else {
					fLastVisibleRowIndex = GetLastVisibleRowIndex(srcIndex+count-1);
				}
			} else if (fLastVisibleRowIndex > srcIndex && fLastVisibleRowIndex < dstIndex+count) {
				Int32 x =  GetLastVisibleRowIndex(dstIndex+count-1, dstIndex);
				if (x >= 0) {
					fLastVisibleRowIndex = x;
				} else {
					fLastVisibleRowIndex -= count;
				}
			} else if (fLastVisibleRowIndex < srcIndex && fLastVisibleRowIndex >= dstIndex) {
				fLastVisibleRowIndex += count;
			}

		}

		internal Int32 RowKeyToIndex(String key, Boolean throwException) {
			// An unspecified key is either an error or "not found", as the caller chooses with
			// throwException.
			if (!iGKeyManager.IsKeySpecified(key)) {
				if (throwException) {
					throw new System.ArgumentNullException();
				} else {
					return -1;
				}
			}
			Int32 result = GetRowIndexFromKey(key);
			if (result == -1 && throwException) {
				throw new ArgumentException("The specified key was not found");
			}
			return result;
		}

		/// <summary>
		/// Sets the value indentifying data associated with the specified row.
		/// </summary>
		/// <seealso cref="iGrid.GetRowKey"/>
		internal void SetRowKey(Int32 rowIndex, String key) {
			CheckRowIndex(rowIndex);
			// The key index is updated first, with the old key, so a duplicate key throws before
			// the row's stored key is changed.
			fRowKeys.SetItemKey(rowIndex, key, GetRowDataInternal(rowIndex).Key, fRowCount);
			SetRowKeyInternal(rowIndex, key);
		}

		/// <summary>
		/// Gets the row index for the specified unique row key value.
		/// </summary>
		private Int32 GetRowIndexFromKey(String key) {
			return fRowKeys.GetItemIndexFromKey(key);
		}

		internal Boolean RowKeyExists(String key) {
			if (!iGKeyManager.IsKeySpecified(key)) {
				throw new ArgumentNullException();
			}
			return (GetRowIndexFromKey(key) != -1);
		}

		private void SetRowKeyInternal(Int32 rowIndex, String value) {
			iGRowNavigator nav = fRowsMap[rowIndex];
			fPages[nav.PageIndex].SetRowKey(nav.RowIndex, value);
		}

		private void GetRowCells(Int32 rowIndex, iGCellData[] cells) {
			iGRowNavigator nav = fRowsMap[rowIndex];
			fPages[nav.PageIndex].GetRowCells(nav.RowIndex, cells);
		}

		internal void SetRowCellsFromPatterns(Int32 rowIndex, iGCellPattern[] cellPatterns, 
											  Int32 startIndex) 
		{
			iGRowNavigator nav = fRowsMap[rowIndex];
			iGPage page = fPages[nav.PageIndex];
			for (Int32 i=0; i<fColCount; i++) {
				iGCellData copy = cellPatterns[startIndex+i].fData;
				CorrectCellPatternDataToSet(rowIndex, i, ref copy);
				page.SetCellData(nav.RowIndex, i, copy);
			}
		}

		internal void SetRowCellValues(Int32 rowIndex, Object[] cellValues) {
			iGRowNavigator nav = fRowsMap[rowIndex];
			iGPage page = fPages[nav.PageIndex];
			// Extra values beyond the column count are ignored; fewer values leave the remaining
			// cells untouched.
			Int32 valuesToSet = Math.Min(fColCount, cellValues.Length);
			for (Int32 i2=1; i2<=valuesToSet; i2++) {
				// Values are taken in column order starting at column 1. Only when every column is
				// filled does the last value go to column 0. For example, with 4 columns, values
				// 1..3 go to columns 1..3 and value 4 goes to column 0.
				Int32 col = (i2 == fColCount) ? 0 : i2;
				page.SetCellValue(nav.RowIndex, col, cellValues[i2-1]);
			}
		}

		/// <summary>
		/// Appends a new empty row at the end of the grid.
		/// </summary>
		/// <returns>The zero-based index of the row that has been
		/// added.</returns>
		public Int32 AddRow() {
			Int32 index = AddRowRange(fRowCount, 1, fDefaultRow.fRowData, true);
			// Summaries are recomputed after the row is added, and for the value overloads, after
			// the values are set, so they include the new cells.
			UpdateSummariesInternal();
			return index;
		}

		/// <summary>
		/// Appends a new row at the end of the grid. Cell values of the row are
		/// initialized to the specified array of values.
		/// </summary>
		/// <param name="cellValues">An array of values initializing values of the new
		/// row. Use this to avoid creating row patterns if all you want is to set up
		/// cell values.</param>
		/// <returns>The zero-based index of the row that has been
		/// added.</returns>
		public Int32 AddRow(params Object[] cellValues) {
			Int32 rowIndex = AddRowRange(fRowCount, 1, fDefaultRow.fRowData, true);
			SetRowCellValues(rowIndex, cellValues);
			UpdateSummariesInternal();
			return rowIndex;
		}

		/// <summary>
		/// Inserts a new empty row to the grid.
		/// </summary>
		/// <param name="rowBefore">The zero-based index of the
		/// row before which the new row is to be inserted.</param>
		/// <returns>The zero-based index of the row that has been
		/// inserted.</returns>
		public Int32 InsertRow(Int32 rowBefore) {
			Int32 index = AddRowRange(rowBefore, 1, fDefaultRow.fRowData, true);
			UpdateSummariesInternal();
			return index;
		}

		/// <summary>
		/// Inserts a new row to the grid at the specified position. Cell values of the row are
		/// initialized to the specified array of values.
		/// </summary>
		/// <param name="rowBefore">The zero-based index of the
		/// row before which the new row is to be inserted.</param>
		/// <param name="cellValues">An array of values initializing values of the new
		/// row. Use this to avoid creating row patterns if all you want is to set up
		/// cell values.</param>
		/// <returns>The zero-based index of the row that has been
		/// inserted.</returns>
		public Int32 InsertRow(Int32 rowBefore, params Object[] cellValues) {
			Int32 rowIndex = AddRowRange(rowBefore, 1, fDefaultRow.fRowData, true);
			SetRowCellValues(rowIndex, cellValues);
			UpdateSummariesInternal();
			return rowIndex;
		}

		/// <summary>
		/// Inserts new empty rows to the grid.
		/// </summary>
		/// <param name="rowBefore">The zero-based index of the
		/// row before which the new rows are to be inserted.</param>
		/// <param name="count">The number of rows to insert.</param>
		/// <returns>The zero-based index of the first row that
		/// has been inserted.</returns>
		internal Int32 AddRowRange(Int32 rowBefore, Int32 count) {
			return AddRowRange(rowBefore, count, fDefaultRow.fRowData, true);
		}

		/// <summary>
		/// Inserts new rows to the grid.
		/// </summary>
		/// <param name="rowBefore">The zero-based index of the
		/// row before which the new rows are to be inserted.</param>
		/// <param name="count">The number of rows to insert.</param>
		/// <param name="rowPattern">The row pattern specifying cell values
		/// of the inserted rows and some other properties.</param>
		/// <returns>The zero-based index of the first row that
		/// has been inserted.</returns>
		internal Int32 AddRowRange(Int32 rowBefore, Int32 count, iGRowPattern rowPattern) {
			if (rowPattern == null) {
				throw new ArgumentNullException();
			}
			return AddRowRange(rowBefore, count, rowPattern.fRowData, true);
		}

		internal Int32 AddRowRange(Int32 rowBefore, Int32 count, iGRowData rowData,
								   Boolean checkGroupAndSortParams) 
		{
			// check
			if (rowBefore < 0 || rowBefore > fRowCount) {
				throw new System.ArgumentOutOfRangeException("rowBefore");
			}
			if (count <= 0) {
				throw new System.ArgumentOutOfRangeException("count",
					"Value cannot be less than or equal to zero");
			}
			CheckRowData(rowData.Height, rowData.Level);
			// A key must stay unique, so a keyed pattern can be inserted only once and only if the
			// key is not already in use.
			if (iGKeyManager.IsKeySpecified(rowData.Key)) {
				if (count > 1 || fRowKeys.GetItemIndexFromKey(rowData.Key) != -1) {
					throw new System.ArgumentException("Key already exists");
				}
			}
			// In stay sorted mode the requested position is replaced by the sorted position. The
			// row also inherits its parent-expanded state from the preceding displayable row at
			// that position.
			if (checkGroupAndSortParams) {
				if (fStaySorted) {
					rowBefore = GetRowBeforeToInsert(rowData.Type, rowData.CellStyle, fDefaultCells,
						rowBefore, fFrozenRowCount, fSortFrozenRows);
				}
				rowData.VisibleParentExpanded = GetVisibleParentExpandedForPrevDisplayableRow(
					rowBefore, rowData.Level);
			}
			// Validation is done before OnRowsAdding and before any state changes, so a rejected
			// insert changes nothing.
			if (rowBefore > 0 && rowBefore < fRowCount && !CanSeparateRows(rowBefore)) {
				throw new System.ArgumentException("Cannot break merged cells");
			}
			// Inserting above the frozen edge pushes rows across it. The row that would become the
			// new edge must not be inside a vertical merge.
			if (fFrozenRowCount > 0 && rowBefore+count < FrozenRowCount && !CanSeparateRows(FrozenRowCount-count)) {
				throw new System.ArgumentException("Frozen area edge cannot break merged cells");
			}
			Boolean isGroupRow = IsGroupRow(rowData);
			if (isGroupRow) {
				if (fStaySorted) {
					throw new System.InvalidOperationException("Cannot create group rows in stay sorted mode");
				}
				if (IsTreeColSpecified()) {
					throw new System.InvalidOperationException("Cannot create group rows when the tree column is different from the first");
				}
			}
			iGRowSetChangeEventArgs e = new iGRowSetChangeEventArgs(rowBefore, count);
			OnRowsAdding(e);
			CancelAnyEdit();
			CancelSearchAsType();

			AdjustMouseDataBeforeRowAdded(rowBefore, count);

			if (isGroupRow) {
				fGroupRowCount += count;
			}
			if (!rowData.Sortable) {
				fNotSortableRowCount += count;
			}

			// The scrollbar state is captured before the change. Columns are then auto-resized
			// only if adding rows makes the vertical scrollbar appear or disappear.
			Int32 borderWidth = 0, headerAreaHeight = 0;
			Boolean vScrollBarVisible = false;
			if (fAutoResizeCols) {
				borderWidth = GetEffectiveBorderWidth();
				headerAreaHeight = GetHeaderAreaHeight();
				vScrollBarVisible = GetVScrollBarVisible(headerAreaHeight, borderWidth);
			}

			fRowKeys.BeforeAddItems(rowBefore, count);

			// The map opens a gap of count slots at rowBefore. Storage rows freed by earlier
			// removals are reused first, reset to default cells and the given row data.
			fRowsMap = (iGRowNavigator[]) iGArrayManager.ExtendArray(fRowsMap, typeof(iGRowNavigator),
				rowBefore, count, fRowCount, false);
			Int32 countToAdd = count, countToAdd2 = rowBefore;
			while (fDeletedRows.Count > 0 && countToAdd > 0) {
				iGRowNavigator nav = (iGRowNavigator) fDeletedRows.Pop();
				fRowsMap[countToAdd2] = nav;
				iGPage page = fPages[nav.PageIndex];
				page.SetRowCells(nav.RowIndex, fDefaultCells);
				page.SetRowData(nav.RowIndex, rowData);
				countToAdd2++;
				countToAdd--;
			}
			// This is the number of new pages needed after filling the free space in the last
			// page. For example, with capacity 100, a last page holding 90 rows and 25 rows to
			// add: 25 - 10 = 15, which needs 1 new page.
			Int32 pageCountToAdd = countToAdd;
			if (fPageCount > 0) {
				pageCountToAdd -= fPageCapacity - fPages[fPageCount-1].fRowCount;
			}
			if (pageCountToAdd < 0) {
				pageCountToAdd = 0;
			} else {
				pageCountToAdd = (pageCountToAdd-1) / fPageCapacity + 1;
			}
			// The page array at least doubles, so repeated appends cost amortized constant time.
			if (pageCountToAdd+fPageCount > fPages.Length) {
				Int32 newLevels = Math.Max(2 * fPages.Length,
					pageCountToAdd+fPageCount);
				iGPage[] newPages = new iGPage[newLevels];
				if (fPageCount > 0) {
					Array.Copy(fPages, 0, newPages, 0, fPageCount);
				}
				fPages = newPages;
			}
			for (Int32 i=fPageCount+pageCountToAdd-1; i>=fPageCount; i--) {
				fPages[i] = new iGPage(fPageCapacity, fColCount);
			}
			// Filling starts at the last existing page, which may still have room, and moves on
			// into the newly created pages.
			Int32 i2 = fPageCount-1;
			if (i2 < 0) {
				i2 = 0;
			}
			fPageCount += pageCountToAdd;
			while (countToAdd > 0) {
				iGPage page = fPages[i2];
				Int32 canAddToPage = fPageCapacity - page.fRowCount;
				if (canAddToPage > countToAdd) {
					canAddToPage = countToAdd;
				}
				if (canAddToPage > 0) {
					Int32 page_rowIndex = page.AddRows(canAddToPage, fDefaultCells, rowData);
					for (Int32 j=0; j<canAddToPage; j++) {
						fRowsMap[countToAdd2++] = new iGRowNavigator(i2, page_rowIndex++);
					}
					countToAdd -= canAddToPage;
				}
				i2++;
			}

			fRowCount += count;
			// A key is only allowed for a single row, which stands at rowBefore.
			// fRowKeys.BeforeAddItems has already shifted indexes, and the key is
			// registered here only after fRowCount covers the new range.
			if (iGKeyManager.IsKeySpecified(rowData.Key)) {
				fRowKeys.SetItemKey(rowBefore, rowData.Key, null, fRowCount);
			}

			Boolean visible = IsRowVisibleInternal(rowData.Visible, 
				rowData.VisibleParentExpanded, rowData.VisibleFiltered);
			if (visible) {
				fVisibleRowsHeight += count * rowData.Height;
				fVisibleRowsCount += count;
			}

			// An insert at or before the last visible row shifts it down. A visible insert after
			// it becomes the new last visible row.
			if (rowBefore > fLastVisibleRowIndex) {
				if (visible) {
					fLastVisibleRowIndex = rowBefore + count - 1;
				}
			} else {
				fLastVisibleRowIndex += count;
			}

			fMergedCells.OnRowRangeAdded(rowBefore, count);
			fSelectedCells.OnRowRangeAdded(rowBefore, count);
			fSelectedRows.OnRowRangeAdded(rowBefore, count);
			fLastSelectedInCellModeRowIndex = -1;
			
			CurCellOnRowAdded(rowBefore, count);

			// Column resizing runs only when vertical scrollbar visibility flips, because that
			// changes the width available to the columns.
			if (fAutoResizeCols && vScrollBarVisible != GetVScrollBarVisible(headerAreaHeight,
					borderWidth)) {
				DoAutoResizeCols(0, 0, false, true, true);
			}

			iGRowSetChangeEventArgs e2 = new iGRowSetChangeEventArgs(rowBefore, count);
			OnRowsAdded(e2);

			// When rows are inserted above the viewport, the viewport index moves down so the same
			// rows stay in view. Visible height added to the scrollable part, including rows
			// pushed out of the frozen area, is added to the hidden height.
			if (fRedraw && fViewportFirstRowIndex >= rowBefore && IsScrollableVert()) {
				Int32 aboveToAddToFrozen, aboveToAddToNonFrozen;
				if (rowBefore < fFrozenRowCount) {
					aboveToAddToNonFrozen = rowBefore + count - fFrozenRowCount;
					if (aboveToAddToNonFrozen < 0) {
						aboveToAddToNonFrozen = 0;
					}
					// Rows inserted inside the frozen area push the same number of former frozen
					// rows into the scrollable area above the viewport. Their heights become
					// hidden height too.
					aboveToAddToFrozen = fFrozenRowCount - rowBefore;
					if (count < aboveToAddToFrozen) {
						aboveToAddToFrozen = count;
					}
				} else {
					aboveToAddToNonFrozen = count;
					aboveToAddToFrozen = 0;
				}
				fViewportFirstRowIndex += count;
				Int32 hiddenToRemove = 0;
				if (IsRowVisibleInternal(rowData.Visible, rowData.VisibleParentExpanded, rowData.VisibleFiltered)) {
					fViewportFirstRowVisibleCountBefore += count;
					hiddenToRemove += aboveToAddToNonFrozen * rowData.Height;
				}
				if (aboveToAddToFrozen > 0) {
					Int32 i = rowBefore + count;
					if (i < fFrozenRowCount) {
						i = fFrozenRowCount;
					}
					for (Int32 b=i+aboveToAddToFrozen-1; b>=i; b--) {
						iGRowData rd = GetRowDataInternal(b);
						if (IsRowVisibleInternal(rd.Visible, rd.VisibleParentExpanded, rd.VisibleFiltered)) {
							hiddenToRemove += rd.Height;
						}
					}
				}
				if (hiddenToRemove > 0) {
					AdjustViewportFirstRowVars_Minus(fVScrollBar.Value -
						fViewportFirstRowHiddenHeight + hiddenToRemove);
				}
			}
			InvalidateGridAndAdjustScrollBarsIfRedraw();

			return rowBefore;
		}

		/// <summary>
		/// Removes a range of rows.
		/// </summary>
		/// <param name="rowIndex">The zero-based index of the first
		/// row to remove.</param>
		/// <param name="count">The number of rows to be removed
		/// starting from rowIndex.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">If either rowIndex
		/// or count is out of range.</exception>
		internal void RemoveRowRange(Int32 rowIndex, Int32 count) {
			CheckRowIndexAndCount(rowIndex, count, "count");
			// The same three-cut rule as for moves applies: the boundaries of the removed block
			// must not split vertical merges, and neither may the row that reaches the frozen
			// edge.
			if (rowIndex > 0 && !CanSeparateRows(rowIndex)) {
				throw new System.ArgumentException("Cannot break merged cells");
			}
			if (rowIndex+count < fRowCount && !CanSeparateRows(rowIndex+count)) {
				throw new System.ArgumentException("Cannot break merged cells");
			}
			if (fFrozenRowCount > 0 && rowIndex < FrozenRowCount && FrozenRowCount+count < fRowCount &&
					!CanSeparateRows(FrozenRowCount+count)) {
				throw new System.ArgumentException("Frozen area edge cannot break merged cells");
			}
			iGRowSetChangeEventArgs e = new iGRowSetChangeEventArgs(rowIndex, count);
			OnRowsRemoving(e);
			CancelAnyEdit();
			CancelSearchAsType();

			Boolean vScrollBarVisible = false;
			Int32 borderWidth = 0, headerAreaHeight = 0;
			if (fAutoResizeCols) {
				borderWidth = GetEffectiveBorderWidth();
				headerAreaHeight = GetHeaderAreaHeight();
				vScrollBarVisible = GetVScrollBarVisible(headerAreaHeight, borderWidth);
			}

			AdjustMouseDataBeforeRowRemoved(rowIndex, count);

			// Merge counters are decremented for merges that start in the removed rows. Merges
			// that cross the block edges were already rejected above.
			if (fMergedCellCountAll > 0) {
				for (Int32 i=rowIndex; i<rowIndex+count; i++) {
					for (Int32 j=1; j<fColCount; j++) {
						iGCellData cd = GetCellDataInternal(i, j);
						if (cd.SpanCols > 1) {
							--fMergedCellCountHorz;
						}
						if (cd.SpanRows > 1) {
							--fMergedCellCountVert;
						}
						if (cd.SpanCols > 1 || cd.SpanRows > 1) {
							--fMergedCellCountAll;
						}
					}
				}
				fMergedCells.OnRowRangeRemoved(rowIndex, count);
			}

			fRowKeys.BeforeRemoveItems(rowIndex, count);

			Int32 viewportFirstRowHiddenHeight = fVScrollBar.Value - fViewportFirstRowHiddenHeight, visibleRowsHeightToRemove = 0;
			Int32 visibleRowsCountToRemove = 0, viewportFirstRowVisibleCountBeforeToRemove = 0;
			Int32 viewportFirstRowIndexToRemove = 0;
			Int32 nonFrozenIndex = rowIndex+count;
			if (nonFrozenIndex < fFrozenRowCount) {
				nonFrozenIndex = fFrozenRowCount;
			}
			// Rows are walked from the bottom so that reused storage is popped later in the same
			// order it was pushed. Each row's visibility and position are used to correct the
			// totals and the scroll offset.
			for (Int32 i=rowIndex+count-1; i>=rowIndex; i--) {

				iGRowNavigator nav = fRowsMap[i];
				fDeletedRows.Push(nav);
				iGRowData rd = fPages[nav.PageIndex].GetRowData(nav.RowIndex);

				if (IsGroupRow(rd)) {
					fGroupRowCount--;
				}
				if (!rd.Sortable) {
					fNotSortableRowCount--;
				}
				if (IsRowVisibleInternal(rd.Visible, rd.VisibleParentExpanded, rd.VisibleFiltered)) {
					visibleRowsHeightToRemove += rd.Height;
					visibleRowsCountToRemove++;
					if (i < fViewportFirstRowIndex) {
						viewportFirstRowVisibleCountBeforeToRemove++;
						viewportFirstRowIndexToRemove++;
						if (i >= fFrozenRowCount) {
							viewportFirstRowHiddenHeight -= rd.Height;
						}
					}
				} else if (i <= fViewportFirstRowIndex) {
					viewportFirstRowIndexToRemove++;
				}
				// Each frozen row removed pulls one row from below into the frozen area. If that
				// row was visible, its height no longer counts as scrolled-off height.
				if (IsScrollableVert() && i < fFrozenRowCount && nonFrozenIndex < fRowCount) {
					iGRowData rd2 = GetRowDataInternal(nonFrozenIndex++);
					if (IsRowVisibleInternal(rd2.Visible, rd2.VisibleParentExpanded, rd2.VisibleFiltered)) {
						viewportFirstRowHiddenHeight -= rd2.Height;
					}
				}
			}
			fVisibleRowsHeight -= visibleRowsHeightToRemove;
			fVisibleRowsCount -= visibleRowsCountToRemove;
			Int32 countToMove = fRowCount-count-rowIndex;
			if (countToMove > 0) {
				// Data stays in the pages; only the navigator map is compacted. The freed storage
				// rows are kept in fDeletedRows for reuse.
				Array.Copy(fRowsMap, rowIndex+count, fRowsMap, rowIndex, countToMove);
			}
			fRowCount -= count;

			// If the last visible row was removed, the scan restarts above the block. Otherwise,
			// an index below the block shifts up by count.
			if (fLastVisibleRowIndex >= rowIndex && fLastVisibleRowIndex < rowIndex+count) {
				fLastVisibleRowIndex = GetLastVisibleRowIndex(rowIndex-1);
			} else if (fLastVisibleRowIndex > rowIndex) {
				fLastVisibleRowIndex -= count;
			}

			fSelectedCells.OnRowRangeRemoved(rowIndex, count);
			fSelectedRows.OnRowRangeRemoved(rowIndex, count);
			fLastSelectedInCellModeRowIndex = -1;
			
			CurCellOnRowRemoved(rowIndex, count);

			if (fAutoResizeCols && vScrollBarVisible != GetVScrollBarVisible(headerAreaHeight,
					borderWidth)) {
				DoAutoResizeCols(0, 0, false, true, true);
			}

			iGRowSetChangeEventArgs e2 = new iGRowSetChangeEventArgs(rowIndex, count);
			OnRowsRemoved(e2);

			UpdateSummariesInternal();

			if (fRedraw && rowIndex <= fViewportFirstRowIndex && IsScrollableVert()) {
				fViewportFirstRowIndex -= viewportFirstRowIndexToRemove;
				fViewportFirstRowVisibleCountBefore -= viewportFirstRowVisibleCountBeforeToRemove;
				// When only frozen rows remain, there is no scrollable first row to adjust.
				if (fRowCount > fFrozenRowCount) {
					if (fViewportFirstRowIndex < fFrozenRowCount) {
						NullViewportFirstRowVars();
					}
					AdjustViewportFirstRowVars_Plus(viewportFirstRowHiddenHeight);
				}
			}
			InvalidateGridAndAdjustScrollBarsIfRedraw();
		}

		internal void ClearRows() {
			// Separate argument objects are used for the removing and removed events, so handler
			// changes to one cannot reach the other.
			iGRowSetChangeEventArgs e = new iGRowSetChangeEventArgs(0, fRowCount);
			iGRowSetChangeEventArgs e2 = new iGRowSetChangeEventArgs(0, fRowCount);
			OnRowsRemoving(e);
			CancelAnyEdit();
			EmptyMouse();
			CancelSearchAsType();
			fRowKeys.Clear();
			fGroupRowCount = 0;
			fNotSortableRowCount = 0;
			Boolean vScrollBarVisible = false;
			// The scrollbar can only disappear after all rows are cleared, so columns are resized
			// only if it was visible before.
			if (fAutoResizeCols) {
				vScrollBarVisible = GetVScrollBarVisible(GetHeaderAreaHeight(),
					GetEffectiveBorderWidth());
			}
			fRowCount = 0;
			for (Int32 i=0; i<fPageCount; i++) {
				fPages[i] = null;
			}
			fPageCount = 0;
			fDeletedRows.Clear();
			fVisibleRowsHeight = 0;
			fVisibleRowsCount = 0;
			fLastVisibleRowIndex = -1;
			fMergedCells.Clear();
			fMergedCellCountAll = 0;
			fMergedCellCountHorz = 0;
			fMergedCellCountVert = 0;
			fSelectedCells.Clear();
			fSelectedRows.Clear();
			CurCellOnRowsClear();
			if (vScrollBarVisible) {
				DoAutoResizeCols(false);
			}
			UpdateSummariesInternal();
			OnRowsRemoved(e2);
			InvalidateGridAndAdjustScrollBarsIfRedraw();
		}

		/// <summary>
		/// Gets iGRowData object containing data describing the specified
		/// row.
		/// </summary>
		/// <param name="rowIndex">The zero-based index of the row for
		/// which the row data is to be returned.</param>
		/// <returns>The iGRowData object containing data describing the row.</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">
		///		If rowIndex was out of range.</exception>
		internal iGRowData GetRowData(Int32 rowIndex) {
			CheckRowIndex(rowIndex);
			return GetRowDataInternal(rowIndex);
		}

		internal iGRowData GetRowDataInternal(Int32 rowIndex) {
			iGRowNavigator nav = fRowsMap[rowIndex];
			return fPages[nav.PageIndex].GetRowData(nav.RowIndex);
		}

		internal iGRow GetParentRow(Int32 rowIndex) {
			Int32 parentLevel = GetRowDataInternal(rowIndex).Level - 1;
			if (parentLevel < 0) {
				return null;
			}
			// The parent is the nearest preceding row with a level one lower. A row at level 0 has
			// no parent.
			for (Int32 i=rowIndex-1; i>=0; i--) {
				if (GetRowDataInternal(i).Level == parentLevel) {
					return new iGRow(this,i);
				}
			}
			return null;
		}

		#region SetRowNonCellsMiscH


		/// <summary>
		/// Sets the value indentifying height of the specified row.
		/// </summary>
		/// <seealso cref="iGrid.GetRowHeight"/>
		internal void SetRowHeight(Int32 rowIndex, Int32 value) {
			CheckRowIndex(rowIndex);
			CheckRowHeight(value);
			iGRowNavigator nav = fRowsMap[rowIndex];
			iGPage page = fPages[nav.PageIndex];
			iGRowData rd = page.GetRowData(nav.RowIndex);
			if (rd.Height == value) {
				return;
			}
			Int32 borderWidth = 0, headerAreaHeight = 0;
			Boolean vScrollBarVisible = false;
			if (fAutoResizeCols) {
				borderWidth = GetEffectiveBorderWidth();
				headerAreaHeight = GetHeaderAreaHeight();
				vScrollBarVisible = GetVScrollBarVisible(headerAreaHeight, borderWidth);
			}

			Int32 oldHeight = rd.Height;
			rd.Height = value;
			page.SetRowData(nav.RowIndex, rd);
			// A hidden row's height does not count toward the scrollable height, so only visible
			// rows adjust totals and the viewport.
			if (IsRowVisibleInternal(rd.Visible, rd.VisibleParentExpanded, rd.VisibleFiltered)) {
				Boolean bb = RowHeightChanged(rowIndex, value - oldHeight);
				if (fAutoResizeCols && vScrollBarVisible != GetVScrollBarVisible(headerAreaHeight,
					borderWidth)) {
					DoAutoResizeCols(0, 0, false, true, true);
				}
				InvalidateGridAndAdjustScrollBarsIfRedraw(bb);
			}
		}

		/// <summary>
		/// Sets the type of the specified row.
		/// </summary>
		internal void SetRowType(Int32 rowIndex, iGRowType value) {
			CheckRowIndex(rowIndex);
			iGRowNavigator nav = fRowsMap[rowIndex];
			iGRowType oldType = fPages[nav.PageIndex].GetRowData(nav.RowIndex).Type;
			if (oldType == value) {
				return;
			}
			// fGroupRowCount changes only when the row moves between group and non-group types.
			// The same stay-sorted and tree-column rules as on insert apply to new group rows.
			if (!IsGroupRow(oldType)) {
				if (IsGroupRow(value)) {
					if (fStaySorted) {
						throw new System.InvalidOperationException("Cannot create group rows in stay sorted mode");
					}
					if (IsTreeColSpecified()) {
						throw new System.InvalidOperationException("Cannot create group rows when the tree column is different from the first");
					}
					fGroupRowCount++;
				}
			} else if (!IsGroupRow(value)) {
				fGroupRowCount--;
			}
			fPages[nav.PageIndex].SetRowType(nav.RowIndex, value);
			if (fRedraw) {
				Invalidate();
			}
		}

		/// <summary>
		/// As the name states, the row's visibility, height, type and sortable flag must not differ
		/// from the stored data, since no counters or viewport state are updated here.
		/// </summary>
		internal void SetRowDataNoVisibleHeightTypeSortableChange(Int32 rowIndex,
			iGRowData value) 
		{
			CheckRowIndex(rowIndex);
			iGRowNavigator nav = fRowsMap[rowIndex];
			fPages[nav.PageIndex].SetRowData(nav.RowIndex, value);
			if (fRedraw) {
				Invalidate();
			}
		}

		#endregion SetRowNonCellsMiscH

		private Boolean RowHeightChanged(Int32 rowIndex, Int32 deltaHeight) {
			fVisibleRowsHeight += deltaHeight;
			if (fRedraw) {
				// Only scrollable rows at or above the viewport first row shift the scroll offset.
				// A change on the first row itself keeps the hidden height but may change which
				// row comes first.
				if (rowIndex <= fViewportFirstRowIndex && rowIndex >= fFrozenRowCount) {
					if (rowIndex < fViewportFirstRowIndex) {
						fViewportFirstRowHiddenHeight -= deltaHeight;
					}
					if (deltaHeight > 0) {
						AdjustViewportFirstRowVars_Minus(fVScrollBar.Value -
							fViewportFirstRowHiddenHeight);
					} else {
						AdjustViewportFirstRowVars_Plus(fVScrollBar.Value -
							fViewportFirstRowHiddenHeight);
					}
				}
				// The return value says whether a full redraw with scrollbar adjustment is needed;
				// it is false only when redraw is off.
				return true;
			}
			return false;			
		}

		internal Boolean RowHeightOrVisibleChanged(Int32 rowIndex, Boolean oldVisible,
			Boolean newVisible, Int32 oldHeight, Int32 newHeight,
			Boolean adjustViewportFirstRowVars) 
		{
			if (newVisible) {
				if (oldVisible) {
					Int32 deltaHeight = newHeight - oldHeight;
					if (deltaHeight != 0) {
						if (RowHeightChanged(rowIndex, deltaHeight)) {
							return true;
						}
					}
				} else {
					fVisibleRowsHeight += newHeight;
					fVisibleRowsCount++;
					// A row that becomes visible below the last visible row becomes the new last
					// visible row. Hiding the last visible row requires a scan upward.
					if (rowIndex > fLastVisibleRowIndex) {
						fLastVisibleRowIndex = rowIndex;
					}
					if (fRedraw) {
						if (adjustViewportFirstRowVars && rowIndex < fViewportFirstRowIndex) {
							if (rowIndex >= fFrozenRowCount) {
								AdjustViewportFirstRowVars_Minus(fVScrollBar.Value -
									fViewportFirstRowHiddenHeight + newHeight);
							}
							fViewportFirstRowVisibleCountBefore++;
						}
						return true;
					}
				}
			} else if (oldVisible) {
				fVisibleRowsHeight -= oldHeight;
				fVisibleRowsCount--;
				if (rowIndex == fLastVisibleRowIndex) {
					fLastVisibleRowIndex = GetLastVisibleRowIndex(rowIndex-1);
				}
				if (fRedraw) {
					if (adjustViewportFirstRowVars && rowIndex <= fViewportFirstRowIndex) {
						if (rowIndex >= fFrozenRowCount) {
							AdjustViewportFirstRowVars_Plus(fVScrollBar.Value -
								fViewportFirstRowHiddenHeight - oldHeight);
						}
						fViewportFirstRowVisibleCountBefore--;
					}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Sets the iGRowData object containing data describing the specified
		/// row.
		/// </summary>
		/// <param name="rowIndex">The zero-based index of the row for
		/// which the row data is to be set.</param>
		/// <param name="value">The iGRowData object containing data describing the row.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">
		///		If rowIndex was out of range.</exception>
		internal void SetRowData(Int32 rowIndex, iGRowData value) {
			CheckRowIndex(rowIndex);
			CheckRowData(value.Height, value.Level);
			iGRowNavigator nav = fRowsMap[rowIndex];
			iGPage page = fPages[nav.PageIndex];
			iGRowData oldData = page.GetRowData(nav.RowIndex);
			fRowKeys.SetItemKey(rowIndex, value.Key, oldData.Key, fRowCount);
			if (!IsGroupRow(oldData)) {
				if (IsGroupRow(value)) {
					if (fStaySorted) {
						throw new System.InvalidOperationException("Cannot create group rows in stay sorted mode");
					}
					if (IsTreeColSpecified()) {
						throw new System.InvalidOperationException("Cannot create group rows when the tree column is different from the first");
					}
					fGroupRowCount++;
				}
			} else if (!IsGroupRow(value)) {
				fGroupRowCount--;
			}
			if (oldData.Sortable != value.Sortable) {
				if (value.Sortable) {
					fNotSortableRowCount--;
				} else {
					fNotSortableRowCount++;
				}
			}

			Int32 borderWidth = 0, headerAreaHeight = 0;
			Boolean vScrollBarVisible = false;
			if (fAutoResizeCols) {
				borderWidth = GetEffectiveBorderWidth();
				headerAreaHeight = GetHeaderAreaHeight();
				vScrollBarVisible = GetVScrollBarVisible(headerAreaHeight, borderWidth);
			}

			Boolean oldVisible = IsRowVisibleInternal(oldData.Visible, 
				oldData.VisibleParentExpanded, oldData.VisibleFiltered);
			Boolean newVisible = IsRowVisibleInternal(value.Visible,
				value.VisibleParentExpanded, value.VisibleFiltered);
			// A row that becomes visible is stored before the totals are updated, and a row that
			// becomes hidden is stored after. The last-visible scan in RowHeightOrVisibleChanged
			// then sees the correct state for the row.
			if (newVisible) {
				page.SetRowData(nav.RowIndex, value);
			}
			Boolean bb = RowHeightOrVisibleChanged(rowIndex, oldVisible, newVisible,
				oldData.Height, value.Height, true);
			if (!newVisible) {
				page.SetRowData(nav.RowIndex, value);
			}

			if (fAutoResizeCols && vScrollBarVisible !=
					GetVScrollBarVisible(headerAreaHeight, borderWidth)) {
				DoAutoResizeCols(0, 0, false, true, true);
			}

			InvalidateGridAndAdjustScrollBarsIfRedraw(bb);
		}

		internal void SetRowVisible(Int32 rowIndex, Boolean value) {
			CheckRowIndex(rowIndex);
			SetRowVisiblePropInternal(rowIndex, value, iGRowVisibleProp.Visible);
		}

		internal void SetRowVisibleFiltered(Int32 rowIndex, Boolean value) {
			CheckRowIndex(rowIndex);
			SetRowVisiblePropInternal(rowIndex, value, iGRowVisibleProp.VisibleFiltered);
		}

		internal void SetRowVisiblePropInternal(Int32 rowIndex, Boolean value,
			iGRowVisibleProp rowVisibleProp) 
		{
			iGRowNavigator nav = fRowsMap[rowIndex];
			iGPage page = fPages[nav.PageIndex];
			iGRowData rd = page.GetRowData(nav.RowIndex);
			switch (rowVisibleProp) {
				case iGRowVisibleProp.Visible:
					if (rd.Visible == value) return;
					break;
				case iGRowVisibleProp.VisibleFiltered:
					if (rd.VisibleFiltered == value) return;
					break;
			}

			// Can presume the value parameter is different than rd.Visible
			Int32 borderWidth = 0, headerAreaHeight = 0;
			Boolean vScrollBarVisible = false;
			if (fAutoResizeCols) {
				borderWidth = GetEffectiveBorderWidth();
				headerAreaHeight = GetHeaderAreaHeight();
				vScrollBarVisible = GetVScrollBarVisible(headerAreaHeight, borderWidth);
			}
			// Ordering is the same as in SetRowData: the flag is turned on before the totals
			// update and off after, so the last-visible scan sees the correct state.
			if (value) {
				switch (rowVisibleProp) {
					case iGRowVisibleProp.Visible:
						rd.Visible = value;
						break;
					case iGRowVisibleProp.VisibleFiltered:
						rd.VisibleFiltered = value;
						break;
				}
				page.SetRowData(nav.RowIndex, rd);
				// type of rd.Visible is bool, just like of value
			}
			Boolean oldVisible = false, newVisible = false;
			switch (rowVisibleProp) {
				// Since the early return made value differ from the old flag, the old flag is
				// !value. The effective visibility still depends on the other two flags and may
				// not change at all.
				case iGRowVisibleProp.Visible:
					oldVisible = IsRowVisibleInternal(!value, rd.VisibleParentExpanded,
						rd.VisibleFiltered);
					newVisible = IsRowVisibleInternal(value, rd.VisibleParentExpanded,
						rd.VisibleFiltered);
					break;
				case iGRowVisibleProp.VisibleFiltered:
					oldVisible = IsRowVisibleInternal(rd.Visible, rd.VisibleParentExpanded,
						!value);
					newVisible = IsRowVisibleInternal(rd.Visible, rd.VisibleParentExpanded,
						value);
					break;
			}
			Boolean bb = RowHeightOrVisibleChanged(rowIndex, oldVisible, newVisible, rd.Height,
				rd.Height, true);
			if (!value) {
				switch (rowVisibleProp) {
					case iGRowVisibleProp.Visible:
						rd.Visible = value;
						break;
					case iGRowVisibleProp.VisibleFiltered:
						rd.VisibleFiltered = value;
						break;
				}
				page.SetRowData(nav.RowIndex, rd);
			}

			if (fAutoResizeCols && vScrollBarVisible !=
					GetVScrollBarVisible(headerAreaHeight, borderWidth)) {
				DoAutoResizeCols(0, 0, false, true, true);
			}
			// The event is raised only when the combined visibility changes, not merely when a
			// single flag flips.
			if (oldVisible != newVisible) {
				iGRowVisibleChangedEventArgs e = new iGRowVisibleChangedEventArgs(
					rowIndex, newVisible);
				OnRowVisibleChanged(e);
			}
			UpdateSummariesInternal();
			InvalidateGridAndAdjustScrollBarsIfRedraw(bb);
		}
	}

	#endregion iGrid
}
