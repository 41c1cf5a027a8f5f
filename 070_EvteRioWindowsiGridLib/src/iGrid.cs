using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

namespace EvteRio.Windows.iGridLib {
	public partial class iGrid : Control, ISupportInitialize {
		#region Data

		/// <summary>
		/// The page, column and ordinal arrays all start with capacity 5, which matches the initial
		/// capacity of the column key manager. The row key manager and the rows map both start at
		/// 100, matching fPageCapacity.
		/// </summary>
		internal iGPage[] fPages = new iGPage[5];

		internal iGColData[] fColDatas = new iGColData[5];
		/// <summary>
		/// This array maps a column's display order to its column index.
		/// </summary>
		internal int[] fColIdxFromOrd = new int[5];
		internal int fPageCapacity = 100;

		private bool fDefaultRowHeightAutoSet = true;

		private iGKeyManager fColKeys = new iGKeyManager(5);

		private iGKeyManager fRowKeys = new iGKeyManager(100);
		internal iGRowNavigator[] fRowsMap = new iGRowNavigator[100];

		/// <summary>
		/// Holds rows that were deleted, for later reuse.
		/// </summary>
		internal Stack fDeletedRows = new Stack();

		private int fDefaultAutoGroupRowHeight = 17;
		private bool fDefaultAutoGroupRowExpanded = true;
		private iGTreeButtonState fDefaultAutoGroupRowTreeButton =
			iGTreeButtonState.Visible;

		internal bool fCreateRowCellStyleDynamically = true;

		internal int fFooterRowCount = 1;
		internal Color fFooterBackColor = iGFooter.cDefaultBackColor;
		internal Color fFooterForeColor = iGFooter.cDefaultForeColor;
		internal iGPenStyle fFooterSeparatingLine =
			iGFooter.cDefaultSeparatingLine.Clone();
		internal iGAutoHeightEvents fFooterAutoHeightEvents =
			iGAutoHeightEvents.OnAddCol | iGAutoHeightEvents.OnContentsChange |
			iGAutoHeightEvents.OnThemeChange | iGAutoHeightEvents.OnRemoveRow;
		private bool fCalculateTotals = true;

		internal bool fGroupBoxColHdrXButtons = true;
		internal bool fGroupBoxConnectorLines = true;
		internal int fGroupBoxColHdrSpace = 6;
		internal Color fGroupBoxHintForeColor = iGGroupBox.cDefaultHintForeColor;
		internal Color fGroupBoxHintBackColor = iGGroupBox.cDefaultHintBackColor;
		internal Color fGroupBoxBackColor = iGGroupBox.cDefaultBackColor;
		internal Color fGroupBoxColHdrBorderColor =
			iGGroupBox.cDefaultColHdrBorderColor;
		private int fGroupBoxDrawPadding = 6;
		private int fGroupBoxDrawColHdrDX = 6;
		private int fGroupBoxDrawColHdrDY = 10;
		private int fGroupBoxDrawHLineWidth = 14;

		/// <summary>
		/// Order matters here. The collections and patterns are built before AddColRange, which
		/// adds one column at index 0. fRowTextColObject is then created for column index 0, and
		/// footer data is created after the footer collections exist.
		/// </summary>
		private void InitializeData()
		{
			fMergedCells = new iGInternalOrderedCellCollection(this);
			fSelectedCells = new iGInternalOrderedCellCollection(this);
			fSelectedRows = new iGInternalOrderedRowCollection(this);

			fColCollection = new iGColCollection(this);
			fRowCollection = new iGRowCollection(this);
			fCellCollection = new iGCellCollection(this);

			fCellValues = new iGCellValues(this);

			fDefaultCol = new iGColPattern(this);
			fDefaultRow = new iGRowPattern();

			CreateHeaderData();
			AddColRange(0, null, 1, true);
			
			fRowTextColObject = new iGCol(this, 0);
			fAutoGroupRowLevelStyles = new iGCellStyle[1];
			fAutoGroupRowLevelStyles[0] = iGInternalInfrastructure.
				GetDefaultGroupRowStyle().Clone();

			fHeaderRowCollection = new iGHdrRowCollection(this);
			fColHdrCollection = new iGColHdrCollection(this);

			fFooterRowCollection = new iGFooterRowCollection(this);
			fFooterCellCollection = new iGFooterCellCollection(this);
			CreateFooterData();
		}

