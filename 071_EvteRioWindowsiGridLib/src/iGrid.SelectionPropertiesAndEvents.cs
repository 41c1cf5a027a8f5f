/*
 * Holds the iGrid members for the current cell and for selection: the protected raisers for the
 * current-cell and current-column events, the designer serialization helpers for the focus and
 * selection colors, the public color, mode and highlight properties, and the current cell, row and
 * column accessors. Most setters follow one pattern: return early if the value is unchanged, store
 * the field, then repaint only while fRedraw is set. The mode setters also call
 * AdjustSelectionOnModeChanged after storing the new value and before repainting. The current-cell
 * getters build a new wrapper from fCurCell on every call, and a null assignment clears the
 * current cell through SetCurCellToNone.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;


namespace EvteRio.Windows.iGridLib
{
	public partial class iGrid : Control, ISupportInitialize, ICustomTypeDescriptor
	{
		/// <summary>
		/// Raises CurColChanged only when at least one handler is attached; with no subscribers the
		/// call does nothing. Derived classes can override it to react before or instead of the
		/// handlers.
		/// </summary>
		protected virtual void OnCurColChanged(iGCurColChangedEventArgs e)
		{
			if (CurColChanged != null) { CurColChanged(this, e); }
		}

		/// <summary>
		/// Handlers receive the same args object that the caller passed in, so anything a handler
		/// sets on it is visible to the caller once this returns.
		/// </summary>
		protected virtual void OnCurCellChangeRequest(iGCurCellChangeRequestEventArgs e)
		{
			if (CurCellChangeRequest != null) { CurCellChangeRequest(this, e); }
		}

		/// <summary>
		/// Raises CurCellChanged only when a handler is attached; with no subscribers nothing
		/// happens.
		/// </summary>
		protected virtual void OnCurCellChanged(iGCurCellChangedEventArgs e)
		{
			if (CurCellChanged != null) { CurCellChanged(this, e); }
		}
			
		/// <summary>
		/// The Windows Forms designer finds ShouldSerializeX and ResetX by name for a property X.
		/// Each of these returns true only when the field differs from its default constant, so
		/// colors left at their defaults are not written to designer code. Color equality also
		/// compares how a color was created, so a named color and the same ARGB value built with
		/// FromArgb count as different here.
		/// </summary>
		private bool ShouldSerializeFocusRectColor1() { return fFocusRectColor1 != cDefaultFocusRectColor1; }
		private bool ShouldSerializeFocusRectColor2() { return fFocusRectColor2 != cDefaultFocusRectColor2; }
		private bool ShouldSerializeCurCellBackColor() { return fCurCellBackColor != cDefaultCurCellBackColor; }
		private bool ShouldSerializeCurCellForeColor() { return fCurCellForeColor != cDefaultCurCellForeColor; }
		private bool ShouldSerializeCurCellBackColorNoFocus() { return fCurCellBackColorNoFocus != cDefaultCurCellBackColorNoFocus; }
		private bool ShouldSerializeCurCellForeColorNoFocus() { return fCurCellForeColorNoFocus != cDefaultCurCellForeColorNoFocus; }
		private bool ShouldSerializeSelCellsBackColor() { return fSelCellsBackColor != cDefaultSelCellsBackColor; }
		private bool ShouldSerializeSelCellsForeColor() { return fSelCellsForeColor != cDefaultSelCellsForeColor; }
		private bool ShouldSerializeSelCellsBackColorNoFocus() { return fSelCellsBackColorNoFocus != cDefaultSelCellsBackColorNoFocus; }
		private bool ShouldSerializeSelCellsForeColorNoFocus() { return fSelCellsForeColorNoFocus != cDefaultSelCellsForeColorNoFocus; }
		private bool ShouldSerializeSelRowsBackColor() { return fSelRowsBackColor != cDefaultSelRowsBackColor; }
		private bool ShouldSerializeSelRowsForeColor() { return fSelRowsForeColor != cDefaultSelRowsForeColor; }
		private bool ShouldSerializeSelRowsBackColorNoFocus() { return fSelRowsBackColorNoFocus != cDefaultSelRowsBackColorNoFocus; }
		private bool ShouldSerializeSelRowsForeColorNoFocus() { return fSelRowsForeColorNoFocus != cDefaultSelRowsForeColorNoFocus; }
		
		/// <summary>
		/// These assign the field directly instead of going through the property setter, so
		/// resetting from the designer triggers no Invalidate call.
		/// </summary>
		private void ResetFocusRectColor1() { fFocusRectColor1 = cDefaultFocusRectColor1; }
		private void ResetFocusRectColor2() { fFocusRectColor2 = cDefaultFocusRectColor2; }
		private void ResetSelCellsBackColor() { fSelCellsBackColor = cDefaultSelCellsBackColor; }
		private void ResetSelCellsBackColorNoFocus() { fSelCellsBackColorNoFocus = cDefaultSelCellsBackColorNoFocus; }
		private void ResetSelCellsForeColor() { fSelCellsForeColor = cDefaultSelCellsForeColor; }
		private void ResetSelCellsForeColorNoFocus() { fSelCellsForeColorNoFocus = cDefaultSelCellsForeColorNoFocus; }
		private void ResetSelRowsBackColor() { fSelRowsBackColor = cDefaultSelRowsBackColor; }
		private void ResetSelRowsBackColorNoFocus() { fSelRowsBackColorNoFocus = cDefaultSelRowsBackColorNoFocus; }
		private void ResetSelRowsForeColor() { fSelRowsForeColor = cDefaultSelRowsForeColor; }
		private void ResetSelRowsForeColorNoFocus() { fSelRowsForeColorNoFocus = cDefaultSelRowsForeColorNoFocus; }
		
		/// <summary>
		/// The grid repaints only when redraw is enabled and the grid is in row mode. In cell mode
		/// the flag is stored without any repaint.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(false)]
		[Description("Determines whether to highlight the current cell in row mode.")]
		public bool RowModeHasCurCell 
		{
			get { return fRowModeHasCurCell; }
			set
			{
				if (fRowModeHasCurCell == value) { return; }
				fRowModeHasCurCell = value;
				if (fRedraw && fRowMode)
				{ 
					Invalidate();
				}
			}
		}
		
		/// <summary>
		/// The setter does no equality check and no repaint, and the existing selection is left as
		/// it is.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(false)]
		[Description("Determines whether to select the invisible cells when selecting multiple cells (using a combination with the Shift key or mouse pressed move).")]
		public bool SelectInvisibleCells 
		{
			get { return fSelectInvisibleCells; }
			set
			{
				fSelectInvisibleCells = value;
			}
		}

		/// <summary>
		/// The wrapper is created on first access over fSelectedCells and then cached, so repeated
		/// gets return the same object.
		/// </summary>
		[Browsable(false)]
		public iGSelectedCellsCollection SelectedCells
		{
			get 
			{
				if (fSelectedCellsPublicCollection == null) { fSelectedCellsPublicCollection = new iGSelectedCellsCollection(this, fSelectedCells); }
				return fSelectedCellsPublicCollection;
			}
		}

		/// <summary>
		/// Follows the same lazy, cached pattern as SelectedCells, built over fSelectedRows.
		/// </summary>
		[Browsable(false)]
		public iGSelectedRowsCollection SelectedRows
		{
			get 
			{
				if (fSelectedRowsPublicCollection == null) { fSelectedRowsPublicCollection = new iGSelectedRowsCollection(this, fSelectedRows); }
				return fSelectedRowsPublicCollection;
			}
		}

		/// <summary>
		/// This property and the two focus colors repaint through
		/// InvalidateCurrentCellOrRowIfNecessary instead of a full Invalidate, and they do not
		/// check fRedraw here before the call.
		/// </summary>
		[DefaultValue(true)]
		[Category("Appearance")]
		[Description("Determines whether to display the focus rectangle.")]
		public bool FocusRect
		{
			get { return fFocusRect; }
			set
			{
				if (fFocusRect == value) { return; }
				fFocusRect = value; 
				InvalidateCurrentCellOrRowIfNecessary();
			}
		}

		[Category("Appearance")]
		[Description("The first color of the focus rectangle.")]
		public Color FocusRectColor1
		{
			get { return fFocusRectColor1; }
			set
			{
				if (value == fFocusRectColor1) { return; }
				fFocusRectColor1 = value;
				InvalidateCurrentCellOrRowIfNecessary();
			}
		}

		[Category("Appearance")]
		[Description("The second color of the focus rectangle.")]
		public Color FocusRectColor2
		{
			get { return fFocusRectColor2; }
			set
			{
				if (value == fFocusRectColor2) { return; }
				fFocusRectColor2 = value;
				InvalidateCurrentCellOrRowIfNecessary();
			}
		}

		/// <summary>
		/// The type converter is named by an assembly-qualified string, so its type is resolved
		/// only when something such as the designer asks for it.
		/// </summary>
		[Category("Appearance")]
		[TypeConverter("EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0")]
		[Description("The color of the text in the current cell.")]
		//S Color.Empty means that the fore color is that of the cell without fCurCellForeColor.
		public Color CurCellForeColor
		{
			get { return fCurCellForeColor; }
			set { 
				if (fCurCellForeColor == value) { return; }
				fCurCellForeColor = value;
				if (fRedraw)
				{
					Invalidate(); //S Can not use InvalidateCurrentCellOrRowIfNecessary instead, as the cell may not be visible.
				}

			}
		}

		/// <summary>
		/// Unlike the fore color, the back color repaints through
		/// InvalidateCurrentCellOrRowIfNecessary, and only while fRedraw is set.
		/// </summary>
		[Category("Appearance")]
		[Description("The background color of the current cell.")]
		[TypeConverter("EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0")]
		public Color CurCellBackColor
		{
			get { return fCurCellBackColor; }
			set
			{
				if (value == fCurCellBackColor) { return; }
				fCurCellBackColor = value; 
				if (fRedraw)
				{
					InvalidateCurrentCellOrRowIfNecessary();
				}
			}
		}

		/// <summary>
		/// Mirrors CurCellForeColor for the unfocused state and repaints the whole control for the
		/// same reason.
		/// </summary>
		[Category("Appearance")]
		[TypeConverter("EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0")]
		[Description("The color of the text in the current cell when the grid does not have focus.")]
		//S Color.Empty means that the fore color is that of the cell without fCurCellForeColor.
		public Color CurCellForeColorNoFocus
		{
			get { return fCurCellForeColorNoFocus; }
			set 
			{
				if (fCurCellForeColorNoFocus == value) { return; }
				fCurCellForeColorNoFocus = value;
				if (fRedraw)
				{
					Invalidate(); //S Can not use InvalidateCurrentCellOrRowIfNecessary instead, as the cell may not be visible.
				}

			}
		}

		/// <summary>
		/// Mirrors CurCellBackColor for the unfocused state.
		/// </summary>
		[Category("Appearance")]
		[Description("The background color of the current cell when the grid does not have focus.")]
		[TypeConverter("EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0")]
		public Color CurCellBackColorNoFocus
		{
			get { return fCurCellBackColorNoFocus; }
			set
			{
				if (value == fCurCellBackColorNoFocus) { return; }
				fCurCellBackColorNoFocus = value; 
				if (fRedraw)
				{
					InvalidateCurrentCellOrRowIfNecessary();
				}
			}
		}


		/// <summary>
		/// Selected cells can lie anywhere in the grid, so each selection color setter invalidates
		/// the whole control instead of a single cell.
		/// </summary>
		[Category("Appearance")]
		[Description("The background color of the selected cells when the grid has focus.")]
		public Color SelCellsBackColor
		{
			get { return fSelCellsBackColor; }
			set
			{
				if (value == fSelCellsBackColor) { return; }
				fSelCellsBackColor = value; 
				if (fRedraw)
				{
					Invalidate();
				}
			}
		}

		[Category("Appearance")]
		[TypeConverter("EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0")]
		[Description("The color of the text in the selected cells when the grid has focus.")]
		public Color SelCellsForeColor
		{
			get { return fSelCellsForeColor; }
			set
			{
				if (value == fSelCellsForeColor) { return; }
				fSelCellsForeColor = value;
				if (fRedraw)
				{
					Invalidate();
				}
			}
		}

		[Category("Appearance")]
		[TypeConverter("EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0")]
		[Description("The color of the text in the selected cells when the grid does not have focus.")]
		public Color SelCellsForeColorNoFocus
		{
			get { return fSelCellsForeColorNoFocus; }
			set
			{
				if (value == fSelCellsForeColorNoFocus) { return; }
				fSelCellsForeColorNoFocus = value;
				if (fRedraw)
				{
					Invalidate();
				}
			}
		}

		[Category("Appearance")]
		[Description("The background color of the selected cells when the grid does not have focus.")]
		public Color SelCellsBackColorNoFocus
		{
			get { return fSelCellsBackColorNoFocus; }
			set
			{
				if (value == fSelCellsBackColorNoFocus) { return; }
				fSelCellsBackColorNoFocus = value; 
				if (fRedraw)
				{
					Invalidate();
				}
			}
		}

		/// <summary>
		/// The four selected-row colors repeat the selected-cell pattern: store the value and
		/// invalidate everything while fRedraw is set.
		/// </summary>
		[Category("Appearance")]
		[TypeConverter("EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0")]
		[Description("The background color of the selected rows when the grid has focus.")]
		public Color SelRowsBackColor
		{
			get { return fSelRowsBackColor; }
			set
			{
				if (value == fSelRowsBackColor) { return; }
				fSelRowsBackColor = value; 
				if (fRedraw)
				{
					Invalidate();
				}
			}
		}

		[Category("Appearance")]
		[TypeConverter("EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0")]
		[Description("The color of the text in the selected rows when the grid has focus.")]
		public Color SelRowsForeColor
		{
			get { return fSelRowsForeColor; }
			set
			{
				if (value == fSelRowsForeColor) { return; }
				fSelRowsForeColor = value;
				if (fRedraw)
				{
					Invalidate();
				}
			}
		}

		[Category("Appearance")]
		[TypeConverter("EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0")]
		[Description("The color of the text in the selected rows when the grid does not have focus.")]
		public Color SelRowsForeColorNoFocus
		{
			get { return fSelRowsForeColorNoFocus; }
			set
			{
				if (value == fSelRowsForeColorNoFocus) { return; }
				fSelRowsForeColorNoFocus = value;
				if (fRedraw)
				{
					Invalidate();
				}
			}
		}

		[Category("Appearance")]
		[TypeConverter("EvteRio.Windows.iGridLib.Design.iGColorEmptyAsNotSetConverter, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0")]
		[Description("The background color of the selected rows when the grid does not have focus.")]
		public Color SelRowsBackColorNoFocus
		{
			get { return fSelRowsBackColorNoFocus; }
			set
			{
				if (value == fSelRowsBackColorNoFocus) { return; }
				fSelRowsBackColorNoFocus = value; 
				if (fRedraw)
				{
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Built from fColHdrDrawnHot, the header cell currently drawn as hot, not from fCurCell.
		/// The getter returns null when that is empty and a fresh iGColHdr on every call, so
		/// compare results by their indices rather than by reference.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public iGColHdr CurColHdr
		{
			get { return fColHdrDrawnHot.IsEmpty  ? null : new iGColHdr(this, fColHdrDrawnHot.RowIndex, fColHdrDrawnHot.ColIndex); }
		}

		/// <summary>
		/// Every get builds a new iGCell from the stored indices, or returns null when there is no
		/// current cell. Assigning null clears the current cell. Any other value is used only for
		/// its RowIndex and ColIndex and is passed to SetCurCell.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(null)]
		public iGCell CurCell
		{
			get { return fCurCell.IsEmpty  ? null : new iGCell(this, fCurCell.RowIndex, fCurCell.ColIndex); }
			set
			{
				if (value == null) { SetCurCellToNone(); return; }
				SetCurCell(value.RowIndex, value.ColIndex);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(null)]
		public iGRow CurRow
		{
			// Returns a new iGRow for the current cell's row, or null when there is no current
			// cell.
			get { return fCurCell.IsEmpty  ? null : new iGRow(this, fCurCell.RowIndex); }
			// Null clears the current cell. Otherwise only the row's Index reaches SetCurRow.
			set
			{
				if (value == null) { SetCurCellToNone(); return; }
				SetCurRow(value.Index);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(null)]
		public iGCol CurCol
		{
			// Returns a new iGCol for the current cell's column, or null when there is no current
			// cell.
			get { return fCurCell.IsEmpty  ? null : new iGCol(this, fCurCell.ColIndex); }
			// Null clears the current cell. Otherwise only the column's Index reaches SetCurCol.
			set
			{
				if (value == null) { SetCurCellToNone(); return; }
				SetCurCol(value.Index);
			}
		}

		[Category("Behavior")]
		[DefaultValue(false)]
		[Description("Determines whether to select by row or by cell.")]
		public bool RowMode
		{
			get { return fRowMode; }
			set
			{
				if (value == fRowMode) { return; }
				// Both checks receive the proposed mode and run before fRowMode is assigned, so
				// they see the new value while the rest of the grid state is still unchanged.
				CheckRowTextCellsOverlapWithFrozenCols(value, fRowTextVisible, fRowTextStartColNear, fRowTextEndColFar, fFrozenColCount, fColCount); //S Row mode also requires that all cells are contained in the frozen columns if the RowText cells are (like when the option is set to OverCells in the design mode).
				CheckRowTextCellsOverlapWithMergedCells(value, fRowTextVisible, fRowTextStartColNear, fRowTextEndColFar, int.MaxValue, 0); //S Row mode also requires that the cells near (if not visible) and far are not merged:
    
				fRowMode = value;
				// This runs after fRowMode is stored, so the selection is adjusted against the new
				// mode rather than the old one.
				AdjustSelectionOnModeChanged();
				if (fRedraw)
				{ 
					Invalidate();
				}
			}
		}

		[Category("Behavior")]
		[DefaultValue(iGSelectionMode.One)]
		[Description("The method in which cells are selected in the grid.")]
		public iGSelectionMode SelectionMode
		{
			get { return fSelectionMode; }
			set
			{
				if (fSelectionMode == value) { return; }
				fSelectionMode = value;
				// Called only after fSelectionMode holds the new value, so the adjustment and the
				// repaint that follows work with the new mode.
				AdjustSelectionOnModeChanged();
				if (fRedraw)
				{ 
					Invalidate();
				}
			}
		}

		[Category("Appearance")]
		[DefaultValue(true)]
		[Description("Determines whether the selected cells should be highlighted.")]
		public bool HighlightSelCells 
		{
			get { return fHighlightSelCells; }
			set
			{
				if (value == fHighlightSelCells) { return; }
				fHighlightSelCells = value;
				if (fRedraw)
				{ 
					// InvalidateSelected limits the repaint to the selected area, which is the
					// only part that this flag and HighlightSelCellItems change.
					InvalidateSelected();
				}
			}
		}

		[Category("Appearance")]
		[DefaultValue(iGHighlightSelCellItems.None)]
		[Description("Determines whether the images and controls in the selected cells should be highlighted.")]
		public iGHighlightSelCellItems HighlightSelCellItems 
		{
			get { return fHighlightSelCellItems; }
			set
			{
				if (value == fHighlightSelCellItems) { return; }
				fHighlightSelCellItems = value;
				if (fRedraw)
				{ 
					// Uses the same limited repaint as HighlightSelCells.
					InvalidateSelected();
				}
			}
		}
	
		[Category("Behavior")]
		[DefaultValue(iGRowSelectionInCellModeTypes.None)]
		[Description("Determines whether and how rows can be selected in cell mode.")]
		public iGRowSelectionInCellModeTypes RowSelectionInCellMode
		{
			get { return fRowSelectionInCellMode; }
			set 
			{
				if (value == fRowSelectionInCellMode) { return; }
				fRowSelectionInCellMode = value;
				// Like SelectionMode and RowMode, this stores the new value first, then adjusts
				// the selection, then repaints.
				AdjustSelectionOnModeChanged();
				if (fRedraw)
				{ 
					Invalidate();
				}
			}
		}

		/// <summary>
		/// SelectionStartChange and SelectionEndChange share one handler type, so a single method
		/// can handle both ends of a mouse-drag selection.
		/// </summary>
		[Category("Selection")]
		[Description("Occurs when selection with mouse pressed move is started.")]
		public event iGSelectionStartEndChangeEventHandler SelectionStartChange;

		[Category("Selection")]
		[Description("Occurs while the selection is changing with mouse pressed move.")]
		public event iGSelectionChangingEventHandler SelectionChanging;

		[Category("Selection")]
		[Description("Occurs when the selection has been changed with mouse pressed move.")]
		public event iGSelectionStartEndChangeEventHandler SelectionEndChange;

		[Category("Selection")]
		[Description("Occurs when the selection is changed.")]
		public event EventHandler SelectionChanged;

		/// <summary>
		/// Each Request event below is paired with a matching Changed event. The request fires
		/// before the change and carries args that handlers can use to refuse it, and the changed
		/// event follows afterwards.
		/// </summary>
		[Category("Selection")]
		[Description("Occurs when the user is about to change the current row. Allows to prohibit this action if required.")]
		public event iGCurRowChangeRequestEventHandler CurRowChangeRequest;

		[Category("Selection")]
		[Description("Occurs after the current row has changed.")]
		public event iGCurRowChangedEventHandler CurRowChanged;

		[Category("Selection")]
		[Description("Occurs when the user is about to change the current column. Allows to prohibit this action if required.")]
		public event iGCurColChangeRequestEventHandler CurColChangeRequest;

		[Category("Selection")]
		[Description("Occurs after the current column has changed.")]
		public event iGCurColChangedEventHandler CurColChanged;

		[Category("Selection")]
		[Description("Occurs when the user is about to change the current cell. Allows to prohibit this action if required.")]
		public event iGCurCellChangeRequestEventHandler CurCellChangeRequest;

		[Category("Selection")]
		[Description("Occurs after the current cell has changed.")]
		public event iGCurCellChangedEventHandler CurCellChanged;
	}
}
