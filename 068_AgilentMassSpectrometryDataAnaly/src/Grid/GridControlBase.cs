/*
 * Extends the Infragistics UltraGrid with behavior shared by the application's grids: layout and
 * colors taken from GridConfiguration, keyboard and mouse editing rules, clipboard copy and paste,
 * header tooltips, column queries for IGridControl, column auto-sizing and font scaling.
 * Subclasses decide which cells may be edited by overriding IsEditable, which returns false here.
 * Typing, double-clicking and the BeforeEnterEditMode gate all consult IsEditable, and
 * CheckCellValue vets both typed and pasted values. The constructor does not call
 * SetDefaultBehavior, which applies layout, key mappings and colors; after construction,
 * UpdateColors runs again on every color-scheme change and UpdateRowHeight on every font change.
 * Delete, column display, reset and save/load hooks here are empty, return false or throw
 * NotSupportedException, so those features exist only through overrides.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassHunter.Quantitative.UIModel;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Properties;
using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.UltraWinGrid;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid
{
	public abstract partial class GridControlBase : UltraGrid, IGridControl
	{
		// ReSharper disable InconsistentNaming
		protected abstract InstrumentType InstrumentType { get; }

		/// <summary>
		/// Category strings passed to Trace.WriteLine and Trace.WriteLineIf; the error category
		/// tags every logged exception in this class.
		/// </summary>
		private const string CatDebug = "[DEBUG] GridControlBase";
		private const string CatError = "[ERROR] GridControlBase";
		private const string CatVerbose = "[VERBOSE] GridControlBase";

		/// <summary>
		/// Header tooltip timing. ShowTooltip applies only the initial delay and sets AutoPopDelay
		/// to 0; both values are exposed to subclasses through the static properties below.
		/// </summary>
		private const int s_tooltipInitialDelay = 500;
		private const int s_tooltipAutoPopDelay = 50000;

		/// <summary>
		/// Storage for the IGridControl LastRawBandName and LastRawColumnName properties; nothing
		/// in this class reads them.
		/// </summary>
		private string m_lastRawBandName;
		private string m_lastRawColumnName;
		/// <summary>
		/// Header element whose tooltip is currently configured. ShowTooltip compares against it so
		/// the tooltip is not rebuilt while the mouse stays on one header, and mouse leave or a
		/// move off any header clears it.
		/// </summary>
		private UIElement m_tooltipElement;
		private bool m_exporting;
		/// <summary>
		/// Callback run by OnKeyDown when Delete is pressed, CanDelete is false and no cell is
		/// being edited; it is set through SetUnhandledDeleteKeyAction and may stay null.
		/// </summary>
		private System.Action m_unhandledDeleteKeyAction;

		public GridControlBase()
		{
			InitializeComponent();
			Localize.LocalizeUltraGrid();
			// The handler added here is removed in Dispose with a delegate to the same method,
			// which matches and removes this subscription.
			ColorScheme.ColorSchemeChanged += new EventHandler( ColorScheme_ColorSchemeChanged );
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing ) {
				ColorScheme.ColorSchemeChanged -= new EventHandler( ColorScheme_ColorSchemeChanged );
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// GridControlBase
			// 
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// Windows message id for a character produced by an input method editor;
		/// ProcessKeyEventArgs watches for it to set m_ime.
		/// </summary>
		private const int WM_IME_CHAR = 0x0286;

		/// <summary>
		/// Single edit permission check for this grid. Returning false here means no cell can enter
		/// edit mode until a subclass overrides it, because OnBeforeEnterEditMode cancels the edit
		/// whenever this is false.
		/// </summary>
		protected virtual bool IsEditable( UltraGridCell cell )
		{
			return false;
		}

		public UltraGrid UltraGrid { get { return this; } }

		protected virtual Infragistics.Win.IUIElementDrawFilter CreateDrawFilter()
		{
			return new GridControlDrawFilterBase( );
		}

		/// <summary>
		/// Applies the grid's default look and interaction: row selection on click, multi-column
		/// sort by header click, free column sizing within a band, padding and header style from
		/// GridConfiguration, Return-key mappings and colors. The constructor does not call it.
		/// </summary>
		public virtual void SetDefaultBehavior()
		{
			this.UseFlatMode = DefaultableBoolean.True;
			this.DrawFilter = CreateDrawFilter();
			this.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
			this.DisplayLayout.Override.SelectTypeCell = SelectType.Single;
			this.DisplayLayout.Override.AllowColMoving = AllowColMoving.WithinBand;
			this.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
			this.DisplayLayout.Override.CellAppearance.TextTrimming = TextTrimming.Word;
			this.DisplayLayout.Override.TipStyleHeader = TipStyle.Hide;
			this.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
			// Header wrapping follows the configuration flag, and word trimming is applied to both
			// cells and headers.
			this.DisplayLayout.Override.WrapHeaderText = GridConfiguration.HeaderWrapText ? DefaultableBoolean.True : DefaultableBoolean.False;
			this.DisplayLayout.Override.HeaderAppearance.TextTrimming = TextTrimming.Word;

			this.DisplayLayout.Override.ColumnSizingArea = ColumnSizingArea.EntireColumn;
			this.DisplayLayout.Override.AllowColSizing = AllowColSizing.Free;

			this.DisplayLayout.TabNavigation = TabNavigation.NextCell;
			this.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
			this.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToLastItem;

            // A negative configured padding is treated as unset and leaves the grid's own padding
            // in place.
            int cellPadding = GridConfiguration.CellPadding;
            if ( 0 <= cellPadding ) {
                this.DisplayLayout.Override.CellPadding = cellPadding;
            }

            // Row height depends on the padding just set, so it is recomputed here rather than
            // before the padding step.
            UpdateRowHeight();

			// The configured name is parsed into Infragistics.Win.HeaderStyle. An unknown name
			// throws ArgumentException, which is logged and leaves the current style; any other
			// exception is logged and rethrown.
			string headerStyle = GridConfiguration.HeaderStyle;
			if ( headerStyle != null ) {
				try {
					Infragistics.Win.HeaderStyle hs = (Infragistics.Win.HeaderStyle)Enum.Parse( typeof( Infragistics.Win.HeaderStyle ), headerStyle );
					this.DisplayLayout.Override.HeaderStyle = hs;
				}
				catch ( ArgumentException ex ) {
					Trace.WriteLineIf( ts.TraceError, ex, CatError );
				}
				catch ( Exception ex ) {
					Trace.WriteLineIf( ts.TraceError, ex, CatError );
					throw;
				}
			}

			// Both mappings use the GridKeyActionMapping order of key, action, disallowed state,
			// required state, then disallowed and required modifier keys. The first toggles edit
			// mode on Return unless the grid is in the NoCellActivation state.
			this.KeyActionMappings.Add(
				new Infragistics.Win.UltraWinGrid.GridKeyActionMapping(
					System.Windows.Forms.Keys.Return,
					Infragistics.Win.UltraWinGrid.UltraGridAction.ToggleEditMode,
					Infragistics.Win.UltraWinGrid.UltraGridState.NoCellActivation,
					Infragistics.Win.UltraWinGrid.UltraGridState.None,
					SpecialKeys.None,
					SpecialKeys.None ) );
			// Second Return mapping: only when the grid is in the NoCellActivation state, Return
			// exits edit mode instead of toggling it.
			this.KeyActionMappings.Add(
				new Infragistics.Win.UltraWinGrid.GridKeyActionMapping(
					System.Windows.Forms.Keys.Return,
					Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode,
					Infragistics.Win.UltraWinGrid.UltraGridState.None,
					Infragistics.Win.UltraWinGrid.UltraGridState.NoCellActivation,
					SpecialKeys.None,
					SpecialKeys.None ) );

			this.UpdateColors();
		}

		/// <summary>
		/// Color.Empty means no configured color, so the appearance property is reset to its
		/// inherited default instead of being assigned an empty color.
		/// </summary>
		private static void SetColors( AppearanceBase appr, Color backColor, Color foreColor )
		{
			if ( Color.Empty == backColor ) {
				appr.ResetBackColor();
			}
			else {
				appr.BackColor = backColor;
			}
			if ( Color.Empty == foreColor ) {
				appr.ResetForeColor();
			}
			else {
				appr.ForeColor = foreColor;
			}
		}

		/// <summary>
		/// Pushes GridConfiguration colors into the layout. Row selectors reuse the header colors,
		/// the layout background has no foreground color, and the border color is applied to both
		/// cells and rows or reset on both when it is empty.
		/// </summary>
		public virtual void UpdateColors()
		{
			AppearanceBase headerAppearance = this.DisplayLayout.Override.HeaderAppearance;
			AppearanceBase rowSelectorAppearance = this.DisplayLayout.Override.RowSelectorAppearance;
			AppearanceBase cellAppearance = this.DisplayLayout.Override.CellAppearance;

			SetColors( this.DisplayLayout.Appearance, GridConfiguration.BackColor, Color.Empty );
			SetColors( headerAppearance, GridConfiguration.HeaderBackColor, GridConfiguration.HeaderForeColor );
			SetColors( rowSelectorAppearance, GridConfiguration.HeaderBackColor, GridConfiguration.HeaderForeColor );
			SetColors( cellAppearance, GridConfiguration.CellBackColor, GridConfiguration.CellForeColor );

			Color borderColor = GridConfiguration.BorderColor;
			if ( Color.Empty == borderColor ) {
				this.DisplayLayout.Override.CellAppearance.ResetBorderColor();
				this.DisplayLayout.Override.RowAppearance.ResetBorderColor();
			}
			else {
				this.DisplayLayout.Override.CellAppearance.BorderColor = borderColor;
				this.DisplayLayout.Override.RowAppearance.BorderColor = borderColor;
			}
		}

	    /// <summary>
	    /// Printing is offered only when the grid has at least one top-level row.
	    /// </summary>
	    public virtual bool CanPrint
	    {
	        get { return 0 < this.Rows.Count; }
	    }

        [DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Hidden )]
        public bool Exporting
        {
            get { return m_exporting; }
            set { m_exporting = value; }
        }

        protected UIElement ToolTipElement
        {
            get { return this.m_tooltipElement; }
            set { this.m_tooltipElement = value; }
        }

	    /// <summary>
	    /// Turning sorting off makes header clicks select instead and calls ResetSort, which is
	    /// empty here, so sort indicators already present stay unless a subclass clears them.
	    /// </summary>
	    public bool IsHeaderClickSortingEnabled
	    {
	        get { return this.DisplayLayout.Override.HeaderClickAction == HeaderClickAction.SortMulti; }
	        set
	        {
	            this.DisplayLayout.Override.HeaderClickAction = value ? HeaderClickAction.SortMulti : HeaderClickAction.Select;
	            if ( ! value ) {
	                ResetSort();
	            }
	        }
	    }

	    /// <summary>
	    /// Any AllowColMoving value other than NotAllowed counts as enabled, but setting true
	    /// always selects WithinBand.
	    /// </summary>
	    public bool AllowMovingColumns
	    {
            get { return AllowColMoving.NotAllowed != this.DisplayLayout.Override.AllowColMoving; }
	        set { this.DisplayLayout.Override.AllowColMoving = value ? AllowColMoving.WithinBand : AllowColMoving.NotAllowed; }
	    }

	    public virtual void Print( bool displayPrintDialog )
		{
			PrintUtils.PrintGrid( displayPrintDialog, this );
		}

		public virtual void DisplayPrintPreview()
		{
			PrintUtils.PrintPreviewGrid( this );
		}

		public virtual void PageSetup()
		{
			PrintUtils.PageSetup( this, PrintUtils.PageSettings, PrintUtils.PrinterSettings );
		}

		#region Delete

		/// <summary>
		/// Deletion is disabled by default. OnKeyDown checks this before routing the Delete key to
		/// Delete, the unhandled-delete callback or the cell editor.
		/// </summary>
		public virtual bool CanDelete
		{
			get { return false; }
		}

		public virtual void Delete()
		{
		}

        #endregion

		#region Copy

		/// <summary>
		/// Copy is available while a cell is being edited (copying the text selection) or when any
		/// cells or rows are selected (copying grid data).
		/// </summary>
		public virtual bool CanCopy
		{
			get
			{
				UltraGridCell activeCell = this.ActiveCell;
				if ( activeCell != null && activeCell.IsInEditMode ) {
					return true;
				}
				if ( 0 < this.Selected.Cells.Count ) {
					return true;
				}
                if ( 0 < this.Selected.Rows.Count ) {
                    return true;
                }
				return false;
			}
		}

		/// <summary>
		/// In edit mode only the text box selection is copied, and if no text box editor is found
		/// nothing is copied at all. Otherwise a GridDataObject built from the grid goes to the
		/// clipboard, and the true argument keeps the data there after the application exits.
		/// </summary>
		public virtual void Copy()
		{
			UltraGridCell activeCell = this.ActiveCell;
			if ( activeCell != null && activeCell.IsInEditMode ) {
				EmbeddableTextBox txtBox = GetEditingTextBox();
				if ( txtBox != null ) {
                    txtBox.Copy();
				}
				return;
			}

			Clipboard.SetDataObject( GridDataObject.CreateDataObjectFrom( this ), true );
		}

		#endregion

		#region Paste

		/// <summary>
		/// Mirrors Paste's preconditions so the command state matches what Paste will accept. Apart
		/// from edit mode, exactly one cell must be selected, IsEditable must allow it and the
		/// clipboard must hold a GridDataObject.
		/// </summary>
		public virtual bool CanPaste
		{
			get
			{
				UltraGridCell activeCell = this.ActiveCell;
				if ( activeCell != null && activeCell.IsInEditMode ) {
					return true;
				}
				if ( 1 != this.Selected.Cells.Count ) {
					return false;
				}
				if ( !IsEditable( this.Selected.Cells[0] ) ) {
					return false;
				}
				IDataObject dataObject = Clipboard.GetDataObject();
				if ( dataObject == null ) {
					return false;
				}
				if ( !dataObject.GetDataPresent( typeof( GridDataObject ) ) ) {
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Outside edit mode, pastes one value into the single selected cell. A GridDataObject
		/// holding more than one value is ignored, as is a null value or one rejected by
		/// CheckCellValue. With two cells selected nothing happens.
		/// </summary>
		public virtual void Paste()
		{
			UltraGridCell activeCell = this.ActiveCell;
			if ( activeCell != null && activeCell.IsInEditMode ) {
				EmbeddableTextBox txtBox = GetEditingTextBox();
				if ( txtBox != null ) {
					txtBox.Paste();
				}
				return;
			}

			if ( 1 != this.Selected.Cells.Count ) {
				return;
			}
			// The selected cell, not the grid's active cell, receives the pasted value.
			activeCell = this.Selected.Cells[0];

			IDataObject dataObject = Clipboard.GetDataObject();
			if ( dataObject == null ) {
				return;
			}
			GridDataObject gridDataObject = dataObject != null ? (GridDataObject)dataObject.GetData( typeof( GridDataObject ) ) : null;
			if ( gridDataObject == null ) {
				return;
			}
			// Only a one-item clipboard object is pasted; for example, copying three selected
			// cells and pasting onto one cell leaves the target unchanged.
			if ( 1 == gridDataObject.Count ) {
				object value = gridDataObject[0].Value;
				if ( value != null && CheckCellValue( activeCell, value ) ) {
					activeCell.SetValue( value, false );
					activeCell.Refresh();
				}
			}
		}

		#endregion Paste

		#region Events

		#region Errors

		/// <summary>
		/// Every data error restores the cell's previous value. For numeric columns and value-list
		/// columns the grid's own error event is suppressed and a specific message is shown; other
		/// columns keep the default error handling.
		/// </summary>
		protected override void OnCellDataError( CellDataErrorEventArgs e )
		{
			base.OnCellDataError( e );
			e.RestoreOriginalValue = true;

			if ( this.ActiveCell != null ) {
				if ( GridConfigBase.IsNumericType( this.ActiveCell.Column.DataType ) ) {
					e.RaiseErrorEvent = false;
					UIUtils.Utilities.ShowMessage( this, Resources.Msg_PleaseEnterValidNumber, null, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				}
				else if ( this.ActiveCell.Column.ValueList != null ) {
					e.RaiseErrorEvent = false;
					UIUtils.Utilities.ShowMessage( this, Resources.Msg_PleaseSelectAValue, null, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				}
			}
		}

		#endregion

		/// <summary>
		/// Edit mode started by any means is cancelled unless IsEditable approves the active cell.
		/// </summary>
		protected override void OnBeforeEnterEditMode( CancelEventArgs e )
		{
			base.OnBeforeEnterEditMode( e );

			if ( !IsEditable( this.ActiveCell ) ) {
				e.Cancel = true;
			}
		}

	    public void SetUnhandledDeleteKeyAction( Action action )
	    {
	        m_unhandledDeleteKeyAction = action;
	    }

        /// <summary>
        /// The Delete key is routed by precedence: a subclass delete when CanDelete is true, then
        /// the cell editor when a cell is being edited, and otherwise the optional unhandled-delete
        /// callback. Any exception is logged and rethrown.
        /// </summary>
        protected override void OnKeyDown( KeyEventArgs e )
		{
			try {
				if ( Keys.Delete == e.KeyCode ) {
					if ( CanDelete ) {
						Delete();
						e.Handled = true;
					}
					else if ( IsInEditMode ) {
						base.OnKeyDown( e );
					}
					else {
						// Leaving Handled false lets the key continue through normal processing
						// even after the callback runs.
						e.Handled = false;
                        if ( m_unhandledDeleteKeyAction != null ) {
                            m_unhandledDeleteKeyAction();
                        }
					}
				}
				else {
					base.OnKeyDown( e );
				}
			}
			catch ( Exception ex ) {
				Trace.WriteLineIf( ts.TraceError, ex, CatError );
				throw;
			}
		}

		/// <summary>
		/// True only while base.ProcessKeyEventArgs is handling a WM_IME_CHAR message, so
		/// OnKeyPress can tell input-method characters from ordinary key presses.
		/// </summary>
		private bool m_ime;

		protected override bool ProcessKeyEventArgs( ref Message m )
		{
			if ( m.Msg == WM_IME_CHAR ) {
				m_ime = true;
			}

			try {
				// The base call raises the key events, including OnKeyPress, while m_ime is set;
				// the finally block clears the flag even if that processing throws.
				return base.ProcessKeyEventArgs(ref m);
			}
			finally {
				m_ime = false;
			}
		}

		/// <summary>
		/// Two cases are handled. Typing a printable character on a cell not in edit mode starts
		/// editing with that character. An input-method character typed into a text editor that is
		/// already editing is appended by hand to the current edit text.
		/// </summary>
		protected override void OnKeyPress( KeyPressEventArgs e )
		{
			base.OnKeyPress( e );
			UltraGridCell activeCell = this.ActiveCell;
			if ( activeCell == null ) {
				return;
			}
			if ( !activeCell.IsInEditMode ) {
                if ( activeCell.CanEnterEditMode || activeCell.Column.Style == ColumnStyle.URL ) {
					// Return is excluded so the Return key mappings decide edit-mode toggling.
					// Letters, digits, punctuation, symbols and whitespace all start editing, and
					// other characters do not.
					if ( e.KeyChar != Convert.ToChar( Keys.Return )
						&& ( Char.IsLetterOrDigit( e.KeyChar )
							|| Char.IsPunctuation( e.KeyChar )
							|| Char.IsSymbol( e.KeyChar )
							|| Char.IsWhiteSpace( e.KeyChar ) ) ) {
						if ( IsEditable( activeCell ) ) {
							EnterEditMode( activeCell );
							EmbeddableEditorBase editor = activeCell != null ? activeCell.EditorResolved : null;

							// EnterEditMode may have only opened a drop-down or been cancelled, so
							// the editor's own edit state is checked before the typed character is
							// injected.
							if ( editor != null && editor.IsInEditMode )  // just in case
							{
								EditorWithCombo ewp = editor as EditorWithCombo;
                                CheckEditor ce = editor as CheckEditor;
								// Combo editors get their text replaced by the typed character
								// with the caret placed after it. Check editors toggle only on a
								// space over a boolean value, and other editors receive the
								// character as their value, with format errors logged and
								// swallowed.
								if ( ewp != null ) {
									ewp.TextBox.Text = e.KeyChar.ToString();
									if ( 0 == ewp.TextBox.SelectionLength ) {
										ewp.TextBox.SelectionStart = ewp.TextBox.TextLength;
									}
                                }
                                else if ( ce != null ) {
                                    if ( e.KeyChar == ' ' && editor.Value is bool ) {
                                        editor.Value = !(bool)editor.Value;
                                    }
								}
								else {
									try {
										editor.Value = e.KeyChar.ToString();
										editor.SelectionStart = editor.TextLength;
									}
									catch ( FormatException ex ) {
										Trace.WriteLineIf( ts.TraceError, ex, CatError );
									}
									catch ( Exception ex ) {
										Trace.WriteLineIf( ts.TraceError, ex, CatError );
									}
								}
								e.Handled = true;
							}
							// Once an editable cell has received the character this returns, so
							// the input-method branch below does not add the same character a
							// second time.
							return;
						}
						else {
							// A printable key on a cell that could enter edit mode but is not
							// editable plays the exclamation sound and falls through.
							System.Media.SystemSounds.Exclamation.Play();
						}
					}
				}
			}

			// For input-method characters the text is rebuilt from CurrentEditText plus the new
			// character. For example, an edit text of "ab" followed by 'c' sets the value to "abc"
			// and puts the caret at position 3.
			if ( activeCell.IsInEditMode && m_ime ) {
				EditorWithText textEditor = activeCell.EditorResolved as EditorWithText;
				if ( textEditor != null ) {
					try {
						string editText = textEditor.CurrentEditText;
						editText += e.KeyChar.ToString();
						textEditor.Value = editText;
						textEditor.SelectionStart = textEditor.TextLength;
					}
					catch ( FormatException ex ) {
						Trace.WriteLineIf( ts.TraceError, ex, CatError );
					}
					catch ( Exception ex ) {
						Trace.WriteLineIf( ts.TraceError, ex, CatError );
						throw;
					}
					e.Handled = true;
				}
			}
		}

		protected override void OnDoubleClick( EventArgs e )
		{
			base.OnDoubleClick( e );
			// Double-click starts editing only when the grid is not already editing and the
			// selection is exactly one cell with no selected rows or columns, so double-clicking a
			// row selector or header does nothing here.
			if ( ( (int)UltraGridState.InEdit & (int)this.CurrentState ) == 0 &&
				 1 == this.Selected.Cells.Count && 0 == this.Selected.Rows.Count && 0 == this.Selected.Columns.Count ) {
				if ( IsEditable( this.Selected.Cells[0] ) ) {
					EnterEditMode( this.Selected.Cells[0] );
				}
			}
		}

		/// <summary>
		/// This event occurs right BEFORE the cell's value/text is updated and before ValueChanged and AfterCellUpdate are fired
		/// </summary>
		/// <param name="e"></param>
		/// <remarks>
		/// Occurs only if entering into the edit mode was initiated by a regular keyboard or pointer input.
		/// If, for example, the entering into edit mode is initiated by a programmatic cell entering, then this event does not occur.
		/// </remarks>
		protected override void OnBeforeCellUpdate( BeforeCellUpdateEventArgs e )
		{
			base.OnBeforeCellUpdate( e );

			// Applies the same CheckCellValue rule used by Paste to values committed through
			// normal editing.
			if ( !CheckCellValue( e.Cell, e.NewValue ) ) {
				e.Cancel = true;
			}
		}

		protected override void OnAfterCellListCloseUp( CellEventArgs e )
		{
			base.OnAfterCellListCloseUp( e );

			UltraGridCell activeCell = this.ActiveCell;
			if ( activeCell != null && activeCell.IsInEditMode ) {
				// The combo list drop-down is removed but the cell stays in EditMode.  We want to exit that state, here,
				// such that the user doesn't get confused.
				PerformAction( UltraGridAction.ExitEditMode );
			}
		}

		protected override void OnMouseLeave( EventArgs e )
		{
			base.OnMouseLeave( e );
			// Leaving the control hides any header tooltip and forgets the tracked header, so
			// re-entering the same header shows the tooltip again.
			if ( this.TooltipTool != null ) {
				this.TooltipTool.Hide();
			}
			m_tooltipElement = null;
		}

		protected override void OnMouseMove( MouseEventArgs e )
		{
			base.OnMouseMove( e );
			// The hit test uses the layout's element tree. When the element under the mouse is not
			// a header with tooltip content, the tooltip is hidden and tracking is reset.
			UIElement elemUnderMouse = this.DisplayLayout.UIElement.ElementFromPoint( e.Location );
			if ( elemUnderMouse != null && !ShowTooltip( elemUnderMouse ) ) {
				if ( this.TooltipTool != null ) {
					this.TooltipTool.Hide();
				}
				m_tooltipElement = null;
			}
		}
		#endregion

		#region Cell value management
		/// <summary>
		/// Null and DBNull always pass, so clearing a cell is allowed. Drop-down list and validate
		/// columns with a ValueList require a match against an item's DataValue. Every other value
		/// needs a runtime type exactly equal to the column's DataType, so an int for a double
		/// column, or the string "5" for an int column, returns false.
		/// </summary>
		protected virtual bool CheckCellValue( UltraGridCell cell, object newValue )
		{
			if ( newValue == null ) {
				return true;
			}
			if ( newValue is DBNull ) {
				return true;
			}
			if ( cell.Column.ValueList != null ) {
				if ( ColumnStyle.DropDownList == cell.Column.Style || ColumnStyle.DropDownValidate == cell.Column.Style ) {
					// we KNOW that the value must match a ValueList item,
					// BUT unfortunately UltraGrid populates the ValueList only when clicking onto the drop-down combo button,
					// or after exiting the edit-mode,
					// which in turn occurs while pasting, e.g. after already deleting the cell contents, hence, we must perform our own implicit matching...
					ValueList valueList = cell.Column.ValueList as ValueList;
					if ( valueList != null ) {
						for ( int i = 0, iCount = valueList.ValueListItems.Count; i < iCount; i++ ) {
							ValueListItem vli = valueList.ValueListItems[i];
							if ( vli != null ) {
								if ( newValue.Equals( vli.DataValue ) ) {
									return true;
								}
								else if ( vli.DataValue != null && vli.DataValue.GetType().IsEnum && vli.DataValue.ToString().Equals( newValue ) ) {
									return true;
								}
							}
						}
					}
					// No matching item (or a ValueList that is not a ValueList instance) rejects
					// the value, even when its type would match the column.
					return false;
				}
			}
			return newValue.GetType() == cell.Column.DataType;
		}

		/// <summary>
		/// Drop-down style columns open their list instead of entering text editing, and the result
		/// is that of the DropDown action. URL columns get a cell-level FormattedTextEditor style
		/// so their text can be edited; OnAfterExitEditMode puts the cell style back.
		/// </summary>
		protected virtual bool EnterEditMode( UltraGridCell cell )
		{
			ColumnStyle style = cell.Column.Style;
			if ( ColumnStyle.DropDown == style || ColumnStyle.DropDownList == style || ColumnStyle.DropDownValidate == style ) {
				return PerformAction( UltraGridAction.DropDown );
			}

			if ( cell.Column.Style == ColumnStyle.URL ) {
				cell.Style = ColumnStyle.FormattedTextEditor;
			}

			return PerformAction( UltraGridAction.EnterEditMode );
		}

		/// <summary>
		/// Resets the cell style that EnterEditMode may have changed. When a formatted-link
		/// editor's column editor carries a UrlColumnAction in its Tag, the LinkClicked handler is
		/// removed before being added again, so repeated edits leave exactly one subscription.
		/// </summary>
		protected override void OnAfterExitEditMode()
		{
			base.OnAfterExitEditMode();

			if ( this.ActiveCell != null && this.ActiveCell.Column != null ) {
				this.ActiveCell.Style = ColumnStyle.Default;

				FormattedLinkEditor editor = this.ActiveCell.EditorResolved as FormattedLinkEditor;
				FormattedLinkEditor columnEditor = this.ActiveCell.Column.Editor as FormattedLinkEditor;
				if ( columnEditor != null && editor != null ) {
					UrlColumnAction urlColumnAction = columnEditor.Tag as UrlColumnAction;
					if ( urlColumnAction != null ) {
						editor.LinkClicked -= new Infragistics.Win.FormattedLinkLabel.LinkClickedEventHandler( urlColumnAction.OnLinkClicked );
						editor.LinkClicked += new Infragistics.Win.FormattedLinkLabel.LinkClickedEventHandler( urlColumnAction.OnLinkClicked );
					}
				}
			}
		}
		#endregion

		#region Tooltips
		/// <summary>
		/// Returns true when the element is, or lies inside, a header with a nonempty title or
		/// text. The tooltip is rebuilt only when the header differs from the tracked one, and it
		/// is shown only when the text, not just the title, is nonempty. A false result makes
		/// OnMouseMove hide the tooltip.
		/// </summary>
		protected virtual bool ShowTooltip( UIElement element )
		{
			HeaderUIElement headerUIElement = element as HeaderUIElement;
			if ( headerUIElement == null ) {
				headerUIElement = (HeaderUIElement)element.GetAncestor( typeof( HeaderUIElement ) );
			}
			if ( headerUIElement == null ) {
				return false;
			}

			string tooltipTitle = GetHeaderTooltipTitle( headerUIElement.Header );
			string tooltipText = GetHeaderTooltipText( headerUIElement.Header );
			if ( ( tooltipTitle != null && 0 < tooltipTitle.Length ) ||
				 ( tooltipText != null && 0 < tooltipText.Length ) ) {
				Infragistics.Win.ToolTip toolTip = this.TooltipTool;
				if ( ToolTipElement == headerUIElement ) {
					return true;
				}
				ToolTipElement = headerUIElement;

				if ( toolTip != null ) {
					toolTip.Hide();
					// The title is cleared, so GetHeaderTooltipTitle only affects whether this
					// header counts as having a tooltip.
					toolTip.ToolTipTitle = null;
					toolTip.ToolTipImage = ToolTipImage.Info;
					toolTip.ToolTipText = tooltipText;
					toolTip.CustomToolTipImage = null;
					toolTip.InitialDelay = s_tooltipInitialDelay;
					toolTip.AutoPopDelay = 0;
					toolTip.DisplayShadow = true;
					toolTip.DisplayStyle = ToolTipDisplayStyle.Standard;

					if ( ( tooltipText != null && 0 < tooltipText.Length ) ) {
						// The tooltip opens at the cursor and uses the header's rectangle in
						// screen coordinates as its area.
						toolTip.Show( Cursor.Position, 0, true, true, true, this.RectangleToScreen( headerUIElement.Rect ), true, true );
					}
				}
				return true;
			}
			return false;
		}

		protected virtual string GetHeaderTooltipTitle( HeaderBase header )
		{
			return header.Caption;
		}

		/// <summary>
		/// Column headers first look up configured text by band key, column key and InstrumentType.
		/// When there is none, or for headers that are not column headers, the caption is used, so
		/// a captioned header always yields text.
		/// </summary>
		protected virtual string GetHeaderTooltipText( HeaderBase header )
		{
			string tooltipText = null;
			Infragistics.Win.UltraWinGrid.ColumnHeader columnHeader = header as Infragistics.Win.UltraWinGrid.ColumnHeader;
			if ( columnHeader != null ) {
				tooltipText = GridConfiguration.GetColumnTooltipText( "___", columnHeader.Band.Key, columnHeader.Column.Key, InstrumentType );
			}
			if ( tooltipText == null ) {
				tooltipText = header.Caption;
			}
			return tooltipText;
		}

		protected static int TooltipInitialDelay
		{
			get { return s_tooltipInitialDelay; }
		}

		protected static int TooltipAutoPopDelay
		{
			get { return s_tooltipAutoPopDelay; }
		}
		#endregion

		#region Column management
		protected virtual bool CanShowBand( UltraGridBand band )
		{
			return true;
		}

		/// <summary>
		/// Properties typed as IBindingList are left out, so child-collection columns do not appear
		/// in GetColumnNames.
		/// </summary>
		protected virtual bool CanShowColumn( UltraGridColumn column )
		{
			PropertyDescriptor propDesc = column != null ? column.PropertyDescriptor : null;
			if ( propDesc != null ) {
				if ( propDesc.PropertyType == typeof( IBindingList ) ) {
					return false;
				}
			}
			return true;
		}

		#region IGridControl Members

		[DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Hidden )]
		public string LastRawBandName
		{
			get { return m_lastRawBandName; }
			set { m_lastRawBandName = value; }
		}

		[DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Hidden )]
		public string LastRawColumnName
		{
			get { return m_lastRawColumnName; }
			set { m_lastRawColumnName = value; }
		}

		public virtual string GetLogicalBandName( string bandName, string columnName )
		{
			return bandName;
		}

		public virtual string GetLogicalColumnName( string bandName, string columnName )
		{
			return columnName;
		}

		/// <summary>
		/// Returns the keys of showable columns in the band's column order. An unknown band name
		/// returns an empty array rather than null.
		/// </summary>
		public virtual string[] GetColumnNames( string bandName )
		{
			List<string> columnNames = new List<string>();
			if ( this.DisplayLayout.Bands.Exists( bandName ) ) {
				foreach ( UltraGridColumn column in this.DisplayLayout.Bands[bandName].Columns ) {
					if ( CanShowColumn( column ) ) {
						columnNames.Add( column.Key );
					}
				}
			}
			return columnNames.ToArray();
		}

		/// <summary>
		/// An unknown band or column reports false, the same as a hidden column.
		/// </summary>
		public virtual bool IsColumnVisible( string bandName, string columnName )
		{
			if ( this.DisplayLayout.Bands.Exists( bandName ) ) {
				UltraGridBand band = this.DisplayLayout.Bands[bandName];
				if ( band.Columns.Exists( columnName ) ) {
					return !band.Columns[columnName].Hidden;
				}
			}
			return false;
		}

		public virtual string GetColumnCaption( string bandName, string columnName )
		{
			if ( this.DisplayLayout.Bands.Exists( bandName ) ) {
				UltraGridBand band = this.DisplayLayout.Bands[bandName];
				if ( band.Columns.Exists( columnName ) ) {
					return band.Columns[columnName].Header.Caption;
				}
			}
			return null;
		}

		/// <summary>
		/// Replaces any existing sort on the band with a single-column sort; unknown band or column
		/// names are ignored silently.
		/// </summary>
		public void Sort( string bandName, string columnName, bool ascending )
		{
			if ( !this.DisplayLayout.Bands.Exists( bandName ) ) {
				return;
			}
			UltraGridBand band = this.DisplayLayout.Bands[bandName];
			if ( !band.Columns.Exists( columnName ) ) {
				return;
			}
			band.SortedColumns.Clear();
			band.Columns[columnName].SortIndicator = ascending ? SortIndicator.Ascending : SortIndicator.Descending;
		}

        public virtual void ShowColumnsDialog()
		{
		}

		public virtual void DisplayColumnChanging()
		{
		}

		public virtual void DisplayColumnChanged()
		{
		}

		public virtual void HideColumn( string bandName, string columnName )
		{
		}

		public virtual void ShowColumn( string bandName, string columnName, string columnAfter )
		{
		}

		public virtual bool IsColumnFormattable( string rawBandName, string rawColumnName )
		{
			return false;
		}

		public virtual void FormatColumn( string rawBandName, string rawColumnName )
		{
		}

		public virtual void ResetColumns()
		{
		}

		public virtual void ResetSort()
		{
		}

		#endregion IGridControl Members

		#endregion

		#region Expand/Collapse
		/// <summary>
		/// Expanding applies only to multi-band view styles with at least one band.
		/// </summary>
		public virtual bool CanExpandAll
		{
			get
			{
				return ( this.DisplayLayout.ViewStyle != ViewStyle.SingleBand ) &&
					( 0 < this.DisplayLayout.Bands.Count );
			}
		}

		public virtual void ExpandAll()
		{
			this.Rows.ExpandAll( preserveRowProperties: true );
		}

		public virtual void CollapseAll()
		{
			this.Rows.CollapseAll( preserveRowProperties: false );
		}
		#endregion

		#region Saving and Loading

		public virtual bool SupportsSaveLoadColumnSettings()
		{
			return false;
		}

		public virtual void SaveColumnSettings( string file )
		{
			throw new NotSupportedException();
		}

		public virtual void LoadColumnSettings( string file )
		{
			throw new NotSupportedException();
		}

		#endregion

		#region Column auto-resize
		/// <summary>
		/// Sizes every visible column in every visible band to fit the visible rows, using card
		/// auto-resize for card-view bands. BeginUpdate and EndUpdate bracket the work so the grid
		/// repaints once, and any exception is logged without being rethrown.
		/// </summary>
		public void AutoFitColumns()
		{
			this.BeginUpdate();
			try {
			foreach ( UltraGridBand band in this.DisplayLayout.Bands ) {
					if ( !band.Hidden ) {
						if ( band.CardView ) {
							// PerformAutoResizeCards doesn't specify a column, so it operates on all columns in the band.
							band.PerformAutoResizeCards( false );
						}
						else {
							foreach ( UltraGridColumn column in band.Columns ) {
								if ( !column.Hidden ) {
									column.PerformAutoResize( PerformAutoSizeType.VisibleRows, true );
								}
							}
						}
					}
				}
			}
			catch ( Exception ex ) {
				Trace.WriteLine( ex, CatError );
			}
			finally {
			    this.EndUpdate();
			}
		}

		protected override void OnFontChanged( EventArgs e )
		{
			base.OnFontChanged( e );
			UpdateRowHeight();
		}

        /// <summary>
        /// Sets both minimum and default row height from the measured text height. For example, a
        /// height of 15.3 with padding 2 gives (int)(15.8) + 2 + 2 * 2 = 21. If measuring fails,
        /// Font.Height is used instead.
        /// </summary>
        public void UpdateRowHeight()
        {
            int cellPadding = GridConfiguration.CellPadding;
            if ( 0 <= cellPadding ) {
                this.DisplayLayout.Override.CellPadding = cellPadding;
            }

            float fontHeight = this.Font.Height;
            try {
                using ( Graphics g = this.CreateGraphics() ) {
                    using ( DrawCache cache = new DrawCache( g, this.ControlUIElement, AlphaBlendMode.CompositeBackgroundIndependent, true, 1.0F ) ) {
#pragma warning disable 168
                        AppearanceData appearance = new AppearanceData();
                        UIElementDrawParams drawParams = new UIElementDrawParams( this.ControlUIElement, cache, this.ClientRectangle, ref appearance, true, false, false, 1.0F );
                        // The sample string includes a tall capital and descending letters, so the
                        // measured height covers ascenders and descenders in the font the grid
                        // draws with.
                        fontHeight = drawParams.Graphics.MeasureString( "AgWy", drawParams.Font ).Height;
#pragma warning restore 168
                    }
                }
            }
            catch ( Exception ) {
                fontHeight = this.Font.Height;
            }
            this.DisplayLayout.Override.MinRowHeight = (int)( fontHeight + 0.5F ) + 2 + cellPadding * 2;
            this.DisplayLayout.Override.DefaultRowHeight = (int)( fontHeight + 0.5F ) + 2 + cellPadding * 2;
        }

		#endregion

		#region Font management

        /// <summary>
        /// Font size relative to GridConfiguration.DefaultFontSize; for example, a 12 point font
        /// with a default of 8 reads as 150. A default of 0 reads as 100 to avoid dividing by zero.
        /// </summary>
        public float FontSizePercentage
        {
            get
            {
                float fontSize = this.Font.Size;
                float defaultFontSize = GridConfiguration.DefaultFontSize;

                if ( 0 != defaultFontSize ) {
                    return fontSize / defaultFontSize * 100;
                }
                return 100;
            }

            set
            {
                // The percentage is clamped to 15..400, then applied to the system default font
                // family and style. For example, 500 becomes 400 and with a default of 8 gives a
                // 32 point font. The clamped value is stored in GridConfiguration.FontSizePercent.
                if ( value > 400 ) {
                    value = 400;
                }
                if ( value < 15 ) {
                    value = 15;
                }
                Font defaultFont = Control.DefaultFont;

                float fontSize = GridConfiguration.DefaultFontSize * value / 100;

                Font newFont = new Font( defaultFont.FontFamily, fontSize, defaultFont.Style, defaultFont.Unit );
                this.Font = newFont;
                GridConfiguration.FontSizePercent = value;
            }
        }

        /// <summary>
        /// Ctrl plus the mouse wheel zooms in 5 percent steps relative to Control.DefaultFont's
        /// size, clamped to 15..400. For example, 9.75 over 8.25 is 118.18, which rounds to 118 and
        /// snaps down to 115. One notch up gives 120 (a 9.9 point font), and one notch down gives
        /// 110.
        /// </summary>
        protected override void OnMouseWheel( MouseEventArgs e )
        {
            base.OnMouseWheel( e );

            if ( 0 == ( Keys.Control & Control.ModifierKeys ) ) {
                return;
            }

            Font defaultFont = Control.DefaultFont;

            float fontSize = this.Font.Size;
            float defaultFontSize = defaultFont.Size;

            float fontPercentage = fontSize / defaultFontSize * 100;
            int fontPercentageCurrent = (int)Math.Round( fontPercentage );
            int fontPercentageNew = fontPercentageCurrent / 5 * 5;

            if ( 0 < e.Delta ) {
                fontPercentageNew += 5;
            }
            else if ( 0 > e.Delta ) {
                fontPercentageNew -= 5;
            }

            if ( fontPercentageNew < 15 ) {
                fontPercentageNew = 15;
            }
            if ( fontPercentageNew > 400 ) {
                fontPercentageNew = 400;
            }

            // The font is replaced only when the percentage actually changes, so a notch at either
            // clamp limit does nothing.
            if ( fontPercentageCurrent != fontPercentageNew ) {
                fontPercentage = fontPercentageNew / 100F;
                fontSize = defaultFontSize * fontPercentage;

                Font newFont = new Font( defaultFont.FontFamily, fontSize, defaultFont.Style, defaultFont.Unit );
                this.Font = newFont;
            }
        }
		#endregion
	
        private void ColorScheme_ColorSchemeChanged( object sender, EventArgs e )
        {
            // The scheme event can arrive after this control has been disposed, and updating the
            // appearance of a disposed grid is skipped.
            if ( !this.IsDisposed ) {
                UpdateColors();
            }
        }

        #region IGridControl Members

        public bool IsInEditMode
        {
            get
            {
                UltraGridCell cell = this.ActiveCell;
                if ( cell == null ) {
                    return false;
                }
                return cell.IsInEditMode;
            }
        }

	    /// <summary>
	    /// Undo is available only for a cell being edited whose editor exposes a text box, and it
	    /// reports that text box's own undo state.
	    /// </summary>
	    public bool CanUndoInEditMode()
	    {
            UltraGridCell activeCell = this.ActiveCell;
            if ( activeCell != null && activeCell.IsInEditMode ) {
                EmbeddableTextBox txtBox = GetEditingTextBox();
                if ( txtBox != null ) {
                    return txtBox.CanUndo;
                }
            }
            return false;
        }

	    public void UndoInEditMode()
	    {
            UltraGridCell activeCell = this.ActiveCell;
            if ( activeCell != null && activeCell.IsInEditMode ) {
                EmbeddableTextBox txtBox = GetEditingTextBox();
                if ( txtBox != null ) {
                    txtBox.Undo();
                }
            }
        }

        /// <summary>
        /// Returns the text box of the active cell's editor while editing. Combo editors are
        /// checked before plain text editors, and any other editor type, or no editing, gives null.
        /// Copy, Paste and Undo depend on this and do nothing when it returns null.
        /// </summary>
        protected EmbeddableTextBox GetEditingTextBox()
        {
            EmbeddableTextBox result = null;
            UltraGridCell activeCell = this.ActiveCell;
            if ( activeCell != null && activeCell.IsInEditMode ) {
                EmbeddableEditorBase editor = activeCell.EditorResolved;
                EditorWithCombo editorWithCombo;
                if ( (editorWithCombo = editor as EditorWithCombo) != null ) {
                    result = editorWithCombo.TextBox;
                }
                else {
                    EditorWithText editorWithText;
                    if ( (editorWithText = editor as EditorWithText) != null ) {
                        result = editorWithText.TextBox;
                    }
                }
            }
	        return result;
	    }

	    #endregion IGridControl

	    #region Base methods

	    /// <summary>
	    /// Explicit interface implementation that exposes the control's ContainsFocus through
	    /// IGridControl.
	    /// </summary>
	    bool IGridControl.ContainsFocus
	    {
	        get { return ContainsFocus; }
	    }

	    #endregion
	}
}