		#endregion
  
		#region Construction and Disposal

		/// <summary>
		/// Visual-style flags, header, row header and scroll bars are set up before InitializeData,
		/// because the data setup runs after them and may use them.
		/// </summary>
		public iGrid()
		{
			SetIsAppRenderedWithVisualStylesVars();

			fHeader = new iGHeader(this);

			fRowHeader = new iGRowHeader(this);

			InitializeScrollBars();

			InitializeData();

			fUIStrings = new iGUIStrings(this);
			fLayout = new iGLayout(this);

			SetStyle(ControlStyles.ResizeRedraw, true);
			// Double buffering with ResizeRedraw makes every resize repaint the whole client area
			// without flicker.
			SetStyle(ControlStyles.DoubleBuffer, true);

			BackColor = cDefaultBackColor;
			ForeColor = cDefaultForeColor;

			fCellControlPaintStyle = new iGControlPaintStyle();
			fHeaderControlPaintStyle = new iGControlPaintStyle();
			fHeaderControlPaintStyle.ControlsBackColor = iGControlPaintStyle
				.cDefaultHeadersBackColor;

			// The grid subscribes to a static system event here, so Dispose(true) has to
			// unsubscribe, or the control cannot be collected.
			SystemEvents.UserPreferenceChanged += SystemEvents_UserPreferenceChanged;

			fGridToolTip = new ToolTip();
			// The tooltip's own initial AutoPopDelay is recorded so it can serve as the default
			// value later.
			fToolTipAutoPopDelayDefault = fGridToolTip.AutoPopDelay;

            SetPasswordCharEffective();

            CalcElemControlBaseSize();
			CalcLevelIndent();

			// Only the width of the system 3D border is kept, so a single value stands for the
			// border size on every side.
			fBorder3DSize = SystemInformation.Border3DSize.Width;

		}

		/// <summary>
		/// Resource names are looked up under the "EvteRio.Windows.iGridLib.Resources." prefix, so
		/// callers pass only the file part of the name. If no resource with that full name is
		/// embedded, the manifest lookup returns null rather than throwing, so callers must handle
		/// a null stream.
		/// </summary>
		internal static Stream GetResourceStream(string resourceName)
		{
			return Assembly.GetExecutingAssembly().
				GetManifestResourceStream(
				"EvteRio.Windows.iGridLib.Resources." + resourceName);
		}

		/// <summary>
		/// Managed members are released only when disposing is true. fDisposed is set on every
		/// call, so a second Dispose skips the whole release block while base.Dispose still runs
		/// each time.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!fDisposed) {
				if (disposing) {
					// The handler is detached first because SystemEvents holds a static reference
					// to it. While attached, that reference keeps the grid alive and lets
					// preference-change callbacks reach a disposed control.
					SystemEvents.UserPreferenceChanged -= 
						SystemEvents_UserPreferenceChanged;

					DetachHScrollBarEventHandlers();
					DetachVScrollBarEventHandlers();

					if (fWatermarkFont != null) {
						fWatermarkFont.Dispose();
						fWatermarkFont = null;
					}
					if (fWatermarkStringFormat != null) {
						fWatermarkStringFormat.Dispose();
						fWatermarkStringFormat = null;
					}

					// Each owned resource is disposed and then set to null, so the null checks
					// make this block harmless on any path that already released the member.
					if (fDropDownManager != null) {
						fDropDownManager.Dispose();
						fDropDownManager = null;
					}
					if (fTreeBranchPen != null) {
						fTreeBranchPen.Dispose();
						fTreeBranchPen = null;
					}
					if (fSearchAsTypeObject != null) {
						fSearchAsTypeObject.Dispose();
						fSearchAsTypeObject = null;
					}
					if (fCellControlPaintStyle != null) {
						fCellControlPaintStyle.Dispose();
						fCellControlPaintStyle = null;
					}
					if (fHeaderControlPaintStyle != null) {
						fHeaderControlPaintStyle.Dispose();
						fHeaderControlPaintStyle = null;
					}
					if (fRowHeader != null) {
						fRowHeader.Dispose();
						fRowHeader = null;
					}
					// The timer is stopped before it is disposed, so that no further tick arrives
					// while disposal continues.
					if (fRefreshMouseDataTimer != null) {
						fRefreshMouseDataTimer.Stop();
						fRefreshMouseDataTimer.Dispose();
						fRefreshMouseDataTimer = null;
					}

					if (fGridToolTip != null) {
						fGridToolTip.Dispose();
						fGridToolTip = null;
					}

					DisposeGroupBoxHintStringFormat();
					DisposeScrollBarOpacityImageAttributes();
					DisposeHighlightIconImageAttributes();
				}
			}
			// This flag is set outside the disposing branch, so a finalizer-path call (disposing
			// false) also marks the grid disposed even though it releases nothing.
			fDisposed = true;

