using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
namespace EvteRio.Windows.iGridLib {

	public partial class iGrid: Control, ISupportInitialize, ICustomTypeDescriptor {

		#region Properties

		/// <summary>
		/// Gets the bounds of the cells area.
		/// </summary>
		[Browsable(false)]
		public Rectangle CellsAreaBounds {
			get {
				// The rectangle is recomputed on every read, so it follows the current layout.
				return GetCellsAreaBoundsNoRowHdr();
			}
		}

		/// <summary>Determines the grid's behavior when the user moves the mouse pointer and the left mouse button is pressed.</summary>
		[DefaultValue(iGPressedMouseMoveMode.Selection)]
		[Category("Behavior")]
		[Description("Determines the grid's behavior when the user moves the mouse pointer and the left mouse button is pressed.")]
		public iGPressedMouseMoveMode PressedMouseMoveMode {
			get {
				return fPressedMouseMoveMode;
			}
			set {
				fPressedMouseMoveMode = value;
			}
		}
		/// <summary>
		/// Determines whether the row text cells are visible. The row text cells can be visible
		/// only in row mode.
		/// </summary>
		[DefaultValue(false)]
		[Category("Behavior")]
		[Description("Determines whether the row text cells are visible. The row text cells can be visible only in row mode.")]
		public bool RowTextVisible {
			get {
				return fRowTextVisible;
			}
			set {
				if(fRowTextVisible == value) {
					return;
				}
				// The checks use the new visibility and run before the field changes. If either
				// one throws, the property keeps its old value.
				CheckRowTextCellsOverlapWithFrozenCols(fRowMode, value, fRowTextStartColNear, fRowTextEndColFar, fFrozenColCount, fColCount);
				CheckRowTextCellsOverlapWithMergedCells(fRowMode, value, fRowTextStartColNear, fRowTextEndColFar, int.MaxValue, 0);
				// This is captured before the write so the repaint can be skipped when the
				// displayed state does not change. One such case is a toggle outside row mode,
				// where row text cells are never shown.
				bool oldIsRowTextDisplayed = IsRowTextDisplayed();
				fRowTextVisible = value;
				if(fRedraw && IsRowTextDisplayed() != oldIsRowTextDisplayed) {
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Specifies the column the row text cell starts at.
		/// It's value specifies how many columns should be omitted from the left
		/// (or right in right-to-left mode).
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(0)]
		[Description("Specifies the column the row text cell starts at. Its value specifies how many columns should be omitted from the left (or right in right-to-left mode).")]
		public int RowTextStartColNear {
			get {
				// The field holds the public value plus one; see the setter.
				return fRowTextStartColNear - 1;
			} set {
				if(value < 0) {
					throw new ArgumentOutOfRangeException();
				}
				// The value is stored with a +1 offset, as FrozenColCount is. Both values passed
				// to the frozen-column check below carry this offset. A public 0 is kept as 1.
				value++;
				// The comparison is made after the offset is added, because the field holds the
				// offset value.
				if(value == fRowTextStartColNear) {
					return;
				}
				// Both checks see the candidate value before it is stored. If either one throws,
				// the old value stays.
				CheckRowTextCellsOverlapWithFrozenCols(fRowMode, fRowTextVisible, value, fRowTextEndColFar, fFrozenColCount, fColCount);
				CheckRowTextCellsOverlapWithMergedCells(fRowMode, fRowTextVisible, value, fRowTextEndColFar, int.MaxValue, 0);
				fRowTextStartColNear = value;
				// The repaint is skipped unless IsRowTextEnabled() reports the row text cells as
				// enabled.
				if(fRedraw && IsRowTextEnabled()) {
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Specifies the column the row text cell ends at.
		/// It's value specifies how many columns should be omitted from the right
		/// (or left in right-to-left mode).
		/// </summary>
		[DefaultValue(0)]
		[Category("Behavior")]
		[Description("Specifies the column the row text cell ends at. Its value specifies how many columns should be omitted from the right (or left in right-to-left mode).")]
		public int RowTextEndColFar {
			get {
				// Unlike RowTextStartColNear, this value is stored and returned without an offset.
				return fRowTextEndColFar;
			}
			set {
				if(value < 0) {
					throw new ArgumentOutOfRangeException();
				}
				if(value == fRowTextEndColFar) {
					return;
				}
				// This check runs before the field is written, so if it throws, the old value
				// stays.
				CheckRowTextCellsOverlapWithFrozenCols(fRowMode, fRowTextVisible, fRowTextStartColNear, value, fFrozenColCount, fColCount);
				CheckRowTextCellsOverlapWithMergedCells(fRowMode, fRowTextVisible, fRowTextStartColNear, value, int.MaxValue, 0);
				fRowTextEndColFar = value;
				if(fRedraw && IsRowTextEnabled()) {
					Invalidate();
				}
			}
		}

		/// <summary>
		/// The background color of the controls in the cells (combo buttons and check boxes).
		/// </summary>
		[TypeConverter("EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0")]
		[Category("Appearance")]
		[Description("The background color of the controls in the cells (combo buttons and check boxes).")]
		public Color CellCtrlBackColor {
			get {
				return fCellControlPaintStyle.ControlsBackColor;
			}
			set {
				if(fCellControlPaintStyle.ControlsBackColor == value) {
					return;
				}
				fCellControlPaintStyle.ControlsBackColor = value;
				if(fRedraw) {
					Invalidate();
				}
			}
		}
		/// <summary>
		/// The foreground color of the controls in the cells (combo button arrows, check box ticks).
		/// </summary>
		[TypeConverter("EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0")]
		[Category("Appearance")]
		[Description("The foreground color of the controls in the cells (combo button arrows, check box ticks).")]
		public Color CellCtrlForeColor {
			get {
				return fCellControlPaintStyle.ControlsForeColor;
			}
			set {
				if(fCellControlPaintStyle.ControlsForeColor == value) {
					return;
				}
				fCellControlPaintStyle.ControlsForeColor = value;
				if(fRedraw) {
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Determines whether to use the Windows visual styles if they are available to display the
		/// controls in the cells (the combo buttons and check boxes).
		/// </summary>
		[DefaultValue(true)]
		[Category("Appearance")]
		[Description("Determines whether to use the Windows visual styles if they are available to display the controls in the cells (the combo buttons and check boxes).")]
		public bool UseXPStyles {
			get {
				return fCellControlPaintStyle.UseXPStyles;
			}
			set {
				if(fCellControlPaintStyle.UseXPStyles == value) {
					return;
				}
				fCellControlPaintStyle.UseXPStyles = value;
				// The level indent values are recomputed before the repaint because
				// UpdateLevelIndentVars runs on every change of this setting.
				UpdateLevelIndentVars();
				if(fRedraw) {
					Invalidate();
				}
			}
		}
		/// <summary>
		/// The style of the controls in the cells (the combo buttons and check boxes).
		/// </summary>
		[DefaultValue(iGControlPaintAppearance.Style3D)]
		[Category("Appearance")]
		[Description("The style of the controls in the cells (the combo buttons and check boxes).")]
		public iGControlPaintAppearance Appearance {
			get {
				return fCellControlPaintStyle.Appearance;
			}
			set {
				if(fCellControlPaintStyle.Appearance == value) {
					return;
				}
				fCellControlPaintStyle.Appearance = value;
				// The level indent values are recomputed here for the same reason as in
				// UseXPStyles.
				UpdateLevelIndentVars();
				if(fRedraw) {
					Invalidate();
				}
			}
		}
		/// <summary>Gets or sets the text associated with this control.</summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new string Text {
			get {
				return base.Text;
			}
			set {
				base.Text = value;
			}
		}

		/// <summary>
		/// Gets or sets the background color for the control.
		/// </summary>
		public override Color BackColor {
			get {
				return base.BackColor;
			}
			set {
				// Windows Forms refuses a back color with an alpha below 255 unless
				// SupportsTransparentBackColor is set, so the style must be set before
				// base.BackColor. An opaque color clears the style again.
				SetStyle(ControlStyles.SupportsTransparentBackColor, (value.A != 255));
				base.BackColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the foreground color of the control.
		/// </summary>
		public override Color ForeColor {
			get {
				return base.ForeColor;
			}
			set {
				base.ForeColor = value;
			}
		}

		/// <summary>The color of the Flat and Standard border.</summary>
		[Category("Appearance")]
		[Description("The color of the Flat and Standard border.")]
		public Color BorderColor {
			get {
				return fBorderColor;
			}
			set {
				if(fBorderColor == value) {
					return;
				}
				fBorderColor = value;
				if(fRedraw) {
					Invalidate();
				}
			}
		}
		/// <summary>The style of the border.</summary>
		[DefaultValue(iGBorderStyle.System)]
		[Category("Appearance")]
		[Description("The style of the border.")]
		public iGBorderStyle BorderStyle {
			get {
				return fBorderStyle;
			}
			set {
				if(fBorderStyle == value) {
					return;
				}
				fBorderStyle = value;
				// Changing the border style changes the area left for the cells, so the scroll
				// bars are adjusted along with the repaint.
				InvalidateGridAndAdjustScrollBarsIfRedraw();
			}
		}
		/// <summary>The width of the Flat border.</summary>
		[DefaultValue(1)]
		[Category("Appearance")]
		[Description("The width of the Flat border.")]
		public int BorderWidth {
			get {
				return fBorderWidth;
			}
			set {
				// Zero and negative widths throw, so the smallest accepted Flat border is 1.
				if(value <= 0) {
					throw new ArgumentOutOfRangeException();
				}
				if(fBorderWidth == value) {
					return;
				}
				fBorderWidth = value;
				// A new width changes the area left for the cells, so the scroll bars are adjusted
				// as well as repainted.
				InvalidateGridAndAdjustScrollBarsIfRedraw();
			}
		}

		/// <summary>The default size of iGrid.</summary>
		protected override Size DefaultSize {
			get {
				return cDefaultSize;
			}
		}

		/// <summary>The images to display in the cells.</summary>
		[DefaultValue(null)]
		[Category("Appearance")]
		[Description("The images to display in the cells.")]
		public ImageList ImageList {
			get {
				return fImageList;
			}
			set {
				// The comparison is by reference. Assigning the same ImageList again does not
				// repaint, even if its images have changed.
				if(object.ReferenceEquals(fImageList, value)) {
					return;
				}
				fImageList = value;
				if(fRedraw) {
					Invalidate();
				}
			}
		}
		/// <summary>The color of the text displayed in the disabled cells.</summary>
		[Category("Appearance")]
		[Description("The color of the text displayed in the disabled cells.")]
		public Color ForeColorDisabled {
			get {
				return fForeColorDisabled;
			}
			set {
				if(fForeColorDisabled == value) {
					return;
				}
				fForeColorDisabled = value;
				if(fRedraw) {
					Invalidate();
				}
			}
		}

		/// <summary>The background color of the cells in the even rows.</summary>
		[TypeConverter("EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0")]
		[Category("Appearance")]
		[Description("The background color of the cells in the even rows.")]
		public Color BackColorEvenRows {
			get {
				return fBackColorEvenRows;
			}
			set {
				if(fBackColorEvenRows == value) {
					return;
				}
				fBackColorEvenRows = value;
				if(fRedraw) {
					Invalidate();
				}
			}
		}
		/// <summary>The background color of the cells in the odd rows.</summary>
		[TypeConverter("EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0")]
		[Category("Appearance")]
		[Description("The background color of the cells in the odd rows.")]
		public Color BackColorOddRows {
			get {
				return fBackColorOddRows;
			}
			set {
				if(fBackColorOddRows == value) {
					return;
				}
				fBackColorOddRows = value;
				if(fRedraw) {
					Invalidate();
				}
			}
		}
		/// <summary>Gets or sets the cursor that is displayed when the mouse pointer is over the control.</summary>
		public override Cursor Cursor {
			get {
				// A non-null fCursor takes precedence over the base cursor. The setter writes only
				// the base cursor, so while fCursor is set, reading Cursor does not return the
				// value just assigned.
				if(fCursor == null) return base.Cursor;
				return fCursor;
			}
			set {
				base.Cursor = value;
			}
		}

		/// <summary>
		/// Determines whether the combo button is displayed only in the current cell
		/// or in all the cells with the Combo style.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(true)]
		[Description("Determines whether the combo button is displayed only in the current cell or in all the cells with the Combo style.")]
		public bool ShowControlsInAllCells {
			get {
				return fShowControlsInAllCells;
			}
			set {
				if(value == fShowControlsInAllCells) {
					return;
				}
				fShowControlsInAllCells = value;
				if(fRedraw) {
					Invalidate();
				}
			}
		}
		internal iGPenStyle FrozenRowsSeparatingLine {
			get {
				return fFrozenRowsSeparatingLineStyle;
			}
			set {
				// Null throws before the field changes, so the style is never replaced by null.
				if(value == null) {
					throw new ArgumentNullException();
				}
				fFrozenRowsSeparatingLineStyle = value;
				if(fRedraw) {
					Invalidate();
				}
			}
		}
		internal iGPenStyle FrozenColsSeparatingLine {
			get {
				return fFrozenColsSeparatingLineStyle;
			}
			set {
				// Null throws before the field changes, so the style is never replaced by null.
				if(value == null) {
					throw new ArgumentNullException();
				}
				fFrozenColsSeparatingLineStyle = value;
				if(fRedraw) {
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Determines whether the cells, column headers, and scroll bar elements indicate hot state.
		/// </summary>
		[DefaultValue(true)]
		[Description("Determines whether the cells, column headers, and scroll bar elements indicate hot state.")]
		[Category("Appearance")]
		public bool HotTracking {
			get {
				return fHotTracking;
			}
			set {
				// Unlike most appearance setters, this one has no equality check; the same value
				// is passed on again.
				fHotTracking = value;
				// The value is passed on to both scroll bars so that one setting controls the
				// cells, the headers and the scroll bars. No repaint is requested here.
				fHScrollBar.HotTracking = value;
				fVScrollBar.HotTracking = value;
			}
		}
		/// <summary>
		/// Determines the image to be drawn on the ellipsis buttons.
		/// If not specified an ellipsis will be drawn.
		/// </summary>
		[DefaultValue(null)]
		[Description("Determines the image to be drawn on the ellipsis buttons. If not specified an ellipsis will be drawn.")]
		[Category("Appearance")]
		public Image EllipsisButtonGlyph {
			get {
				return fEllipsisButtonGlyph;
			}
			set {
				fEllipsisButtonGlyph = value;
				if(fRedraw) {
					Invalidate();
				}
			}
		}
		internal bool DoNotFocusOnMouseDown {
			get {
				return fDoNotFocusOnMouseDown;
			}
			set {
				fDoNotFocusOnMouseDown = value;
				// The value is passed on to both scroll bars so that a click on them follows the
				// same focus rule as the grid.
				fVScrollBar.DoNotFocusOnMouseDown = value;
				fHScrollBar.DoNotFocusOnMouseDown = value;
			}
		}
		/// <summary>
		/// Determines the distance the mouse pointer should be moved to start
		/// the drag-and-drop operation.
		/// </summary>
		[DefaultValue(4)]
		[Description("Determines the distance the mouse pointer should be moved to start the drag-and-drop operation.")]
		[Category("Behavior")]
		public int StartDragCellDelta {
			get {
				return fStartDragCellDelta;
			}
			set {
				fStartDragCellDelta = value;
			}
		}
		/// <summary>Allows you to specify standard strings used in iGrid user interface.</summary>
		[Description("Allows you to specify standard strings used in iGrid user interface.")]
		[Category("Misc")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter("EvteRio.Windows.iGridLib.Design.iGExpandableTypeConverter, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0")]
		public iGUIStrings UIStrings {
			get {
				return fUIStrings;
			}
		}
		/// <summary>
		/// The set of properties which allow you to set up the frozen rows and columns.
		/// </summary>
		[Category("iGrid Areas")]
		[Description("The set of properties which allow you to set up the frozen rows and columns.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter("EvteRio.Windows.iGridLib.Design.iGExpandableTypeConverter, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0")]
		public iGFrozenArea FrozenArea {
			get {
				// The object is created on first access and cached, so every read returns the same
				// instance bound to this grid.
				if(fFrozenArea == null) {
					fFrozenArea = new iGFrozenArea(this);
				}
				return fFrozenArea;
			}
		}
		internal int FrozenRowCount {
			get {
				return fFrozenRowCount;
			}
			set {
				if(value < 0) {
					throw new ArgumentOutOfRangeException("value", "Value cannot be negative");
				}
				if(fFrozenRowCount == value) {
					return;
				}
				// Merged cells are checked only when the new edge falls inside the rows. A count
				// of 0, or of fRowCount or more, leaves no edge between two rows to break.
				if((0 < value) && (value < fRowCount) && !CanSeparateRows(value)) {
					throw new ArgumentException("Frozen area edge cannot break merged cells");
				}
				// The delta is taken before the field is written. Its sign tells the blocks below
				// which rows crossed the frozen edge.
				int deltaFrozenRowCount = value - fFrozenRowCount;
				fFrozenRowCount = value;
				if(IsScrollableVert()) {
					// If the first viewport row now lies inside the frozen area, its position no
					// longer applies, so the viewport variables and the vertical scroll bar are
					// reset.
					if(fViewportFirstRowIndex < fFrozenRowCount) {
						NullViewportFirstRowVars();
						NullVScrollBar();
					} else {
						if(deltaFrozenRowCount > 0) {
							// This branch handles a growing frozen area. The rows from the old
							// count up to the new count minus one leave the scrollable part, and
							// they are walked from the last one downward. Only rows that pass
							// IsRowVisibleInternal add their height to
							// fViewportFirstRowHiddenHeight. Example: old 3, new 5 visits rows 4
							// and 3.
							int count = fFrozenRowCount - 1;
							// The loop uses deltaFrozenRowCount itself and leaves it at zero. The
							// sort step below only runs for a negative delta, so it is not
							// affected.
							while(deltaFrozenRowCount > 0) {
								iGRowData row = GetRowDataInternal(count);
								if(IsRowVisibleInternal(row.Visible, row.VisibleParentExpanded, row.VisibleFiltered))
									fViewportFirstRowHiddenHeight += row.Height;
								count--;
								--deltaFrozenRowCount;
							}
							// The scroll value is rebased by the new hidden height before the
							// viewport variables move forward.
							AdjustViewportFirstRowVars_Plus(fVScrollBar.Value - fViewportFirstRowHiddenHeight);
						} else {
							// This branch handles a shrinking frozen area. It counts on a copy so
							// that deltaFrozenRowCount stays negative for the sort step below. The
							// rows from the new count up to the old count minus one return to the
							// scrollable part, and each visible one takes its height back out of
							// fViewportFirstRowHiddenHeight. Example: old 5, new 2 visits rows 2,
							// 3 and 4.
							int count = deltaFrozenRowCount;
							int targetIndex = fFrozenRowCount;
							while(count < 0) {
								iGRowData row = GetRowDataInternal(targetIndex);
								if(IsRowVisibleInternal(row.Visible, row.VisibleParentExpanded, row.VisibleFiltered))
									fViewportFirstRowHiddenHeight -= row.Height;
								targetIndex++;
								count++;
							}
							// This is the same rebasing as in the growing branch, but it moves the
							// viewport variables back.
							AdjustViewportFirstRowVars_Minus(fVScrollBar.Value - fViewportFirstRowHiddenHeight);
						}
					}
				}
				// Rows released from the frozen area are placed among the sorted rows again when
				// fSortFrozenRows is off. The range runs from the new count to the old count minus
				// one: with old 5 and new 2 it is 2 to 4.
				if(deltaFrozenRowCount < 0 && fStaySorted && !fSortFrozenRows) {
					AdjustRowsToStaySorted(fFrozenRowCount, fFrozenRowCount - deltaFrozenRowCount - 1);
				}
				// This runs for every accepted value, whether or not the viewport was adjusted
				// above.
				InvalidateGridAndAdjustScrollBarsIfRedraw();
			}
		}
		internal int FrozenColCount {
			get {
				return fFrozenColCount - 1;
			}
			set {
				if(value < 0) {
					throw new ArgumentOutOfRangeException("value", "Value cannot be negative");
				}
				// The value is stored one higher than the public value, the same offset the getter
				// removes. A public 2 is kept as 3, and a public 0 is kept as 1.
				value++;
				if(fFrozenColCount == value) {
					return;
				}
				// This check sees the candidate value before it is stored, so if it throws, the
				// frozen count is left unchanged.
				CheckRowTextCellsOverlapWithFrozenCols(fRowMode, fRowTextVisible, fRowTextStartColNear, fRowTextEndColFar, value, fColCount);
				// The edge can only split merged cells when at least one column is frozen (stored
				// value above 1) and the edge lies inside the columns (below fColCount). The two
				// columns on each side of the edge are found by display order through
				// fColIdxFromOrd.
				if((value > 1) && (value < fColCount) && !CanSeparateCols(fColIdxFromOrd[value - 1], fColIdxFromOrd[value], null)) {
					throw new ArgumentException("Frozen area edge cannot break merged cells");
				}
				fFrozenColCount = value;
				InvalidateGridAndAdjustScrollBarsIfRedraw();
			}
		}
		[Description("The common parameters for the both vertical and horizontal scroll bars.")]
		[Category("iGrid Areas")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public iGScrollBarSettings ScrollBarSettings {
			get {
				// The object is created on first access and cached, so every read returns the same
				// instance.
				if(fScrollBarSettings == null) {
					fScrollBarSettings = new iGScrollBarSettings(this);
				}
				return fScrollBarSettings;
			}
		}
		/// <summary>
		/// The set of the properties which allow you to set up the vertical scroll bar.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("iGrid Areas")]
		[Description("The set of the properties which allow you to set up the vertical scroll bar.")]
		public iGScrollBar VScrollBar {
			get {
				if(fVScrollObject == null) {
					// The true argument marks this object as the vertical one; HScrollBar passes
					// false.
					fVScrollObject = new iGScrollBar(this, true);
				}
				return fVScrollObject;
			}
		}
		/// <summary>
		/// The set of the properties which allow you to set up the horizontal scroll bar.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("iGrid Areas")]
		[Description("The set of the properties which allow you to set up the horizontal scroll bar.")]
		public iGScrollBar HScrollBar {
			get {
				if(fHScrollObject == null) {
					fHScrollObject = new iGScrollBar(this, false);
				}
				return fHScrollObject;
			}
		}

		/// <summary>
		/// The column which the tree buttons and branches are displayed in.
		/// </summary>
		[Category("Behavior")]
		[TypeConverter("EvteRio.Windows.iGridLib.Design.iGColListConverter, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("The column which the tree buttons and branches are displayed in.")]
		public iGCol TreeCol {
			get {
				if(!IsTreeColSpecified()) {
					return null;
				}
				// A new iGCol is created on every read, so two reads for the same column give
				// different objects. Only the index identifies the column.
				return new iGCol(this, fTreeColIndex);
			}
			set {
				int newIndex;
				if(value == null) {
					// Null clears the tree column and is stored as index -1, which
					// IsTreeColSpecified treats as "none".
					newIndex = -1;
				} else {
					newIndex = value.fIndex;
					// The extra column holds the row text and is not allowed to hold the tree.
					if(IsExtraCol(newIndex)) {
						throw new ArgumentException("The row text column cannot contain tree");
					}
				}
				// Equality is checked before the group-row rule. Reassigning the current column,
				// or clearing an empty one, therefore never throws.
				if(fTreeColIndex == newIndex) {
					return;
				}
				// Group rows block only the assignment of a column. Clearing the tree column with
				// null is always allowed.
				if((newIndex != -1) && (fGroupRowCount > 0)) {
					throw new Exception("This mode is not available if the grid contains group rows");
				}
				fTreeColIndex = newIndex;
				if(fRedraw) {
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Determines whether to take into account the header and/or cells
		/// of the column when adjusting its width.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(iGAutoWidthColMode.HeaderAndCells)]
		[Description("Determines whether to take into account the header and/or cells of the column when adjusting its width.")]
		public iGAutoWidthColMode AutoWidthColMode {
			get {
				return fAutoWidthColMode;
			}
			set {
				fAutoWidthColMode = value;
			}
		}
		/// <summary>
		/// Determines which invisible rows must be considered while adjusting column width.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(iGRowVisibilityProperties.Visible | iGRowVisibilityProperties.VisibleFiltered)]
		[Description("Determines which invisible rows must be considered while adjusting column width.")]
		public iGRowVisibilityProperties AutoWidthColCheckRowVisibility {
			get {
				return fAutoWidthColCheckRowVisibility;
			}
			set {
				fAutoWidthColCheckRowVisibility = value;
			}
		}
		/// <summary>
		/// Determines how merged cells are processed during auto-sizing.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(iGAutoSizeSpanHandling.Ignore)]
		[Description("Determines how merged cells are processed during auto-sizing.")]
		public iGAutoSizeSpanHandling AutoWidthColSpanHandling {
			get {
				return fAutoWidthColSpanHandling;
			}
			set {
				fAutoWidthColSpanHandling = value;
			}
		}
		/// <summary>Determines whether to keep the width of all the columns equal to the width of the grid's client area.</summary>
		[DefaultValue(false)]
		[Category("Behavior")]
		[Description("Determines whether to keep the width of all the columns equal to the width of the grid's client area.")]
		public bool AutoResizeCols {
			get {
				return fAutoResizeCols;
			}
			set {
				if(fAutoResizeCols == value) {
					return;
				}
				fAutoResizeCols = value;
				// Only switching on acts at once: the stored old widths are cleared and the
				// columns are resized straight away. Switching off leaves the current widths as
				// they are.
				if(fAutoResizeCols) {
					NullOldColWidths();
					DoAutoResizeCols(true);
				}
			}
		}
		/// <summary>
		/// Determines whether to take into account the row header and/or cells of a row
		/// when adjusting its height.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(iGAutoHeightRowMode.RowHdrAndCells)]
		[Description("Determines whether to take into account the row header and/or cells of a row when adjusting its height.")]
		public iGAutoHeightRowMode AutoHeightRowMode {
			get {
				return fAutoHeightRowMode;
			}
			set {
				fAutoHeightRowMode = value;
			}
		}
		/// <summary>
		/// Determines how merged cells are processed during auto-sizing.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(iGAutoSizeSpanHandling.Ignore)]
		[Description("Determines how merged cells are processed during auto-sizing.")]
		public iGAutoSizeSpanHandling AutoHeightRowSpanHandling {
			get {
				return fAutoHeightRowSpanHandling;
			}
			set {
				fAutoHeightRowSpanHandling = value;
			}
		}

		#endregion Properties

		#region Events

		///<summary>Occurs when the grid is determining a tree button's Y-coordinate. Allows you to customize the Y-coordinate.</summary>
		[Category("Appearance")]
		[Description("Occurs when the grid is determining a tree button's Y-coordinate. Allows you to customize the Y-coordinate.")]
		public event iGAdjustTreeButtonLocationEventHandler AdjustTreeButtonLocation;
		/// <summary>Occurs when the width of the vertical scroll bar is changed.</summary>
		[Category("Scroll Bars")]
		[Description("Occurs when the width of the vertical scroll bar is changed.")]
		public event EventHandler VScrollBarWidthChanged;
		/// <summary>Occurs when the height of the horizontal scroll bar is changed.</summary>
		[Category("Scroll Bars")]
		[Description("Occurs when the height of the horizontal scroll bar is changed.")]
		public event EventHandler HScrollBarHeightChanged;
		/// <summary>Occurs when the vertical scroll bar is shown or hided.</summary>
		[Category("Scroll Bars")]
		[Description("Occurs when the vertical scroll bar is shown or hided.")]
		public event EventHandler VScrollBarVisibleChanged;
		/// <summary>Occurs when the horizontal scroll bar is shown or hided.</summary>
		[Category("Scroll Bars")]
		[Description("Occurs when the horizontal scroll bar is shown or hided.")]
		public event EventHandler HScrollBarVisibleChanged;
		/// <summary>Occurs when the scroll box of the vertical scroll bar has been moved by either a mouse or keyboard action.</summary>
		[Category("Scroll Bars")]
		[Description("Occurs when the scroll box of the vertical scroll bar has been moved by either a mouse or keyboard action.")]
		public event iGScrollEventHandler VScrollBarScroll;
		/// <summary>Occurs when the scroll box of the horizontal scroll bar has been moved by either a mouse or keyboard action.</summary>
		[Category("Scroll Bars")]
		[Description("Occurs when the scroll box of the horizontal scroll bar has been moved by either a mouse or keyboard action.")]
		public event iGScrollEventHandler HScrollBarScroll;
		/// <summary>Occurs when the Value property of the vertical scroll bar is about to change, either by the user or programmatically.</summary>
		[Category("Scroll Bars")]
		[Description("Occurs when the Value property of the vertical scroll bar is about to change, either by the user or programmatically.")]
		public event iGScrollBarValueChangingEventHandler VScrollBarValueChanging;
		/// <summary>Occurs when the Value property of the horizontal scroll bar is about to change, either by the user or programmatically.</summary>
		[Category("Scroll Bars")]
		[Description("Occurs when the Value property of the horizontal scroll bar is about to change, either by the user or programmatically.")]
		public event iGScrollBarValueChangingEventHandler HScrollBarValueChanging;
		/// <summary>Occurs when the Value property of the vertical scroll bar has changed, either by the user or programmatically.</summary>
		[Category("Scroll Bars")]
		[Description("Occurs when the Value property of the vertical scroll bar has changed, either by the user or programmatically.")]
		public event EventHandler VScrollBarValueChanged;
		/// <summary>Occurs when the Value property of the horizontal scroll bar has changed, either by the user or programmatically.</summary>
		[Category("Scroll Bars")]
		[Description("Occurs when the Value property of the horizontal scroll bar has changed, either by the user or programmatically.")]
		public event EventHandler HScrollBarValueChanged;
		/// <summary>Occurs when the foreground of a custom button of the vertical scroll bar is redrawn.</summary>
		[Category("Scroll Bars")]
		[Description("Occurs when the foreground of a custom button of the vertical scroll bar is redrawn.")]
		public event iGScrollBarCustomButtonDrawEventHandler VScrollBarCustomButtonDrawForeground;
		/// <summary>Occurs when the background of a custom button of the vertical scroll bar is redrawn.</summary>
		[Category("Scroll Bars")]
		[Description("Occurs when the background of a custom button of the vertical scroll bar is redrawn.")]
		public event iGScrollBarCustomButtonDrawEventHandler VScrollBarCustomButtonDrawBackground;
		/// <summary>Occurs when the mouse pointer is over a custom button of the vertical scroll bar and a mouse button is pressed.</summary>
		[Category("Scroll Bars")]
		[Description("Occurs when the mouse pointer is over a custom button of the vertical scroll bar and a mouse button is pressed.")]
		public event iGScrollBarCustomButtonMouseDownUpEventHandler VScrollBarCustomButtonMouseDown;
		/// <summary>Occurs when the mouse pointer is over a custom button of the vertical scroll bar and a mouse button is released.</summary>
		[Category("Scroll Bars")]
		[Description("Occurs when the mouse pointer is over a custom button of the vertical scroll bar and a mouse button is released.")]
		public event iGScrollBarCustomButtonMouseDownUpEventHandler VScrollBarCustomButtonMouseUp;
		/// <summary>Occurs when the mouse pointer enters a custom button of the vertical scroll bar.</summary>
		[Category("Scroll Bars")]
		[Description("Occurs when the mouse pointer enters a custom button of the vertical scroll bar.")]
		public event iGScrollBarCustomButtonMouseEnterLeaveEventHandler VScrollBarCustomButtonMouseEnter;
		/// <summary>Occurs when the mouse pointer leaves a custom button of the vertical scroll bar.</summary>
		[Category("Scroll Bars")]
		[Description("Occurs when the mouse pointer leaves a custom button of the vertical scroll bar.")]
		public event iGScrollBarCustomButtonMouseEnterLeaveEventHandler VScrollBarCustomButtonMouseLeave;
		/// <summary>Occurs when the mouse pointer moves over a custom button of the vertical scroll bar.</summary>
		[Category("Scroll Bars")]
		[Description("Occurs when the mouse pointer moves over a custom button of the vertical scroll bar.")]
		public event iGScrollBarCustomButtonMouseMoveEventHandler VScrollBarCustomButtonMouseMove;
		/// <summary>Occurs when a custom button of the vertical scroll bar is clicked.</summary>
		[Category("Scroll Bars")]
		[Description("Occurs when a custom button of the vertical scroll bar is clicked.")]
		public event iGScrollBarCustomButtonClickEventHandler VScrollBarCustomButtonClick;
		/// <summary>Occurs when the foreground of a custom button of the horizontal scroll bar is redrawn.</summary>
		[Category("Scroll Bars")]
		[Description("Occurs when the foreground of a custom button of the horizontal scroll bar is redrawn.")]
		public event iGScrollBarCustomButtonDrawEventHandler HScrollBarCustomButtonDrawForeground;
		/// <summary>Occurs when the background of a custom button of the horizontal scroll bar is redrawn.</summary>
		[Category("Scroll Bars")]
		[Description("Occurs when the background of a custom button of the horizontal scroll bar is redrawn.")]
		public event iGScrollBarCustomButtonDrawEventHandler HScrollBarCustomButtonDrawBackground;
		/// <summary>Occurs when the mouse pointer is over a custom button of the horizontal scroll bar and a mouse button is pressed.</summary>
		[Category("Scroll Bars")]
		[Description("Occurs when the mouse pointer is over a custom button of the horizontal scroll bar and a mouse button is pressed.")]
		public event iGScrollBarCustomButtonMouseDownUpEventHandler HScrollBarCustomButtonMouseDown;
		/// <summary>Occurs when the mouse pointer is over a custom button of the horizontal scroll bar and a mouse button is released.</summary>
		[Category("Scroll Bars")]
		[Description("Occurs when the mouse pointer is over a custom button of the horizontal scroll bar and a mouse button is released.")]
		public event iGScrollBarCustomButtonMouseDownUpEventHandler HScrollBarCustomButtonMouseUp;
		/// <summary>Occurs when the mouse pointer enters a custom button of the horizontal scroll bar.</summary>
		[Category("Scroll Bars")]
		[Description("Occurs when the mouse pointer enters a custom button of the horizontal scroll bar.")]
		public event iGScrollBarCustomButtonMouseEnterLeaveEventHandler HScrollBarCustomButtonMouseEnter;
		/// <summary>Occurs when the mouse pointer leaves a custom button of the horizontal scroll bar.</summary>
		[Category("Scroll Bars")]
		[Description("Occurs when the mouse pointer leaves a custom button of the horizontal scroll bar.")]
		public event iGScrollBarCustomButtonMouseEnterLeaveEventHandler HScrollBarCustomButtonMouseLeave;
		/// <summary>Occurs when the mouse pointer moves over a custom button of the horizontal scroll bar.</summary>
		[Category("Scroll Bars")]
		[Description("Occurs when the mouse pointer moves over a custom button of the horizontal scroll bar.")]
		public event iGScrollBarCustomButtonMouseMoveEventHandler HScrollBarCustomButtonMouseMove;
		/// <summary>Occurs when a custom button of the horizontal scroll bar is clicked.</summary>
		[Category("Scroll Bars")]
		[Description("Occurs when a custom button of the horizontal scroll bar is clicked.")]
		public event iGScrollBarCustomButtonClickEventHandler HScrollBarCustomButtonClick;

		/// <summary>Occurs when the mouse pointer enters a cell, and iGrid is determining whether a tool tip should be displayed for this cell.</summary>
		[Category("ToolTips")]
		[Description("Occurs when the mouse pointer enters a cell, and iGrid is determining whether a tool tip should be displayed for this cell.")]
		public event iGRequestCellToolTipTextEventHandler RequestCellToolTipText;
		/// <summary>
		/// Occurs when the mouse pointer enters a column header,
		/// and iGrid is determining whether a tool tip should be displayed for this column header.
		/// </summary>
		[Category("ToolTips")]
		[Description("Occurs when the mouse pointer enters a column header, and iGrid is determining whether a tool tip should be displayed for this column header.")]
		public event iGRequestColHdrToolTipTextEventHandler RequestColHdrToolTipText;
		/// <summary>
		/// Occurs when the mouse pointer enters a footer cell,
		/// and iGrid is determining whether a tool tip should be displayed for this cell.
		/// </summary>
		[Category("ToolTips")]
		[Description("Occurs when the mouse pointer enters a footer cell, and iGrid is determining whether a tool tip should be displayed for this cell.")]
		public event iGRequestFooterCellToolTipTextEventHandler RequestFooterCellToolTipText;
		/// <summary>
		/// Occurs when the mouse pointer enters an elementary control (such as combo button) in a cell,
		/// and iGrid is determining whether a tool tip should be displayed for it.
		/// </summary>
		[Category("ToolTips")]
		[Description("Occurs when the mouse pointer enters an elementary control (such as combo button) in a cell, and iGrid is determining whether a tool tip should be displayed for it.")]
		public event iGRequestElemControlToolTipTextEventHandler RequestCellElemControlToolTipText;
		#endregion Events
	}
}
