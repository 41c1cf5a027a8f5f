/*
 * Keeps the grid's per-column state consistent. fColDatas and fDefaultCells are indexed by column
 * index, fColIdxFromOrd maps display order to column index, and the running totals
 * fVisibleColsCount, fVisibleColsWidth, fLastVisibleColIndex and fLastVisibleColOrder track what
 * is shown. Setters check the index, store the new data, adjust those totals, and then run
 * auto-resize, header/footer auto-height and repaint as needed. AddColRange and RemoveColRange
 * first validate keys, merged cells and frozen-area edges, then raise the *ing event and change
 * storage. After that they tell cell pages, header, footer, grouping, sorting, selection, current
 * cell and search-as-type objects about the shifted indices. The rest of the file exposes the
 * grid's column, row and cell collections and its default patterns.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	#region iGrid (Main Class)
	/// <summary>
	/// Represents the iGrid grid control. Allows you to display and edit tabular data.
	/// </summary>
    public partial class iGrid : Control, System.ComponentModel.ISupportInitialize, System.ComponentModel.ICustomTypeDescriptor
    {
        #region Runtimes
        #region IsColVisible
        /// <summary>
        /// Indicates whether the column is visible considering its Visible and ShowWhenGrouped datamembers 
        /// and whether it is an extra column or group column
        /// </summary>
        /// <param name="colIndex">Column index</param>
        /// <param name="colDataVisible">Column Visible data member</param>
        /// <param name="colDataShowWhenGrouped">Column ShowWhenGrouped data member</param>
        /// <param name="takeIntoAccountGrouping">If true then Column GrupedByCol check is also taken into account</param>
        /// <returns>
        /// Returns true if the column is visible, considering its Visible and ShowWhenGrouped datamembers and whether iGrid is grouped.
        /// Also Col Index 0, Group Col and Empty Col return false
        /// </returns>
        internal bool IsColVisible(bool colDataVisible, bool colDataShowWhenGrouped, int colIndex, bool takeIntoAccountGrouping)
        {
            // A grouped column counts as hidden unless ShowWhenGrouped is set or grouping is
            // ignored. For example, Visible=true and ShowWhenGrouped=false on a grouped column
            // with takeIntoAccountGrouping=true gives false.
            bool groupingTakeCare = colDataShowWhenGrouped || !takeIntoAccountGrouping || !IsColGrouped(colIndex);
            // Extra columns are reported as not visible whatever their Visible and ShowWhenGrouped
            // flags say.
            return colDataVisible && groupingTakeCare && !IsExtraCol(colIndex);
        }
        #endregion

        #region Col Internal Methods

        /// <summary>
        /// The key registry gets both the new key and the column's current key, so the old mapping
        /// can be replaced. The key is written into the column data only after that call returns.
        /// </summary>
        internal void SetColKey(int colIndex, string key)
        {
            CheckColIndex(colIndex);
            fColKeys.SetItemKey(colIndex, key, fColDatas[colIndex].Key, fColCount);
            fColDatas[colIndex].Key = key;
        }

        /// <summary>
        /// Validates the width against the column's limits and stores it. The resize, auto-height
        /// and repaint steps run only when the visible total width actually changed.
        /// </summary>
        internal void SetColWidth(int colIndex, int value)
        {
            CheckColIndex(colIndex);
            iGColData colData = fColDatas[colIndex];
            // A negative width, or one outside MinWidth/MaxWidth, throws here before any state
            // changes.
            CheckColWidth(value, colData.MinWidth, colData.MaxWidth);
            // SetColWidthInternal returns false for a hidden column or an unchanged width, so
            // nothing is re-laid out in those cases.
            if (SetColWidthInternal(colIndex, value))
            {
                if (fAutoResizeCols)
                {
                    // Remembered old widths are discarded before auto-resize recomputes widths
                    // using this column's display order.
                    NullOldColWidths();
                    DoAutoResizeCols(0, GetColOrder(colIndex), false, false, false);
                }
                // A column resize can change the height the header and footer need, so both are
                // re-evaluated for the OnResizeCol event.
                AutoHeightHeaderOnEvent(iGAutoHeightEvents.OnResizeCol, false);
                AutoHeightFooterOnEvent(iGAutoHeightEvents.OnResizeCol, false);
                InvalidateGridAndAdjustScrollBarsIfRedraw();
            }
        }

        internal void SetColAllowSizing(int colIndex, bool value)
        {
            CheckColIndex(colIndex);
            // The old value is kept so the change handler receives both values and can compare
            // them.
            bool oldValue = fColDatas[colIndex].AllowSizing;
            fColDatas[colIndex].AllowSizing = value;
            OnColAllowSizingChanged(value, oldValue);
        }

        /// <summary>
        /// Replaces the whole column data without touching keys, width totals or sizing state, so
        /// the caller must supply data whose Width, AllowSizing and Key match the current ones. No
        /// CheckColIndex call is made here, so colIndex must already be in range.
        /// </summary>
        internal void SetColDataNoWidthNoIsRowTextNoAllowSizingChange(int colIndex, iGColData value)
        {
            CheckColData(value);
            fColDatas[colIndex] = value;
            if (fRedraw)
                Invalidate();
        }

        internal void SetColCellStyle(int colIndex, iGCellStyle value)
        {
            CheckColIndex(colIndex);
            // A null style is rejected, so a column's CellStyle set through this path is never
            // null.
            if (value == null) throw new ArgumentNullException();
            if (fRedraw)
                Invalidate();
            fColDatas[colIndex].CellStyle = value;
        }

        internal void SetColColHdrStyle(int colIndex, iGColHdrStyle value)
        {
            CheckColIndex(colIndex);
            if (value == null) throw new ArgumentNullException();
            fColDatas[colIndex].ColHdrStyle = value;
            if (fRedraw)
                Invalidate();
            // A new header style can change the height the header needs, so header auto-height is
            // rerun as a contents change.
            AutoHeightHeaderOnEvent(iGAutoHeightEvents.OnContentsChange, true);
        }

        /// <summary>
        /// Swaps in a complete iGColData and reconciles every derived value with the difference
        /// between the old and new data: keys, sizing state, visible count and width, and the last
        /// visible column.
        /// </summary>
        internal void SetColData(int colIndex, iGColData value)
        {
            CheckColIndex(colIndex);
            CheckColData(value);
            iGColData oldData = fColDatas[colIndex];
            fColDatas[colIndex] = value;
            // Passing both the new and the old key lets the registry move the key mapping to the
            // new value for this column.
            fColKeys.SetItemKey(colIndex, value.Key, oldData.Key, fColCount);
            OnColAllowSizingChanged(value.AllowSizing, oldData.AllowSizing);

            bool visibilityChanged = false;
            bool widthChanged = false;
            // There are four cases. Visible to visible adjusts width only. Visible to hidden
            // subtracts width and count. Hidden to visible adds them. Hidden to hidden changes
            // nothing.
            if (IsColVisible(oldData.Visible, oldData.ShowWhenGrouped, colIndex))
            {
                if (IsColVisible(value.Visible, value.ShowWhenGrouped, colIndex))
                {
                    // For example, a width going from 80 to 120 adds 40 to fVisibleColsWidth and
                    // marks the width as changed.
                    int widthDelta = value.Width - oldData.Width;
                    if (widthDelta != 0)
                    {
                        fVisibleColsWidth += widthDelta;
                        widthChanged = true;
                    }
                }
                else
                {
                    // If the column being hidden was the last visible one, the last-visible
                    // variables are rebuilt from scratch.
                    if (colIndex == fLastVisibleColIndex)
                        UpdateLastVisibleColVars();
                    fVisibleColsWidth -= oldData.Width;
                    fVisibleColsCount--;
                    visibilityChanged = true;
                }
            }
            else if (IsColVisible(value.Visible, value.ShowWhenGrouped, colIndex))
            {
                // A column that becomes visible turns into the last visible column if there was
                // none (index below 0) or if it sits further right in display order.
                int colOrder = GetColOrder(colIndex);
                if (fLastVisibleColIndex < 0 || colOrder > fLastVisibleColOrder)
                {
                    fLastVisibleColIndex = colIndex;
                    fLastVisibleColOrder = colOrder;
                }
                fVisibleColsWidth += value.Width;
                fVisibleColsCount++;
                visibilityChanged = true;
            }
            // Group-related display variables depend on the visible layout, so they are refreshed
            // whichever branch ran.
            UpdateDisplayCellValuesInGroupsVars();

            // layoutChanged decides whether the auto-height and repaint steps below treat this as
            // a layout change or a contents-only change.
            bool layoutChanged = visibilityChanged | widthChanged;
            iGAutoHeightEvents autoHeightEvents = iGAutoHeightEvents.None;
            if (visibilityChanged)
            {
                // Whether the event is a show or a hide follows the new Visible flag.
                if (value.Visible)
                    autoHeightEvents |= iGAutoHeightEvents.OnShowCol;
                else
                    autoHeightEvents |= iGAutoHeightEvents.OnHideCol;
            }
            if (widthChanged)
                autoHeightEvents |= iGAutoHeightEvents.OnResizeCol;

            // Auto-resize runs only when visibility or width changed. It is told whether the
            // header and footer will auto-height for these events, so the two steps are
            // coordinated.
            if (fAutoResizeCols && (visibilityChanged | widthChanged))
            {
                NullOldColWidths();
                DoAutoResizeCols(GetColOrder(colIndex), 1, !layoutChanged, !ShallHeaderAutoHeightOnEvent(autoHeightEvents), !ShallFooterAutoHeightOnEvent(autoHeightEvents));
            }
            AutoHeightHeaderOnEvent(autoHeightEvents, !layoutChanged);
            AutoHeightFooterOnEvent(autoHeightEvents, !layoutChanged);
            InvalidateGridAndAdjustScrollBarsIfRedraw(layoutChanged);
        }

        internal iGColData GetColData(int colIndex)
        {
            CheckColIndex(colIndex);
            return fColDatas[colIndex];
        }

        /// <summary>
        /// Performs a linear search of the order map, costing one pass over fColCount entries. For
        /// example, with fColIdxFromOrd = {0, 2, 1}, column index 1 has order 2.
        /// </summary>
        internal int GetColOrder(int colIndex)
        {
            CheckColIndex(colIndex);
            for (int order = 0; order < fColCount; order++)
            {
                if (fColIdxFromOrd[order] == colIndex)
                    return order;
            }
            // Reached only when the order map does not contain the index, which means
            // fColIdxFromOrd and fColCount disagree.
            throw new Exception();
        }

        /// <summary>
        /// Performs the same search against a caller-supplied order map, with no index check. The
        /// map must hold at least fColCount entries.
        /// </summary>
        private int GetColOrder(int colIndex, int[] colIdxFromOrd)
        {
            for (int order = 0; order < fColCount; order++)
            {
                if (colIdxFromOrd[order] == colIndex)
                    return order;
            }
            throw new Exception();
        }

        /// <summary>
        /// Translates a display order into a column index. The order is range-checked with the
        /// index checker because both share the range 0..fColCount-1.
        /// </summary>
        internal int GetColIndex(int colOrder)
        {
            CheckColIndex(colOrder);
            return fColIdxFromOrd[colOrder];
        }

        internal int AddColRange(int colBeforeIndex, iGColPattern[] colPatterns, int count)
        {
            // This is the regular insertion path. Because init is false, inserting before column 0
            // is refused.
            return AddColRange(colBeforeIndex, colPatterns, count, false);
        }

        /// <summary>
        /// Inserts count columns before colBeforeIndex, or appends them when colBeforeIndex equals
        /// fColCount, and returns the index of the first new column. When colPatterns is null,
        /// every new column copies DefaultCol; otherwise column i takes colPatterns[i].
        /// </summary>
        internal int AddColRange(int colBeforeIndex, iGColPattern[] colPatterns, int count, bool init)
        {
            // Any cell edit, mouse operation and search-as-type are ended before the column set
            // changes.
            CancelAnyEdit();
            EmptyMouse();
            CancelSearchAsType();
            NullOldColWidths();

            if (count <= 0)
                throw new ArgumentOutOfRangeException("count", "Value cannot be less than or equal to zero");
            // fColCount itself is accepted as the insertion point and means appending at the end.
            if (colBeforeIndex != fColCount)
                CheckColIndex(colBeforeIndex);
            // Outside initialisation, no column may be inserted before index 0, the row text
            // column.
            if (!init && colBeforeIndex < 1)
                throw new ArgumentOutOfRangeException("Cannot insert columns before the row text column");

            int colBeforeOrder;
            // When appending, the new columns go to the end of the display order as well.
            if (colBeforeIndex == fColCount)
            {
                colBeforeOrder = fColCount;
            }
            else
            {
                colBeforeOrder = GetColOrder(colBeforeIndex);
                // Inserting between two displayed neighbours must not split a merged cell that
                // spans both of them. Orders 0 and 1 are not checked.
                if (1 < colBeforeOrder && colBeforeOrder < fColCount && !CanSeparateCols(fColIdxFromOrd[colBeforeOrder - 1], colBeforeIndex, null))
                    throw new ArgumentException("Cannot break merged cells");
                // If the insertion lies inside the frozen area, the two columns that will sit on
                // either side of the frozen edge afterwards must be separable.
                if (fFrozenColCount > 1 && colBeforeOrder + count < fFrozenColCount && !CanSeparateCols(fColIdxFromOrd[fFrozenColCount - count - 1], fColIdxFromOrd[fFrozenColCount - count], null))
                    throw new ArgumentException("Frozen area edge cannot break merged cells");
            }

            // The pattern array must match count exactly, contain no nulls, and have no key that
            // repeats inside the array or already belongs to an existing column.
            if (colPatterns != null)
            {
                if (colPatterns.Length != count)
                    throw new ArgumentException();
                for (int i = 0; i < count; i++)
                {
                    iGColPattern colPattern = colPatterns[i];
                    if (colPattern == null)
                        throw new ArgumentException("Array element cannot be null");
                    string key = colPattern.Key;
                    if (iGKeyManager.IsKeySpecified(key))
                    {
                        // Each specified key is compared with every earlier pattern in the array.
                        // For example, keys A, B, A fail at the third pattern.
                        for (int j = 0; j < i; j++)
                        {
                            if (iGKeyManager.IsKeySpecified(colPatterns[j].Key) && colPatterns[j].Key == key)
                                throw new ArgumentException("Key already exists");
                        }
                        if (fColKeys.GetItemIndexFromKey(key) != -1)
                            throw new ArgumentException("Key already exists");
                    }
                }
            }

            // Row text cells must not overlap frozen columns or merged cells, checked against the
            // column count after insertion.
            CheckRowTextCellsOverlapWithFrozenCols(fRowMode, fRowTextVisible, fRowTextStartColNear, fRowTextEndColFar, fFrozenColCount, fColCount + count);
            CheckRowTextCellsOverlapWithMergedCells(fRowMode, fRowTextVisible, fRowTextStartColNear, fRowTextEndColFar, colBeforeOrder, count);

            // Event arguments carry the insertion index minus one.
            iGColSetChangeEventArgs addingArgs = new iGColSetChangeEventArgs(colBeforeIndex - 1, count);
            // Raised after all validation and before any array is modified.
            OnColsAdding(addingArgs);

            // Keys of columns at or after the insertion point are shifted before the arrays grow.
            fColKeys.BeforeAddItems(colBeforeIndex, count);
            fDefaultCells = (iGCellData[])iGArrayManager.ExtendArray(fDefaultCells, typeof(iGCellData), colBeforeIndex, count, fColCount, true);
            // Order-map entries that point at indices at or past the insertion point move up by
            // count. For example, inserting 2 columns before index 3 turns index 3 into 5.
            if (colBeforeIndex < fColCount)
            {
                for (int order = 0; order < fColCount; order++)
                {
                    if (fColIdxFromOrd[order] >= colBeforeIndex)
                        fColIdxFromOrd[order] += count;
                }
            }
            // fColDatas grows at the index position, while fColIdxFromOrd grows at the order
            // position, because the two arrays are addressed differently.
            fColDatas = (iGColData[])iGArrayManager.ExtendArray(fColDatas, typeof(iGColData), colBeforeIndex, count, fColCount, false);
            fColIdxFromOrd = (int[])iGArrayManager.ExtendArray(fColIdxFromOrd, typeof(int), colBeforeOrder, count, fColCount, false);
            fColCount += count;

            for (int i = 0; i < count; i++)
            {
                // The new columns take consecutive display orders and consecutive indices, so they
                // appear side by side.
                fColIdxFromOrd[colBeforeOrder + i] = colBeforeIndex + i;
                if (colPatterns == null)
                {
                    // Last-visible tracking works in two ways. A visible new column placed beyond
                    // the current last visible order becomes the last visible column. Otherwise an
                    // existing last column at or after the insertion index moves up by one for
                    // each inserted column.
                    if (!IsExtraCol(colBeforeOrder + i))
                    {
                        if (fDefaultCol.fColData.Visible && colBeforeOrder + i > fLastVisibleColOrder)
                            fLastVisibleColIndex = colBeforeIndex + i;
                        else if (colBeforeIndex <= fLastVisibleColIndex)
                            fLastVisibleColIndex++;
                        if (fDefaultCol.fColData.Visible)
                        {
                            fVisibleColsCount++;
                            fVisibleColsWidth += fDefaultCol.ColData.Width;
                        }
                    }
                    // Each new column takes the default column's data and default cell. Its styles
                    // are then assigned separately per column.
                    fColDatas[colBeforeIndex + i] = fDefaultCol.ColData;
                    fDefaultCells[colBeforeIndex + i] = fDefaultCol.DefaultCell;
                    SetNewColumnsCellStyle(colBeforeIndex + i);
                    SetNewColumnsHeaderStyle(colBeforeIndex + i);
                }
                else
                {
                    iGColPattern colPattern = colPatterns[i];
                    if (!IsExtraCol(colBeforeOrder + i))
                    {
                        if (colPattern.fColData.Visible && colBeforeOrder + i > fLastVisibleColOrder)
                            fLastVisibleColIndex = colBeforeIndex + i;
                        else if (colBeforeIndex + i <= fLastVisibleColIndex)
                            fLastVisibleColIndex++;
                        if (colPattern.fColData.Visible)
                        {
                            fVisibleColsCount++;
                            fVisibleColsWidth += colPattern.Width;
                        }
                    }
                    // Keys were already checked for duplicates above, so registering them here
                    // does not collide.
                    string key = colPattern.Key;
                    if (iGKeyManager.IsKeySpecified(key))
                        fColKeys.SetItemKey(colBeforeIndex + i, key, null, fColCount);
                    fColDatas[colBeforeIndex + i] = colPattern.ColData;
                    fDefaultCells[colBeforeIndex + i] = colPattern.DefaultCell;
                    // Styles supplied by the pattern are kept, and only missing cell or header
                    // styles are created.
                    if (colPatterns[i].fColData.CellStyle == null)
                        SetNewColumnsCellStyle(colBeforeIndex + i);
                    if (colPatterns[i].ColHdrStyle == null)
                        SetNewColumnsHeaderStyle(colBeforeIndex + i);
                }
            }
            // Insertions can shift the last visible column's order, so it is looked up again.
            if (fLastVisibleColIndex >= 0)
                fLastVisibleColOrder = GetColOrder(fLastVisibleColIndex);

            // Every existing cell page makes room for the new columns, using the default cells
            // array.
            if (fPageCount > 0)
            {
                for (int page = 0; page < fPageCount; page++)
                    fPages[page].AddCol(colBeforeIndex, count, fDefaultCells);
            }

            // Header data for the new columns comes from each pattern, or from DefaultCol for all
            // of them.
            iGColHdrData[] colHdrs = new iGColHdrData[count];
            if (colPatterns != null)
            {
                for (int i = 0; i < count; i++)
                    colHdrs[i] = colPatterns[i].ColHdr;
            }
            else
            {
                for (int i = 0; i < count; i++)
                    colHdrs[i] = fDefaultCol.ColHdr;
            }
            HeaderOnColAdded(colHdrs, colBeforeIndex, count);
            FooterOnColAdded(colBeforeIndex, count);

            // Grouping and sorting objects remap their per-column parameters. fLastGroupObject is
            // updated only when a current group object exists.
            if (fGroupObject != null)
            {
                fGroupObject.OnGridAddColRange(colBeforeIndex, count);
                if (fLastGroupObject != null)
                    fLastGroupObject.OnGridAddColRange(colBeforeIndex, count);
            }
            if (fSortObject != null)
                fSortObject.OnGridAddColRange(colBeforeIndex, count);
            fGroupTitleSummaries.OnGridAddColRange(colBeforeIndex, count);
            fMergedCells.OnColRangeAdded(colBeforeIndex, count);
            fSelectedCells.OnColRangeAdded(colBeforeIndex, count);
            CurCellOnColAdded(colBeforeIndex, count);
            UpdateDisplayCellValuesInGroupsVars();
            AdjustSearchAsTypeObject();
            if (fSearchAsTypeObject.fManager != null)
                fSearchAsTypeObject.fManager.OnColAdded(colBeforeIndex, count);

            // Auto-resize covers all columns after an insertion. The header and footer auto-height
            // flags let it skip work those later steps will redo.
            if (fAutoResizeCols)
                DoAutoResizeCols(0, 0, false, !ShallHeaderAutoHeightOnEvent(iGAutoHeightEvents.OnAddCol), !ShallFooterAutoHeightOnEvent(iGAutoHeightEvents.OnAddCol));
            // During initialisation, header and footer heights are not auto-adjusted here.
            if (!init)
            {
                AutoHeightHeaderOnEvent(iGAutoHeightEvents.OnAddCol, false);
                AutoHeightFooterOnEvent(iGAutoHeightEvents.OnAddCol, false);
            }
            // The tree column index shifts by count when columns are inserted at or before it.
            if (IsTreeColSpecified() && colBeforeIndex <= fTreeColIndex)
                fTreeColIndex += count;

            iGColSetChangeEventArgs addedArgs = new iGColSetChangeEventArgs(colBeforeIndex - 1, count);
            OnColsAdded(addedArgs);
            InvalidateGridAndAdjustScrollBarsIfRedraw();
            // The returned value is the index of the first inserted column, which is the same
            // value as colBeforeIndex.
            return colBeforeIndex;
        }

        /// <summary>
        /// Removes count columns starting at colIndex. It first decides whether sorting or grouping
        /// must be redone, then validates the removal, raises ColsRemoving, updates storage and
        /// every dependent object, and finally regroups or resorts.
        /// </summary>
        internal void RemoveColRange(int colIndex, int count)
        {
            bool mustResort = false;
            // A resort is needed only when the grid stays sorted and at least one removed column
            // has a sort position.
            if (fStaySorted && fSortObject != null)
            {
                for (int col = colIndex + count - 1; col >= colIndex; col--)
                {
                    if (fSortObject.fParams[col].SortIndex >= 0)
                    {
                        mustResort = true;
                        break;
                    }
                }
            }

            bool mustRegroup = false;
            // A regroup is needed when at least one removed column is part of the current
            // grouping.
            if (fGroupObject != null && fLastGroupObject != null)
            {
                for (int col = colIndex + count - 1; col >= colIndex; col--)
                {
                    if (fLastGroupObject.fParams[col].SortOrder != iGSortOrder.None)
                    {
                        mustRegroup = true;
                        break;
                    }
                }
            }

            CheckColIndexAndCount(colIndex, count, "colIndex");
            // Column 0 is the row text column and is always kept.
            if (colIndex < 1)
                throw new ArgumentOutOfRangeException("Cannot remove the row text column");

            int colOrder = GetColOrder(colIndex);
            CheckRowTextCellsOverlapWithMergedCells(fRowMode, fRowTextVisible, fRowTextStartColNear, fRowTextEndColFar, colOrder, -count);
            // Regrouping or resorting must not break merged cells, so this is checked before
            // anything changes.
            if (mustResort | mustRegroup)
                CheckSortGroupBreakMergedCells();

            // remains marks which display positions survive the removal. Order 0 is never examined
            // and keeps its default of false.
            bool[] remains = new bool[fColCount];
            for (int order = 1; order < fColCount; order++)
            {
                int index = fColIdxFromOrd[order];
                remains[order] = index < colIndex || index >= colIndex + count;
            }
            // Wherever survival flips between neighbouring orders, the two columns must be
            // separable. For example, flags T,F,F,T at orders 1 to 4 check the pairs (1,2) and
            // (3,4).
            bool prevRemains = remains[1];
            for (int order = 2; order < fColCount; order++)
            {
                if (prevRemains != remains[order])
                {
                    if (!CanSeparateCols(fColIdxFromOrd[order - 1], fColIdxFromOrd[order], null))
                        throw new ArgumentException("Cannot break merged cells");
                    prevRemains = remains[order];
                }
            }

            // Builds the order map as it will look after removal, still holding old indices, so
            // the frozen edge can be tested against the future layout.
            int[] newColIdxFromOrd = new int[fColCount - count];
            int newOrder = 0;
            for (int order = 0; order < fColCount; order++)
            {
                int index = fColIdxFromOrd[order];
                if (index < colIndex || index >= colIndex + count)
                {
                    newColIdxFromOrd[newOrder] = index;
                    newOrder++;
                }
            }
            // If the removal reaches into the frozen area, the columns that will border the frozen
            // edge must be separable.
            if (fFrozenColCount > 1 && colOrder < fFrozenColCount && fFrozenColCount + count < fColCount && !CanSeparateCols(newColIdxFromOrd[fFrozenColCount - 1], newColIdxFromOrd[fFrozenColCount], null))
                throw new ArgumentException("Frozen area edge cannot break merged cells");

            iGColSetChangeEventArgs removingArgs = new iGColSetChangeEventArgs(colIndex - 1, count);
            OnColsRemoving(removingArgs);

            // Edits, mouse state and search-as-type are cancelled only once the removal has passed
            // validation and the removing event has been raised.
            CancelAnyEdit();
            EmptyMouse();
            CancelSearchAsType();
            NullOldColWidths();
            ReAdjustGroupBoxColHdrWidthsWhenRequired();
            fColKeys.BeforeRemoveItems(colIndex, count);

            // For each cell in the removed columns, the horizontal and vertical merged-cell
            // counters drop for its spans. A cell spanning both ways lowers all three counters.
            if (fMergedCellCountAll > 0)
            {
                for (int col = colIndex; col < colIndex + count; col++)
                {
                    for (int row = 0; row < fRowCount; row++)
                    {
                        iGCellData cellData = GetCellDataInternal(row, col);
                        if (cellData.SpanCols > 1)
                            fMergedCellCountHorz--;
                        if (cellData.SpanRows > 1)
                            fMergedCellCountVert--;
                        if (cellData.SpanCols > 1 || cellData.SpanRows > 1)
                            fMergedCellCountAll--;
                    }
                }
                fMergedCells.OnColRangeRemoved(colIndex, count);
            }

            for (int page = 0; page < fPageCount; page++)
                fPages[page].RemoveCol(colIndex, count);

            // Copies the surviving order map back, shifting indices above the removed range down
            // by count. For example, removing 2 columns at index 3 turns index 6 into 4. The array
            // keeps its old length, so only the first fColCount entries are meaningful afterwards.
            for (int order = newColIdxFromOrd.Length - 1; order >= 0; order--)
            {
                int index = newColIdxFromOrd[order];
                if (index >= colIndex)
                    index -= count;
                fColIdxFromOrd[order] = index;
            }

            fDefaultCells = (iGCellData[])iGArrayManager.ShortenArray(fDefaultCells, typeof(iGCellData), colIndex, count, fColCount, true);
            // Visible totals are reduced while fColDatas still holds the removed entries, so their
            // widths and flags can be read.
            for (int col = colIndex + count - 1; col >= colIndex; col--)
            {
                iGColData colData = fColDatas[col];
                if (IsColVisible(colData.Visible, colData.ShowWhenGrouped, col))
                {
                    fVisibleColsCount--;
                    fVisibleColsWidth -= colData.Width;
                }
            }
            fColDatas = (iGColData[])iGArrayManager.ShortenArray(fColDatas, typeof(iGColData), colIndex, count, fColCount, false);
            fColCount -= count;

            HeaderOnColRemoved(colIndex, count);
            FooterOnColRemoved(colIndex, count);
            fSelectedCells.OnColRangeRemoved(colIndex, count);
            CurCellOnColRemoved(colIndex, count);
            UpdateDisplayCellValuesInGroupsVars();
            AdjustSearchAsTypeObject();
            if (fSearchAsTypeObject.fManager != null)
                fSearchAsTypeObject.fManager.OnColRemoved(colIndex, count);

            // Each removed column that was in the last grouping reduces fVisibleColsWidth by
            // fLevelIndent.
            if (fGroupObject != null)
            {
                if (fLastGroupObject != null)
                {
                    for (int col = colIndex + count - 1; col >= colIndex; col--)
                    {
                        if (fLastGroupObject.fParams[col].SortOrder != iGSortOrder.None)
                            fVisibleColsWidth -= fLevelIndent;
                    }
                    fLastGroupObject.OnGridRemoveColRange(colIndex, count);
                }
                fGroupObject.OnGridRemoveColRange(colIndex, count);
            }
            if (fSortObject != null)
                fSortObject.OnGridRemoveColRange(colIndex, count);
            fGroupTitleSummaries.OnGridRemoveColRange(colIndex, count);

            // Regrouping takes precedence. Otherwise a required resort covers all rows.
            if (mustRegroup)
                Group();
            else if (mustResort)
                SortInternal(0, fRowCount);

            if (fAutoResizeCols)
                DoAutoResizeCols(0, 0, false, !ShallHeaderAutoHeightOnEvent(iGAutoHeightEvents.OnRemoveCol), !ShallFooterAutoHeightOnEvent(iGAutoHeightEvents.OnRemoveCol));
            AutoHeightHeaderOnEvent(iGAutoHeightEvents.OnRemoveCol, false);
            AutoHeightFooterOnEvent(iGAutoHeightEvents.OnRemoveCol, false);

            // If the last visible column was removed, the last-visible variables are rebuilt.
            // Otherwise a last visible column to the right of colIndex shifts down by count, and
            // its order is read again from the new map.
            if (fLastVisibleColIndex >= colIndex && fLastVisibleColIndex < colIndex + count)
            {
                UpdateLastVisibleColVars();
            }
            else if (fLastVisibleColIndex >= 0)
            {
                if (fLastVisibleColIndex > colIndex)
                    fLastVisibleColIndex -= count;
                fLastVisibleColOrder = GetColOrder(fLastVisibleColIndex);
            }

            if (IsTreeColSpecified())
            {
                // Removing the tree column clears the tree column index to -1. A tree column to
                // the right of the removed range shifts down by count.
                if (colIndex <= fTreeColIndex && colIndex + count > fTreeColIndex)
                    fTreeColIndex = -1;
                else if (colIndex < fTreeColIndex)
                    fTreeColIndex -= count;
            }

            iGColSetChangeEventArgs removedArgs = new iGColSetChangeEventArgs(colIndex - 1, count);
            OnColsRemoved(removedArgs);
            InvalidateGridAndAdjustScrollBarsIfRedraw();
        }

        /// <summary>
        /// Removes every column except the row text column at index 0. With only that column
        /// present, nothing happens.
        /// </summary>
        internal void ClearCols()
        {
            if (fColCount == 1) return;
            RemoveColRange(1, fColCount - 1);
        }

        internal iGCellData GetDefaultCell(int colIndex)
        {
            CheckColIndex(colIndex);
            return fDefaultCells[colIndex];
        }

        internal void SetDefaultCell(int colIndex, iGCellData cellData)
        {
            CheckColIndex(colIndex);
            fDefaultCells[colIndex] = cellData;
        }

        internal void SetDefaultCellImageIndex(int colIndex, int value)
        {
            CheckColIndex(colIndex);
            fDefaultCells[colIndex].ImageIndex = value;
        }

        internal void SetDefaultCellValue(int colIndex, object value)
        {
            CheckColIndex(colIndex);
            fDefaultCells[colIndex].Value = value;
        }

        internal void SetDefaultCellAuxValue(int colIndex, object value)
        {
            CheckColIndex(colIndex);
            fDefaultCells[colIndex].AuxValue = value;
        }

        /// <summary>
        /// An unspecified key throws ArgumentNullException or returns -1, depending on
        /// throwException. An unknown key returns -1 unless throwing was requested.
        /// </summary>
        internal int ColKeyToIndex(string key, bool throwException)
        {
            if (!iGKeyManager.IsKeySpecified(key))
            {
                if (throwException) throw new ArgumentNullException();
                return -1;
            }
            int colIndex = GetColIndexFromKey(key);
            if (colIndex == -1 && throwException)
                throw new ArgumentException("The specified key was not found");
            return colIndex;
        }

        /// <summary>
        /// Unlike ColKeyToIndex, an unspecified key always throws here.
        /// </summary>
        internal bool ColKeyExists(string key)
        {
            if (!iGKeyManager.IsKeySpecified(key)) throw new ArgumentNullException();
            return GetColIndexFromKey(key) != -1;
        }

        private int GetColIndexFromKey(string key)
        {
            return fColKeys.GetItemIndexFromKey(key);
        }

        /// <summary>
        /// A negative limit means that bound is not applied. For example, min -1 and max 200 reject
        /// 250 but accept 0.
        /// </summary>
        internal static void CheckColWidth(int value, int minWidth, int maxWidth)
        {
            if (value < 0)
                throw new ArgumentOutOfRangeException("value", "Width cannot be negative");
            if ((minWidth >= 0 && value < minWidth) || (maxWidth >= 0 && value > maxWidth))
                throw new ArgumentException("Column width is out of min/max range");
        }

        /// <summary>
        /// The comparison applies only when both limits are set, meaning both are non-negative.
        /// </summary>
        internal static void CheckColWidthMinMaxValues(int minWidth, int maxWidth)
        {
            if (minWidth >= 0 && maxWidth >= 0 && minWidth > maxWidth)
                throw new ArgumentException("The maximum column width cannot exceed the minimum column width");
        }

        /// <summary>
        /// Clamps width into the allowed range and returns whether it changed. The maximum is
        /// checked first and returns immediately. Without a minimum, a negative width becomes 0.
        /// For example, width 300 with max 250 becomes 250 and returns true.
        /// </summary>
        internal static bool AdjustColWidthAfterMinMaxWidthChange(ref int width, int minWidth, int maxWidth)
        {
            if (maxWidth >= 0 && width > maxWidth)
            {
                width = maxWidth;
                return true;
            }
            if (minWidth >= 0)
            {
                if (width < minWidth)
                {
                    width = minWidth;
                    return true;
                }
            }
            else if (width < 0)
            {
                width = 0;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clamps and stores the width even for a hidden column. It returns true, and adjusts
        /// fVisibleColsWidth, only when the column is visible and its width changed. For example,
        /// 100 clamped up to min 120 adds 20.
        /// </summary>
        private bool SetColWidthInternal(int colIndex, int value)
        {
            iGColData colData = fColDatas[colIndex];
            AdjustColWidthAfterMinMaxWidthChange(ref value, colData.MinWidth, colData.MaxWidth);
            int widthDelta = value - colData.Width;
            fColDatas[colIndex].Width = value;
            if (!IsColVisible(colData.Visible, colData.ShowWhenGrouped, colIndex))
                return false;
            if (widthDelta != 0)
            {
                fVisibleColsWidth += widthDelta;
                UpdateDisplayCellValuesInGroupsVars();
                return true;
            }
            return false;
        }

        /// <summary>
        /// A new column receives a clone of the default column's cell style, or a fresh iGCellStyle
        /// when none is set. The default's style object itself is never assigned.
        /// </summary>
        private void SetNewColumnsCellStyle(int colIndex)
        {
            if (fDefaultCol.CellStyle != null)
            {
                fColDatas[colIndex].CellStyle = fDefaultCol.CellStyle.Clone();
                return;
            }
            iGCellStyle cellStyle = new iGCellStyle(true);
            fColDatas[colIndex].CellStyle = cellStyle;
        }

        /// <summary>
        /// Same rule for header styles: a clone of the default column's header style, or a fresh
        /// iGColHdrStyle.
        /// </summary>
        private void SetNewColumnsHeaderStyle(int colIndex)
        {
            if (fDefaultCol.ColHdrStyle != null)
            {
                fColDatas[colIndex].ColHdrStyle = fDefaultCol.ColHdrStyle.Clone();
                return;
            }
            iGColHdrStyle colHdrStyle = new iGColHdrStyle(true);
            fColDatas[colIndex].ColHdrStyle = colHdrStyle;
        }

        #endregion
        #endregion

        #region Control Properties

        #region Land Properties

        #region Col Methods, land properties and public other objects

        #region CreateRowCellStyle

        /// <summary>
        /// Gets or sets a value indicating whether iGrid automatically creates the row's cell style object if it was not set.
        /// </summary>
        [Category("Behavior"), DefaultValue(true), Description("Determines whether iGrid automatically creates the row's cell style object if it was not set.")]
        public bool CreateRowCellStyleDynamically
        {
            get
            {
                return fCreateRowCellStyleDynamically;
            }
            set
            {
                fCreateRowCellStyleDynamically = value;
            }
        }

        #endregion

        #region PageCapacity

        /// <summary>
        /// Gets or sets the capacity of the cell pages.
        /// </summary>
        [Category("Behavior"), DefaultValue(100), Description("The capacity of the cell pages.")]
        public int PageCapacity
        {
            get
            {
                return fPageCapacity;
            }
            set
            {
                // Capacity can change only while no cell page exists. Setting it reallocates
                // fRowsMap at the new capacity.
                if (fPageCapacity == value) return;
                if (fPageCount > 0) throw new ArgumentException("Cannot set page capacity after rows are added");
                fPageCapacity = value;
                fRowsMap = new iGRowNavigator[fPageCapacity];
            }
        }

        #endregion

        #region Cols

        /// <summary>
        /// Gets the collection of the columns.
        /// </summary>
        [Category("Data"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), RefreshProperties(RefreshProperties.All), Description("The collection of the columns.")]
        public iGColCollection Cols
        {
            get
            {
                return fColCollection;
            }
        }

        #endregion

        #endregion Cols

        #region Row Methods, land properties

        #region Rows

        /// <summary>
        /// Gets the collection of the rows.
        /// </summary>
        [Category("Data"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("The collection of the rows.")]
        public iGRowCollection Rows
        {
            get
            {
                return fRowCollection;
            }
        }

        #endregion

        #region DefaultRowHeightAutoSet

        /// <summary>
        /// Gets or sets a value indicating whether DefaultRow.Height and DefaultRow.NormalCellHeight 
        /// are rewritten with optimal values to display 1 line of cell text after initialization in ISupportInitialize.EndInit().
        /// </summary>
        [Category("Default Settings"), Description("Determines whether DefaultRow.Height and DefaultRow.NormalCellHeight are rewritten with optimal values to display 1 line of cell text after initialization in ISupportInitialize.EndInit().")]
        [DefaultValue(true)]
        public bool DefaultRowHeightAutoSet
        {
            get
            {
                return fDefaultRowHeightAutoSet;
            }
            set
            {
                fDefaultRowHeightAutoSet = value;
            }
        }

        #endregion

        #region DefaultRow

        /// <summary>
        /// Gets or sets the default parameters of the rows.
        /// </summary>
        [Category("Default Settings"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), TypeConverter("EvteRio.Windows.iGridLib.Design.iGDesignTimeDefaultRowPatternConverter, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0"), Description("The default parameters of the rows.")]
        public iGRowPattern DefaultRow
        {
            get
            {
                // At design time, the default row pattern is replaced once by a design-time
                // subclass bound to this grid. Later reads return that instance.
                if (DesignMode && !(fDefaultRow is iGDesignTimeDefaultRowPattern))
                    fDefaultRow = new iGDesignTimeDefaultRowPattern(this);
                return fDefaultRow;
            }
            set
            {
                // The default row pattern can never be set to null.
                if (value == null) throw new ArgumentNullException();
                fDefaultRow = value;
            }
        }

        #endregion

        #endregion Rows

        #region Default Cell and Column Methods, land properties

        #region DefaultCol

        /// <summary>
        /// Gets or sets the default parameters of the columns.
        /// </summary>
        [Category("Default Settings"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), TypeConverter("EvteRio.Windows.iGridLib.Design.iGDesignTimeDefaultColPatternConverter, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0"), Description("The default parameters of the columns.")]
        public iGColPattern DefaultCol
        {
            get
            {
                // Same design-time substitution for the default column pattern, done once and then
                // reused.
                if (DesignMode && !(fDefaultCol is iGDesignTimeDefaultColPattern))
                    fDefaultCol = new iGDesignTimeDefaultColPattern(this);
                return fDefaultCol;
            }
            set
            {
                // Null is rejected because new columns read their data, default cell and styles
                // from this pattern.
                if (value == null) throw new ArgumentNullException();
                fDefaultCol = value;
            }
        }

        #endregion

        #endregion Default Cell and Column Methods, land properties

        #region Default Values and Other Methods, land properties

        #region Cells

        /// <summary>
        /// Gets the collection of the cells. This collection does not contain empty cells, and cells that contain the default value.
        /// </summary>
        [Browsable(false)]
        public iGCellCollection Cells
        {
            get
            {
                return fCellCollection;
            }
        }

        #endregion

        #region CellValues

        /// <summary>
        /// Gets the table of data that associates iGColPattern (columns) and iGRowPattern (rows) with cell values. This collection contains all cells.
        /// </summary>
        [Browsable(false)]
        public iGCellValues CellValues
        {
            get
            {
                return fCellValues;
            }
        }

        #endregion

        #region RowTextCol

        /// <summary>
        /// Gets the parameters of the row text column. The cells of this column are displayed in the group rows and under the normal cells in the normal rows.
        /// </summary>
        [Category("Data"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), TypeConverter("EvteRio.Windows.iGridLib.Design.iGRowTextColObjectConverter, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0"), Description("The parameters of the row text column. The cells of this column are displayed in the group rows and under the normal cells in the normal rows.")]
        public iGCol RowTextCol
        {
            get
            {
                return fRowTextColObject;
            }
        }

        #endregion

        #region DefaultAutoGroupRow

        /// <summary>
        /// Gets the default parameters of the automatically created group rows.
        /// </summary>
        [Category("Default Settings"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), TypeConverter("EvteRio.Windows.iGridLib.Design.iGExpandableTypeConverter, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0"), Description("The default parameters of the automatically created group rows.")]
        public iGDefaultAutoGroupRow DefaultAutoGroupRow
        {
            get
            {
                // Created on first access and cached for later reads.
                if (fDefaultAutoGroupRow == null) fDefaultAutoGroupRow = new iGDefaultAutoGroupRow(this);
                return fDefaultAutoGroupRow;
            }
        }

        #endregion end DefaultAutoGroupRow

        #region DefaultAutoGroupRowHeight Helper and DefaultAutoGroupRowExpanded

        /// <summary>
        /// Plain stored value with no validation or side effects, like the two accessors below.
        /// </summary>
        internal int DefaultAutoGroupRowHeight
        {
            get
            {
                return fDefaultAutoGroupRowHeight;
            }
            set
            {
                fDefaultAutoGroupRowHeight = value;
            }
        }

        internal bool DefaultAutoGroupRowExpanded
        {
            get
            {
                return fDefaultAutoGroupRowExpanded;
            }
            set
            {
                fDefaultAutoGroupRowExpanded = value;
            }
        }

        internal iGTreeButtonState DefaultAutoGroupRowTreeButton
        {
            get
            {
                return fDefaultAutoGroupRowTreeButton;
            }
            set
            {
                fDefaultAutoGroupRowTreeButton = value;
            }
        }

        #endregion
        
        #endregion Default Values and Other Methods, land properties

        #endregion end Land Properties
        #endregion
    }
    #endregion
}
