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
		internal object fHeaderRowCollection;
		internal iGColHdrCollection fColHdrCollection;
		internal object fFooterRowCollection;
		internal object fFooterCellCollection;
		internal void CreateFooterData() { throw new NotImplementedException(); }
		internal void SetIsAppRenderedWithVisualStylesVars() { throw new NotImplementedException(); }
		internal iGHeader fHeader;
		internal iGRowHeader fRowHeader;
		internal iGUIStrings fUIStrings;
		internal iGLayout fLayout;
		internal iGControlPaintStyle fCellControlPaintStyle;
		internal iGControlPaintStyle fHeaderControlPaintStyle;
		internal Microsoft.Win32.UserPreferenceChangedEventHandler SystemEvents_UserPreferenceChanged;
		internal System.Windows.Forms.ToolTip fGridToolTip;
		internal object fToolTipAutoPopDelayDefault;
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
		internal void BeginUpdate() { throw new NotImplementedException(); }
		internal void EndUpdate() { throw new NotImplementedException(); }
		internal bool fRowTextVisible;
		internal int fRowTextEndColFar;
		internal bool fDrawAsFocused;
		internal int fFrozenColsWidth;
		internal int fLevelIndent;
		internal int fLastVisibleColOrder;
		internal int fRowCount;
		internal int fFrozenRowCount;
		internal iGHScrollBar fHScrollBar;
		internal bool fAdjustDrawingForPrinter;
		internal bool StaySorted;
		internal iGVScrollBar fVScrollBar;
		internal bool fDrawCustomBackground;
		internal int GetFooterAreaHeight() { throw new NotImplementedException(); }
		internal System.Windows.Forms.Cursor fCursor;
		internal bool fPostPaintEnabled;
		internal bool fWatermarkWasDrawn;
		internal string fWatermarkText;
		internal System.Drawing.Text.TextRenderingHint fTextRenderingHint;
		internal const int GID_PAN = 4;
		internal const int GC_PAN = 0x1;
		internal const int GC_PAN_WITH_SINGLE_FINGER_HORIZONTALLY = 0x4;
		internal const int GC_PAN_WITH_SINGLE_FINGER_VERTICALLY = 0x2;
		internal const int GC_PAN_WITH_INERTIA = 0x10;
		internal const int GC_PAN_WITH_GUTTER = 0x8;
		private bool SetGestureConfig(IntPtr handle, int p1, int p2, ref GESTURECONFIG gc, int gcSize) { throw new NotImplementedException(); }
		private bool GetGestureInfo(IntPtr lParam, ref GESTUREINFO gi) { throw new NotImplementedException(); }
		internal int GF_BEGIN;
		internal Point _ptFirst;
		internal Point _ptSecond;
		internal iGHdrRowData[] fHeaderRows;
		internal iGFooterRowData[] fFooterRows;
		internal IiGDropDownControl fDropDownControl;
		internal iGEditType fEditType;
		internal iGCommitEditCondition fCommitEditCondition;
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
		internal object fAutoCompleteControlControl;
		internal void CheckFooterCellIndexes(int rowIndex, int colOrder) { throw new NotImplementedException(); }
		internal int fGroupTitleLastVisibleColOrder;
		internal int fFrozenRowsHeight;
		internal void OnFooterSummariesNeedUpdate(System.EventArgs empty) { throw new NotImplementedException(); }
		internal bool fAutoUpdateGroupSummaries;
		internal bool fAutoUpdateFooterSummaries;
		internal void UpdateFooterSummariesInternal() { throw new NotImplementedException(); }
		internal void InvalidateGridAndAdjustScrollBarsIfRedraw(bool p0) { throw new NotImplementedException(); }
		internal char fPasswordChar;
		internal iGFooterCellData GetFooterCellDataInternal(int rowIndex, int colIndex) { throw new NotImplementedException(); }
		internal void OnFooterCellDynamicContents(object e) { throw new NotImplementedException(); }
		internal int fMarginAfterLastCol;
		internal void InvalidateGridAndAdjustScrollBarsIfRedraw() { throw new NotImplementedException(); }
		internal int fMarginAfterLastRow;
		internal iGGridLines fGridLines;
		internal int? fLevelIndentOverride;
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
		internal bool fRowModeHasCurCell;
		internal bool TwoCellRangesIntersect(int selCellsStartRowIndex, int selCellsStartColOrder, int selCellsEndRowIndex, int selCellsEndColOrder, int rowIndexCell, int colOrderDataCell, int rowIndexCell6, int colOrderDataCell7) { throw new NotImplementedException(); }
		internal bool TwoCellRangesIntersect(int selCellsStartRowIndex, int selCellsStartColOrder, int selCellsEndRowIndex, int selCellsEndColOrder, int rowIndexCell, int colOrderDataCell, object p6, object p7) { throw new NotImplementedException(); }
		internal int fMergedCellCountVert;
		internal iGGridLinesZOrder fGridLinesZOrder;
		internal bool fStaySorted;
		internal int fVisibleRowsCount;
		internal int GetRowBeforeToInsert(object type, object cellStyle, object defaultCells, int rowBefore, object frozenRowCount, object sortFrozenRows) { throw new NotImplementedException(); }
		internal iGCellData[] fDefaultCells;
		internal bool fSortFrozenRows;
		internal int fNotSortableRowCount;
		internal bool fAutoResizeCols;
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
		internal bool NeedIndexAdjustAfterValueChange(int rowIndex, int colIndex, object p2) { throw new NotImplementedException(); }
		internal iGSortObject fSortObject;
		internal int GetRowBeforeToInsert(object type, object cellStyle, iGCellData[] cellsData, int rowIndex, object frozenRowCount, object sortFrozenRows) { throw new NotImplementedException(); }
		internal int[] fHeaderSpanMap;
		internal int fFrozenVisibleColCount;
		internal iGGroupBoxLayout fGroupBoxLayout;
		internal void AdjustGroupBoxColHdrWidths(System.Drawing.Graphics g, bool p1) { throw new NotImplementedException(); }
		internal bool fGroupBoxVisible;
		internal iGSortObject fLastGroupObject;
		internal int[] fGroupBoxColHdrWidths;
		internal int GetGroupBoxColHdrHeight() { throw new NotImplementedException(); }
		internal int GetColHdrSortIndexForDrawing(int rowIndex, int colIndex, bool p2, int sortedNotGroupedColCount = -1) { throw new NotImplementedException(); }
		internal void OnCustomDrawFooterCellBackground(object eCustomDrawFooterCell) { throw new NotImplementedException(); }
		internal IiGControlPaint fCustomControlPaint;
		internal void OnCustomDrawFooterCellForeground(object eCustomDrawFooterCell) { throw new NotImplementedException(); }
		internal int fRedrawOffHScrollBarMaxValue;
		internal bool fAreCellsSrollableHorz;
		internal bool fProhibitNativeScrollWindow;
		internal int fOldVScrollValue;
		internal bool fScrollWindowVert;
		internal int fOldHScrollValue;
		internal bool fIgnoreAdjustViewportFirstRowVars;
		internal int[] fFooterSpanMap;
		internal void CheckFooterRowIndex(int rowIndex) { throw new NotImplementedException(); }
		internal void InvalidateFooterIfRedraw() { throw new NotImplementedException(); }
		internal void CheckFooterRowIndexAndCount(int rowIndex, int spanRows) { throw new NotImplementedException(); }
		internal int cDefaultHScrollSmallChange;
		internal bool fSingleClickEditOnDropDownClose;
		internal bool fSelectInvisibleCells;
		internal iGFooterCellData GetFooterCellData(int rowIndex, int colIndex) { throw new NotImplementedException(); }
		internal bool fIsAppRenderedWithVisualStyles;
		internal void OnFooterCellDynamicStringFormat(object e) { throw new NotImplementedException(); }
		internal void OnFooterCellDynamicFormatting(object e) { throw new NotImplementedException(); }
		internal iGTreeLines fTreeLines;
		internal bool fStretchComboButton;
		internal iGSelectedCellsCollection fMergedCellsPublicCollection;
		internal iGScrollBarVisibility fHScrollBarVisibility;
		internal iGScrollBarVisibility fVScrollBarVisibility;
		internal bool fAreCellsSrollableVert;
		internal int fRedrawOffVScrollBarMaxValue;
		internal bool IsColGrouped(int colIndex) { throw new NotImplementedException(); }
		internal void AutoHeightFooterOnEvent(object onResizeCol, bool p1) { throw new NotImplementedException(); }
		internal int fVisibleColsCount;
		internal bool ShallFooterAutoHeightOnEvent(object autoHeightEvents) { throw new NotImplementedException(); }
		internal void FooterOnColAdded(int colBeforeIndex, int count) { throw new NotImplementedException(); }
		internal iGSortObject fGroupObject;
		internal iGGroupTitleSummaries fGroupTitleSummaries;
		internal void CheckSortGroupBreakMergedCells() { throw new NotImplementedException(); }
		internal void ReAdjustGroupBoxColHdrWidthsWhenRequired() { throw new NotImplementedException(); }
		internal void FooterOnColRemoved(int colIndex, int count) { throw new NotImplementedException(); }
		internal iGDefaultAutoGroupRow fDefaultAutoGroupRow;
		internal System.Drawing.Rectangle GetFooterAreaBoundsNoRowHdr(bool rightToLeftLayout) { throw new NotImplementedException(); }
		internal Dictionary<Font, Font> fPixelFontsForPrinting;
		internal System.Drawing.Color GetFooterBackColor() { throw new NotImplementedException(); }
		internal System.Drawing.Color GetFooterForeColor() { throw new NotImplementedException(); }
		internal System.Drawing.Font GetFooterFont() { throw new NotImplementedException(); }
		internal bool fAutoHeightHeaderWhenSetRedrawToTrue;
		internal void UpdateGroupBoxColHdrSizes() { throw new NotImplementedException(); }
		internal void GridToolTipInitFromMouseData() { throw new NotImplementedException(); }
		internal System.Drawing.Rectangle GetFooterRowHdrBounds() { throw new NotImplementedException(); }
		internal Rectangle GetFooterExtraCellBounds() { throw new NotImplementedException(); }
		internal void GridToolTipAdjustForElemControl(int cellRowIdx, int irstMergeColInvIdx, bool p2, object elemControlUnderMouse) { throw new NotImplementedException(); }
		internal bool fToolTipForCellControlDiffers;
		internal void GridToolTipSetTo(object toolTipTextForCell, object toolTipAutoPopDelay) { throw new NotImplementedException(); }
		internal object fToolTipTextForCell;
		internal object fToolTipAutoPopDelay;
		internal void DoDefaultSortInternal(int cellColOrder, int cellColCount, System.Windows.Forms.Keys modifierKeys, object allSortOrder, bool p4) { throw new NotImplementedException(); }
		internal int GetColIndexOfMergedFooterCells(int rowIndex, int colOrder) { throw new NotImplementedException(); }
		internal System.Drawing.Rectangle GetFooterAreaBounds() { throw new NotImplementedException(); }
		internal bool fIsColResizing;
		internal void GridToolTipClear() { throw new NotImplementedException(); }
		internal bool fStartDragCellWasRaised;
		internal int GetSortedNotGroupedColCount() { throw new NotImplementedException(); }
		internal void GetColHdrSortInfoForDrawing(int j, int colIdx, bool p2, int sortedNotGroupedColCountInGrid, out iGSortOrder sortOrder, out int sortIndex) { throw new NotImplementedException(); }
		internal void GetColHdrSortInfoForDrawing(int rowIndex, int colIndex, bool p2, out iGSortOrder sortOrder, out int sortIndex) { throw new NotImplementedException(); }
		internal bool fFooterVisible;
		internal void OnCustomDrawFooterRowHdr(object e) { throw new NotImplementedException(); }
				internal iGCellData[] fFooterCells;
		internal void SetFooterRowHeight(int rowIndex, int maxHeight, bool adjustScrollBarsIfRedraw) { throw new NotImplementedException(); }
		internal iGAutoSizeSpanHandling fAutoHeightRowSpanHandling;
		internal iGRowVisibilityProperties fAutoWidthColCheckRowVisibility;
		internal iGAutoSizeSpanHandling fAutoWidthColSpanHandling;
		internal int[] fOldColWidths;
		internal int fVisibleAllowSizeCount;
		internal int fOldColsWidth;
		internal iGSortObject GroupObject;
		internal bool IsGridSorted() { throw new NotImplementedException(); }
		internal bool fSortByLevels;
		internal iGCellNavigator fPrevCurCell;
		internal int[] fGroupTotalCounts;
		internal iGGroupTitleOptions fGroupTitleOptions;
		private List<iGGroupSummaryDesc> fGroupSummaryDescs;
		private List<iGGroupSummaryDesc> fGroupTitleSummaryDescs;
		internal decimal[,] fGroupTotalValues;
		internal int[,] fGroupTotalValueCounts;
		internal ImageList fImageList;
		internal Image fEllipsisButtonGlyph;
		internal iGFrozenArea fFrozenArea;
		internal void AdjustRowsToStaySorted(object frozenRowCount, object p1) { throw new NotImplementedException(); }
		internal iGScrollBarSettings fScrollBarSettings;
		internal iGScrollBar fVScrollObject;
		internal iGScrollBar fHScrollObject;
		internal System.Windows.Forms.ImageList fFooterImageList;
		internal Icon fArrowUpIcon;
		internal System.Drawing.Icon fArrowsIcon;
		internal object GroupTitleOptions;
		internal void OnCustomDrawFooterCellGetWidth(object evc) { throw new NotImplementedException(); }
		internal void OnCustomDrawFooterCellGetHeight(object evc) { throw new NotImplementedException(); }
		internal int? fElemControlBaseSizeOverride;
		internal int fElemControlBaseSize;
		internal int fVerticalScrollBarWidthCached;
		internal int cSuggestedSizeFactorCheckBox;
		internal int cSuggestedSizeFactorTreeButton;
		internal iGFooter fFooter;
		internal int fFooterSummaryCount;
		internal static void GetMinMax(int a, int b, out int min, out int max) { if (a <= b) { min = a; max = b; } else { min = b; max = a; } }
				internal bool fChangeSelectionOnMouseUp;
		internal bool fCtrlWasPressedWhenMouseDown;
		internal iGSelectedCellsCollection fSelectedCellsPublicCollection;
		internal iGSelectedRowsCollection fSelectedRowsPublicCollection;
		internal StringComparison fSearchAsTypeStringComparison;
		internal iGSelectionMode fSelectionMode;
		internal bool fRowMode;
		internal bool fHighlightSelCells;
		internal int fLastSelectedInCellModeRowIndex;
		internal iGHighlightSelCellItems fHighlightSelCellItems;
		internal iGRowSelectionInCellModeTypes fRowSelectionInCellMode;
		internal iGCellNavigator fBeginSelectWithShiftCell;
	}
}