			base.Dispose(disposing);
		}

		private void DisposeGroupBoxHintStringFormat() {
			if (fGroupBoxHintStringFormat != null) {
				fGroupBoxHintStringFormat.Dispose();
				fGroupBoxHintStringFormat = null;
			}
		}

		private void DisposeScrollBarOpacityImageAttributes() {
			if (fScrollBarOpacityImageAttributes != null) {
				fScrollBarOpacityImageAttributes.Dispose();
				fScrollBarOpacityImageAttributes = null;
			}
		}

		/// <summary>
		/// This method is internal and leaves the field null, so it can also run outside Dispose to
		/// drop cached image attributes. Code that uses the attributes has to check for null.
		/// </summary>
		internal void DisposeHighlightIconImageAttributes() {
			if (fHighlightIconImageAttributes != null) {
				fHighlightIconImageAttributes.Dispose();
				fHighlightIconImageAttributes = null;
			}
		}

		#endregion

		#region ISupportInitialize Implementation

		/// <summary>
		/// The designer's initialization block is wrapped in BeginUpdate/EndUpdate, so property
		/// sets made from InitializeComponent do not each trigger a layout or redraw.
		/// </summary>
#if IGRID_V11_INIT // 071/iGrid.TypeDescriptorAndInnerTypes.cs holds ISupportInitialize (the copy built)
		void ISupportInitialize.BeginInit()
		{
			BeginUpdate();
		}

		void ISupportInitialize.EndInit()
		{
			EndUpdate();

			// While fDefaultRowHeightAutoSet is still true, the default row, its normal cell
			// height and the default group row all take the preferred height measured after
			// initialization. This keeps the three values equal.
			if (fDefaultRowHeightAutoSet) {
				int height = GetPreferredRowHeight(true, false);
				DefaultRow.Height = height;
				DefaultRow.NormalCellHeight = height;
				DefaultAutoGroupRow.Height = height;
			}
		}
