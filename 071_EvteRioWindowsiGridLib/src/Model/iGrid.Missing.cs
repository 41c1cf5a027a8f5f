/*
 * Holds internal state and helper methods of the iGrid control, mostly for the footer, sorting,
 * grouping and tool tips. Footer cells live in a row-major array of fColCount × fFooterRowCount
 * entries that is read through fFooterSpanMap. CreateFooterData sets that array up, and
 * FooterOnColAdded and FooterOnColRemoved rebuild it after fColCount has changed. The repaint
 * helpers check fRedraw, so they do nothing while BeginUpdate has turned redrawing off, and the
 * last EndUpdate repaints once. The sort helpers read fSortObject and fLastGroupObject:
 * GetRowBeforeToInsert binary-searches for an insertion row, and the header drawing helpers work
 * out each column's displayed sort number.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib {
	public partial class iGrid {
		internal int fColCount;
		internal iGInternalOrderedCellCollection fMergedCells;
		internal iGInternalOrderedCellCollection fSelectedCells;
		internal iGInternalOrderedRowCollection fSelectedRows;
		internal iGColCollection fColCollection;
		internal iGRowCollection fRowCollection;
		internal iGCellCollection fCellCollection;
		internal iGCellValues fCellValues;
		internal iGColPattern fDefaultCol;
		internal iGRowPattern fDefaultRow;
		internal iGCol fRowTextColObject;
		internal iGCellStyle[] fAutoGroupRowLevelStyles;
		internal iGHdrRowCollection fHeaderRowCollection;
		internal iGColHdrCollection fColHdrCollection;
		internal iGFooterRowCollection fFooterRowCollection;
		internal iGFooterCellCollection fFooterCellCollection;
		/// <summary>One footer row of the default height; each footer cell its own (no merges).</summary>
		internal void CreateFooterData() {
			// fFooterRowCount must already be set. Each footer row starts visible at 19 pixels
			// high, and passing null old cells gives every cell new data with ImageIndex -1.
			fFooterRows = new iGFooterRowData[fFooterRowCount];
			for (int i = 0; i < fFooterRowCount; i++) fFooterRows[i] = new iGFooterRowData { Visible = true, Height = 19 };
			RebuildFooterCells(null, 0, 0);
		}

		/// <summary>Rebuilds the row-major footer cell and span arrays for fColCount columns; colDelta columns were inserted (positive) or removed (negative) at colIndex.</summary>
		private void RebuildFooterCells(iGFooterCellData[] oldCells, int colIndex, int colDelta) {
			// fColCount already holds the new column count, so the old count is found by
			// subtracting colDelta; for example, 5 columns after inserting 2 means there were 3
			// before.
			int oldColCount = fColCount - colDelta;
			int count = fColCount * fFooterRowCount;
			iGFooterCellData[] cells = new iGFooterCellData[count];
			// Each cell starts as its own span: every entry points at its own index, so
			// GetFooterCellDataInternal returns that cell's own data.
			fFooterSpanMap = new int[count];
			for (int r = 0; r < fFooterRowCount; r++)
				for (int c = 0; c < fColCount; c++) {
					// Row-major index: row r, column c sits at r * fColCount + c.
					int i = r * fColCount + c;
					fFooterSpanMap[i] = i;
					// Columns before colIndex keep their index. On insert, the new columns map to
					// -1 (no old cell) and later columns shift back by colDelta; on removal they
					// map to c plus the removed count. For example, inserting 2 at index 1 into 3
					// columns maps the new columns 0..4 to 0,-1,-1,1,2, and removing 1 at index 1
					// from 4 columns maps 0..2 to 0,2,3.
					int oldCol = c < colIndex ? c : colDelta > 0 ? (c < colIndex + colDelta ? -1 : c - colDelta) : c - colDelta;
					// Old data is reused only when oldCells is given and the old column is in
					// range, using oldColCount as the old row stride; any other cell gets new data
					// with ImageIndex -1.
					cells[i] = oldCells != null && oldCol >= 0 && oldCol < oldColCount ? oldCells[r * oldColCount + oldCol] : new iGFooterCellData { ImageIndex = -1 };
				}
			// The new array is assigned only after the loop, because oldCells may be fFooterCells
			// itself and must stay readable while it is copied from.
			fFooterCells = cells;
		}
		/// <summary>
		/// Caches Application.RenderWithVisualStyles; the cache is refreshed again when user
		/// preferences change.
		/// </summary>
		internal void SetIsAppRenderedWithVisualStylesVars() { fIsAppRenderedWithVisualStyles = Application.RenderWithVisualStyles; }
		internal iGHeader fHeader;
		internal iGRowHeader fRowHeader;
		internal iGUIStrings fUIStrings;
		internal iGLayout fLayout;
		internal iGControlPaintStyle fCellControlPaintStyle;
		internal iGControlPaintStyle fHeaderControlPaintStyle;
				/// <summary>
				/// The visual-styles flag is recached on every preference change, but the grid
				/// repaints only for the Color or VisualStyle categories.
				/// </summary>
				private void SystemEvents_UserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e) {
			SetIsAppRenderedWithVisualStylesVars();
			if (e.Category == Microsoft.Win32.UserPreferenceCategory.Color || e.Category == Microsoft.Win32.UserPreferenceCategory.VisualStyle) Invalidate();
		}
		internal System.Windows.Forms.ToolTip fGridToolTip;
		internal int fToolTipAutoPopDelayDefault;
		internal int fBorder3DSize;
		internal bool fDisposed;
		internal Font fWatermarkFont;
		internal StringFormat fWatermarkStringFormat;
		internal iGDropDownManager fDropDownManager;
		internal Pen fTreeBranchPen;
		internal iGSearchAsType fSearchAsTypeObject;
		internal Timer fRefreshMouseDataTimer;
		internal StringFormat fGroupBoxHintStringFormat;
		internal System.Drawing.Imaging.ImageAttributes fScrollBarOpacityImageAttributes;
		internal System.Drawing.Imaging.ImageAttributes fHighlightIconImageAttributes;
		/// <summary>
		/// Nesting depth of BeginUpdate calls; redrawing is turned off only when the depth goes
		/// from 0 to 1.
		/// </summary>
		private int fUpdateCount;
		/// <summary>Stops redrawing until the matching EndUpdate; calls nest.</summary>
		public void BeginUpdate() { if (fUpdateCount++ == 0) fRedraw = false; }
		/// <summary>Redraws again after the last EndUpdate, with the scroll bars and the header height brought up to date.</summary>
		public void EndUpdate() {
			// An EndUpdate without a matching BeginUpdate does nothing, and only the call that
			// brings the count to 0 goes on. For example, Begin, Begin, End leaves the count at 1
			// and fRedraw false.
			if (fUpdateCount == 0 || --fUpdateCount > 0) return;
			fRedraw = true;
			// A header auto-height that was put off while redrawing was off runs here once, and
			// its flag is cleared before the call.
			if (fAutoHeightHeaderWhenSetRedrawToTrue) { fAutoHeightHeaderWhenSetRedrawToTrue = false; AutoHeightHeader(false); }
			// Must come after fRedraw is set to true, since the call does nothing while fRedraw is
			// false.
			InvalidateGridAndAdjustScrollBarsIfRedraw();
		}
		internal bool fRowTextVisible = false;
		internal int fRowTextEndColFar;
		internal bool fDrawAsFocused;
		internal int fFrozenColsWidth;
		internal int fLevelIndent;
		internal int fLastVisibleColOrder;
		internal int fRowCount;
		internal int fFrozenRowCount;
		internal iGHScrollBar fHScrollBar;
		internal bool fAdjustDrawingForPrinter;
		/// <summary>Keeps the rows sorted by SortObject when rows are added or cells change.</summary>
		public bool StaySorted { get { return fStaySorted; } set { fStaySorted = value; if (value && IsGridSorted()) SortInternal(0, fRowCount); } }

		/// <summary>The columns the grid is sorted by (Sort() and StaySorted use it).</summary>
		public iGSortObject SortObject { get { AdjustSortObject(); return fSortObject; } }
		internal iGVScrollBar fVScrollBar;
		internal bool fDrawCustomBackground = false;
		/// <summary>
		/// Sums the heights of the visible footer rows, and returns 0 when the footer is hidden or
		/// not yet created. For example, rows of 19 and 25 with the second one hidden give 19.
		/// </summary>
		internal int GetFooterAreaHeight() {
			if (!fFooterVisible || fFooterRows == null) return 0;
			int h = 0;
			foreach (iGFooterRowData r in fFooterRows) if (r.Visible) h += r.Height;
			return h;
		}
		internal System.Windows.Forms.Cursor fCursor;
		internal bool fPostPaintEnabled = false;
		internal bool fWatermarkWasDrawn;
		internal string fWatermarkText;
		internal System.Drawing.Text.TextRenderingHint fTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
		/// <summary>
		/// Win32 gesture identifier and configuration flags for panning, used with
		/// SetGestureConfig.
		/// </summary>
		internal const int GID_PAN = 4;
		internal const int GC_PAN = 0x1;
		internal const int GC_PAN_WITH_SINGLE_FINGER_HORIZONTALLY = 0x4;
		internal const int GC_PAN_WITH_SINGLE_FINGER_VERTICALLY = 0x2;
		internal const int GC_PAN_WITH_INERTIA = 0x10;
		internal const int GC_PAN_WITH_GUTTER = 0x8;
		/// <summary>
		/// P/Invoke declarations into user32 for configuring touch gestures and reading gesture
		/// information.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		private static extern bool SetGestureConfig(IntPtr hwnd, int dwReserved, int cIDs, ref GESTURECONFIG pGestureConfig, int cbSize);
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		private static extern bool GetGestureInfo(IntPtr hGestureInfo, ref GESTUREINFO pGestureInfo);
		/// <summary>
		/// Win32 gesture flag that marks the first message of a gesture.
		/// </summary>
		internal const int GF_BEGIN = 0x1;
		internal Point _ptFirst;
		internal Point _ptSecond;
		internal iGHdrRowData[] fHeaderRows;
		internal iGFooterRowData[] fFooterRows;
		internal IiGDropDownControl fDropDownControl;
		internal iGEditType fEditType;
		internal iGCommitEditCondition fCommitEditCondition = iGCommitEditCondition.Always;
		internal bool fColHdrDropDownActive;
		internal bool fClosingColHdrDropDown;
		internal bool fCurColHeaderAllowPress;
		internal iGColHdrData[] fColHdrs;
		internal bool fSaveTextAsIs;
		internal iGCellEditorBase fCellEditor;
		internal iGCellEditorBase fDefaultCellEditor;
		internal Control fCellEditControl;
		internal char fPasswordCharEffective;
		internal bool fCellEditorTextChangedByUser;
		internal bool fReadOnly;
		internal bool fMouseDownLocked;
		internal bool fCurCellComboPressed;
		internal iGTextBox fTextBoxObject;
		internal bool fSilentValidation;
		internal bool fSingleClickEdit;
		internal bool fLockFirstMouseDown;
		internal iGDropDownManager fAutoCompleteManager;
		internal IiGAutoCompleteControl fAutoCompleteControl;
		internal Control fAutoCompleteControlControl;
		/// <summary>
		/// Validates the footer row index first and then the column index.
		/// </summary>
		internal void CheckFooterCellIndexes(int rowIndex, int colIndex) { CheckFooterRowIndex(rowIndex); CheckColIndex(colIndex); }
		internal int fGroupTitleLastVisibleColOrder;
		internal int fFrozenRowsHeight;
		/// <summary>
		/// Recomputes the footer summaries only when automatic footer summary updating is on; the
		/// event argument is not used.
		/// </summary>
		internal void OnFooterSummariesNeedUpdate(EventArgs e) { if (fAutoUpdateFooterSummaries) UpdateFooterSummariesInternal(); }
		internal bool fAutoUpdateGroupSummaries = true;
		internal bool fAutoUpdateFooterSummaries = true;
		/// <summary>Computes each footer cell's summary (sum, average, min, max, count) over the column's visible normal rows.</summary>
		internal void UpdateFooterSummariesInternal() {
			// Does nothing until the footer cells exist.
			if (fFooterCells == null) return;
			for (int i = 0; i < fFooterCells.Length; i++) {
				iGFooterCellData fc = fFooterCells[i];
				// Cells with no summary or a Custom summary keep their values; every other cell is
				// recomputed from scratch.
				if (fc == null || fc.SummaryType == iGSummaryType.None || fc.SummaryType == iGSummaryType.Custom) continue;
				// fFooterCells is row-major, so the column is the index modulo fColCount; with 4
				// columns, cell 6 belongs to column 2 of footer row 1.
				int colIndex = i % fColCount;
				// min and max start at the decimal extremes, so the first converted value replaces
				// both.
				decimal sum = 0, min = decimal.MaxValue, max = decimal.MinValue; int count = 0;
				for (int r = 0; r < fRowCount; r++) {
					iGRowData rd = GetRowDataInternal(r);
					// Only normal rows that pass IsRowVisibleInternal on their visible,
					// parent-expanded and filtered flags are counted; group rows and hidden rows
					// are skipped.
					if (rd.Type != iGRowType.Normal || !IsRowVisibleInternal(rd.Visible, rd.VisibleParentExpanded, rd.VisibleFiltered)) continue;
					object v = GetCellDataInternal(r, colIndex).Value;
					// null and DBNull values are not counted at all.
					if (v == null || v is DBNull) continue;
					count++;
					// Count needs no conversion, so every non-null value is counted, even one that
					// is not numeric.
					if (fc.SummaryType == iGSummaryType.Count) continue;
					decimal d;
					// A value that Convert.ToDecimal cannot convert is uncounted and skipped, so
					// it changes neither the sum, the average's divisor, min nor max.
					try { d = Convert.ToDecimal(v); } catch (Exception) { count--; continue; }
					sum += d; if (d < min) min = d; if (d > max) max = d;
				}
				switch (fc.SummaryType) {
					case iGSummaryType.Sum: fc.Value = sum; break;
					// Average divides the sum by the number of converted values; for example, 2, 4
					// and an unconvertible string give 6 / 2 = 3. With no values, Average, Min and
					// Max become null, while Sum stays 0.
					case iGSummaryType.Average: fc.Value = count == 0 ? null : sum / count; break;
					case iGSummaryType.Min: fc.Value = count == 0 ? null : min; break;
					case iGSummaryType.Max: fc.Value = count == 0 ? null : max; break;
					case iGSummaryType.Count: fc.Value = count; break;
				}
				// Total is set to the same value after each computation.
				fc.Total = fc.Value;
			}
			// The footer is repainted once, after every cell has been updated.
			InvalidateFooterIfRedraw();
		}
		internal void InvalidateGridAndAdjustScrollBarsIfRedraw(bool adjustScrollBars) {
			// Does nothing while redrawing is off; scroll bars are adjusted only when asked and
			// only once the window handle exists.
			if (!fRedraw) return;
			if (adjustScrollBars && IsHandleCreated) AdjustScrollBars();
			Invalidate();
		}
		internal char fPasswordChar = '\0';
		/// <summary>
		/// No index check is done here (GetFooterCellData has one). The read goes through the span
		/// map, so a cell whose span entry points elsewhere returns the data of the cell it points
		/// to.
		/// </summary>
		internal iGFooterCellData GetFooterCellDataInternal(int rowIndex, int colIndex) { return fFooterCells[fFooterSpanMap[rowIndex * fColCount + colIndex]]; }
		public event EventHandler<iGFooterCellDynamicContentsEventArgs> FooterCellDynamicContents;
		internal void OnFooterCellDynamicContents(iGFooterCellDynamicContentsEventArgs e) { FooterCellDynamicContents?.Invoke(this, e); }
		internal int fMarginAfterLastCol = 0;
		/// <summary>
		/// Same as the overload with adjustScrollBars set to true.
		/// </summary>
		internal void InvalidateGridAndAdjustScrollBarsIfRedraw() { InvalidateGridAndAdjustScrollBarsIfRedraw(true); }
		internal int fMarginAfterLastRow = 0;
		internal iGGridLines fGridLines;
		internal int? fLevelIndentOverride = null;
		internal int fVisibleColsWidth;
		internal int fGroupRowCount;
				internal bool fDisplayCellValuesInGroups;
		internal int? fDisplayCellValuesInGroupsFirstColOrder;
		internal int fDisplayCellValuesInGroupsTotalWidth;
				internal iGTransitionalExtendGridLinesMode fExtendGridLinesMode;
		internal int fMergedCellCountAll;
				internal int fViewportFirstRowIndex;
		internal bool fTreeLinesVisible;
		internal int fViewportFirstRowHiddenHeight;
		internal int fViewportFirstRowVisibleCountBefore;
		internal bool fRowModeHasCurCell = false;
		/// <summary>Whether the cell ranges (row1a..row1b, col1a..col1b) and (row2a..row2b, col2a..col2b) share a cell.</summary>
		internal static bool TwoCellRangesIntersect(int row1a, int col1a, int row1b, int col1b, int row2a, int col2a, int row2b, int col2b) {
			// Inclusive ranges overlap when, on both axes, each range starts no later than the
			// other ends; rows 2..5 and 5..8 share row 5, while 2..4 and 5..8 do not. Each pair of
			// bounds must be given low to high, as GetMinMax orders them.
			return row1a <= row2b && row2a <= row1b && col1a <= col2b && col2a <= col1b;
		}

		internal int fMergedCellCountVert;
		internal iGGridLinesZOrder fGridLinesZOrder;
		internal bool fStaySorted;
		internal int fVisibleRowsCount;
		/// <summary>
		/// Where a row with these cells goes so that the grid stays sorted: after the last row that
		/// does not sort after it (binary search over the sortable range).
		/// </summary>
		internal int GetRowBeforeToInsert(iGRowType type, iGCellStyle rowStyle, iGCellData[] cells, int rowBefore, int frozenRowCount, bool sortFrozenRows) {
			// Non-normal rows, and every row of an unsorted grid, keep the position the caller
			// asked for.
			if (type != iGRowType.Normal || !IsGridSorted()) return rowBefore;
			iGSortData[] sortData, groupData;
			// Gets the sort keys from the last group object and the sort object; groupData is not
			// used below.
			iGSortObject.GetData(fLastGroupObject, fSortObject, true, false, false, out sortData, out groupData);
			// Frozen rows stay out of the search unless sortFrozenRows is set; the lower bound is
			// capped at fRowCount so the range is never inverted.
			int lo = sortFrozenRows ? 0 : Math.Min(frozenRowCount, fRowCount), hi = fRowCount;
			while (lo < hi) {
				// Invariant: rows below lo sort at or before the new row, and rows from hi onward
				// sort after it.
				int mid = (lo + hi) / 2;
				iGRowData rd = GetRowDataInternal(mid);
				int cmp = 0;
				// Compares column by column in sortData order and stops at the first column that
				// tells the rows apart.
				for (int j = 0; j < sortData.Length && cmp == 0; j++) {
					int c = sortData[j].ColIndex;
					cmp = iGCellsComparer.CompareCells(this, sortData, j, GetCellDataInternal(mid, c), cells[c], rd.CellStyle, rowStyle, mid, mid, mid, mid, false, true);
				}
				// An equal row moves lo past itself, so a new row goes after its equals. In an
				// ascending sort of 1, 3, 3, 5, a new 3 gets index 3, just after the second 3.
				if (cmp <= 0) lo = mid + 1; else hi = mid;
			}
			// The result is an insertion index between the lower bound and fRowCount.
			return lo;
		}
		internal iGCellData[] fDefaultCells;
		internal bool fSortFrozenRows;
		internal int fNotSortableRowCount;
		internal bool fAutoResizeCols = false;
		internal int fPageCount;
		internal int fVisibleRowsHeight;
		internal int fMergedCellCountHorz;
		internal System.Windows.Forms.Timer fAutoScrollSetCaptureTimer;
		internal bool fDoNotFocusOnMouseDown;
		internal Timer fAutoScrollTimer;
		internal bool fIsAutoScrollCapture;
		internal static Bitmap fAutoScrollCenterBitmap;
		internal static Bitmap fAutoScrollCenterBitmapHorz;
		internal static Bitmap fAutoScrollCenterBitmapVert;
		internal bool fIsRowResizing;
		/// <summary>Whether a change of the cell's properties in sortTypes can move its row (the grid stays sorted by that column).</summary>
		internal bool NeedIndexAdjustAfterValueChange(int rowIndex, int colIndex, iGSortType sortTypes) {
			// Returns false unless StaySorted is on and the column is part of the sort (SortIndex
			// 0 or more).
			if (!fStaySorted || fSortObject == null || fSortObject.fParams[colIndex].SortIndex < 0) return false;
			// The changed properties must overlap the column's sort type: a CellText change
			// matters for a ByTextNoCase column but not for a ByValue one. Only normal rows are
			// moved.
			return (fSortObject.fParams[colIndex].SortType & sortTypes) != 0 && GetRowDataInternal(rowIndex).Type == iGRowType.Normal;
		}
		internal iGSortObject fSortObject;

		internal int[] fHeaderSpanMap;
		internal int fFrozenVisibleColCount;
		internal iGGroupBoxLayout fGroupBoxLayout;
		internal void AdjustGroupBoxColHdrWidths(Graphics g, bool force) {
			// One width for each grouped column; the count is 0 when there is no grouping.
			int count = fLastGroupObject == null ? 0 : fLastGroupObject.Count;
			// Without force, the cached widths are kept as long as the group count is unchanged.
			if (!force && fGroupBoxColHdrWidths != null && fGroupBoxColHdrWidths.Length == count) return;
			fGroupBoxColHdrWidths = new int[count];
			for (int i = 0; i < count; i++) {
				// The group box lists columns in group order, so each slot's column comes from its
				// sort index.
				int colIndex = fLastGroupObject.GetColIndexFromSortIndex(i);
				// A header value in the last header row that is not a string counts as empty text.
				string text = GetColHdrData(fHeaderRowCount - 1, colIndex).Value as string ?? "";
				// The measured width is rounded up, then the space on both sides and 16 pixels are
				// added; text 50.2 wide with a space of 4 gives 51 + 8 + 16 = 75.
				fGroupBoxColHdrWidths[i] = (int)Math.Ceiling(g.MeasureString(text, Font).Width) + 2 * fGroupBoxColHdrSpace + 16;
			}
		}
		internal bool fGroupBoxVisible;
		internal iGSortObject fLastGroupObject;
		internal int[] fGroupBoxColHdrWidths;
		/// <summary>
		/// Height of the last header row, or 19 when there are no header rows.
		/// </summary>
		internal int GetGroupBoxColHdrHeight() { return fHeaderRows != null && fHeaderRows.Length > 0 ? fHeaderRows[fHeaderRows.Length - 1].Height : 19; }
		/// <summary>The column's sort index as its header shows it (see GetColHdrSortInfoForDrawing).</summary>
		internal int GetColHdrSortIndexForDrawing(int rowIndex, int colIndex, bool forPrinting, int sortedNotGroupedColCount = -1) {
			iGSortOrder order; int index;
			// A negative sortedNotGroupedColCount means the count is computed here.
			GetColHdrSortInfoForDrawing(rowIndex, colIndex, forPrinting, sortedNotGroupedColCount < 0 ? GetSortedNotGroupedColCount() : sortedNotGroupedColCount, out order, out index);
			return index;
		}
		public event EventHandler<iGCustomDrawFooterCellEventArgs> CustomDrawFooterCellBackground;
		internal void OnCustomDrawFooterCellBackground(iGCustomDrawFooterCellEventArgs e) { CustomDrawFooterCellBackground?.Invoke(this, e); }
		internal IiGControlPaint fCustomControlPaint = null;
		public event EventHandler<iGCustomDrawFooterCellEventArgs> CustomDrawFooterCellForeground;
		internal void OnCustomDrawFooterCellForeground(iGCustomDrawFooterCellEventArgs e) { CustomDrawFooterCellForeground?.Invoke(this, e); }
		internal int fRedrawOffHScrollBarMaxValue;
		internal bool fAreCellsSrollableHorz;
		internal bool fProhibitNativeScrollWindow = !iGNativeMethods.IsAvailable;
		internal int fOldVScrollValue;
		internal bool fScrollWindowVert;
		internal int fOldHScrollValue;
		internal bool fIgnoreAdjustViewportFirstRowVars;
		internal int[] fFooterSpanMap;
		/// <summary>
		/// Valid footer row indexes run from 0 to fFooterRowCount - 1.
		/// </summary>
		internal void CheckFooterRowIndex(int rowIndex) { if (rowIndex < 0 || rowIndex >= fFooterRowCount) throw new ArgumentOutOfRangeException("rowIndex"); }
		/// <summary>
		/// Repaints only the footer strip, and only while redrawing is on and the footer is shown.
		/// </summary>
		internal void InvalidateFooterIfRedraw() { if (fRedraw && fFooterVisible) Invalidate(GetFooterAreaBounds()); }
		/// <summary>
		/// count must be positive, and rowIndex + count must not go past the footer row count; with
		/// 3 footer rows, rowIndex 1 allows a count of 1 or 2.
		/// </summary>
		internal void CheckFooterRowIndexAndCount(int rowIndex, int count) { CheckFooterRowIndex(rowIndex); if (count <= 0 || rowIndex + count > fFooterRowCount) throw new ArgumentOutOfRangeException("count"); }
		internal int cDefaultHScrollSmallChange;
		internal bool fSingleClickEditOnDropDownClose = false;
		internal bool fSelectInvisibleCells = false;
		/// <summary>
		/// Checked accessor: validates both indexes, then reads through the span map.
		/// </summary>
		internal iGFooterCellData GetFooterCellData(int rowIndex, int colIndex) { CheckFooterCellIndexes(rowIndex, colIndex); return GetFooterCellDataInternal(rowIndex, colIndex); }
		internal bool fIsAppRenderedWithVisualStyles;
		public event EventHandler<iGFooterCellDynamicStringFormatEventArgs> FooterCellDynamicStringFormat;
		internal void OnFooterCellDynamicStringFormat(iGFooterCellDynamicStringFormatEventArgs e) { FooterCellDynamicStringFormat?.Invoke(this, e); }
		public event EventHandler<iGFooterCellDynamicFormattingEventArgs> FooterCellDynamicFormatting;
		internal void OnFooterCellDynamicFormatting(iGFooterCellDynamicFormattingEventArgs e) { FooterCellDynamicFormatting?.Invoke(this, e); }
		internal iGTreeLines fTreeLines;
		internal bool fStretchComboButton = false;
		internal iGSelectedCellsCollection fMergedCellsPublicCollection;
		internal iGScrollBarVisibility fHScrollBarVisibility;
		internal iGScrollBarVisibility fVScrollBarVisibility;
		internal bool fAreCellsSrollableVert;
		internal int fRedrawOffVScrollBarMaxValue;
		/// <summary>
		/// A column is grouped when the last applied group object gives it a sort index of 0 or
		/// more; with no grouping this is false.
		/// </summary>
		internal bool IsColGrouped(int colIndex) { return fLastGroupObject != null && fLastGroupObject.fParams[colIndex].SortIndex >= 0; }
		/// <summary>
		/// Auto-sizes the footer height only when the footer is shown, the event is one of the
		/// footer's auto-height events, and redrawing is on.
		/// </summary>
		internal void AutoHeightFooterOnEvent(iGAutoHeightEvents e, bool adjustScrollBarsIfRedraw) { if (fFooterVisible && ShallFooterAutoHeightOnEvent(e) && fRedraw) AutoHeightFooter(adjustScrollBarsIfRedraw); }
		internal int fVisibleColsCount;
		internal bool ShallFooterAutoHeightOnEvent(iGAutoHeightEvents e) { return (fFooterAutoHeightEvents & e) != 0; }
		/// <summary>
		/// Must be called after fColCount has grown so the old count can be derived; the inserted
		/// columns get empty footer cells.
		/// </summary>
		internal void FooterOnColAdded(int colBeforeIndex, int count) { RebuildFooterCells(fFooterCells, colBeforeIndex, count); }
		internal iGSortObject fGroupObject;
		internal iGGroupTitleSummaries fGroupTitleSummaries = new iGGroupTitleSummaries();
		/// <summary>Rows merged across other rows cannot be reordered.</summary>
		internal void CheckSortGroupBreakMergedCells() { if (fMergedCellCountVert > 0) throw new InvalidOperationException("Cannot sort or group rows with cells merged across rows"); }
		/// <summary>
		/// Only when the group box is shown and the handle exists; the temporary Graphics is
		/// disposed by the using statement.
		/// </summary>
		internal void ReAdjustGroupBoxColHdrWidthsWhenRequired() { if (fGroupBoxVisible && IsHandleCreated) using (Graphics g = CreateGraphics()) AdjustGroupBoxColHdrWidths(g, true); }
		/// <summary>
		/// Must be called after fColCount has shrunk; the removed columns' footer cells are
		/// dropped, and the later columns move down.
		/// </summary>
		internal void FooterOnColRemoved(int colIndex, int count) { RebuildFooterCells(fFooterCells, colIndex, -count); }
		internal iGDefaultAutoGroupRow fDefaultAutoGroupRow;
		internal Rectangle GetFooterAreaBoundsNoRowHdr(bool rightToLeft) {
			Rectangle r = GetFooterAreaBounds();
			// In left-to-right layout the row header sits on the left, so X moves right by its
			// width; in right-to-left layout only the width shrinks.
			int rhw = fRowHeader.EffectiveWidth();
			r.Width -= rhw;
			if (!rightToLeft) r.X += rhw;
			return r;
		}
		internal Dictionary<Font, Font> fPixelFontsForPrinting = new Dictionary<Font, Font>();
		/// <summary>
		/// An empty footer color falls back to the control's own color.
		/// </summary>
		internal Color GetFooterBackColor() { return fFooterBackColor.IsEmpty ? BackColor : fFooterBackColor; }
		internal Color GetFooterForeColor() { return fFooterForeColor.IsEmpty ? ForeColor : fFooterForeColor; }
		internal Font GetFooterFont() { return Font; }
		internal bool fAutoHeightHeaderWhenSetRedrawToTrue;
		internal void UpdateGroupBoxColHdrSizes() { ReAdjustGroupBoxColHdrWidthsWhenRequired(); }
		/// <summary>Shows the tool tip of what the mouse is over: the cell's or header's text when the handlers give one.</summary>
		internal void GridToolTipInitFromMouseData() {
			string text = null;
			int delay = fToolTipAutoPopDelayDefault;
			fToolTipForCellControlDiffers = false;
			// Text is requested only when the mouse is over an existing column; otherwise the tool
			// tip is set to null with the default delay.
			if (!fMouseData.IsEmpty && fMouseData.ColOrder >= 0 && fMouseData.ColOrder < fColCount) {
				// Maps the display order under the mouse to a column index.
				int colIndex = fColIdxFromOrd[fMouseData.ColOrder];
				// In the cell area the handlers may fill the cell's text and delay; in the header
				// only normal column headers ask, never the extra header cell or the row header.
				if (fMouseData.Area == iGMouseArea.Cells && fMouseData.RowIndex >= 0 && fMouseData.RowIndex < fRowCount)
					DoRequestCellToolTipText(fMouseData.RowIndex, colIndex, ref text, ref delay);
				else if (fMouseData.Area == iGMouseArea.Header && !fMouseData.IsHeaderExtraCell && !fMouseData.IsHeaderRowHdr)
					DoRequestColHdrToolTipText(fMouseData.RowIndex, colIndex, iGColHdrKind.Normal, ref text, ref delay);
			}
			// Kept so that GridToolTipAdjustForElemControl can compare an element control's tool
			// tip against the cell's.
			fToolTipTextForCell = text;
			fToolTipAutoPopDelay = delay;
			GridToolTipSetTo(text, delay);
		}
		/// <summary>
		/// In right-to-left layout the row header strip is mirrored: X 2 and width 30 on a control
		/// 400 wide become X 368.
		/// </summary>
		internal Rectangle GetFooterRowHdrBounds() { Rectangle r = GetFooterAreaBounds(); r.Width = fRowHeader.EffectiveWidth(); if (RightToLeft == RightToLeft.Yes) r.X = Width - r.X - r.Width; return r; }
		internal Rectangle GetFooterExtraCellBounds() {
			Rectangle r = GetFooterAreaBoundsNoRowHdr(RightToLeft == RightToLeft.Yes);
			// The columns can cover at most the whole area, so the extra cell's width never goes
			// negative.
			int used = Math.Min(fVisibleColsWidth, r.Width);
			// The extra cell lies past the visible columns: to their right normally, and at the
			// area's start in right-to-left layout. A 500-wide area with 420 pixels of columns
			// leaves a cell 80 wide at X + 420.
			return new Rectangle(RightToLeft == RightToLeft.Yes ? r.X : r.X + used, r.Y, r.Width - used, r.Height);
		}
		internal void GridToolTipAdjustForElemControl(int rowIndex, int colIndex, bool header, iGElemControl elemControl) {
			// With no element control, the cell's tool tip stays as it is.
			if (elemControl == iGElemControl.None) return;
			string text = fToolTipTextForCell;
			int delay = fToolTipAutoPopDelay;
			if (header) DoRequestColHdrElemControlToolTipText(rowIndex, colIndex, elemControl, ref text, ref delay);
			else DoRequestCellElemControlToolTipText(rowIndex, colIndex, elemControl, ref text, ref delay);
			// Remembers whether the element control changed either the cell's text or its delay.
			fToolTipForCellControlDiffers = text != fToolTipTextForCell || delay != fToolTipAutoPopDelay;
			GridToolTipSetTo(text, delay);
		}
		internal bool fToolTipForCellControlDiffers;
		internal void GridToolTipSetTo(string text, int autoPopDelay) {
			// Does nothing without a ToolTip component; otherwise the delay is always set.
			if (fGridToolTip == null) return;
			fGridToolTip.AutoPopDelay = autoPopDelay;
			// The text is replaced only when it differs from the current text, with null compared
			// as an empty string.
			if (fGridToolTip.GetToolTip(this) != (text ?? "")) fGridToolTip.SetToolTip(this, text);
		}
		internal string fToolTipTextForCell;
		internal int fToolTipAutoPopDelay;
		/// <summary>
		/// A header click sorts by the clicked columns in the given order; with Ctrl or Shift they are
		/// added to (or changed in) the current sort instead of replacing it.
		/// </summary>
		internal void DoDefaultSortInternal(int colOrder, int colCount, Keys modifierKeys, iGSortOrder sortOrder, bool sort) {
			// Runs before fSortObject is read or changed below.
			AdjustSortObject();
			// Without Ctrl or Shift, the previous sort columns are dropped, so the click starts a
			// new sort.
			if ((modifierKeys & (Keys.Control | Keys.Shift)) == 0) fSortObject.Clear();
			for (int i = colOrder; i < colOrder + colCount; i++) {
				int colIndex = GetColIndex(i);
				// Grouped columns and columns whose SortType is None are left out.
				if (IsColGrouped(colIndex) || fColDatas[colIndex].SortType == iGSortType.None) continue;
				// A column that is already sorted keeps its place and gets the new order, while a
				// new column is appended. With a sort by A, Shift-clicking B sorts by A then B,
				// and a plain click on B sorts by B only.
				int index = fSortObject.IndexOfInternal(colIndex);
				if (index >= 0) fSortObject.SetSortOrder(index, sortOrder);
				else fSortObject.AddInternal(colIndex, sortOrder);
				// The column's own SortOrder is kept in step with the sort object.
				fColDatas[colIndex].SortOrder = sortOrder;
			}
			// When sort is false, only the sort settings and the header change; the rows stay
			// where they are.
			if (sort) Sort();
			Invalidate();
		}
		/// <summary>
		/// The span map entry is the row-major index of the span's cell, so taking it modulo
		/// fColCount gives its column; with 5 columns, a target of 7 is column 2.
		/// </summary>
		internal int GetColIndexOfMergedFooterCells(int rowIndex, int colOrder) { return fFooterSpanMap[rowIndex * fColCount + fColIdxFromOrd[colOrder]] % fColCount; }
		/// <summary>The footer strip above the horizontal scroll bar.</summary>
		internal Rectangle GetFooterAreaBounds() {
			int bw = GetEffectiveBorderWidth();
			int height = GetFooterAreaHeight();
			// The footer ends above the horizontal scroll bar, inside the border. With Height 300,
			// border 1, a visible 17-pixel scroll bar and a footer 19 high, the bottom is 282 and
			// Y is 263.
			int bottom = Height - bw - (fHScrollBar != null && fHScrollBar.Visible ? fHScrollBar.Height : 0);
			// The vertical scroll bar's width is left out, and the width is clamped at 0.
			int width = Width - 2 * bw - (fVScrollBar != null && fVScrollBar.Visible ? fVScrollBar.Width : 0);
			return new Rectangle(bw, bottom - height, Math.Max(width, 0), height);
		}
		internal bool fIsColResizing;
		internal void GridToolTipClear() { if (fGridToolTip != null) fGridToolTip.SetToolTip(this, null); }
		internal bool fStartDragCellWasRaised;
		/// <summary>
		/// Counts the sort columns that are not also grouped columns; returns 0 when there is no
		/// sort object.
		/// </summary>
		internal int GetSortedNotGroupedColCount() {
			if (fSortObject == null) return 0;
			int n = 0;
			for (int i = 0; i < fSortObject.Count; i++) if (!IsColGrouped(fSortObject.GetColIndexFromSortIndex(i))) n++;
			return n;
		}
		/// <summary>
		/// The sort order a header shows and its sort index: -1 when the column is not sorted, 0 when it
		/// is the only sorted column (no number is drawn), else its 1-based place among the sort columns.
		/// </summary>
		internal void GetColHdrSortInfoForDrawing(int rowIndex, int colIndex, bool forPrinting, int sortedNotGroupedColCount, out iGSortOrder sortOrder, out int sortIndex) {
			sortOrder = iGSortOrder.None;
			sortIndex = -1;
			// Only the last header row shows sort information, and a grouped column shows none.
			if (rowIndex != fHeaderRowCount - 1 || fSortObject == null || IsColGrouped(colIndex)) return;
			int index = fSortObject.IndexOfInternal(colIndex);
			if (index < 0) return;
			sortOrder = fSortObject.fParams[colIndex].SortOrder;
			sortIndex = 0;
			// The number counts only the non-grouped sort columns up to and including this one.
			// With a sort by G (grouped), A, B, column B gets index 2.
			if (sortedNotGroupedColCount > 1) {
				for (int i = 0; i <= index; i++) if (!IsColGrouped(fSortObject.GetColIndexFromSortIndex(i))) sortIndex++;
			}
		}

		internal void GetColHdrSortInfoForDrawing(int rowIndex, int colIndex, bool forPrinting, out iGSortOrder sortOrder, out int sortIndex) { GetColHdrSortInfoForDrawing(rowIndex, colIndex, forPrinting, GetSortedNotGroupedColCount(), out sortOrder, out sortIndex); }
		internal bool fFooterVisible;
		public event EventHandler<iGCustomDrawFooterRowHdrEventArgs> CustomDrawFooterRowHdr;
		internal void OnCustomDrawFooterRowHdr(iGCustomDrawFooterRowHdrEventArgs e) { CustomDrawFooterRowHdr?.Invoke(this, e); }
		internal iGFooterCellData[] fFooterCells;
		internal void SetFooterRowHeight(int rowIndex, int height, bool adjustScrollBarsIfRedraw) {
			CheckFooterRowIndex(rowIndex);
			// An unchanged height does nothing; otherwise the grid repaints, and adjusts its
			// scroll bars if asked and redrawing is on.
			if (fFooterRows[rowIndex].Height == height) return;
			fFooterRows[rowIndex].Height = height;
			InvalidateGridAndAdjustScrollBarsIfRedraw(adjustScrollBarsIfRedraw);
		}
		internal iGAutoSizeSpanHandling fAutoHeightRowSpanHandling = iGAutoSizeSpanHandling.Ignore;
		internal iGRowVisibilityProperties fAutoWidthColCheckRowVisibility = iGRowVisibilityProperties.Visible | iGRowVisibilityProperties.VisibleFiltered;
		internal iGAutoSizeSpanHandling fAutoWidthColSpanHandling = iGAutoSizeSpanHandling.Ignore;
		internal int[] fOldColWidths;
		internal int fVisibleAllowSizeCount;
		internal int fOldColsWidth;
		/// <summary>The columns Group() groups by.</summary>
		public iGSortObject GroupObject { get { if (fGroupObject == null) fGroupObject = new iGSortObject(fColCount, this, true); return fGroupObject; } }
		/// <summary>
		/// The grid counts as sorted when either the sort object or the last group object has at
		/// least one column.
		/// </summary>
		internal bool IsGridSorted() { return fSortObject != null && fSortObject.Count > 0 || fLastGroupObject != null && fLastGroupObject.Count > 0; }
		internal bool fSortByLevels;
		internal iGCellNavigator fPrevCurCell;
		internal int[] fGroupTotalCounts;
		internal iGGroupTitleOptions fGroupTitleOptions = new iGGroupTitleOptions();
		/// <summary>How group row titles are written (item count format, column title prefix).</summary>
		public iGGroupTitleOptions GroupTitleOptions { get { return fGroupTitleOptions; } }
		private List<iGGroupSummaryDesc> fGroupSummaryDescs = new List<iGGroupSummaryDesc>();
		private List<iGGroupSummaryDesc> fGroupTitleSummaryDescs;
		internal decimal[,] fGroupTotalValues;
		internal int[,] fGroupTotalValueCounts;
		internal ImageList fImageList = null;
		internal Image fEllipsisButtonGlyph = null;
		internal iGFrozenArea fFrozenArea;
		/// <summary>Puts the rows firstRowIndex..lastRowIndex back at their sorted places.</summary>
		internal void AdjustRowsToStaySorted(int firstRowIndex, int lastRowIndex) {
			// Goes from the last row to the first. Each row's cells are gathered, and its sorted
			// place is found with the same binary search an insert uses.
			for (int r = lastRowIndex; r >= firstRowIndex; r--) {
				iGRowData rd = GetRowDataInternal(r);
				iGCellData[] cells = new iGCellData[fColCount];
				for (int c = 0; c < fColCount; c++) cells[c] = GetCellDataInternal(r, c);
				int dst = GetRowBeforeToInsert(rd.Type, rd.CellStyle, cells, r, fFrozenRowCount, fSortFrozenRows);
				// The row itself is still in the search range and compares equal to itself, so a
				// row already in place yields r + 1 (or r); any other target moves it with
				// MoveRows.
				if (dst != r && dst != r + 1) MoveRows(r, 1, dst);
			}
		}
		internal iGScrollBarSettings fScrollBarSettings;
		internal iGScrollBar fVScrollObject;
		internal iGScrollBar fHScrollObject;
		internal System.Windows.Forms.ImageList fFooterImageList;
		internal Icon fArrowUpIcon;
		internal System.Drawing.Icon fArrowsIcon;
		
		public event EventHandler<iGCustomDrawFooterCellGetWidthEventArgs> CustomDrawFooterCellGetWidth;
		internal void OnCustomDrawFooterCellGetWidth(iGCustomDrawFooterCellGetWidthEventArgs e) { CustomDrawFooterCellGetWidth?.Invoke(this, e); }
		public event EventHandler<iGCustomDrawFooterCellGetHeightEventArgs> CustomDrawFooterCellGetHeight;
		internal void OnCustomDrawFooterCellGetHeight(iGCustomDrawFooterCellGetHeightEventArgs e) { CustomDrawFooterCellGetHeight?.Invoke(this, e); }
		internal int? fElemControlBaseSizeOverride;
		internal int fElemControlBaseSize;
		internal int fVerticalScrollBarWidthCached;
		internal int cSuggestedSizeFactorCheckBox;
		internal int cSuggestedSizeFactorTreeButton;
		internal iGFooter fFooter;
		internal int fFooterSummaryCount;
		/// <summary>
		/// Orders two values so that min &lt;= max; (7, 3) gives min 3 and max 7.
		/// </summary>
		internal static void GetMinMax(int a, int b, out int min, out int max) { if (a <= b) { min = a; max = b; } else { min = b; max = a; } }
				internal bool fChangeSelectionOnMouseUp;
		internal bool fCtrlWasPressedWhenMouseDown;
		internal iGSelectedCellsCollection fSelectedCellsPublicCollection;
		internal iGSelectedRowsCollection fSelectedRowsPublicCollection;
		internal StringComparison fSearchAsTypeStringComparison = StringComparison.CurrentCultureIgnoreCase;
		internal iGSelectionMode fSelectionMode = iGSelectionMode.One;
		internal bool fRowMode = false;
		internal bool fHighlightSelCells = true;
		internal int fLastSelectedInCellModeRowIndex;
		internal iGHighlightSelCellItems fHighlightSelCellItems = iGHighlightSelCellItems.None;
		internal iGRowSelectionInCellModeTypes fRowSelectionInCellMode = iGRowSelectionInCellModeTypes.None;
		internal iGCellNavigator fBeginSelectWithShiftCell;
	}
}
