using System;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Microsoft.Win32;

using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace EvteRio.Windows.iGridLib
{
    public partial class iGrid : Control, ISupportInitialize, ICustomTypeDescriptor
    {
        //
        // Cell editor
        //
        /// <summary>
        /// Occurs before the user starts cell editing.
        /// </summary>
        [Category("Editing"), Description("Occurs before the user starts cell editing.")]
        public event iGRequestEditEventHandler RequestEdit;

        /// <summary>
        /// Occurs when the grid demands to quit custom editing immediately.
        /// </summary>
        [Category("Editing"), Description("Occurs when the grid demands to quit custom editing immediately.")]
        public event EventHandler QuitCustomEdit;

        /// <summary>
        /// Occurs when the user tries to commit cell changes.
        /// </summary>
        [Category("Editing"), Description("Occurs when the user tries to commit cell changes.")]
        public event iGBeforeCommitEditEventHandler BeforeCommitEdit;

        /// <summary>
        /// Occurs when the user has finished cell editing and the changes have been committed.
        /// </summary>
        [Category("Editing"), Description("Occurs when the user has finished cell editing and the changes have been committed.")]
        public event iGAfterCommitEditEventHandler AfterCommitEdit;

        /// <summary>
        /// Occurs when the user has finished cell editing and the changes have been aborted.
        /// </summary>
        [Category("Editing"), Description("Occurs when the user has finished cell editing and the changes have been aborted.")]
        public event iGCancelEditEventHandler CancelEdit;

        /// <summary>
        /// Occurs when the grid requests an auto-complete control for a cell. This event allows you
        /// to dynamically attach an auto-complete control to the cell.
        /// </summary>
        [Category("Editing"), Description("Occurs when the grid requests an auto-complete control for a cell. "
            + "This event allows you to dynamically attach an auto-complete control to the cell.")]
        public event iGRequestAutoCompleteControlEventHandler RequestAutoCompleteControl;

        /// <summary>
        /// Occurs right after editing of a text box cell started.
        /// </summary>
        [Category("Editing"), Description("Occurs right after editing of a text box cell started.")]
        public event iGTextBoxEventHandler TextBoxEditStarted;

        /// <summary>
        /// Occurs when a key is pressed while editing a text box cell.
        /// </summary>
        [Category("Editing"), Description("Occurs when a key is pressed while editing a text box cell.")]
        public event iGTextBoxKeyDownEventHandler TextBoxKeyDown;

        /// <summary>
        /// Occurs when a key is pressed while editing a text box cell.
        /// </summary>
        [Category("Editing"), Description("Occurs when a key is pressed while editing a text box cell.")]
        public event iGTextBoxKeyPressEventHandler TextBoxKeyPress;

        /// <summary>
        /// Occurs when a key is released while editing a text box cell.
        /// </summary>
        [Category("Editing"), Description("Occurs when a key is released while editing a text box cell.")]
        public event iGTextBoxKeyUpEventHandler TextBoxKeyUp;

        /// <summary>
        /// Occurs when the value of the text box in a text cell has been changed.
        /// </summary>
        [Category("Editing"), Description("Occurs when the value of the text box in a text cell has been changed.")]
        public event iGTextBoxTextChangedEventHandler TextBoxTextChanged;

        /// <summary>
        /// Occurs before a key char is processed by the text box in a text cell. Allows you to filter the input chars.
        /// </summary>
        [Category("Editing"), Description("Occurs before a key char is processed by the text box in a text cell. "
            + "Allows you to filter the input chars.")]
        public event iGTextBoxFilterCharEventHandler TextBoxFilterChar;

        /// <summary>
        /// Occurs when the mouse pointer is moved over the text box used to edit text cells.
        /// </summary>
        [Category("Editing"), Description("Occurs when the mouse pointer is moved over the text box used to edit text cells.")]
        public event iGTextBoxMouseEventHandler TextBoxMouseMove;

        /// <summary>
        /// Occurs when the mouse pointer is over the text box used to edit text cells and a mouse button is pressed.
        /// </summary>
        [Category("Editing"), Description("Occurs when the mouse pointer is over the text box used to edit text cells"
            + " and a mouse button is pressed.")]
        public event iGTextBoxMouseEventHandler TextBoxMouseDown;

        /// <summary>
        /// Occurs when the mouse pointer is over the text box used to edit text cells and a mouse button is released.
        /// </summary>
        [Category("Editing"), Description("Occurs when the mouse pointer is over the text box used to edit text cells "
            + "and a mouse button is released.")]
        public event iGTextBoxMouseEventHandler TextBoxMouseUp;

        /// <summary>
        /// Occurs when the text box used to edit text cells is clicked by the mouse.
        /// </summary>
        [Category("Editing"), Description("Occurs when the text box used to edit text cells is clicked by the mouse.")]
        public event iGTextBoxMouseEventHandler TextBoxMouseClick;

        /// <summary>
        /// Occurs when the text box used to edit text cells is double-clicked.
        /// </summary>
        [Category("Editing"), Description("Occurs when the text box used to edit text cells is double-clicked.")]
        public event iGTextBoxMouseEventHandler TextBoxMouseDoubleClick;

        /// <summary>
        /// Occurs when the mouse pointer enters the text box used to edit text cells.
        /// </summary>
        [Category("Editing"), Description("Occurs when the mouse pointer enters the text box used to edit text cells.")]
        public event iGTextBoxEventHandler TextBoxMouseEnter;

        /// <summary>
        /// Occurs when the mouse pointer leaves the text box used to edit text cells.
        /// </summary>
        [Category("Editing"), Description("Occurs when the mouse pointer leaves the text box used to edit text cells.")]
        public event iGTextBoxEventHandler TextBoxMouseLeave;

        /// <summary>
        /// Occurs when the mouse pointer rests on the text box used to edit text cells.
        /// </summary>
        [Category("Editing"), Description("Occurs when the mouse pointer rests on the text box used to edit text cells.")]
        public event iGTextBoxEventHandler TextBoxMouseHover;

        //
        // DropDownList
        //
        /// <summary>
        /// Occurs when the user tries to select an item in the drop-down list attached to the column header.
        /// </summary>
        [Category("Column Header Combo"),
        Description("Occurs when the user tries to select an item in the drop-down list attached to the column header.")]
        public event iGColHdrComboBeforeCommitEventHandler ColHdrComboBeforeCommit;

        /// <summary>
        /// Occurs when the user has selected an item in the drop-down list attached to the column header.
        /// </summary>
        [Category("Column Header Combo"),
        Description("Occurs when the user has selected an item in the drop-down list attached to the column header.")]
        public event iGColHdrComboAfterCommitEventHandler ColHdrComboAfterCommit;

        /// <summary>
        /// Occurs when the user has cancelled the selection of an item in the drop-down list attached to the column header.
        /// </summary>
        [Category("Column Header Combo"),
        Description("Occurs when the user has cancelled the selection of an item in the drop-down list attached to" +
                    " the column header.")]
        public event iGColHdrComboCancelEventHandler ColHdrComboCancel;
    }

    public partial class iGrid
    {
        /// <summary>
        /// Determines whether iGrid should close a drop-down form, that is active, when the grid does not have focus.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), DefaultValue(true)]
        public bool HideDropDownOnDeactivate
        {
            get { return fHideDropDownOnDeactivate; }
            set
            {
                fHideDropDownOnDeactivate = value;
                // Only a drop-down form that is showing gets the new value at once. Otherwise the
                // value is only stored in the field.
                if (fDropDownManager != null && fDropDownManager.IsDropDownFormVisible)
                {
                    fDropDownManager.HideOnDeactivate = fHideDropDownOnDeactivate;
                }
            }
        }
    }

    public partial class iGrid
    {
        /// <summary>
        /// Occurs before iGrid starts searching as typing
        /// and allows you to dynamically specify the match rule for a column.
        /// </summary>
        [Category("Search-as-Type"),
        Description("Occurs before iGrid starts searching as typing"
            + " and allows you to dynamically specify the match rule for a column.")]
        public event iGRequestSearchAsTypeMatchRuleEventHandler RequestSearchAsTypeMatchRule;

        /// <summary>
        /// Occurs when searching as typing by a custom criterion
        /// and allows you to specify whether a cell matches the search criterion.
        /// </summary>
        [Category("Search-as-Type"),
        Description("Occurs when searching as typing by a custom criterion"
            + " and allows you to specify whether a cell matches the search criterion.")]
        public event iGSearchAsTypeCustomCompareEventHandler SearchAsTypeCustomCompare;

        /// <summary>
        /// Occurs when the set of visible rows has changed when searching as typing.
        /// </summary>
        [Category("Search-as-Type"), Description("Occurs when the set of visible rows"
            + " has changed when searching as typing.")]
        public event EventHandler SearchAsTypeRowSetChanged;

        //
        // keyboard events
        //
        [DefaultValue(true), Category("Behavior"),
        Description("Determines whether the grid should process the Tab key.")]
        public bool ProcessTab
        {
            get { return fProcessTab; }
            set { fProcessTab = value; }
        }

        [DefaultValue(true), Category("Behavior"),
        Description("Determines whether the grid should process the Enter key and start editing when it is pressed.")]
        public bool ProcessEnter
        {
            get { return fProcessEnter; }
            set { fProcessEnter = value; }
        }

    }

    public partial class iGrid
    {
        ///<summary>
        /// Determines whether the specified key is an input key processed by the grid.
        ///</summary>
        ///<param name="keyData">The key data.</param>
        ///<returns>True if the key is an input key.</returns>
        protected override bool IsInputKey(Keys keyData)
        {
            // Shift and Control are stripped so that Shift+Arrow, Ctrl+Home, Ctrl+End and similar
            // combinations reach OnKeyDown the same way as the bare keys. Alt is not stripped, so
            // Alt combinations fall through to the default branch.
            Keys key = keyData & ~Keys.Shift & ~Keys.Control;
            switch (key)
            {
                case Keys.ShiftKey:
                case Keys.ControlKey:
                case Keys.Space:
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.End:
                case Keys.Home:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    return true;
                case Keys.Tab:
                    // Tab is an input key only while ProcessTab is set. Otherwise it stays with
                    // the form and moves focus to the next control.
                    return (fProcessTab);
                case Keys.Enter:
                    return (fProcessEnter);
                case Keys.Escape:
                    // Escape is an input key only while search-as-type is active, so that it can
                    // cancel the search. At other times it reaches the form, for example a Cancel
                    // button.
                    if (fSearchAsTypeObject != null && fSearchAsTypeObject.IsActive) return true;
                    else return false;
                default:
                    return base.IsInputKey(keyData);
            }
        }

        ///<summary>
        /// Determines whether the char of a char is a letter, digit, whitespace, punctuation or symbol.
        ///</summary>
        ///<param name="char">Char to test.</param>
        ///<returns>True or false.</returns>
        private bool IsInputSymbol(char @char)
        {
            return Char.IsLetterOrDigit(@char) || Char.IsWhiteSpace(@char) || Char.IsPunctuation(@char) || Char.IsSymbol(@char);
        }

        ///<summary>
        /// Raises the KeyPress event.
        ///</summary>
        ///<param name="e">An object that contains event data.</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            // Search-as-type sees the character before editing does. A character it consumes never
            // starts or feeds an edit.
            if (e.Handled) return;

            SearchAsTypeProcessKeyPress(e);
            if (e.Handled) return;

            if (IsEditingInputChar(e.KeyChar))
            {
                iGCellNavigator curCell = fCurCell;
                bool isCurCell = !curCell.IsEmpty;

                //
                // consider multiselect in simple and extended modes
                //
                if (e.KeyChar == ' ')
                {
                    if (fSelectionMode == iGSelectionMode.MultiSimple) isCurCell = false;
                    else if (fSelectionMode == iGSelectionMode.MultiExtended && ModifierKeys != Keys.None) isCurCell = false;
                }

                if (isCurCell)
                {
                    //
                    // data
                    //
                    iGRowData rowData = GetRowDataInternal(curCell.RowIndex);
                    // The cell, row and column styles are all passed on, because they are combined
                    // to decide whether and how the cell can be edited.
                    iGCellStyle cellStyle = GetCellDataInternal(curCell.RowIndex, curCell.ColIndex).Style;
                    iGCellStyle colStyle = GetColData(curCell.ColIndex).CellStyle;

                    //
                    // edit with an input char
                    //
                    if (IsGridInTextEdit())
                    {
                        // A character that reaches the grid while the text box is editing is
                        // appended here. It is passed through the TextBoxFilterChar filter, which
                        // may replace it or set it to '\0' to drop it.
                        char charCode = e.KeyChar;
                        e.Handled = DoTextBoxFilterChar(fEditCell.RowIndex, fEditCell.ColIndex, ref charCode, false);
                        if (charCode != '\0')
                        {
                            fCellEditControl.Text += charCode;
                            // Moves the caret after the appended character, so typing continues at
                            // the end. A null Text puts the caret at 0.
                            fCellEditor.SelectionStart = fCellEditControl.Text == null ? 0 : fCellEditControl.Text.Length;
                        }
                    }
                    else
                    {
                        // Starts an edit seeded with the typed character. The event is marked
                        // handled only if the edit actually started.
                        e.Handled = StartEditCellOnKeyPress(e.KeyChar, Keys.None, cellStyle, rowData.CellStyle, colStyle,
                            GetRequestEditDoDefault(rowData.Type));
                    }
                }
            }
        }

        ///<summary>
        /// Determines whether a character is an input character processed by the grid.
        ///</summary>
        ///<param name="charCode">The character to test.</param>
        ///<returns>True if the character is used by search-as-type or cell editing.</returns>
        protected override bool IsInputChar(char charCode)
        {
            // A character counts as input if either search-as-type or cell editing can use it, so
            // the base control does not treat it as a mnemonic.
            return IsSearchAsTypeInputChar(charCode) || IsEditingInputChar(charCode);
        }

        /// <summary>
        /// Determines whether the char of a character is printable and is not Tab or Enter.
        /// </summary>
        /// <param name="charCode">The char of a character to test.</param>
        private bool IsEditingInputChar(char charCode)
        {
            // Char.IsWhiteSpace accepts '\t' and '\r', so they are excluded here. Tab and Enter
            // are handled as keys in ProcessKeyDown, not as typed characters.
            return IsInputSymbol(charCode) && charCode != '\t' && charCode != '\r';
        }

        ///<summary>
        /// Raises the KeyDown event.
        ///</summary>
        ///<param name="e">An object that contains event data.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // search as type
            if (!e.Handled) SearchAsTypeProcessKeyDown(e);

            // main processing
            if (!e.Handled) e.Handled = ProcessKeyDown(e.KeyCode, e.Shift, e.Control, e.Alt);

            // A handled key may move the current cell or scroll. Any pressed mouse action is
            // stopped, and the hover state is rebuilt from the current pointer position.
            if (e.Handled && StopAnyMouseAction(false)) ProcessMouseMove();
        }

        /// <summary>
        /// Processes a key-down.
        /// </summary>
        private bool ProcessKeyDown(Keys keyCode, bool shift, bool control, bool alt)
        {
            bool isRtl = RightToLeft == RightToLeft.Yes;
            iGCellNavigator curCell = fCurCell;
            bool shouldChangeSelection = false;
            // Range extension applies only with Shift held and only in the two multi-select modes.
            bool multiSelect = (fSelectionMode == iGSelectionMode.MultiExtended || fSelectionMode == iGSelectionMode.MultiSimple) && shift;
            iGRowData rd;

            switch (keyCode)
            {
                case Keys.Return:
                case Keys.F2:
                case Keys.F4:
                    // edit the current cell.
                    if (alt || control || shift) return false;

                    if (keyCode == Keys.Return && !fProcessEnter) return false;

                    if (!curCell.IsEmpty)
                    {
                        //
                        // data
                        //
                        iGCellStyle cellStyle = GetCellDataInternal(curCell.RowIndex, curCell.ColIndex).Style;
                        iGCellStyle colStyle = fColDatas[curCell.ColIndex].CellStyle;
                        rd = GetRowDataInternal(curCell.RowIndex);

                        // Enter on a row whose tree button is visible toggles expansion instead of
                        // editing. This applies to group rows, and to any row in row mode when
                        // rows have no current cell.
                        if ((keyCode == Keys.Return) && rd.TreeButton == iGTreeButtonState.Visible)
                        {
                            if (IsGroupRow(rd) || fRowMode && !fRowModeHasCurCell)
                            {
                                // Handlers of the before event can veto the change. A vetoed Enter
                                // is reported as unhandled.
                                if (DoBeforeRowStateChanged(curCell.RowIndex, rd.Expanded))
                                {
                                    ExpandCollapseRow(curCell.RowIndex, rd, !rd.Expanded);
                                    DoAfterRowStateChanged(curCell.RowIndex, !rd.Expanded);
                                }
                                else
                                    return false;
                                break;
                            }
                        }
                        // F4 only opens cells that can be edited with a drop-down. For other cells
                        // the key is left unhandled.
                        if (keyCode == Keys.F4 && !CanEditCellWithDropDown(cellStyle, rd.CellStyle, colStyle)) return false;
                        // Enter passes '\r' as the start character. F2 and F4 pass '\0', meaning
                        // no character was typed.
                        if (!StartEditCellOnKeyPress(keyCode == Keys.Return ? '\r' : '\0',
                                keyCode, cellStyle, rd.CellStyle, colStyle, GetRequestEditDoDefault(rd.Type))) return false;
                    }
                    break;
                case Keys.Escape:
                    if (alt || control || shift) return false;
                    CancelSearchAsType();
                    break;
                case Keys.Tab:
                case Keys.Left:
                case Keys.Right:
                    // selection
                    if (((keyCode == Keys.Left && !isRtl) || (keyCode == Keys.Right && isRtl) || (keyCode == Keys.Tab && shift)))
                    {
                        // expand/collapse the tree node with the left key
                        if (!curCell.IsEmpty && keyCode != Keys.Tab)
                        {
                            rd = GetRowDataInternal(curCell.RowIndex);
                            if (rd.TreeButton == iGTreeButtonState.Visible && rd.Expanded)
                            {
                                if (IsGroupRow(rd) || (fRowMode && !fRowModeHasCurCell))
                                {
                                    if (DoBeforeRowStateChanged(curCell.RowIndex, rd.Expanded))
                                    {
                                        ExpandCollapseRow(curCell.RowIndex, rd, false);
                                        DoAfterRowStateChanged(curCell.RowIndex, false);
                                        break;
                                    }
                                }
                            }
                        }

                        // When cells can be current, the key moves by column. The break skips the
                        // row move and the horizontal scroll below.
                        if (!fRowMode || fRowModeHasCurCell)
                        {
                            if (fSelectionMode != iGSelectionMode.None)
                            {
                                ActionPrevCol(false);
                                shouldChangeSelection = true;
                                break;
                            }
                        }

                        // In row mode without a current cell, Shift+Tab moves to the previous row.
                        // A plain backward arrow scrolls horizontally by one small step.
                        if (keyCode == Keys.Tab)
                        {
                            if (fSelectionMode != iGSelectionMode.None)
                            {
                                ActionPrevRow(false, multiSelect);
                                shouldChangeSelection = true;
                            }
                        }
                        else
                        {
                            if (CanScrollHorz()) SetHScrollBarValue(fHScrollBar.Value - fHScrollBar.SmallChange, false);
                        }
                    }
                    else
                    {
                        // expand/collapse the tree node with the right key
                        if (!curCell.IsEmpty && keyCode != Keys.Tab)
                        {
                            rd = GetRowDataInternal(curCell.RowIndex);
                            // Forward arrows expand a collapsed row with a tree button, under the
                            // same conditions as collapsing above.
                            if (rd.TreeButton == iGTreeButtonState.Visible && !rd.Expanded)
                            {
                                if (IsGroupRow(rd) || (fRowMode && !fRowModeHasCurCell))
                                {
                                    if (DoBeforeRowStateChanged(curCell.RowIndex, rd.Expanded))
                                    {
                                        ExpandCollapseRow(curCell.RowIndex, rd, true);
                                        DoAfterRowStateChanged(curCell.RowIndex, true);
                                        break;
                                    }
                                }
                            }
                        }

                        if (!fRowMode || fRowModeHasCurCell)
                        {
                            if (fSelectionMode != iGSelectionMode.None)
                            {
                                ActionNextCol(false);
                                shouldChangeSelection = true;
                                break;
                            }
                        }

                        if (keyCode == Keys.Tab)
                        {
                            if (fSelectionMode != iGSelectionMode.None)
                            {
                                ActionNextRow(false, multiSelect);
                                shouldChangeSelection = true;
                            }
                        }
                        else
                        {
                            if (CanScrollHorz()) SetHScrollBarValue(fHScrollBar.Value + fHScrollBar.SmallChange, false);
                        }
                    }
                    break;
                case Keys.Up:
                    // With SelectionMode None there is no current cell to move, so the arrow and
                    // page keys scroll the view instead.
                    if (fSelectionMode != iGSelectionMode.None)
                    {
                        ActionPrevRow(false, multiSelect);
                        shouldChangeSelection = true;
                    }
                    else
                    {
                        if (CanScrollVert()) SetVScrollBarValue(fVScrollBar.Value - fVScrollBar.SmallChange, false);
                    }
                    break;
                case Keys.Down:
                    if (fSelectionMode != iGSelectionMode.None)
                    {
                        ActionNextRow(false, multiSelect);
                        shouldChangeSelection = true;
                    }
                    else
                    {
                        if (CanScrollVert()) SetVScrollBarValue(fVScrollBar.Value + fVScrollBar.SmallChange, false);
                    }
                    break;
                case Keys.PageUp:
                    if (fSelectionMode != iGSelectionMode.None)
                    {
                        ActionPrevPage(false, multiSelect);
                        shouldChangeSelection = true;
                    }
                    else
                    {
                        if (CanScrollVert()) SetVScrollBarValue(fVScrollBar.Value - fVScrollBar.LargeChange, false);
                    }
                    break;
                case Keys.PageDown:
                    if (fSelectionMode != iGSelectionMode.None)
                    {
                        ActionNextPage(false, multiSelect);
                        shouldChangeSelection = true;
                    }
                    else
                    {
                        if (CanScrollVert()) SetVScrollBarValue(fVScrollBar.Value + fVScrollBar.LargeChange, false);
                    }
                    break;
                case Keys.Home:
                    // Ctrl+Home jumps to the first row. So does Home in row mode without a current
                    // cell. Otherwise Home stays in the current row and goes to its first column.
                    if (control || (fRowMode && !fRowModeHasCurCell)) ActionFirstRowCol(false, multiSelect);
                    else ActionFirstCol(false);
                    shouldChangeSelection = true;
                    break;
                case Keys.End:
                    if (control || (fRowMode && !fRowModeHasCurCell)) ActionLastRowCol(false, multiSelect);
                    else ActionLastCol(false);
                    shouldChangeSelection = true;
                    break;
                case Keys.Space:
                    if (!curCell.IsEmpty)
                    {
                        // multi select
                        if (fSelectionMode == iGSelectionMode.MultiExtended)
                        {
                            // Space toggles selection of the current cell. In MultiExtended mode
                            // the Ctrl state is passed through. MultiSimple mode always passes
                            // true in that position.
                            ChangeSelectionOnCellMouseDown(curCell.RowIndex, curCell.ColIndex, control, false, false);
                        }
                        else if (fSelectionMode == iGSelectionMode.MultiSimple)
                        {
                            ChangeSelectionOnCellMouseDown(curCell.RowIndex, curCell.ColIndex, true, false, false);
                        }
                    }
                    break;
                default:
                    // Unlisted keys return false, so OnKeyDown leaves them unhandled.
                    return false;
            }

            // update the selection
            if ((shouldChangeSelection && fCurCell.RowIndex != curCell.RowIndex)
                || (!fRowMode && fCurCell.ColIndex != curCell.ColIndex))
            {
                ChangeSelectionOnCurCellKeyboardChange(curCell, control, shift);
            }

            // Every listed key counts as handled, even when nothing changed, such as Escape or
            // Space with no current cell.
            return true;
        }

        #region Search-as-Type

        /// <summary>
        /// This is true only while a search-as-type manager exists, is active and works in Filter
        /// mode. Calling it creates the search-as-type object if needed.
        /// </summary>
        bool IsSearchAsTypeFilteringActive()
        {
            AdjustSearchAsTypeObject();
            return fSearchAsTypeObject.fManager != null && fSearchAsTypeObject.fManager.IsActive &&
                fSearchAsTypeObject.fManager.Mode == iGSearchAsTypeMode.Filter;
        }

        /// <summary>
        /// Creates the search-as-type object on first use. After this call fSearchAsTypeObject is
        /// never null.
        /// </summary>
        void AdjustSearchAsTypeObject()
        {
            if (fSearchAsTypeObject == null)
            {
                fSearchAsTypeObject = new iGSearchAsType(this);
            }
        }

        bool IsSearchAsTypeActive()
        {
            AdjustSearchAsTypeObject();
            return fSearchAsTypeObject.fManager != null && fSearchAsTypeObject.fManager.IsActive;
        }

        void CancelSearchAsType()
        {
            // Nothing is created just to cancel. With no object there is no search to cancel.
            if (fSearchAsTypeObject == null) return;
            fSearchAsTypeObject.Cancel(false);
        }

        void SearchAsTypeProcessKeyPress(KeyPressEventArgs e)
        {
            AdjustSearchAsTypeObject();
            // With Mode None no manager is used. AdjustManager runs before fManager is
            // dereferenced so that it can be set up first.
            if (fSearchAsTypeObject.Mode != iGSearchAsTypeMode.None)
            {
                fSearchAsTypeObject.AdjustManager();
                fSearchAsTypeObject.fManager.OnKeyPress(e);
            }
        }

        bool IsSearchAsTypeInputChar(char charCode)
        {
            AdjustSearchAsTypeObject();
            if (fSearchAsTypeObject.Mode != iGSearchAsTypeMode.None)
            {
                fSearchAsTypeObject.AdjustManager();
                return fSearchAsTypeObject.fManager.IsInputChar(charCode);
            }
            else return false;
        }

        void SearchAsTypeProcessKeyDown(KeyEventArgs e)
        {
            AdjustSearchAsTypeObject();
            if (fSearchAsTypeObject.Mode != iGSearchAsTypeMode.None)
            {
                fSearchAsTypeObject.AdjustManager();
                fSearchAsTypeObject.fManager.OnKeyDown(e);
            }
        }

        internal iGMatchRule DoRequestSearchAsTypeMatchRule(int colIndex, iGMatchRule matchRule)
        {
            // The event receives colIndex - 1. For example, internal column 3 is reported to
            // handlers as column 2.
            iGRequestSearchAsTypeMatchRuleEventArgs e = new iGRequestSearchAsTypeMatchRuleEventArgs(colIndex - 1, matchRule);
            OnRequestSearchAsTypeMatchRule(e);
            // The incoming rule is preset on the event data. With no handler attached, the rule
            // comes back unchanged.
            return e.MatchRule;
        }

        internal bool DoSearchAsTypeCustomCompare(int rowIndex, int colIndex, string searchText)
        {
            // Only the column index is shifted by one. The row index is passed as is.
            iGSearchAsTypeCustomCompareEventArgs e = new iGSearchAsTypeCustomCompareEventArgs(rowIndex, colIndex - 1, searchText);
            OnSearchAsTypeCustomCompare(e);
            return e.Match;
        }

        internal void DoSearchAsTypeRowSetChanged()
        {
            OnSearchAsTypeRowSetChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Raises the <see cref="RequestSearchAsTypeMatchRule"/> event.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected virtual void OnRequestSearchAsTypeMatchRule(iGRequestSearchAsTypeMatchRuleEventArgs e)
        {
            // With no handlers attached, the event data is returned as it was created.
            if (RequestSearchAsTypeMatchRule != null) RequestSearchAsTypeMatchRule(this, e);
        }

        /// <summary>
        /// Raises the <see cref="SearchAsTypeCustomCompare"/> event.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected virtual void OnSearchAsTypeCustomCompare(iGSearchAsTypeCustomCompareEventArgs e)
        {
            if (SearchAsTypeCustomCompare != null) SearchAsTypeCustomCompare(this, e);
        }

        /// <summary>
        /// Raises the <see cref="SearchAsTypeRowSetChanged"/> event.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected virtual void OnSearchAsTypeRowSetChanged(EventArgs e)
        {
            if (SearchAsTypeRowSetChanged != null) SearchAsTypeRowSetChanged(this, e);
        }

        //
        // Design
        //
        /// <summary>
        /// Specifies the culture and case rules for string comparison everywhere where the search-as-type functionality appears
        /// (grid, drop-down lists, filter box, etc.)
        /// </summary>
        [Description("Specifies the culture and case rules for string comparison everywhere where the search-as-type "
            + "functionality appears (grid, drop-down lists, filter box, etc.)")]
        [Category("Behavior")]
        [DefaultValue(StringComparison.CurrentCultureIgnoreCase)]
        public StringComparison SearchAsTypeStringComparison
        {
            get { return fSearchAsTypeStringComparison; }
            set { fSearchAsTypeStringComparison = value; }
        }

        /// <summary>
        /// Determines the search as type behavior of the grid.
        /// </summary>
        [Category("Behavior"),
        Description("Determines the search as type behavior of the grid."),
        TypeConverter("EvteRio.Windows.iGridLib.Design.iGExpandableTypeConverter, "
            + "EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public iGSearchAsType SearchAsType
        {
            // The getter creates the object on demand, so the designer and callers never receive
            // null.
            get
            {
                AdjustSearchAsTypeObject();
                return fSearchAsTypeObject;
            }
        }

        /// <summary>
        /// ShouldSerializeSearchAsType and ResetSearchAsType follow the Windows Forms designer
        /// naming pattern for the SearchAsType property.
        /// </summary>
        private bool ShouldSerializeSearchAsType()
        {
            return iGInternalInfrastructure.IsComplexPropertyModified(fSearchAsTypeObject);
        }

        private void ResetSearchAsType()
        {
            iGInternalInfrastructure.ResetComplexProperty(fSearchAsTypeObject);
        }

        #endregion
    }

    public partial class iGrid
    {
        /// <summary>
        /// Raises the MouseMove event.
        /// </summary>
        /// <remarks>Performs actions depending on where the mouse pointer is and which button is pressed.</remarks>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // The grid updates its mouse state before the base call, so MouseMove subscribers see
            // the updated state.
            ProcessMouseMove(e.X, e.Y, e.Button);
            base.OnMouseMove(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            ProcessMouseDown(e.X, e.Y, e.Button);
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            ProcessMouseUp(e.X, e.Y, e.Button);
            base.OnMouseUp(e);
        }

        ///<summary>
        /// Raises the DoubleClick event.
        ///</summary>
        ///<param name="e">An EventArgs that contains the event data.</param>
        protected override void OnDoubleClick(EventArgs e)
        {
            ProcessDoubleClick();
            base.OnDoubleClick(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // While auto-scroll runs with the button down, the mouse state is kept so that
            // dragging outside the control continues.
            if (!IsAutoScroll() || fMouseData.State != iGMouseState.MouseDown) EmptyMouse();
            ClearChangeSelectionOnMouseUpFlag();
            base.OnMouseLeave(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            // Losing focus ends hover state, any search in progress and the pending
            // change-selection-on-mouse-up flag.
            EmptyMouse();
            CancelSearchAsType();
            ClearChangeSelectionOnMouseUpFlag();
            base.OnLeave(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // A pressed mouse action is stopped and hover is recomputed before scrolling.
            if (StopAnyMouseAction(false)) ProcessMouseMove(e.X, e.Y, MouseButtons);
            if (CanScrollHorz() || CanScrollVert())
            {
                //
                // cancel editing
                //
                bool commitOK = true;
                // An edit is closed before scrolling. A Default edit is committed, and a failed
                // commit blocks the scroll. Text and Custom edits are cancelled, and cancelling
                // never blocks it.
                if (!fEditCell.IsEmpty)
                {
                    switch (fEditType)
                    {
                        case iGEditType.Default:
                            commitOK = CommitEditCurCell();
                            break;
                        case iGEditType.Text:
                        case iGEditType.Custom:
                            CancelEditCurCell();
                            break;
                    }
                }
                // continue wheeling if the commit succeeded
                if (commitOK)
                {
                    // The wheel alone scrolls vertically, and Shift+wheel scrolls horizontally.
                    // Any other modifier combination does not scroll.
                    if (ModifierKeys == Keys.None)
                    {
                        if (CanScrollVert()) VScrollBarWheel(e.Delta);
                    }
                    else if (ModifierKeys == Keys.Shift)
                    {
                        if (CanScrollHorz()) HScrollBarWheel(e.Delta);
                    }
                }
            }
            // The base call runs in every case, so MouseWheel subscribers are always notified.
            base.OnMouseWheel(e);
        }
        internal void ProcessMouseMove(int x, int y, MouseButtons button)
        {
            // Mouse input arriving after disposal is ignored.
            if (fDisposed) return;
            // Any mouse move clears the first-mouse-down lock. The lock only swallows a press that
            // arrives with no move before it.
            fLockFirstMouseDown = false;
            // auto scroll
            if (IsAutoScroll())
            {
                // During auto-scroll every move drives the scroll, and no hover or area handling
                // takes place.
                AutoScrollMouseMove(x, y);
                return;
            }
            // mouse captured
            if (IsMouseCapturedByGrid())
            {
                // While the mouse is captured, moves go to the area recorded when the button was
                // pressed, not the area under the pointer. This lets drags continue across other
                // areas.
                if (fMouseData.Area == iGMouseArea.PressedSelection) ProcessSelectionMouseMovePressed(x, y);
                else if (fMouseData.Area == iGMouseArea.Header) ProcessHeaderMouseMovePressed(x, y, button);
                else if (fMouseData.Area == iGMouseArea.Footer) ProcessFooterMouseMovePressed(x, y, button);
                else if (fMouseData.Area == iGMouseArea.RowResize) ProcessRowResizeAreaMouseMovePressed(y);
                else if (fMouseData.Area == iGMouseArea.RowHdr) ProcessRowHdrMouseMovePressed(x, y, button);
                else if (fMouseData.Area == iGMouseArea.Cells) ProcessCellsMouseMovePressed(x, y, button);
            }
                // mouse not captured
            else
            {
                // header area
                if (IsPointOverHeader(x, y)) ProcessHeaderMouseMove(x, y, button);
                // footer area
                else if (IsPointOverFooter(x, y)) ProcessFooterMouseMove(x, y, button);
                // row resize
                else
                {
                    // The row-resize zone is tested before the row header and cells, so near a row
                    // border resizing wins over both. Header and footer are tested before it.
                    iGrid.RowToResizeInfo resizeInfo;
                    if (GetRowToResize(x, y, out resizeInfo)) ProcessRowResizeAreaMouseMove(x, y, button, resizeInfo);
                    // row header area
                    else if (IsPointOverRowHeader(x, y)) ProcessRowHdrMouseMove(x, y, button);
                    // cells area
                    else if (IsPointOverCellsArea(x, y)) ProcessCellsMouseMove(x, y, button);
                    // empty area
                    else EmptyMouse();
                }
            }
        }

        internal void ProcessMouseDown(int x, int y, MouseButtons button)
        {
            if (fDisposed) return;

            // While a drop-down form is open, a press only closes it and goes no further. The
            // exception is a cells-area press on a single-click-edit cell while
            // SingleClickEditOnDropDownClose is set.
            if (fDropDownManager != null && fDropDownManager.IsDropDownFormVisible)
            {
                bool singleClickEdit = false;
                if (fSingleClickEditOnDropDownClose && fMouseData.Area == iGMouseArea.Cells)
                {
                    if (fSingleClickEdit) singleClickEdit = true;
                    else
                    {
                        // fMouseData still holds the last hovered cell. Its column order is mapped
                        // to a column index before the styles are read.
                        int colIndex = fColIdxFromOrd[fMouseData.ColOrder];
                        iGCellStyle cellStyle = GetCellDataInternal(fMouseData.RowIndex, colIndex).Style;
                        iGCellStyle rowStyle = GetRowDataInternal(fMouseData.RowIndex).CellStyle;
                        iGCellStyle colStyle = GetColData(colIndex).CellStyle;
                        singleClickEdit = GetPropFromStyles_SingleClickEdit(cellStyle, rowStyle, colStyle);
                    }
                }
                if (!singleClickEdit) return;
            }

            // The grid takes focus on mouse down unless fDoNotFocusOnMouseDown is set.
            if (!fDoNotFocusOnMouseDown && !Focused) Focus();

            // cancel search as typing
            if (!IsSearchAsTypeFilteringActive()) CancelSearchAsType();

            // return if editing/locked
            if (IsGridInTextEdit() || fMouseDownLocked || fLockFirstMouseDown)
            {
                // The lock is consumed here. Only one press is ignored.
                fLockFirstMouseDown = false;
                return;
            }
            // The auto-scroll state is read before StopAnyMouseAction. A press arriving during
            // auto-scroll is then neither dispatched to an area nor starts a new auto-scroll.
            bool autoScroll = IsAutoScroll();
            // stop the action and update the mouse state, if anything is actively pressed
            if (StopAnyMouseAction(false)) ProcessMouseMove(x, y, MouseButtons);
            else if (fMouseData.IsEmpty) ProcessMouseMove(x, y, MouseButtons);
            if (!autoScroll)
            {
                // auto-scroll
                if (button == MouseButtons.Middle) StartAutoScrollOnMouseDown(x, y, button);
                //
                // act
                //
                else
                {
                    if (!fMouseData.IsEmpty)
                    {
                        if (fMouseData.Area == iGMouseArea.Header) ProcessHeaderMouseDown(x, y, button);
                        else if (fMouseData.Area == iGMouseArea.Footer) ProcessFooterMouseDown(x, y, button);
                        else if (fMouseData.Area == iGMouseArea.RowResize) ProcessRowResizeAreaMouseDown(x, y, button);
                        else if (fMouseData.Area == iGMouseArea.RowHdr) ProcessRowHdrMouseDown(x, y, button);
                        else if (fMouseData.Area == iGMouseArea.Cells) ProcessCellsMouseDown(x, y, button);
                    }
                    //
                    // process empty area of the grid
                    //
                    else ProcessEmptyAreaMouseDown(x, y, button);
                }
            }
        }

        internal void ProcessMouseUp(int x, int y, MouseButtons button)
        {
            if (fDisposed) return;
            fLockFirstMouseDown = false;

            // auto scroll
            if (IsAutoScroll())
            {
                // During auto-scroll a middle-button release goes to AutoScrollMiddleButtonUp.
                // Releasing any other button stops auto-scroll.
                if (button == MouseButtons.Middle) AutoScrollMiddleButtonUp(x, y);
                else StopAutoScroll();
            }
            // stop a pressed selection
            else if (IsMousePressedSelection())
            {
                // Ends the drag selection and rebuilds hover state for the pointer's current
                // position.
                StopMousePressedSelection(true);
                ProcessMouseMove();
            }
                // map to areas
            else if (!fMouseData.IsEmpty)
            {
                if (fMouseData.Area == iGMouseArea.Header) ProcessHeaderMouseUp(x, y, button);
                else if (fMouseData.Area == iGMouseArea.Footer) ProcessFooterMouseUp(x, y, button);
                else if (fMouseData.Area == iGMouseArea.RowResize) ProcessRowResizeAreaMouseUp(button);
                else if (fMouseData.Area == iGMouseArea.RowHdr) ProcessRowHdrMouseUp(x, y, button);
                else if (fMouseData.Area == iGMouseArea.Cells) ProcessCellsMouseUp(x, y, button);
            }
            // empty area
            else ProcessEmptyAreaMouseUp(x, y, button);
            // Cleared on every release, including the auto-scroll and drag-selection paths.
            ClearChangeSelectionOnMouseUpFlag();
        }
    }
}