#endif

		#endregion

		#region Properties

		private bool fHeaderVisible = true;
		internal int fHeaderRowCount = 1;

		/// <summary>
		/// int.MinValue means no highlight degree has been cached yet, so the first comparison with
		/// a real degree never matches.
		/// </summary>
		internal int fHighlightIconDegreeCached = int.MinValue;
		internal Color fHeaderForeColor = iGHeader.cDefaultForeColor;
		internal Color fHeaderSortInfoColor = iGHeader.cDefaultSortInfoColor;
		internal ImageList fHeaderImageList = iGHeader.cDefaultImageList;
		internal bool fHeaderHotTracking = true;
		internal iGHdrHotTrackFlags fHeaderHotTrackFlagsStyle3D =
			iGHdrHotTrackFlags.Text;
		internal iGHdrHotTrackFlags fHeaderHotTrackFlagsStyleFlat =
			iGHdrHotTrackFlags.Background;
		internal iGHdrHotTrackFlags fHeaderHotTrackFlagsXPStyles =
			iGHdrHotTrackFlags.Background;
		internal Color fHeaderHotTrackForeColor = iGHeader.cDefaultHotTrackForeColor;
		internal Color fHeaderHotTrackBackColor = iGHeader.cDefaultHotTrackBackColor;
		internal Color fHeaderPressedItemBackColor =
			iGHeader.cDefaultPressedItemBackColor;
		/// <summary>
		/// A negative degree is passed to the hot-track icon effect. The cached degree above is
		/// compared against values like this one.
		/// </summary>
		internal int fHeaderHotTrackIconDegree = -5;
		private iGPenStyle fHeaderVGridLinesStyle =
			iGHeader.cDefaultGridLinesStyle.Clone();
		private iGPenStyle fHeaderHGridLinesStyle =
			iGHeader.cDefaultGridLinesStyle.Clone();
		internal iGPenStyle fHeaderSeparatingLine =
			iGHeader.cDefaultSeparatingLine.Clone();
		internal Font fHeaderFont = iGHeader.cDefaultFont;
		internal bool fHeaderAllowPress = true;
		internal iGAutoHeightEvents fHeaderAutoHeightEvents =
			iGAutoHeightEvents.OnAddCol | iGAutoHeightEvents.OnContentsChange |
			iGAutoHeightEvents.OnThemeChange | iGAutoHeightEvents.OnRemoveRow;

		/// <summary>
		/// A single flat painter is shared for plain control drawing. It is readonly, so it is
		/// never replaced after construction.
		/// </summary>
		private readonly IiGControlPaintInternal cControlPaintPlain = new iGControlPaintFlat();

		private bool fColorizeRowLevelIndent = true;
		private int fTreeButtonIndent = 3;
		private bool fTreeLinesShowRootLines = true;
		private bool fHotTracking = true;
		private iGCellNavigator fEditCell = iGCellNavigator.Empty;
		private iGColHdrNavigator fColHdrDrawnHot = iGColHdrNavigator.Empty;
		private bool fHideDropDownOnDeactivate = true;
		private bool fProcessTab = true;
		private bool fProcessEnter = true;
		internal iGMouseEventsData fMouseData = iGMouseEventsData.Empty;
		private int fStartDragCellDelta = 4;
		private int fColResizeAreaExtentToDivider = 8;
		private int fColResizeAreaProtectedSpace = 12;
		private bool fImmediateColResizing = true;
		private int fRowResizeAreaExtentToDivider = 4;
		private int fRowResizeAreaProtectedSpace = 8;
		internal bool fImmediateRowResizing = true;
		private iGRowResizeMode fRowResizeMode = iGRowResizeMode.RowHdr;
		internal iGCellNavigator fCurCell = iGCellNavigator.Empty;
		/// <summary>
		/// -1 marks that no merged cell has been entered.
		/// </summary>
		private int fEnterMergedCellRowIndex = -1;
		private int fEnterMergedCellColOrder = -1;

		internal bool fRedraw = true;

		private Color fForeColorDisabled = cDefaultForeColorDisabled;
		private bool fShowControlsInAllCells = true;

		private Color fBackColorEvenRows = cDefaultBackColorEvenRows;
		private Color fBackColorOddRows = cDefaultBackColorOddRows;

		private bool fFocusRect = true;

		private Color fFocusRectColor1 = cDefaultFocusRectColor1;

		private bool fEnsureVisibleAutoHScroll = true;
		private bool fEnsureVisibleAutoVScroll = true;


		private Color fFocusRectColor2 = cDefaultFocusRectColor2;

		private int fRowTextStartColNear = 1;

		private Color fSelCellsBackColor = cDefaultSelCellsBackColor;
		private Color fSelCellsForeColor = cDefaultSelCellsForeColor;
		private Color fSelCellsBackColorNoFocus = cDefaultSelCellsBackColorNoFocus;
		private Color fSelCellsForeColorNoFocus = cDefaultSelCellsForeColorNoFocus;
		private Color fSelRowsBackColor = cDefaultSelRowsBackColor;
		private Color fSelRowsForeColor = cDefaultSelRowsForeColor;
		private Color fSelRowsBackColorNoFocus = cDefaultSelRowsBackColorNoFocus;
		private Color fSelRowsForeColorNoFocus = cDefaultSelRowsForeColorNoFocus;

		private Color fCurCellBackColor = cDefaultCurCellBackColor;
		private Color fCurCellForeColor = cDefaultCurCellForeColor;
		private Color fCurCellBackColorNoFocus = cDefaultCurCellBackColorNoFocus;
		private Color fCurCellForeColorNoFocus = cDefaultCurCellForeColorNoFocus;

		private iGPressedMouseMoveMode fPressedMouseMoveMode =
			iGPressedMouseMoveMode.Selection;
		private iGBorderStyle fBorderStyle = iGBorderStyle.System;
		private int fBorderWidth = 1;
		private Color fBorderColor = cDefaultBorderColor;

		private bool fAdjustScrollBarValuesRedrawOff = true;
		internal iGPenStyle fVGridLinesStyle =
			iGGridLines.cDefaultGridLineStyle.Clone();
		internal iGPenStyle fHGridLinesStyle =
			iGGridLines.cDefaultGridLineStyle.Clone();
		internal iGPenStyle fFrozenRowsSeparatingLineStyle =
			iGGridLines.cDefaultFrozenAreaGridLineStyle.Clone();
		internal iGPenStyle fFrozenColsSeparatingLineStyle =
			iGGridLines.cDefaultFrozenAreaGridLineStyle.Clone();
		internal iGPenStyle fGroupRowsGridLinesStyle =
			iGGridLines.cDefaultGridLineStyle.Clone();
		internal iGPenStyle fVLastColGridLineStyle =
			iGGridLines.cDefaultGridLineStyle.Clone();
		internal iGPenStyle fHLastRowGridLineStyle =
			iGGridLines.cDefaultGridLineStyle.Clone();
		internal iGPenStyle fVExtendedGridLineStyle =
			iGGridLines.cDefaultGridLineStyle.Clone();
		internal iGPenStyle fHExtendedGridLineStyle =
			iGGridLines.cDefaultGridLineStyle.Clone();
		internal iGGridLinesMode fGridLinesMode = iGGridLinesMode.Both;
		private bool fVScrollBarVisible = true;
		private bool fHScrollBarVisible = true;
		private double fScrollBarOpacity = 1d;
		/// <summary>
		/// -1 means the last visible row and column have not been computed.
		/// </summary>
		private int fLastVisibleRowIndex = -1;
		private int fLastVisibleColIndex = -1;
		private int fFrozenColCount = 1;
		private bool fPrefixGroupValues = true;
		private iGAutoWidthColMode fAutoWidthColMode =
			iGAutoWidthColMode.HeaderAndCells;
		private iGAutoHeightRowMode fAutoHeightRowMode =
			iGAutoHeightRowMode.RowHdrAndCells;
		/// <summary>
		/// -1 means no column is set as the tree column.
		/// </summary>
		private int fTreeColIndex = -1;
