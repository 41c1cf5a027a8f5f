/*
 * Sorts the grid's rows, builds auto group rows from the applied grouping, and expands or
 * collapses tree levels. Sort and Group both run through SortInternalCore, which reorders a copy
 * of the fRowsMap slice, optionally level by level, writes it back, and then lets merged cells,
 * selections, row keys and the current cell follow the new order. Group first syncs
 * fLastGroupObject with fGroupObject and adjusts the cached visible-column count and width.
 * RecreateGroupRows then removes old group rows, sorts with grouping keys and, walking the sorted
 * rows bottom-up, inserts group rows wherever a grouping value changes. Item counts and summaries
 * are gathered per level in shared arrays during that walk and read when each group row is created
 * and titled.
 */
namespace EvteRio.Windows.iGridLib
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.Data;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Drawing.Printing;
	using System.Linq;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;

	using System.Security.Permissions;

	using EvteRio.Windows.iGridLib;

	#region iGrid

	/// <summary>
	/// Represents the iGrid grid control. Allows you to display and edit tabular data.
	/// </summary>
	public partial class iGrid
	: Control, ISupportInitialize, ICustomTypeDescriptor
	{
		#region Sorting

		/// <summary>
		/// Resets the pending GroupObject to the grouping that was last applied, or to no grouping
		/// if none has been applied yet. DoDefaultGroupInternal calls it before editing one column,
		/// so earlier unapplied changes in GroupObject are discarded.
		/// </summary>
		private void SetGroupObjPropsFromLastGroupObj()
		{
			if (fLastGroupObject == null)
			{
				GroupObject.Count = 0;
			}
			else
			{
				fLastGroupObject.CopyPropertiesTo(GroupObject);
			}
		}
		
		/// <summary>
		/// Creates the sort object lazily, sized to the current column count.
		/// </summary>
		private void AdjustSortObject()
		{
			if (fSortObject == null)
			{
				fSortObject = new iGSortObject(fColCount, this, false);
			}
		}
		
		/// <summary>
		/// Compares the requested grouping in fGroupObject with the applied one in
		/// fLastGroupObject, column by column, and keeps the visible-column count, total width and
		/// last-visible-column variables in step. It then stores the new grouping as the applied
		/// one. colRemovedCount counts columns that left the grouping and colAddedCount counts
		/// those that joined it. Nothing happens when fGroupObject is null.
		/// </summary>
		private void AdjustLastGroupObject(out int colRemovedCount, out int colAddedCount)
		{
			colRemovedCount = colAddedCount = 0;
			
			if (fGroupObject != null)
			{
				AdjustSortObject();
				
				int i;
				int propertiesCleared = 0;
				bool wasLast = false;

				for (i = 0; i < fColCount; ++i)
				{
					iGSortOrder sortOrder;
					// A null fLastGroupObject means nothing was grouped before, so every column's
					// previous sort order is treated as None.
					if (fLastGroupObject == null)
					{
						sortOrder = iGSortOrder.None;
					}
					else
					{
						sortOrder = fLastGroupObject.fParams[i].SortOrder;	
					}
					
					// The column left the grouping. If IsColVisible accepts it and it is not set
					// to ShowWhenGrouped, it comes back into the grid and may become the rightmost
					// visible column. One level indent is removed from the total width in either
					// case.
					if ((sortOrder != iGSortOrder.None) && (fGroupObject.fParams[i].SortOrder == iGSortOrder.None))
					{
						if (IsColVisible(fColDatas[i].Visible, fColDatas[i].ShowWhenGrouped, i, false) && !fColDatas[i].ShowWhenGrouped)
						{
							int order = GetColOrder(i);
							if ((fLastVisibleColIndex < 0) ||
								(order > fLastVisibleColOrder))
							{
								fLastVisibleColIndex = i;
								fLastVisibleColOrder = order;
							}
						
							++fVisibleColsCount;
							fVisibleColsWidth += fColDatas[i].Width;
						}
						
						fVisibleColsWidth -= fLevelIndent;

						++colRemovedCount;
						++propertiesCleared;
					}
					else if ((sortOrder == iGSortOrder.None) && (fGroupObject.fParams[i].SortOrder != iGSortOrder.None))
					{
						// The column joined the grouping, so it leaves the visible set and one
						// level indent is added to the width. If it was the last visible column,
						// the last-visible variables are recomputed after the loop.
						if (IsColVisible(fColDatas[i].Visible, fColDatas[i].ShowWhenGrouped, i, false) && !fColDatas[i].ShowWhenGrouped)
						{
							if (i == fLastVisibleColIndex)
							{
								wasLast = true;
							}
							
							--fVisibleColsCount;
							fVisibleColsWidth -= fColDatas[i].Width;
						}
						
						fVisibleColsWidth += fLevelIndent;
						
						++colAddedCount;
						++propertiesCleared;
					}
				}
				
				// Creating fLastGroupObject on first use lets later calls compare against it,
				// instead of treating every column as previously ungrouped.
				if (fLastGroupObject == null)
				{
					fLastGroupObject = new iGSortObject(fColCount, this, true);
				}
				fGroupObject.CopyPropertiesTo(fLastGroupObject);
				
				// A full recompute is needed only when the former last visible column was hidden.
				// A column that reappears was already compared against fLastVisibleColOrder inside
				// the loop.
				if (wasLast)
				{
					UpdateLastVisibleColVars();
				}

				UpdateDisplayCellValuesInGroupsVars();
				
				// Column widths and scroll bars are refreshed only when at least one column joined
				// or left the grouping.
				if (propertiesCleared > 0)
				{
					if (fAutoResizeCols)
					{
						NullOldColWidths();
					}
					
					InvalidateGridAndAdjustScrollBarsIfRedraw();
				}
			}
		}

		/// <summary>
		/// Walks upward from rowIndex, including that row itself, and returns the nearest auto
		/// group row at level 0. It returns -1 if no such row lies at or above rowIndex.
		/// </summary>
		private int FindTopLevelAutoGrouRow(int rowIndex)
		{
			for (int i = rowIndex; (i >= 0); --i)
			{
				iGRowData rowData = GetRowDataInternal(i);

				if ((rowData.Type == iGRowType.AutoGroupRow) && (rowData.Level == 0))
				{
					return i;
				}
			}

			return -1;
		}
		
		/// <summary>
		/// Toggles grouping by one column, starting from the applied grouping. Ascending becomes
		/// Descending, while None or Descending becomes Ascending, so a column that is not grouped
		/// yet is added in ascending order. The grid is then regrouped.
		/// </summary>
		private void DoDefaultGroupInternal(int colIndex)
		{
			SetGroupObjPropsFromLastGroupObj();

			iGSortOrder sortOrder;
			
			if (fGroupObject.fParams[colIndex].SortOrder == iGSortOrder.Ascending)
			{
				sortOrder = iGSortOrder.Descending;
			}
			else
			{
				sortOrder = iGSortOrder.Ascending;
			}
			
			fGroupObject.fParams[colIndex].SortOrder = sortOrder;
			
			Group();
		}

		/// <summary>
		/// Derives the VisibleParentExpanded value for a row at the given level from the
		/// displayable rows above it. Level 0 rows have no parent, so the result is true. Going
		/// upward, the first displayable row at the same level is a sibling, and its
		/// VisibleParentExpanded is reused. The first one at a lower level is the parent, and its
		/// Expanded flag decides. Example: for row 2 at level 1 below a level 1 row 1, row 1's flag
		/// is returned. If nothing is found, the result is true.
		/// </summary>
		private bool GetVisibleParentExpandedForPrevDisplayableRow(int rowIndex, int level)
		{
			if (level == 0)
			{
				return true;
			}
			
			--rowIndex;
		
			for (; rowIndex >= 0; --rowIndex)
			{
				iGRowData rowData = GetRowDataInternal(rowIndex);
				if (IsRowDisplayable(rowData.Visible, rowData.VisibleFiltered))
				{
					if (rowData.Level == level)
					{
						return rowData.VisibleParentExpanded;
					}
				
					if (rowData.Level < level)
					{
						return rowData.Expanded;
					}
				}
			}
		
			return true;
		}
		
		/// <summary>
		/// Expands or collapses one row and pushes the new state down into its descendants'
		/// VisibleParentExpanded flags. Nothing happens if the row is already in the requested
		/// state.
		/// </summary>
		internal void ExpandCollapseRow(int rowIndex, iGRowData rowData, bool expand)
		{
			if (rowData.Expanded == expand)
			{
				return;
			}
		
			SetRowExpandedInternal(rowIndex, expand);
			
			if (!rowData.VisibleParentExpanded)
			{
				// all the children (if any) still have invisible parents
				return;
			}

			bool anythingChanged = false;
		
			// Descendants are the consecutive rows after rowIndex that have a greater level. The
			// first row at the same or a lower level ends the subtree.
			for (int childIndex = rowIndex + 1;
				childIndex < fRowCount;
				++childIndex)
			{
				iGRowData childRowData = GetRowDataInternal(childIndex);
				if (childRowData.Level <= rowData.Level)
				{
					break;
				}
				
				if (SetRowVisibleParentExpandedInternal(childIndex, expand, true))
				{
					anythingChanged = true;
				}
				
				if (!childRowData.Expanded)
				{
					// this row is collapsed. Skip all its children.
					
					++childIndex;
					
					// Hidden rows are passed over whatever their level. Only a displayable row at
					// the collapsed child's level or above ends the skip, and the grandchildren in
					// between keep their flags.
					for (; childIndex < fRowCount; ++childIndex)
					{
						iGRowData tmpRowData = GetRowDataInternal(childIndex);
						if (IsRowDisplayable(tmpRowData.Visible, tmpRowData.VisibleFiltered))
						{
							if (tmpRowData.Level <= childRowData.Level)
							{
								break;
							}
						}
					}
					
					// Steps back one row so the outer loop's increment lands on the row that ended
					// the skip instead of passing over it.
					--childIndex;
				}
			}
			
			// anythingChanged tells both calls whether any descendant's VisibleParentExpanded flag
			// actually changed.
			if (fAutoResizeCols)
			{
				DoAutoResizeCols(!anythingChanged);
			}

			InvalidateGridAndAdjustScrollBarsIfRedraw(anythingChanged);
		}
		
		/// <summary>
		/// Writes Expanded on every unfrozen row directly into its page, bypassing
		/// SetRowExpandedInternal. It also sets VisibleParentExpanded to the same value on each row
		/// whose level is above the lowest level seen so far. Because minLevel is a running
		/// minimum, levels 0,1,1,0 change rows 1 and 2 only. For levels 1,0, neither row is
		/// changed, since each equals the minimum when it is reached. Frozen rows are left
		/// untouched.
		/// </summary>
		internal void ExpandCollapseAll(bool expand)
		{
			int minLevel = int.MaxValue;

			// begin from the 'unfrozen' row
			for (int i = fFrozenRowCount; i < fRowCount; ++i)
			{
				iGRowNavigator rowMap = fRowsMap[i];
				iGRowData rowData = fPages[rowMap.PageIndex].GetRowData(rowMap.RowIndex);

				minLevel = Math.Min(rowData.Level, minLevel);

				rowData.Expanded = expand;
				fPages[rowMap.PageIndex].SetRowData(rowMap.RowIndex, rowData);
				
				if (rowData.Level != minLevel)
				{
					SetRowVisibleParentExpandedInternal(i, expand, false);
				}
			}
			
			// Any number of rows may appear or disappear here, so the cached viewport first-row
			// variables and the vertical scroll bar are reset rather than adjusted.
			NullViewportFirstRowVars();
			NullVScrollBar();

			if (fAutoResizeCols)
			{
				DoAutoResizeCols(false);
			}
			
			InvalidateGridAndAdjustScrollBarsIfRedraw();
		}
		
		/// <summary>
		/// Notifies the iGrid that the group box hint text has changed.
		/// </summary>
		internal void OnGroupBoxHintTextChanged()
		{
			InvalidateHeaderIfRedraw();
		}

		/// <summary>
		/// Re-sorts the grid.
		/// </summary>
		public void Sort()
		{
			CheckSortGroupBreakMergedCells();

			// The whole range is requested, but SortInternalCore still leaves frozen rows in place
			// unless fSortFrozenRows is set.
			SortInternal(0, fRowCount);
		}
		
		/// <summary>
		/// Sorts the specified row range.
		/// </summary>
		/// <param name="rowIndex">index of first row</param>
		/// <param name="rowCount">number of rows</param>
		public void Sort(int rowIndex, int rowCount)
		{
			CheckRowIndexAndCount(rowIndex, rowCount, "rowCount");
			CheckSortGroupBreakMergedCells();

			SortInternal(rowIndex, rowCount);
		}
		
		/// <summary>
		/// Sorts the specified row range.
		/// </summary>
		/// <param name="rowKey">key of first row</param>
		/// <param name="rowCount">number of rows</param>
		public void Sort(string rowKey, int rowCount)
		{
			// The key is resolved to its current row index, then the range goes through the same
			// validation as the index overload.
			Sort(RowKeyToIndex(rowKey, true), rowCount);
		}
		
		/// <summary>
		/// Groups the grid rows
		/// </summary>
		public void Group()
		{
			// Grouping is refused in stay-sorted mode and when a tree column other than the first
			// is set. Both checks throw before any grouping state changes.
			if (fStaySorted)
			{
				throw new InvalidOperationException("Cannot create group rows in stay sorted mode");
			}
			
			if (IsTreeColSpecified())
			{
				throw new InvalidOperationException("Cannot create group rows when the tree column is different from the first");
			}
			
			CheckSortGroupBreakMergedCells();

			OnBeforeContentsGrouped(EventArgs.Empty);
			EmptyMouse();
			CancelSearchAsType();

			int colRemovedCount;
			int colAddedCount;
			// This must run before RecreateGroupRows, because it turns fGroupObject into the
			// applied fLastGroupObject that the grouping sort and the group-row creation read.
			AdjustLastGroupObject(out colRemovedCount, out colAddedCount);
			ReAdjustGroupBoxColHdrWidthsWhenRequired();
			// With no rows, only the column bookkeeping, column widths and header and footer
			// heights are updated.
			if (fRowCount != 0)
			{
				RecreateGroupRows();
			
				if (!fCurCell.IsEmpty)
				{
					EnsureVisibleRow(fCurCell.RowIndex);
				}
			}
			
			// OnResizeCol is always included; colAddedCount adds OnShowCol and colRemovedCount
			// adds OnHideCol. These flags decide whether header and footer heights are
			// recalculated. The same answers are passed, negated, to DoAutoResizeCols.
			iGAutoHeightEvents autoHeightEvents = iGAutoHeightEvents.OnResizeCol;
			if (colAddedCount > 0)
			{
				autoHeightEvents |= iGAutoHeightEvents.OnShowCol;
			}
			if (colRemovedCount > 0)
			{
				autoHeightEvents |= iGAutoHeightEvents.OnHideCol;
			}

			if (fAutoResizeCols)
			{
				DoAutoResizeCols(
					0, 
					0, 
					true, 
					!ShallHeaderAutoHeightOnEvent(autoHeightEvents), 
					!ShallFooterAutoHeightOnEvent(autoHeightEvents));
			}
			
			AutoHeightHeaderOnEvent(autoHeightEvents, true);
			AutoHeightFooterOnEvent(autoHeightEvents, true);

			OnAfterContentsGrouped(EventArgs.Empty);
		}
		
		/// <summary>
		/// Raises the sorted events around SortInternalCore with grouping off and discards its
		/// group keys and map. It then re-runs mouse-move processing, since the rows under the
		/// pointer may have changed.
		/// </summary>
		private void SortInternal(int rowIndex, int rowCount)
		{
			OnBeforeContentsSorted(EventArgs.Empty);
			
			iGSortData[] groupData;
			iGRowNavigatorMapItem[] map;
			SortInternalCore(rowIndex, rowCount, out groupData, false, out map);
			
			OnAfterContentsSorted(EventArgs.Empty);
			
			ProcessMouseMove();
		}
		
		/// <summary>
		/// Shared core of sorting and grouping. It builds sort keys from fLastGroupObject and
		/// fSortObject, plus group keys when isGrouping is set, then sorts a map of the fRowsMap
		/// slice and writes it back. groupData and map stay null when there is nothing to do: an
		/// empty range, a grid that is not sorted, or a range lying entirely inside the frozen
		/// rows.
		/// </summary>
		private void SortInternalCore(int rowIndex, int rowCount, out iGSortData[] groupData, bool isGrouping, out iGRowNavigatorMapItem[] map)
		{
			CancelSearchAsType();

			groupData = null;
			map = null;

			if ((rowCount > 0) && IsGridSorted())
			{
				iGSortData[] sortData;
				iGSortObject.GetData(fLastGroupObject, fSortObject, true, isGrouping, isGrouping, out sortData, out groupData);
				
				iGRowNavigatorMapComparer rowMapComparer = new iGRowNavigatorMapComparer(this, sortData, isGrouping);
				
				// Unless frozen rows may be sorted, the frozen part is cut off the front of the
				// range. Example: with fFrozenRowCount 2, rowIndex 0 and rowCount 10 become
				// rowIndex 2 and rowCount 8.
				if (!fSortFrozenRows && rowIndex < fFrozenRowCount)
				{
					if (rowIndex + rowCount <= fFrozenRowCount)
					{
						return;
					}
					
					rowCount -= fFrozenRowCount - rowIndex;
					rowIndex = fFrozenRowCount;
				}
				
				// Map positions are relative to rowIndex, so map[0] is the row at rowIndex. Each
				// item keeps its InitialRowIndex from before the sort.
				map = iGRowNavigatorMapItem.FromRowNavigatorArray(fRowsMap, rowIndex, rowCount);

				iGRowNavigatorMapItem[] mapCopy = null;
				iGHierarchicalRowNavigatorComparer hierarchicalComparer = null;
				// Hierarchical sorting needs a second array holding the order from the previous
				// pass, because subtrees are copied from it back into map. It starts as a copy of
				// the unsorted map.
				if (fSortByLevels)
				{
					mapCopy = new iGRowNavigatorMapItem[rowCount];
					Array.Copy(map, mapCopy, rowCount);

					hierarchicalComparer = 
						new iGHierarchicalRowNavigatorComparer(rowMapComparer);
				}
				
				// Group rows and rows not marked Sortable act as fixed separators. Each run of
				// consecutive Normal, Sortable rows is sorted on its own, and separators keep
				// their positions. Example: Normal, Normal, Group, Normal, Normal, Normal sorts
				// positions 0–1 and 3–5 separately.
				if ((fGroupRowCount > 0) || (fNotSortableRowCount > 0))
				{
					for (int i = 0, sortCount = rowCount - 1; i <= sortCount;)
					{
						// i points to the first normal row

						int j = i;
						iGRowData rowData = default(iGRowData);
						for (; j <= sortCount; ++j)
						{
							rowData = GetRowDataInternal(rowIndex + j);
							if ((rowData.Type != iGRowType.Normal) ||
								!rowData.Sortable)
							{
								break;
							}
						}
						
						// j points to the row after the last normal row
						
						if (j - i > 1)
						{
							if (fSortByLevels)
							{
								int sortedCount;
								SortNormalRowsHierarchically(
									i, 
									j - i, 
									GetRowDataInternal(i).Level, 
									out sortedCount,
									map, 
									mapCopy,
									hierarchicalComparer, 
									rowMapComparer);
							}
							else
							{
								Array.Sort(map, i, j - i, rowMapComparer);
							}
						}
						
						// now j points to the first non-normal-and-sortable row
						
						i = j;
						// If the run ended at a separator, step past it. If it ended at the range
						// end, rowData is the last normal row, no step is taken, and i already
						// exceeds sortCount.
						if ((rowData.Type != iGRowType.Normal) ||
							!rowData.Sortable)
						{
							++i;
						}
					}
				}
				else
				{
					if (fSortByLevels)
					{
						int sortedCount;
						SortNormalRowsHierarchically(
							0, 
							rowCount, 
							GetRowDataInternal(rowIndex).Level, 
							out sortedCount,
							map, 
							mapCopy,
							hierarchicalComparer, 
							rowMapComparer);
					}
					else
					{
						// Without separators, the whole clipped range is sorted as one run.
						Array.Sort(map, rowMapComparer);
					}
				}
				
				// Merged cells and both selection sets are remapped through the same map right
				// after it is written back, so they match the new row order.
				iGRowNavigatorMapItem.SetRowNavigatorArray(map, fRowsMap, rowIndex);
				fMergedCells.OnSort(map, rowIndex);
				fSelectedCells.OnSort(map, rowIndex);
				fSelectedRows.OnSort(map, rowIndex);
				
				// This is reset because a stored row index no longer refers to the same row after
				// reordering.
				fLastSelectedInCellModeRowIndex = -1;

				// If some keys have been defined for some rows, the keys manager might
				// have invalid indexes stored now. Recalculate the indexes for the rows
				// whose keys are defined (not empty).
				if (fRowKeys.SomeKeysDefined())
				{
					for (int i = 0; (i < fRowCount); ++i)
					{
						string key = GetRowDataInternal(i).Key;
						if (iGKeyManager.IsKeySpecified(key))
						{
							fRowKeys.SetItemIndexForKey(i, key);
						}
					}
				}

				// Scroll bars and the viewport's first-row variables are rebuilt only while
				// redrawing is on.
				if (fRedraw)
				{
					AdjustScrollBars();
					NullViewportFirstRowVars();
					AdjustViewportFirstRowVars_Plus(0);
					
					Invalidate();
				}

				// The current cell is moved last, after every row-indexed structure reflects the
				// new order.
				CurCellOnSort(map, rowIndex);
			}
		}

		/// <summary>
		/// Sorts some rows hierarchically.
		/// Rows with levels lower than rowLevel which are encountered inside the range to be sorted
		/// stop the range. Rows with higher levels are treated
		/// as children of their predecessors which are sorted themselves. All children are copied
		/// after their parents.
		/// </summary>
		/// <param name="rowIndex">The starting row index of the range to be sorted.</param>
		/// <param name="rowCount">The length of the range to be sorted.</param>
		/// <param name="rowLevel">The level of all the rows which are to be moved relative to each other.</param>
		/// <param name="sortedCount">Its value on exit is the total number of 'physically' sorted rows - including children.</param>
		/// <param name="curMap">A temporary map to store the map just being sorted.</param>
		/// <param name="lastMap">A temporary map to store the map sorted in the previous iteration</param>
		/// <param name="hierarchicalRowNavigatorComparer">A comparer for hierarchical row navigators.</param>
		/// <param name="rowNavigatorMapComparer">A comparer for plain map items.</param>
		private void SortNormalRowsHierarchically(
			int rowIndex, 
			int rowCount,
			int rowLevel, 
			out int sortedCount,
			iGRowNavigatorMapItem[] curMap, 
			iGRowNavigatorMapItem[] lastMap,
			iGHierarchicalRowNavigatorComparer hierarchicalRowNavigatorComparer, 
			iGRowNavigatorMapComparer rowNavigatorMapComparer)
		{
			// Each node is a row at rowLevel together with the count of deeper rows that follow
			// it. Nodes are collected in row order.
			List<iGHierarchicalRowNavigator> nodes = new List<iGHierarchicalRowNavigator>();
						
			int i;
			bool childrenOrdered = false;
			int firstNodeRowIndex = rowIndex;
			// A deeper row starts a child block. The block is sorted recursively first, and i is
			// advanced so the loop's increment lands on the row after the block. A shallower row
			// ends this range, and a same-level row closes the current node and opens the next.
			for (i = rowIndex + 1; i < rowIndex + rowCount; i++)
			{
				int level = GetRowDataInternal(i).Level;
				if (level > rowLevel)
				{
					int childrenSortedCount;
					SortNormalRowsHierarchically(
						i, 
						rowCount - (i - rowIndex),
						level, 
						out childrenSortedCount,
						curMap, 
						lastMap,
						hierarchicalRowNavigatorComparer, 
						rowNavigatorMapComparer);
					
					i += childrenSortedCount - 1;
					childrenOrdered = true;
				}
				else if (level < rowLevel)
				{
					break;
				}
				else
				{
					nodes.Add(new iGHierarchicalRowNavigator(
						curMap[firstNodeRowIndex], firstNodeRowIndex, i - firstNodeRowIndex - 1));
					
					firstNodeRowIndex = i;
				}
			}

			nodes.Add(new iGHierarchicalRowNavigator(
				curMap[firstNodeRowIndex], firstNodeRowIndex, i - firstNodeRowIndex - 1));
			
			// Example with levels 0,1,1,0 and rowIndex 0: the recursive call at row 1 sorts rows
			// 1–2 plainly and returns 2, so i moves to 3. Row 3 closes node (row 0, 2 children),
			// and the final node is (row 3, 0 children). The two nodes are then sorted as whole
			// blocks.
			if (i - rowIndex > 1)
			{
				// When any child block exists, whole subtrees must move with their parent rows, so
				// the nodes are sorted. Otherwise a plain sort of the range is enough. Either way,
				// lastMap is brought up to date so enclosing levels copy from the sorted order.
				if (childrenOrdered)
				{
					SortNormalRowsHierarchically(
						nodes, 
						curMap, 
						lastMap,
						hierarchicalRowNavigatorComparer);
				}
				else
				{
					Array.Sort(curMap, rowIndex, i - rowIndex, rowNavigatorMapComparer);
					Array.Copy(curMap, rowIndex, lastMap, rowIndex, i - rowIndex);
				}
			}
				
			sortedCount = i - rowIndex;
		}

		/// <summary>
		/// Sorts the nodes and rebuilds the range in curMap by copying each node's row and children
		/// from lastMap, in the new node order. Reading from lastMap avoids reading entries that
		/// were already overwritten in curMap. The result is copied back into lastMap for the
		/// enclosing level.
		/// </summary>
		private void SortNormalRowsHierarchically(
			List<iGHierarchicalRowNavigator> nodes, 
			iGRowNavigatorMapItem[] curMap, 
			iGRowNavigatorMapItem[] lastMap,
			iGHierarchicalRowNavigatorComparer hierarchicalRowNavigatorComparer)
		{
			if (nodes.Count == 0)
			{
				return;
			}

			// The range start is taken from the first node before sorting, because nodes were
			// collected in row order and the sort changes nodes[0].
			int rowIndex = nodes[0].RowIndexBefore;
			int index = rowIndex;
			nodes.Sort(hierarchicalRowNavigatorComparer);
			for (int i = 0; i < nodes.Count; i++)
			{
				Array.Copy(lastMap, nodes[i].RowIndexBefore, curMap, index, nodes[i].Count + 1);
				index += nodes[i].Count + 1;
			}
			
			Array.Copy(curMap, rowIndex, lastMap, rowIndex, index - rowIndex);
		}
				
		/// <summary>
		/// Rebuilds the auto group rows for the applied grouping between BeginUpdate and EndUpdate.
		/// The finally block pairs them even if something throws.
		/// </summary>
		private void RecreateGroupRows()
		{
			BeginUpdate();
			try
			{
				// Old auto group rows are removed and all rows are reset to level 0 before
				// sorting, so the old group rows take no part in the sort.
				if (fLastGroupObject != null)
				{
					ClearAutoGroupRows();
				}
				
				iGSortData[] groupData;
				iGRowNavigatorMapItem[] rowNavMap;
				// Sorting with isGrouping returns the group keys and the map with pre-sort row
				// indexes that CreateAutoGroupRows needs.
				SortInternalCore(0, fRowCount, out groupData, true, out rowNavMap);
				
				if (fLastGroupObject != null)
				{
					CreateAutoGroupRows(groupData, rowNavMap);
				}
				
				bool cellCurrentChanged = false;
				// Records the current cell before it may be changed below.
				fPrevCurCell = fCurCell;
				
				// A current cell in any column that is now part of the grouping is cleared. In row
				// mode, this happens only when fRowModeHasCurCell is set.
				if ((fLastGroupObject != null) &&
					(!fCurCell.IsEmpty) &&
					(fLastGroupObject.fParams[fCurCell.ColIndex].SortOrder != iGSortOrder.None))
				{
					if (!fRowMode || fRowModeHasCurCell)
					{
						SetCurCellNoEvents(iGCellNavigator.Empty, true, true, true, ref cellCurrentChanged);
					}
				}
				
				// When group rows start collapsed, the current data row is hidden. The current
				// cell therefore moves to column 0 of the nearest level 0 group row at or above
				// it.
				if (!fCurCell.IsEmpty && !fDefaultAutoGroupRowExpanded)
				{
					int topLevelAutoGroupRowIndex = FindTopLevelAutoGrouRow(fCurCell.RowIndex);
					if (topLevelAutoGroupRowIndex >= 0)
					{
						SetCurCellNoEvents(new iGCellNavigator(topLevelAutoGroupRowIndex, 0), 
							true, true, true, ref cellCurrentChanged);
					}
				}
				
				// Selection and current-cell events are raised once, after all of the changes.
				if (cellCurrentChanged)
				{
					DoSelectionChanged();
				}
				
				CheckRaiseCurChangedEvents();
			}
			finally
			{
				EndUpdate();
			}
		}
		
		/// <summary>
		/// Removes every auto group row and resets each remaining row to level 0, expanded and with
		/// a visible parent. The index is decremented after a removal so that the row that moves up
		/// into position i is checked too.
		/// </summary>
		private void ClearAutoGroupRows()
		{
			for (int i = 0; i < fRowCount; ++i)
			{
				if (GetRowDataInternal(i).Type == iGRowType.AutoGroupRow)
				{
					RemoveRowRange(i, 1);
					--i;
				}
				else
				{
					SetRowVisibleParentExpandedInternal(i, true, true);
					SetRowLevelAndExpandedInternal(i, 0, true);
				}
			}
		}
		
		private void CreateAutoGroupRows(iGSortData[] groupData, iGRowNavigatorMapItem[] rowNavMap)
		{
			// Nothing is inserted without group keys or a sort map, for example when
			// SortInternalCore returned early.
			if (groupData == null)
			{
				return;
			}
			
			if (groupData.Length == 0)
			{
				return;
			}

			if (rowNavMap == null)
			{
				return;
			}

			// Template for every inserted group row: visible, of type AutoGroupRow, with the
			// default expanded state, height and tree button.
			iGRowPattern rowPattern = new iGRowPattern();
			rowPattern.fRowData.Visible = true;
			rowPattern.fRowData.Type = iGRowType.AutoGroupRow;
			rowPattern.fRowData.Expanded = fDefaultAutoGroupRowExpanded;
			rowPattern.fRowData.Height = fDefaultAutoGroupRowHeight;
			rowPattern.fRowData.TreeButton = fDefaultAutoGroupRowTreeButton;
			
			int groupCount = groupData.Length;
			// baseIndex is decremented together with i, so it stays at i minus fFrozenRowCount and
			// selects row i's entry in the sort map. InitialRowIndex there is the row's index
			// before sorting, which is used by the cell comparison and custom group values.
			int baseIndex = fRowCount - 1 - fFrozenRowCount;
			int rowMapIndex = rowNavMap[baseIndex].InitialRowIndex;
			
			bool first = true;
			
			int lastDiffLevel = 0;

			iGRowNavigator lastRowMap = default(iGRowNavigator);
			
			iGPage lastPage = null;
			iGCellStyle lastRowStyle = null;
			
			int lastI = 0;
			int lastMapIndex = 0;

			GroupSummaries_Init(groupCount);

			// Rows are walked bottom-up, and each displayable row is compared with the displayable
			// row below it. Group rows inserted at lastI never shift the rows still to be visited,
			// because those have smaller indexes. Example, grouping by A then B with sorted rows
			// (x,1), (x,2), (y,1): (x,2) differs from (y,1) at A, so two group rows at levels 0
			// and 1 go above (y,1). (x,1) differs only at B, so one level 1 row goes above (x,2).
			for (int i = fRowCount - 1; i >= fFrozenRowCount; --i)
			{

				iGRowNavigator rowMap = fRowsMap[i];
				iGPage page = fPages[rowMap.PageIndex];
				iGRowData rowData = page.GetRowData(rowMap.RowIndex);

				if (IsRowDisplayable(rowData.Visible, rowData.VisibleFiltered))
				{
					iGCellStyle rowStyle = rowData.CellStyle;
					
					bool doInsert = false;
					// The first displayable row visited has nothing below it to compare with.
					if (first)
					{
						first = false;
					}
					else
					{
						rowMapIndex = rowNavMap[baseIndex].InitialRowIndex;
						
						// Levels are checked in grouping order. The first level whose values
						// differ decides how many group rows are inserted: that level and every
						// deeper one.
						for (int j = 0; j < groupCount; ++j)
						{
							int colIndex = groupData[j].ColIndex;

							iGCellData cellData = page.GetCellData(rowMap.RowIndex, colIndex);
							iGCellData lastCellData = lastPage.GetCellData(lastRowMap.RowIndex, colIndex);
							
							if (iGCellsComparer.CompareCells(
								this,
								groupData,
								j,
								cellData,
								lastCellData,
								rowStyle,
								lastRowStyle,
								i,
								lastI,
								rowMapIndex,
								lastMapIndex,
								true,
								true) != 0)
							{
								lastDiffLevel = j;
								doInsert = true;
								break;
							}
						}
					}
					
					// Group rows for the block below are inserted before the current row is added
					// to the running totals. This way, the current row is not included in the
					// totals read while those group rows are created.
					if (doInsert)
					{
						InsertAutoGroupRows(lastI, lastMapIndex, lastDiffLevel, groupData, rowPattern);
					}
					
					// Update group summaries
					GroupSummaries__Accumulate(i, groupCount);
					
					lastRowMap = rowMap;
					lastPage = page;
					lastRowStyle = rowStyle;

					lastI = i;
					lastMapIndex = rowMapIndex;
				}

				// Every unfrozen row, displayable or not, becomes a data row at level groupCount,
				// one below the deepest group level. When group rows start collapsed, the row is
				// also hidden behind its group row.
				if (!fDefaultAutoGroupRowExpanded)
				{
					SetRowVisibleParentExpandedInternal(i, false, true);
				}
				
				SetRowLevelAndExpandedInternal(
					i, 
					groupCount, 
					fDefaultAutoGroupRowExpanded);

				--baseIndex;
			}

			// The topmost block has no row above it to close it, so group rows for all levels are
			// inserted above the last displayable row visited. If no row was displayable, lastI is
			// still 0.
			InsertAutoGroupRows(lastI, lastMapIndex, 0, groupData, rowPattern);
		}
		
		/// <summary>
		/// Inserts group rows for levels groupIndex through the last grouping level at rowBefore.
		/// Each one is then filled from the group's first data row, which now sits right after the
		/// inserted rows.
		/// </summary>
		private void InsertAutoGroupRows(int rowBefore, int oldRowIndex, int groupIndex, iGSortData[] groupData, iGRowPattern rowPattern)
		{
			AddRowRange(rowBefore, 
				groupData.Length - groupIndex, 
				rowPattern.fRowData, 
				false);
			
			// lastLevel is that data row's index. Example: with rowBefore 10, two grouping levels
			// and groupIndex 1, one row is inserted at 10, lastLevel is 11, and the new row gets
			// level 1.
			int lastLevel = rowBefore + groupData.Length - groupIndex;
			
			iGRowNavigator lastLevelRowMap = fRowsMap[lastLevel];
			iGPage lastLevelPage = fPages[lastLevelRowMap.PageIndex];
			iGCellStyle lastRowStyle = lastLevelPage.GetRowData(lastLevelRowMap.RowIndex).CellStyle;
			
			// Rows are filled from the deepest inserted one upward. sortDataIndex is both the
			// row's level and its index into groupData.
			for (int i = lastLevel - 1; i >= rowBefore; --i)
			{
				int sortDataIndex = i - rowBefore + groupIndex;
				iGRowNavigator rowMap = fRowsMap[i];
				iGPage page = fPages[rowMap.PageIndex];

				iGSortData sortData = groupData[sortDataIndex];
				int colIndex = sortData.ColIndex;
				iGCellData lastLevelCell = lastLevelPage.GetCellData(lastLevelRowMap.RowIndex, colIndex);
				iGColData colData = fColDatas[colIndex];
				
				page.SetRowLevel(rowMap.RowIndex, sortDataIndex);
				// Level 0 group rows always stay visible. Deeper ones are hidden when group rows
				// start collapsed.
				if (!fDefaultAutoGroupRowExpanded && (sortDataIndex > 0))
				{
					SetRowVisibleParentExpandedInternal(i, false, true);
				}
				
				iGCellStyle levelStyle;
				// Styles are chosen per level, and levels beyond the array reuse its last entry,
				// so the array must not be empty here.
				if (sortDataIndex < fAutoGroupRowLevelStyles.Length)
				{
					levelStyle = fAutoGroupRowLevelStyles[sortDataIndex];
				}
				else
				{
					levelStyle = fAutoGroupRowLevelStyles[fAutoGroupRowLevelStyles.Length - 1];
				}
				
				iGColHdrData colHdrData = fColHdrs[colIndex];

				string colTitle = GetUniCellTextInternal(
					iGGridSection.Header,
					0,
					colIndex,
					colHdrData.Value,
					colHdrData.AuxValue,
					colHdrData.ImageIndex, 
					colHdrData.Style, 
					null, 
					colData.ColHdrStyle);
				
				// The item count comes from the per-level counters filled by
				// GroupSummaries__Accumulate.
				int itemCount = fGroupTotalCounts[sortDataIndex];
				bool needGroupValueText = true;
				
				object groupValue = null;
				string groupValueText = null;
				iGGroupInfo groupInfo;
				
				// Custom group values are indexed by the data row's pre-sort index. Event
				// arguments receive colIndex - 1, matching the +1 applied to title summary columns
				// in GroupSummaries_Init. A handler may replace the text.
				if (sortData.CustomGroupValues != null)
				{
					groupValue = sortData.CustomGroupValues[oldRowIndex];

					iGCustomGroupValueTextEventArgs e2 = new iGCustomGroupValueTextEventArgs(
						i, colIndex - 1, 
						groupValue, groupValue == null ? null : groupValue.ToString());
					OnCustomGroupValueText(e2);

					groupValueText = e2.Text;
				}
				else
				{
					// Otherwise, the group value and its text follow the column's sort type and
					// are read from the group's first data row. A sort type not listed here leaves
					// both null.
					switch (sortData.Type)
					{
						case iGSortType.ByValue:
							
							groupValue = lastLevelCell.Value;
							
							groupValueText = GetUniCellTextInternal(
								iGGridSection.Cells, 
								lastLevel, 
								colIndex,
								lastLevelCell.Value, 
								lastLevelCell.AuxValue, 
								lastLevelCell.ImageIndex, 
								lastLevelCell.Style, 
								lastRowStyle, 
								colData.CellStyle);

							break;
							
						case iGSortType.ByText:
						case iGSortType.Custom:
							
							groupValueText = GetUniCellTextInternal(
								iGGridSection.Cells, 
								lastLevel, 
								colIndex,
								lastLevelCell.Value, 
								lastLevelCell.AuxValue, 
								lastLevelCell.ImageIndex, 
								lastLevelCell.Style, 
								lastRowStyle, 
								colData.CellStyle);
							
							groupValue = groupValueText;
							
							break;
							
						case iGSortType.ByAuxValue:
							
							groupValue = lastLevelCell.AuxValue;
							groupValueText = groupValue == null ? null : groupValue.ToString();
							
							break;
							
						// Image grouping puts the image on the group row's cell 0 and sets no
						// value text, so the title is the item count alone.
						case iGSortType.ByImageIndex:

							page.SetCellImageIndex(rowMap.RowIndex, 0, 
								GetUniCellImageIndexInternal(
								iGGridSection.Cells, 
								lastLevel,
								colIndex,
								lastLevelCell.Value, 
								lastLevelCell.AuxValue, 
								lastLevelCell.ImageIndex, 
								lastLevelCell.Style, 
								lastRowStyle, 
								colData.CellStyle));
							
							needGroupValueText = false;
							
							break;
							
						// Value and text are the upper-cased display text, so "abc" and "ABC" both
						// give "ABC".
						case iGSortType.ByTextNoCase:
							
							string s = GetUniCellTextInternal(
								iGGridSection.Cells,
								lastLevel,
								colIndex,
								lastLevelCell.Value, 
								lastLevelCell.AuxValue, 
								lastLevelCell.ImageIndex, 
								lastLevelCell.Style, 
								lastRowStyle, 
								colData.CellStyle);
							
							if (s != null)
							{
								s = s.ToUpper();
							}
							
							groupValue = s;
							groupValueText = s;
							
							break;
							
						case iGSortType.ByForeColor:
							
							Color color = GetUniCellForeColorNoSelected(
								iGGridSection.Cells, 
								lastLevel, 
								colIndex,
								lastLevelCell.Style, 
								lastRowStyle, 
								colData.CellStyle, 
								iGControlState.Normal, 
								false, false, false, false);
							
							if (levelStyle == null)
							{
								levelStyle = cDefaultGroupRowStyle;
							}
							
							// The level style is cloned before the color is set, so the shared
							// level style or default group style keeps its own colors while this
							// group row shows the group's color.
							levelStyle = levelStyle.Clone();
							levelStyle.ForeColor = color;

							groupValue = color;
							groupValueText = color.ToString();
							
							break;
							
						case iGSortType.ByBackColor:
							
							Color colorBack = GetUniCellBackColorNoSelected(
								iGGridSection.Cells, 
								lastLevel, 
								colIndex,
								lastLevelCell.Style, 
								lastRowStyle, 
								colData.CellStyle, 
								iGControlState.Normal, 
								false, false, false, false);
							
							if (levelStyle == null)
							{
								levelStyle = cDefaultGroupRowStyle;
							}
							
							// As with fore color, the style is cloned before the back color is
							// set. No value text is shown for this sort type.
							levelStyle = levelStyle.Clone();
							levelStyle.BackColor = colorBack;
							
							groupValue = colorBack;
							needGroupValueText = false;
							
							break;
							
						case iGSortType.ByFont:
							
							Font f = GetUniCellFont(
								iGGridSection.Cells, 
								lastLevel, 
								colIndex,
								lastLevelCell.Style, 
								lastRowStyle, 
								colData.CellStyle, 
								iGControlState.Normal, 
								false, false, false, false);
							
							groupValue = f;
							groupValueText = 
								string.Format("Font = {0} {1} {2}, Style = {3}", 
									f.FontFamily.Name, 
									f.Size, 
									f.Unit, 
									f.Style);
							
							break;
							
						case iGSortType.BySelected:
							
							bool selected = fRowMode ? 
								GetRowSelectedInternal(lastLevel) :
								GetCellSelectedInternal(lastLevel, colIndex);
						
							groupValue = selected;
							groupValueText = selected ?
								fUIStrings.fGroupValueTextSelected :
								fUIStrings.fGroupValueTextNotSelected;

							break;
					}
				}
				
				// The style chosen or cloned above becomes the group row's style. The stored group
				// info is then passed to the summary flush, the title and the post-creation step,
				// in that order.
				page.SetRowCellStyle(rowMap.RowIndex, levelStyle);
				
				groupInfo = page.SetRowGroupInfo(
					rowMap.RowIndex, 
					groupValue, groupValueText, 
					itemCount);
				
				GroupSummaries__Flush(page, rowMap.RowIndex, i, sortDataIndex, groupInfo);

				SetGroupTitle(page, rowMap.RowIndex, i, colIndex, colTitle, needGroupValueText, groupInfo);

				DoAfterAutoGroupRowCreated(i, lastLevel, colIndex, groupInfo);
			}
		}
		
		/// <summary>
		/// Builds the group row title and stores it in cell 0 of the group row after the title
		/// event. Example: with AddColTitlePrefix on, column title "City", value text "Paris",
		/// ItemCountFormatString "({0})" and 3 items, the title is "City: Paris (3)".
		/// </summary>
		private void SetGroupTitle(iGPage page, int pageRowIndex, int rowIndex, int colIndex, string colTitle, bool needGroupValueText, iGGroupInfo groupInfo)
		{
			string groupTitle;
			
			string itemCountString;
			if (fGroupTitleOptions.ItemCountFormatString == null)
			{
				itemCountString = string.Empty;
			}
			else
			{
				// A bad format string does not throw. Its exception message becomes the count text
				// instead.
				try
				{
					itemCountString = string.Format(fGroupTitleOptions.ItemCountFormatString, groupInfo.fItemCount);
				}
				catch (Exception e)
				{
					itemCountString = e.Message;
				}
			}
			
			if (needGroupValueText)
			{
				// Use a prefix (the title of the column defining groups) if required.
				if (fGroupTitleOptions.AddColTitlePrefix)
				{
					groupTitle = colTitle + ": " + groupInfo.fGroupValueText;
				}
				else
				{
					groupTitle = groupInfo.fGroupValueText;
				}
				
				if (!string.IsNullOrEmpty(itemCountString))
				{
					groupTitle += " " + itemCountString;
				}
			}
			else
			{
				// Without value text, as for image or back color groups, the title is the count
				// text alone, which may be empty.
				groupTitle = itemCountString;
			}

			// The check looks at all summary descriptors, but only those in
			// fGroupTitleSummaryDescs are joined. The query runs lazily inside string.Join, so
			// errors raised while formatting any value are caught here and shown as the message.
			// An empty join gives an empty string, so nothing is appended.
			if (fGroupSummaryDescs.Count > 0)
			{
				string groupTitleSummaryValues;
				try
				{
					groupTitleSummaryValues = string.Join(
						fGroupTitleSummaries.JoinValuesDelimiter,
						from x in fGroupTitleSummaryDescs
						select string.Format(x.DisplayFormat, groupInfo.SummaryValues[x.Key]));
				}
				catch (Exception e)
				{
					groupTitleSummaryValues = e.Message;
				}

				if (!string.IsNullOrWhiteSpace(groupTitleSummaryValues))
				{
					groupTitle +=
						" " +
						fGroupTitleSummaries.JoinValuesPrefix +
						groupTitleSummaryValues +
						fGroupTitleSummaries.JoinValuesSuffix;
				}
			}

			// Handlers see the title built so far and may replace it.
			iGCustomGroupTitleEventArgs e3 = 
				new iGCustomGroupTitleEventArgs(rowIndex, colIndex - 1, colTitle, groupInfo, groupTitle);
			OnCustomGroupTitle(e3);
			
			page.SetCellValue(pageRowIndex, 0, e3.GroupTitle);
		}
		
		/// <summary>
		/// Rebuilds the summary descriptors before a grouping pass and allocates fresh totals.
		/// There is one value and one value count per level and descriptor, plus one row count per
		/// level, all starting at zero.
		/// </summary>
		private void GroupSummaries_Init(int levelCount)
		{
			fGroupSummaryDescs.Clear();

			// Add summaries from groupTitleSummaries
			foreach (iGSummaryDef sd in fGroupTitleSummaries.fItems)
			{
				// Title summary column indexes are shifted up by one into the internal numbering.
				// These descriptors are not group cells.
				fGroupSummaryDescs.Add(new iGGroupSummaryDesc
				{
					ColIndex = sd.ColIndex + 1,
					SummaryType = sd.SummaryType,
					Key = sd.Key,
					IsGroupCell = false,
					DisplayFormat = sd.DisplayFormat
				});
			}
			
			// Add summaries defined in the columns
			for (int colIndex = 0; colIndex < fColCount; colIndex++)
			{
				iGSummaryType st = fColDatas[colIndex].GroupSummaryType;
				if (st != iGSummaryType.None)
				{
					// Summaries defined in columns carry no key or display format.
					fGroupSummaryDescs.Add(new iGGroupSummaryDesc
						{
							ColIndex = colIndex,
							SummaryType = st,
							IsGroupCell = true
						});
				}
			}
			
			// Only title summaries with a non-blank display format appear in the group title.
			fGroupTitleSummaryDescs = (from x in fGroupSummaryDescs
							  where !x.IsGroupCell && !string.IsNullOrWhiteSpace(x.DisplayFormat)
							  select x).ToList<iGGroupSummaryDesc>();

			fGroupTotalValues = new decimal[levelCount, fGroupSummaryDescs.Count];
			fGroupTotalValueCounts = new int[levelCount, fGroupSummaryDescs.Count];
			fGroupTotalCounts = new int[levelCount];
		}
		
		/// <summary>
		/// Adds one data row to the running totals of every level below levelCount. For each
		/// descriptor, the include event may turn off default handling. Otherwise, the cell value
		/// is converted to decimal; if conversion fails, the cell is skipped and not counted. The
		/// row count of each level is incremented regardless.
		/// </summary>
		private void GroupSummaries__Accumulate(int rowIndex, int levelCount)
		{
			for (int i = 0; i < fGroupSummaryDescs.Count; i++)
			{
				iGGroupSummaryDesc x = fGroupSummaryDescs[i];

				int colIndex = x.ColIndex;
				iGIncludeCellInGroupSummaryEventArgs e2 = 
					new iGIncludeCellInGroupSummaryEventArgs(rowIndex, colIndex - 1, x.Key);
				OnIncludeCellInGroupSummary(e2);
				if (e2.DoDefault)
				{
					iGSummaryType st = x.SummaryType;
					
					object value = GetCellDataInternal(rowIndex, colIndex).Value;
					
					decimal val = decimal.Zero;
					if (ConvertCellValueToDecimal(value, ref val))
					{
						for (int k = 0; k < levelCount; k++)
						{
							// Only converted values are counted. Summary types not handled below
							// are just counted, and their value total is left unchanged.
							fGroupTotalValueCounts[k, i]++;
							
							switch (st)
							{
								case iGSummaryType.Sum:
								case iGSummaryType.Average:
									fGroupTotalValues[k, i] += val;
									break;
									
								case iGSummaryType.Min:
									// The first counted value initializes Min and Max, because the
									// totals start at zero and a zero would otherwise win.
									if (fGroupTotalValueCounts[k, i] == 1)
									{
										fGroupTotalValues[k, i] = val;
									}
									else if (val < fGroupTotalValues[k, i])
									{
										fGroupTotalValues[k, i] = val;
									}
									
									break;
								case iGSummaryType.Max:
									if (fGroupTotalValueCounts[k, i] == 1)
									{
										fGroupTotalValues[k, i] = val;
									}
									else if (val > fGroupTotalValues[k, i])
									{
										fGroupTotalValues[k, i] = val;
									}
									
									break;
							}
						}
					}
				}
			}
			
			for (int i = 0; i < levelCount; i++)
			{
				fGroupTotalCounts[i]++;
			}
		}
		#endregion
	}

	#endregion
}