#if IGRID_V11_SELECTION // 071/iGrid.SelectionPropertiesAndEvents.cs holds these selection properties and events (v12, the copy built)

		[Category("Appearance")]
		[Description("The second color of the focus rectangle.")]
		public Color FocusRectColor2 {
			get {
				return fFocusRectColor2;
			}
			set {
				// Setting an equal value returns early, so no repaint is requested. The same early
				// return appears in every color setter below.
				if (value == fFocusRectColor2) {
					return;
				}
				fFocusRectColor2 = value;
				InvalidateCurrentCellOrRowIfNecessary();
			}
		}
		[Category("Appearance")]
		[TypeConverter(
			"EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, " +
			"EvteRio.Windows.iGridLib.Design.11.0.0.net4, Version=11.0.0.0")]
		[Description("The color of the text in the current cell.")]
		public Color CurCellForeColor {
			get {
				return fCurCellForeColor;
			}
			set {
				if (fCurCellForeColor == value) {
					return;
				}
				// Here the whole control is invalidated, while CurCellBackColor repaints only the
				// current cell or row.
				fCurCellForeColor = value;
				if (fRedraw) {
					Invalidate();
				}
			}
		}

		[Category("Appearance")]
		[Description("The background color of the current cell.")]
		[TypeConverter(
			"EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, " +
			"EvteRio.Windows.iGridLib.Design.11.0.0.net4, Version=11.0.0.0")]
		public Color CurCellBackColor {
			get {
				return fCurCellBackColor;
			}
			set {
				if (value == fCurCellBackColor) {
					return;
				}
				fCurCellBackColor = value;
				if (fRedraw) {
					InvalidateCurrentCellOrRowIfNecessary();
				}
			}
		}

		[Category("Appearance")]
		[TypeConverter(
			"EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, " +
			"EvteRio.Windows.iGridLib.Design.11.0.0.net4, Version=11.0.0.0")]
		[Description("The color of the text in the current cell when the grid " +
			"does not have focus.")]
		public Color CurCellForeColorNoFocus {
			get {
				return fCurCellForeColorNoFocus;
			}
			set {
				if (fCurCellForeColorNoFocus == value) {
					return;
				}
				fCurCellForeColorNoFocus = value;
				if (fRedraw) {
					Invalidate();
				}
			}
		}

		[Category("Appearance")]
		[Description("The background color of the current cell when the grid " +
			"does not have focus.")]
		[TypeConverter(
			"EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, " +
			"EvteRio.Windows.iGridLib.Design.11.0.0.net4, Version=11.0.0.0")]
		public Color CurCellBackColorNoFocus {
			get {
				return fCurCellBackColorNoFocus;
			}
			set {
				if (value == fCurCellBackColorNoFocus) {
					return;
				}
				fCurCellBackColorNoFocus = value;
				if (fRedraw) {
					InvalidateCurrentCellOrRowIfNecessary();
				}
			}
		}

		[Category("Appearance")]
		[Description("The background color of the selected cells when the grid has " +
			"focus.")]
		public Color SelCellsBackColor {
			get {
				return fSelCellsBackColor;
			}
			set {
				if (value == fSelCellsBackColor) {
					return;
				}
				fSelCellsBackColor = value;
				if (fRedraw) {
					Invalidate();
				}
			}
		}

		[Category("Appearance")]
		[TypeConverter(
			"EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, " +
			"EvteRio.Windows.iGridLib.Design.11.0.0.net4, Version=11.0.0.0")]
		[Description("The color of the text in the selected cells when the grid has " +
			"focus.")]
		public Color SelCellsForeColor {
			get {
				return fSelCellsForeColor;
			}
			set {
				if (value == fSelCellsForeColor) {
					return;
				}
				fSelCellsForeColor = value;
				if (fRedraw) {
					Invalidate();
				}
			}
		}

		[Category("Appearance")]
		[TypeConverter(
			"EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, " +
			"EvteRio.Windows.iGridLib.Design.11.0.0.net4, Version=11.0.0.0")]
		[Description("The color of the text in the selected cells when the grid " +
			"does not have focus.")]
		public Color SelCellsForeColorNoFocus {
			get {
				return fSelCellsForeColorNoFocus;
			}
			set {
				if (value == fSelCellsForeColorNoFocus) {
					return;
				}
				fSelCellsForeColorNoFocus = value;
				if (fRedraw) {
					Invalidate();
				}
			}
		}

		[Category("Appearance")]
		[Description("The background color of the selected cells when the grid " +
			"does not have focus.")]
		public Color SelCellsBackColorNoFocus {
			get {
				return fSelCellsBackColorNoFocus;
			}
			set {
				if (value == fSelCellsBackColorNoFocus) {
					return;
				}
				fSelCellsBackColorNoFocus = value;
				if (fRedraw) {
					Invalidate();
				}
			}
		}

		[Category("Appearance")]
		[TypeConverter(
			"EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, " +
			"EvteRio.Windows.iGridLib.Design.11.0.0.net4, Version=11.0.0.0")]
		[Description("The background color of the selected rows when the grid has " +
			"focus.")]
		public Color SelRowsBackColor {
			get {
				return fSelRowsBackColor;
			}
			set {
				if (value == fSelRowsBackColor) {
					return;
				}
				fSelRowsBackColor = value;
				if (fRedraw) {
					Invalidate();
				}
			}
		}

		[Category("Appearance")]
		[TypeConverter(
			"EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, " +
			"EvteRio.Windows.iGridLib.Design.11.0.0.net4, Version=11.0.0.0")]
		[Description("The color of the text in the selected rows when the grid " +
			"has focus.")]
		public Color SelRowsForeColor {
			get {
				return fSelRowsForeColor;
			}
			set {
				if (value == fSelRowsForeColor) {
					return;
				}
				fSelRowsForeColor = value;
				if (fRedraw) {
					Invalidate();
				}
			}
		}

		[Category("Appearance")]
		[TypeConverter(
			"EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, " +
			"EvteRio.Windows.iGridLib.Design.11.0.0.net4, Version=11.0.0.0")]
		[Description("The color of the text in the selected rows when the grid " +
			"does not have focus.")]
		public Color SelRowsForeColorNoFocus {
			get {
				return fSelRowsForeColorNoFocus;
			}
			set {
				if (value == fSelRowsForeColorNoFocus) {
					return;
				}
				fSelRowsForeColorNoFocus = value;
				if (fRedraw) {
					Invalidate();
				}
			}
		}

		[Category("Appearance")]
		[TypeConverter(
			"EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, " +
			"EvteRio.Windows.iGridLib.Design.11.0.0.net4, Version=11.0.0.0")]
		[Description("The background color of the selected rows when the grid " +
			"does not have focus.")]
		public Color SelRowsBackColorNoFocus {
			get {
				return fSelRowsBackColorNoFocus;
			}
			set {
				if (value == fSelRowsBackColorNoFocus) {
					return;
				}
				fSelRowsBackColorNoFocus = value;
				if (fRedraw) {
					Invalidate();
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public iGColHdr CurColHdr {
			get {
				if (fColHdrDrawnHot.IsEmpty) {
					return null;
				}
				// Each read returns a new wrapper object built from the stored row and column
				// indexes, so two reads are never reference-equal.
				return new iGColHdr(this, fColHdrDrawnHot.RowIndex, fColHdrDrawnHot.ColIndex);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public iGCell CurCell {
			get {
				if (fCurCell.IsEmpty) {
					return null;
				}
				return new iGCell(this, fCurCell.RowIndex, fCurCell.ColIndex);
			}
			// Null clears the current cell. Any other value is applied by its row and column
			// indexes.
			set {
				if (value == null) {
					SetCurCellToNone();
				}
				else {
					SetCurCell(value.RowIndex, value.ColIndex);
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public iGRow CurRow {
			get {
				if (fCurCell.IsEmpty) {
					return null;
				}
				return new iGRow(this, fCurCell.RowIndex);
			}
			// Setting a row keeps the current column choice to SetCurRow, and null clears the
			// current cell completely.
			set {
				if (value == null) {
					SetCurCellToNone();
				}
				else {
					SetCurRow(value.Index);
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public iGCol CurCol {
			get {
				if (fCurCell.IsEmpty) {
					return null;
				}
				return new iGCol(this, fCurCell.ColIndex);
			}
			set {
				if (value == null) {
					SetCurCellToNone();
				}
				else {
					SetCurCol(value.Index);
				}
			}
		}

		private bool fRowMode = false;

		[Category("Behavior")]
		[DefaultValue(false)]
		[Description("Determines whether to select by row or by cell.")]
		public bool RowMode {
			get {
				return fRowMode;
			}
			// The checks run before fRowMode changes, so an exception leaves the mode and
			// selection untouched. Row text must start at or after the frozen column edge, and it
			// must not overlap merged cells. Both tests use the candidate value, not the current
			// one.
			set {
				if (value == fRowMode) {
					return;
				}
				if (IsRowTextEnabled(value, fRowTextVisible) &&
					fRowTextStartColNear < fFrozenColCount) {
					throw new ArgumentException("Frozen area columns edge cannot " +
						"break row text cells");
				}
				if (IsRowTextDisplayed(value, fRowTextVisible, fRowTextStartColNear,
					fRowTextEndColFar, fColCount) &&
					WillMergedCellsIntersectRowTexts(fRowTextStartColNear,
					fRowTextEndColFar, fColIdxFromOrd, int.MaxValue, 0)) {
					throw new ArgumentException("Row text cells and merged cells " +
						"cannot overlap");
				}
				// After the mode changes, the existing selection is adjusted to fit the new mode
				// before the repaint.
				fRowMode = value;
				AdjustSelectionOnModeChanged();
				if (fRedraw) {
					Invalidate();
				}
			}
		}

		private iGSelectionMode fSelectionMode = iGSelectionMode.One;

		internal iGCellNavigator fBeginSelectWithShiftCell = iGCellNavigator.Empty;

		[Category("Behavior")]
		[DefaultValue(iGSelectionMode.One)]
		[Description("The method in which cells are selected in the grid.")]
		public iGSelectionMode SelectionMode {
			get {
				return fSelectionMode;
			}
			set {
				if (fSelectionMode == value) {
					return;
				}
				// As with RowMode, the selection is brought into line with the new mode before any
				// redraw.
				fSelectionMode = value;
				AdjustSelectionOnModeChanged();
				if (fRedraw) {
					Invalidate();
				}
			}
		}

		private bool fHighlightSelCells = true;

		[Category("Appearance")]
		[DefaultValue(true)]
		[Description("Determines whether the selected cells should be highlighted.")]
		public bool HighlightSelCells {
			get {
				return fHighlightSelCells;
			}
			set {
				if (value == fHighlightSelCells) {
					return;
				}
				// Only the selected cells are invalidated, because only they look different when
				// highlighting changes.
				fHighlightSelCells = value;
				if (fRedraw) {
					InvalidateSelected();
				}
			}
		}

		private iGHighlightSelCellItems fHighlightSelCellItems =
			iGHighlightSelCellItems.None;

		[Category("Appearance")]
		[DefaultValue(iGHighlightSelCellItems.None)]
		[Description("Determines whether the images and controls in the selected " +
			"cells should be highlighted.")]
		public iGHighlightSelCellItems HighlightSelCellItems {
			get {
				return fHighlightSelCellItems;
			}
			set {
				if (value == fHighlightSelCellItems) {
					return;
				}
				fHighlightSelCellItems = value;
				if (fRedraw) {
					InvalidateSelected();
				}
			}
		}

		private iGRowSelectionInCellModeTypes fRowSelectionInCellMode =
			iGRowSelectionInCellModeTypes.None;

		/// <summary>
		/// -1 means no row has been selected in cell mode yet.
		/// </summary>
		private int fLastSelectedInCellModeRowIndex = -1;

		[Category("Behavior")]
		[DefaultValue(iGRowSelectionInCellModeTypes.None)]
		[Description("Determines whether and how rows can be selected in cell mode.")]
		public iGRowSelectionInCellModeTypes RowSelectionInCellMode {
			get {
				return fRowSelectionInCellMode;
			}
			set {
				if (value == fRowSelectionInCellMode) {
					return;
				}
				fRowSelectionInCellMode = value;
				AdjustSelectionOnModeChanged();
				if (fRedraw) {
					Invalidate();
				}
			}
		}

#endif
		#endregion

#if IGRID_V11_SELECTION
		#region SelectionEvents

		[Category("Selection")]
		[Description("Occurs when selection with mouse pressed move is started.")]
		public event iGSelectionStartEndChangeEventHandler
			SelectionStartChange = null;

		[Category("Selection")]
		[Description("Occurs while the selection is changing with mouse pressed move.")]
		public event iGSelectionChangingEventHandler
			SelectionChanging = null;

		[Category("Selection")]
		[Description("Occurs when the selection has been changed with mouse pressed " +
			"move.")]
		public event iGSelectionStartEndChangeEventHandler
			SelectionEndChange = null;

		[Category("Selection")]
		[Description("Occurs when the selection is changed.")]
		public event EventHandler SelectionChanged = null;

		[Category("Selection")]
		[Description("Occurs when the user is about to change the current row. " +
			"Allows to prohibit this action if required.")]
		public event iGCurRowChangeRequestEventHandler
			CurRowChangeRequest = null;

		[Category("Selection")]
		[Description("Occurs after the current row has changed.")]
		public event iGCurRowChangedEventHandler CurRowChanged = null;

		[Category("Selection")]
		[Description("Occurs when the user is about to change the current column. " +
			"Allows to prohibit this action if required.")]
		public event iGCurColChangeRequestEventHandler
			CurColChangeRequest = null;

		[Category("Selection")]
		[Description("Occurs after the current column has changed.")]
		public event iGCurColChangedEventHandler CurColChanged = null;

		[Category("Selection")]
		[Description("Occurs when the user is about to change the current cell. " +
			"Allows to prohibit this action if required.")]
		public event iGCurCellChangeRequestEventHandler
			CurCellChangeRequest = null;

		[Category("Selection")]
		[Description("Occurs after the current cell has changed.")]
		public event iGCurCellChangedEventHandler CurCellChanged = null;

		#endregion
#endif
	}
}
