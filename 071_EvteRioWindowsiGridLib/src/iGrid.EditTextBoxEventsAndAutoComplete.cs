/*
 * Drives in-place text editing of grid cells: it turns the editor's text into a typed cell value,
 * decides whether to commit, cancel or keep editing, and passes the text box's keyboard and mouse
 * activity on to public grid events. Key events go first to an auto-complete drop-down, when one
 * is visible, and reach the grid's own handling only if that drop-down leaves them unhandled.
 * Enter, Tab and F4 end an edit by moving focus from the text box back to the grid; the text box's
 * Validating handler then runs the commit and can refuse the focus change. Each event raised with
 * a cell position reports the column index minus one, and the text-box key, text and mouse raisers
 * do nothing once fEditCell is empty.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;
using System.Reflection;

namespace EvteRio.Windows.iGridLib
{
    #region IMPLEMENTATION - USER RELATED: MAIN
    partial class iGrid
    {
        #region PUBLIC

        /// <summary>
        /// Turning ReadOnly on or off repaints the grid, but only while fRedraw is set; setting the
        /// current value again does nothing.
        /// </summary>
        [
        DefaultValue(false),
        Category("Behavior"),
        Description("Determines whether the cells can be edited.")
        ]
        public bool ReadOnly
        {
            get
            {
                return fReadOnly;
            }
            set
            {
                if (value == fReadOnly)
                    return;
                fReadOnly = value;
                if (fRedraw)
                    Invalidate();
            }
        }

        /// <summary>
        /// Locking mouse-down is pushed to both scroll bars as well, so the grid and its scroll
        /// bars always hold the same flag.
        /// </summary>
        [
        DefaultValue(false),
        Browsable(false),
        ]
        public bool MouseDownLocked
        {
            get
            {
                return fMouseDownLocked;
            }
            set
            {
                fMouseDownLocked = value;
                fHScrollBar.MouseDownLocked = value;
                fVScrollBar.MouseDownLocked = value;
            }
        }

        /// <summary>
        /// True while a cell edit is in progress, which the code tracks as fEditCell being
        /// non-empty.
        /// </summary>
        [
        Browsable(false)
        ]
        public bool IsEditing
        {
            get
            {
                return !fEditCell.IsEmpty;
            }
        }

        [
        Browsable(false),
        DefaultValue(false)
        ]
        public bool DrawAsFocused
        {
            get
            {
                return fDrawAsFocused;
            }
            set
            {
                fDrawAsFocused = value;
            }
        }

        /// <summary>
        /// Setting this to true repaints the current cell or row at once; setting it to false only
        /// stores the flag and triggers no repaint.
        /// </summary>
        [
        Browsable(false),
        DefaultValue(false)
        ]
        public bool CurCellComboPressed
        {
            get
            {
                return fCurCellComboPressed;
            }
            set
            {
                fCurCellComboPressed = value;
                if (value)
                    InvalidateCurrentCellOrRowIfNecessary();
            }
        }

        /// <summary>
        /// The text box object is created on first access and reused afterwards, so every caller
        /// gets the same instance.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public iGTextBox TextBox
        {
            get
            {
                if (fTextBoxObject == null)
                    fTextBoxObject = new iGTextBox(this);
                return fTextBoxObject;
            }
        }

        /// <summary>
        /// When true, a text that fails conversion raises no message box; the conversion exception
        /// is passed to BeforeCommitEdit handlers instead.
        /// </summary>
        [
        DefaultValue(false),
        Category("Behavior"),
        Description("Determines whether to display a standard error message for a text box " +
        "cell while converting an entered text to the cell's value.")
        ]
        public bool SilentValidation
        {
            get
            {
                return fSilentValidation;
            }
            set
            {
                fSilentValidation = value;
            }
        }

        [
        DefaultValue(false),
        Category("Behavior"),
        Description("Determines whether the single mouse click starts editing a not " +
        "current cell. If False, only the current cell can be edited with the single " +
        "mouse click; otherwise, the single click on any of the cells starts its " +
        "editing.")
        ]
        public bool SingleClickEdit
        {
            get
            {
                return fSingleClickEdit;
            }
            set
            {
                fSingleClickEdit = value;
            }
        }
        #endregion

        #region INTERNALS

        /// <summary>
        /// Ends or continues the current edit. Returns true when the edit is finished (committed,
        /// cancelled, or no edit was running) and false when editing must go on, which makes the
        /// Validating handler keep focus in the text box. When valueSpecified is true, newValue
        /// (for example an auto-complete selection) is used instead of parsing the editor's text.
        /// </summary>
        private bool TryToCommitEditWithTextBox(object newValue, bool valueSpecified)
        {
            if (fEditCell.IsEmpty)
                return true;
            // Attributes
            iGCellData cellData = GetCellDataInternal(fEditCell.RowIndex, fEditCell.ColIndex);
            // Style values are resolved from the cell, row and column styles together, so a
            // cell-level setting is looked up alongside its row and column defaults.
            iGCellStyle rowStyle = GetRowDataInternal(fEditCell.RowIndex).CellStyle;
            iGCellStyle colStyle = fColDatas[fEditCell.ColIndex].CellStyle;
            iGCellDrawType drawType = GetPropFromStyles_DrawType(cellData.Style, rowStyle, colStyle);
            IiGDropDownControl dropDownControl = GetPropFromStyles_DropDownControl(cellData.Style, rowStyle, colStyle);
            bool cellHasDropDown = CanEditCellWithDropDown(drawType, dropDownControl);
            // Input
            string oldText = GetCellTextInternal(fEditCell.RowIndex, fEditCell.ColIndex);
            object oldValue = cellData.Value;
            int oldImageIndex = cellData.ImageIndex;
            // The old drop-down item is only meaningful for drop-down cells; for any other cell
            // null is reported to the commit events.
            object oldDropDownControlItem = cellHasDropDown ? cellData.AuxValue : null;
            string newText = fCellEditControl.Text;
            Exception exception = null;
            // Output
            object newCtrlItem = null;
            int newImageIndex;
            object newDropDownControlItem;
            // Set cell value, text
            if (valueSpecified)
            {
                // From some other place
                newCtrlItem = newValue;
            }
            else if (fCellEditor.PassValueAsText)
            {
                // Text box or its descendant
                try
                {
                    // A non-empty text is converted to a target type taken first from the styles'
                    // ValueType, then from the type of the current value, and left unknown when
                    // the cell is null or DBNull.
                    if (!string.IsNullOrEmpty(newText))
                    {
                        // Text converting
                        Type valueType = GetPropFromStyles_ValueType(cellData.Style, rowStyle, colStyle);
                        IFormatProvider formatProvider = GetPropFromStyles_FormatProvider(cellData.Style, rowStyle, colStyle);
                        Type type;
                        if (valueType != null)
                            type = valueType;
                        else if (cellData.Value != null && cellData.Value != DBNull.Value)
                            type = cellData.Value.GetType();
                        else
                            type = null;
                        // With no known type the text is tried as int, long, decimal and double in
                        // that order, and kept as a string if all four fail. For example "42"
                        // becomes int 42, "3000000000" is too big for int (max 2147483647) and
                        // becomes a long, "1.5" becomes decimal 1.5, and "abc" stays a string.
                        if (type == null)
                        {
                            // Null type okay, do best guess general conversion
                            int intNewValue;
                            if (int.TryParse(newText, NumberStyles.Any, formatProvider, out intNewValue))
                                newCtrlItem = intNewValue;
                            else
                            {
                                long longNewValue;
                                if (long.TryParse(newText, NumberStyles.Any, formatProvider, out longNewValue))
                                    newCtrlItem = longNewValue;
                                else
                                {
                                    decimal decNewValue;
                                    if (decimal.TryParse(newText, NumberStyles.Any, formatProvider, out decNewValue))
                                        newCtrlItem = decNewValue;
                                    else
                                    {
                                        double doubleNewValue;
                                        if (double.TryParse(newText, NumberStyles.Any, formatProvider, out doubleNewValue))
                                            newCtrlItem = doubleNewValue;
                                        else
                                            newCtrlItem = newText;
                                    }
                                }
                            }
                        }
                        else if (IsNumericType(type))
                        {
                            // Looks up the type's static Parse(string, NumberStyles,
                            // IFormatProvider) overload by reflection; when the type has no such
                            // overload, newCtrlItem stays null.
                            MethodInfo tryParse = type.GetMethod("Parse", new Type[] { typeof(string), typeof(NumberStyles), typeof(IFormatProvider) });
                            if (tryParse != null)
                            {
                                try
                                {
                                    newCtrlItem = tryParse.Invoke(null, new Object[] { newText, NumberStyles.Any, formatProvider });
                                }
                                catch (Exception ex)
                                {
                                    // Reflection wraps any exception thrown by Parse in a
                                    // TargetInvocationException, so the inner exception is thrown
                                    // to make the parse error's own message (format or overflow)
                                    // reach the catch below.
                                    throw ex.InnerException;
                                }
                            }
                        }
                        else if (type.IsEnum)
                        {
                            // Enum.Parse ignores case and also accepts a numeric string such as
                            // "42" even when no member has that value.
                            newCtrlItem = Enum.Parse(type, newText, true);    // Throws exception
                            // GetName returns null for a value with no named member, so undefined
                            // numbers are rejected as a conversion error.
                            if (Enum.GetName(type, newCtrlItem) == null)
                                throw new InvalidCastException();
                        }
                        else
                            newCtrlItem = Convert.ChangeType(newText, type, formatProvider);  // Throws exception
                    }
                    else
                    {
                        // Assign empty string as...
                        switch (GetPropFromStyles_EmptyStringAs(cellData.Style, rowStyle, colStyle))
                        {
                            // An empty text is mapped by the EmptyStringAs style setting instead
                            // of being parsed.
                            case iGEmptyStringAs.DBNull:
                                newCtrlItem = DBNull.Value;
                                break;
                            case iGEmptyStringAs.Null:
                                newCtrlItem = null;
                                break;
                            case iGEmptyStringAs.Zero:
                                // Zero uses the same type lookup as above, but without the DBNull
                                // check; a numeric type gets a zero of that type, e.g. 0.0 as a
                                // double, and anything else gets int 0.
                                Type valueType;
                                valueType = GetPropFromStyles_ValueType(cellData.Style, rowStyle, colStyle);
                                if (valueType == null && cellData.Value != null)
                                    valueType = cellData.Value.GetType();
                                if (valueType != null && IsNumericType(valueType))
                                    newCtrlItem = Convert.ChangeType(0, valueType);
                                else
                                    newCtrlItem = 0;
                                break;
                            default:
                                newCtrlItem = String.Empty;
                                break;
                        }
                    }
                }
                catch (Exception e)
                {
                    // The conversion error is kept rather than thrown, so the drop-down lookup
                    // below can still clear it and the commit logic can report or pass it on.
                    exception = e;
                }
            }
            else
            {
                // Custom
                newCtrlItem = fCellEditor.Value;
            }
            // Drop-down cells map the entered text or value to a list item. Shift+Enter sets
            // fSaveTextAsIs, which skips this step and keeps the typed text.
            if (cellHasDropDown && !fSaveTextAsIs)
            {
                iGCellDrawTypeFlags flags = GetPropFromStyles_DrawTypeFlags(cellData.Style, rowStyle, colStyle);
                object item;
                try
                {
                    if (dropDownControl.AutoSubstitution)
                    {
                        // With auto-substitution on, the typed text is matched against item texts
                        // first, unless a value was supplied directly or the ComboPreferValue flag
                        // asks for matching by value.
                        if (valueSpecified || (flags & iGCellDrawTypeFlags.ComboPreferValue) == iGCellDrawTypeFlags.ComboPreferValue)
                            item = null;
                        else
                            item = dropDownControl.GetItemByText(newText);
                    }
                    else
                        item = null;
                    // Whether or not the text lookup ran, a missing match falls back to a lookup
                    // by the converted value; any exception from either lookup counts as no match.
                    if (item == null)
                        item = dropDownControl.GetItemByValue(newCtrlItem, true);
                }
                catch
                {
                    item = null;
                }
                // A matched item supplies the final value and image, and it clears any conversion
                // error, so a text that failed to parse but equals an item's text is still
                // accepted.
                if (item != null)
                {
                    newImageIndex = dropDownControl.GetItemImageIndex(item);
                    newCtrlItem = dropDownControl.GetItemValue(item);
                    exception = null;
                }
                else
                    newImageIndex = -1;
                newDropDownControlItem = item;
            }
            else
            {
                // Leave image and drop-down control item as-is, whatever it was
                newImageIndex = cellData.ImageIndex;
                newDropDownControlItem = null;
            }
            // Commit conditions
            bool doCommitCell;
            // Decides whether anything is written at all. TextEdited relies on
            // fCellEditorTextChangedByUser, which DoTextBoxTextChanged sets; TextChanged compares
            // old and new text; ValueChanged uses object.Equals, so int 5 and decimal 5 count as
            // different.
            switch (fCommitEditCondition)
            {
                case iGCommitEditCondition.Always:
                    doCommitCell = true;
                    break;
                case iGCommitEditCondition.TextEdited:
                    doCommitCell = fCellEditorTextChangedByUser;
                    break;
                case iGCommitEditCondition.TextChanged:
                    doCommitCell = String.Compare(oldText, newText) != 0;
                    break;
                case iGCommitEditCondition.ValueChanged:
                    doCommitCell = !object.Equals(oldValue, newCtrlItem);
                    break;
                case iGCommitEditCondition.Never:
                default:
                    doCommitCell = false;
                    break;
            }
            // Commit/Cancel/Error
            if (!doCommitCell)
            {
                // Cancelling when there is nothing to commit still ends the edit, so true is
                // returned.
                CancelEditWithTextBox();
                return true;
            }
            else if (exception == null || fSilentValidation)
            {
                // Handlers may replace the new value, image index and drop-down item through the
                // ref arguments before the result is applied.
                switch (DoBeforeCommitEdit(fEditCell.RowIndex, fEditCell.ColIndex, oldText, oldValue, oldImageIndex, oldDropDownControlItem, newText, ref newCtrlItem, ref newImageIndex, ref newDropDownControlItem, exception))
                {
                    case iGEditResult.Commit:
                        CommitEditWithTextBox(oldText, oldValue, oldImageIndex, oldDropDownControlItem, newText, newCtrlItem, newImageIndex, newDropDownControlItem, cellHasDropDown);
                        break;
                    case iGEditResult.Proceed:
                        // Proceed keeps the editor open; fLockFirstMouseDown is set before
                        // returning false so the mouse click that moved focus away is not also
                        // handled as a grid click.
                        fLockFirstMouseDown = true;
                        return false;
                    case iGEditResult.Cancel:
                        CancelEditWithTextBox();
                        break;
                }
            }
            else
            {
                // A conversion error without silent validation shows a message box and keeps the
                // edit open for correction.
                fLockFirstMouseDown = true;
                MessageBox.Show(this, exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            //
            return true;
        }

        /// <summary>
        /// Intercepts tab and Enter keys
        /// </summary>
        private void fTextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Marking these keys as input keys keeps them from being consumed as dialog keys
            // (focus moves, accept or cancel buttons), so they reach fTextBox_KeyDown.
            switch (e.KeyCode)
            {
                case Keys.Tab:
                case Keys.Return:
                case Keys.Escape:
                case Keys.F4:
                    e.IsInputKey = true;
                    break;
            }
        }

        /// <summary>
        /// Handles text cell's keys
        /// </summary>
        private void fTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Have autocomplete deal with key first
            ProcessKeyDownByAutoCompleteControl(e);
            // Did it handle the key?
            if (e.Handled)
                return;
            // Validate key
            iGTextBoxKeyDownEventArgs downArgs = DoTextBoxKeyDown(e.KeyData);
            // A null result means no edit is running, so the key is swallowed.
            if (downArgs == null)
            {
                // No edit in progress?
                e.Handled = true;
                return;
            }
            else if (downArgs.SuppressKeyPress)
            {
                e.SuppressKeyPress = true;
                return;
            }
            else if (!downArgs.DoDefault)
            {
                e.Handled = true;
                return;
            }
            // Default
            switch (e.KeyCode)
            {
                // Enter ends the edit by focusing the grid, which makes the text box validate and
                // commit. A plain Enter in a multiline editor returns unhandled so the text box
                // inserts a new line.
                case Keys.Return:
                    if (!fEditCell.IsEmpty)
                    {
                        if (e.Shift)
                        {
                            fSaveTextAsIs = true;
                            this.Focus();
                        }
                        else
                        {
                            if (fCellEditor.Multiline)
                                return;
                            Focus();
                        }
                    }
                    e.SuppressKeyPress = true;
                    break;
                // Escape with any modifier is left to the text box; a plain Escape cancels the
                // edit.
                case Keys.Escape:
                    if (e.Alt || e.Control || e.Shift)
                        return;
                    CancelEditWithTextBox();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Tab:
                    // With fProcessTab the grid handles Tab navigation itself, but only if focus
                    // actually left the text box; a failed commit keeps the text box focused and
                    // the key does nothing more.
                    if (fProcessTab)
                    {
                        this.Focus();
                        if (this.Focused)
                        {
                            Keys modifierKeys = Control.ModifierKeys;
                            // When ProcessKeyDown does not handle the Tab, the method returns
                            // without marking the key handled.
                            if (!ProcessKeyDown(Keys.Tab, (modifierKeys & Keys.Shift) == Keys.Shift, (modifierKeys & Keys.Control) == Keys.Control, (modifierKeys & Keys.Alt) == Keys.Alt))
                                return;
                        }
                    }
                    else
                    {
                        // Without fProcessTab, Tab moves to the next control in the parent's tab
                        // order.
                        if (this.Parent != null)
                            this.Parent.SelectNextControl(this, true, true, false, true);
                    }

                    e.SuppressKeyPress = true;
                    break;
                case Keys.F4:
                    if (e.Alt || e.Control || e.Shift)
                        return;
                    if (CanEditCellWithDropDown(fEditCell.RowIndex, fEditCell.ColIndex))
                    {
                        // The edit cell is copied before Focus, because ending the edit when focus
                        // moves can change fEditCell.
                        iGCellNavigator cell = fEditCell;
                        this.Focus();
                        if (this.Focused)
                        {
                            iGCellStyle cellStyle = GetCellDataInternal(cell.RowIndex, cell.ColIndex).Style;
                            iGCellStyle rowStyle = GetRowDataInternal(cell.RowIndex).CellStyle;
                            iGCellStyle colStyle = fColDatas[cell.ColIndex].CellStyle;
                            // After the commit, F4 opens the same cell again with its drop-down,
                            // as if F4 had been pressed on the grid.
                            StartEditCellOnKeyPress('\0', Keys.F4, cellStyle, rowStyle, colStyle, true);
                        }
                    }
                    else
                        return;
                    break;
                default:
                    return;
            }
            // Only keys that reached the end of a case are marked handled; each early return
            // leaves the key to the text box.
            e.Handled = true;
        }

        /// <summary>
        /// Handles input keys
        /// </summary>
        private void fTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Have autocomplete deal with key first
            ProcessKeyPressByAutoCompleteControl(e);
            // Did it handle the key?
            if (e.Handled)
                return;
            // Validate key and filter out char
            e.Handled = !DoTextBoxKeyPress(e.KeyChar);
            if (e.Handled)
                return;
            char charToFilter = e.KeyChar;
            // The filter may replace the character; a result of '\0' drops it.
            e.Handled = !DoTextBoxFilterChar(fEditCell.RowIndex, fEditCell.ColIndex, ref charToFilter, true);
            e.KeyChar = charToFilter;
            // Final translations
            if (e.KeyChar == '\r' && !fCellEditor.Multiline || e.KeyChar == '\t' || e.KeyChar == (char)(int)Keys.Escape)
                e.Handled = true;
        }

        /// <summary>
        /// Handles text cell's keys and lets autocomplete feature work
        /// </summary>
        private void fTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // The auto-complete control sees the key first and can stop the KeyUp event by marking
            // it handled.
            ProcessKeyUpByAutoCompleteControl(e);
            if (e.Handled)
                return;
            DoTextBoxKeyUp(e.KeyData);
        }

        /// <summary>
        /// Focus loss only hides the drop-down and keeps the auto-complete references, so typing
        /// again can show it.
        /// </summary>
        private void fTextBox_LostFocus(object sender, EventArgs e)
        {
            // Hide auto complete
            HideAutoCompleteControl(false);
        }

        private void fTextBox_Validating(object sender, CancelEventArgs e)
        {
            // A failed or unfinished commit cancels validation, which keeps focus in the text box.
            e.Cancel = !TryToCommitEditWithTextBox(null, false);
        }

        /// <summary>
        /// True means not Bool, not Char, not enum
        /// </summary>
        private bool IsNumericType(Type type)
        {
            // Enums are excluded first, since Type.GetTypeCode returns the underlying integer's
            // code for them. The range SByte through Decimal covers the eleven integer and
            // floating-point codes and leaves out Boolean, Char, DateTime and String.
            if (!type.IsEnum)
            {
                TypeCode typeCode = Type.GetTypeCode(type);
                if (typeCode >= TypeCode.SByte && typeCode <= TypeCode.Decimal)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Notifies autocomplete control and calls DoTextBoxTextChanged
        /// </summary>
        private void fTextBox_TextChanged(object sender, EventArgs e)
        {
            // The auto-complete list is refreshed before the public event, and the public event
            // also marks the text as changed by the user for the TextEdited commit condition.
            string text = fCellEditControl.Text;
            AdjustAutoCompleteControl(text);
            DoTextBoxTextChanged(text);
        }

        private void fTextBox_MouseHover(object sender, EventArgs e)
        {
            DoTextBoxMouseHover();
        }

        private void fTextBox_MouseLeave(object sender, EventArgs e)
        {
            DoTextBoxMouseLeave();
        }

        private void fTextBox_MouseEnter(object sender, EventArgs e)
        {
            DoTextBoxMouseEnter();
        }

        private void fTextBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DoTextBoxMouseDoubleClick(e);
        }

        private void fTextBox_MouseClick(object sender, MouseEventArgs e)
        {
            DoTextBoxMouseClick(e);
        }

        private void fTextBox_MouseMove(object sender, MouseEventArgs e)
        {
            DoTextBoxMouseMove(e);
        }

        private void fTextBox_MouseUp(object sender, MouseEventArgs e)
        {
            DoTextBoxMouseUp(e);
        }

        private void fTextBox_MouseDown(object sender, MouseEventArgs e)
        {
            DoTextBoxMouseDown(e);
        }

        /// <summary>
        /// Creates the drop-down manager lazily on first use; later calls reuse the same one.
        /// </summary>
        private void AdjustAutoCompleteManager()
        {
            if (fAutoCompleteManager == null)
                fAutoCompleteManager = new iGDropDownManager(this);
        }

        /// <summary>
        /// Auto-complete counts as active only during a text box edit with its drop-down form
        /// showing.
        /// </summary>
        private bool IsAutoCompleteActive()
        {
            if (fEditCell.IsEmpty || fEditType != iGEditType.TextBox || fAutoCompleteManager == null)
                return false;
            return fAutoCompleteManager.IsDropDownFormVisible;
        }

        /// <summary>
        /// Picks the auto-complete control for a cell from the drop-down style, cast to
        /// IiGAutoCompleteControl, so a plain drop-down gives null. For a row index other than -1,
        /// handlers of RequestAutoCompleteControl may replace or clear it.
        /// </summary>
        private void SetupAutoCompleteControl(int rowIndex, int colIndex, iGCellStyle cellStyle, iGCellStyle rowStyle, iGCellStyle colStyle)
        {
            // Get auto complete control
            fAutoCompleteControl = GetPropFromStyles_DropDownControl(cellStyle, rowStyle, colStyle) as IiGAutoCompleteControl;
            if (rowIndex != -1)
                fAutoCompleteControl = DoRequestAutoCompleteContorol(rowIndex, colIndex, fAutoCompleteControl);
            if (fAutoCompleteControl == null)
                return;

            // Get control, font
            bool oddRow = !IsEvenRowInternal(rowIndex);
            Font font = GetUniCellFont(iGGridSection.Cells, rowIndex, colIndex, cellStyle, rowStyle, colStyle, iGControlState.Normal, !oddRow, oddRow, false, false);
            // Choosing a value in the list commits it directly through
            // fAutoCompleteControl_ValueSelected.
            fAutoCompleteControl.ValueSelected += new iGAutoCompleteControlValueSelectedEventHandler(fAutoCompleteControl_ValueSelected);
            fAutoCompleteControlControl = fAutoCompleteControl.GetDropDownControl(this, font, typeof(IiGAutoCompleteControl));
        }

        /// <summary>
        /// Called on each text change. The control's OnCellTextChange reports whether it has
        /// suggestions for the text; if so the drop-down is shown at the edit cell or, when already
        /// visible, resized and moved, and otherwise it is hidden.
        /// </summary>
        private void AdjustAutoCompleteControl(string textBoxText)
        {
            if (fAutoCompleteControl == null || fAutoCompleteControlControl == null || fEditCell.IsEmpty)
                return;
            AdjustAutoCompleteManager();
            // Return true if control supports suggestion
            if (fAutoCompleteControl.OnCellTextChange(textBoxText))
            {
                if (fAutoCompleteManager.IsDropDownFormVisible)
                    fAutoCompleteManager.AdjustSizeAndLocation(this, GetCellBoundsToPassToDropDownManager(fEditCell.RowIndex, fEditCell.ColIndex));
                else
                    fAutoCompleteManager.ShowDropDown(GetCellBoundsToPassToDropDownManager(fEditCell.RowIndex, fEditCell.ColIndex), fAutoCompleteControl, fAutoCompleteControlControl, false, false, fTextRenderingHint);
            }
            else
                fAutoCompleteManager.HideDropDown(true);
            // The edit cell is repainted after every adjustment, whether the drop-down was shown,
            // moved or hidden.
            InvalidateCell(fEditCell.RowIndex, fEditCell.ColIndex);
        }

        /// <summary>
        /// With resetVars false only the drop-down is hidden; true also forgets the control so it
        /// is set up again for the next edit.
        /// </summary>
        private void HideAutoCompleteControl(bool resetVars)
        {
            if (fAutoCompleteManager != null)
                fAutoCompleteManager.HideDropDown(true);
            if (resetVars)
            {
                fAutoCompleteControl = null;
                fAutoCompleteControlControl = null;
            }
        }

        /// <summary>
        /// Keys go to the auto-complete control only while its drop-down form is visible; it can
        /// mark them handled to keep the grid from acting on them.
        /// </summary>
        private void ProcessKeyDownByAutoCompleteControl(KeyEventArgs e)
        {
            if (fAutoCompleteControl != null && fAutoCompleteManager != null && fAutoCompleteManager.IsDropDownFormVisible)
                fAutoCompleteControl.ProcessKeyDown(e);
        }

        private void ProcessKeyPressByAutoCompleteControl(KeyPressEventArgs e)
        {
            if (fAutoCompleteControl != null && fAutoCompleteManager != null && fAutoCompleteManager.IsDropDownFormVisible)
                fAutoCompleteControl.ProcessKeyPress(e);
        }

        private void ProcessKeyUpByAutoCompleteControl(KeyEventArgs e)
        {
            // Unlike the KeyDown and KeyPress routing, KeyUp makes sure the manager exists before
            // checking visibility.
            AdjustAutoCompleteManager();
            if (fAutoCompleteControl != null && fAutoCompleteManager != null && fAutoCompleteManager.IsDropDownFormVisible)
                fAutoCompleteControl.ProcessKeyUp(e);
        }

        private void fAutoCompleteControl_ValueSelected(object sender, iGAutoCompleteControlValueSelectedEventArgs e)
        {
            // The selected value is passed as already specified, so no text parsing happens and
            // the drop-down lookup by text is skipped.
            TryToCommitEditWithTextBox(e.Value, true);
        }

        /// <summary>
        /// Lets RequestEdit handlers change the starting text through e.Text and veto default
        /// editing through DoDefault.
        /// </summary>
        private bool DoRequestEdit(int rowIndex, int colIndex, char keyChar, ref string text, bool doDefault)
        {
            iGRequestEditEventArgs e = new iGRequestEditEventArgs(rowIndex, colIndex - 1, keyChar, text, doDefault);
            OnRequestEdit(e);
            text = e.Text;
            return e.DoDefault;
        }

        private void DoQuitCustomEdit()
        {
            OnQuitCustomEdit(EventArgs.Empty);
        }

        /// <summary>
        /// Copies the handler's possible changes to value, image index and drop-down item back to
        /// the caller before returning the chosen result.
        /// </summary>
        private iGEditResult DoBeforeCommitEdit(int rowIndex, int colIndex, string oldText, object oldValue, int oldImageIndex, object oldDropDownControlItem, string newText, ref object newValue, ref int newImageIndex, ref object newDropDownControlItem, Exception exception)
        {
            iGBeforeCommitEditEventArgs e = new iGBeforeCommitEditEventArgs(rowIndex, colIndex - 1, oldText, oldValue, oldImageIndex, oldDropDownControlItem, newText, newValue, newImageIndex, newDropDownControlItem, exception);
            OnBeforeCommitEdit(e);
            newValue = e.NewValue;
            newImageIndex = e.NewImageIndex;
            newDropDownControlItem = e.NewDropDownControlItem;
            return e.Result;
        }

        private void DoAfterCommitEdit(int rowIndex, int colIndex, string oldText, object oldValue, int oldImageIndex, object oldDropDownControlItem, string newText, object newValue, int newImageIndex, object newDropDownControlItem)
        {
            iGAfterCommitEditEventArgs e = new iGAfterCommitEditEventArgs(rowIndex, colIndex - 1, oldText, oldValue, oldImageIndex, oldDropDownControlItem, newText, newValue, newImageIndex, newDropDownControlItem);
            OnAfterCommitEdit(e);
        }

        private void DoCancelEdit(int rowIndex, int colIndex)
        {
            iGCancelEditEventArgs e = new iGCancelEditEventArgs(rowIndex, colIndex - 1);
            OnCancelEdit(e);
        }


        /// <summary>
        /// Returns null when no edit is running; otherwise the args carry the handlers' DoDefault
        /// and SuppressKeyPress choices.
        /// </summary>
        private iGTextBoxKeyDownEventArgs DoTextBoxKeyDown(Keys keyData)
        {
            if (fEditCell.IsEmpty)
                return null;
            iGTextBoxKeyDownEventArgs e = new iGTextBoxKeyDownEventArgs(fEditCell.RowIndex, fEditCell.ColIndex - 1, keyData);
            OnTextBoxKeyDown(e);
            return e;
        }

        /// <summary>
        /// Returns false when no edit is running, which makes the key press count as handled.
        /// </summary>
        private bool DoTextBoxKeyPress(char keyChar)
        {
            if (fEditCell.IsEmpty)
                return false;
            iGTextBoxKeyPressEventArgs e = new iGTextBoxKeyPressEventArgs(fEditCell.RowIndex, fEditCell.ColIndex - 1, keyChar);
            OnTextBoxKeyPress(e);
            return e.DoDefault;
        }

        private void DoTextBoxKeyUp(Keys keyData)
        {
            if (fEditCell.IsEmpty)
                return;
            iGTextBoxKeyUpEventArgs e = new iGTextBoxKeyUpEventArgs(fEditCell.RowIndex, fEditCell.ColIndex - 1, keyData);
            OnTextBoxKeyUp(e);
        }

        /// <summary>
        /// Setting fCellEditorTextChangedByUser here is what the TextEdited commit condition reads.
        /// </summary>
        private void DoTextBoxTextChanged(string text)
        {
            if (fEditCell.IsEmpty)
                return;
            fCellEditorTextChangedByUser = true;
            iGTextBoxTextChangedEventArgs e = new iGTextBoxTextChangedEventArgs(fEditCell.RowIndex, fEditCell.ColIndex - 1, text);
            OnTextBoxTextChanged(e);
        }

        /// <summary>
        /// Returns false (drop the character) when checkIsInEdit is set and the grid is not in text
        /// edit, and true without raising the event for characters that are not input symbols.
        /// Handlers may replace the character, and '\0' means reject it.
        /// </summary>
        private bool DoTextBoxFilterChar(int rowIndex, int colIndex, ref char @char, bool checkIsInEdit)
        {
            if (checkIsInEdit && !IsGridInTextEdit())
                return false;   // Ignore if grid is not in text edit
            if (!IsInputSymbol(@char))
                return true;    // Ignore if not an input symbol
            iGTextBoxFilterCharEventArgs e = new iGTextBoxFilterCharEventArgs(rowIndex, colIndex - 1, @char);
            OnTextBoxFilterChar(e);
            @char = e.Char;
            return e.Char != '\0';
        }

        /// <summary>
        /// The mouse raisers below all do nothing when no edit is running and report the edit
        /// cell's position with the shifted column index.
        /// </summary>
        private void DoTextBoxMouseMove(MouseEventArgs e)
        {
            if (fEditCell.IsEmpty)
                return;
            iGTextBoxMouseEventArgs e2 = new iGTextBoxMouseEventArgs(fEditCell.RowIndex, fEditCell.ColIndex - 1, e);
            OnTextBoxMouseMove(e2);
        }

        private void DoTextBoxMouseDown(MouseEventArgs e)
        {
            if (fEditCell.IsEmpty)
                return;
            iGTextBoxMouseEventArgs e2 = new iGTextBoxMouseEventArgs(fEditCell.RowIndex, fEditCell.ColIndex - 1, e);
            OnTextBoxMouseDown(e2);
        }

        private void DoTextBoxMouseUp(MouseEventArgs e)
        {
            if (fEditCell.IsEmpty)
                return;
            iGTextBoxMouseEventArgs e2 = new iGTextBoxMouseEventArgs(fEditCell.RowIndex, fEditCell.ColIndex - 1, e);
            OnTextBoxMouseUp(e2);
        }

        private void DoTextBoxMouseClick(MouseEventArgs e)
        {
            if (fEditCell.IsEmpty)
                return;
            iGTextBoxMouseEventArgs e2 = new iGTextBoxMouseEventArgs(fEditCell.RowIndex, fEditCell.ColIndex - 1, e);
            OnTextBoxMouseClick(e2);
        }

        private void DoTextBoxMouseDoubleClick(MouseEventArgs e)
        {
            if (fEditCell.IsEmpty)
                return;
            iGTextBoxMouseEventArgs e2 = new iGTextBoxMouseEventArgs(fEditCell.RowIndex, fEditCell.ColIndex - 1, e);
            OnTextBoxMouseDoubleClick(e2);
        }

        private void DoTextBoxMouseEnter()
        {
            if (fEditCell.IsEmpty)
                return;
            iGTextBoxEventArgs e = new iGTextBoxEventArgs(fEditCell.RowIndex, fEditCell.ColIndex - 1);
            OnTextBoxMouseEnter(e);
        }

        private void DoTextBoxMouseLeave()
        {
            if (fEditCell.IsEmpty)
                return;
            iGTextBoxEventArgs e = new iGTextBoxEventArgs(fEditCell.RowIndex, fEditCell.ColIndex - 1);
            OnTextBoxMouseLeave(e);
        }

        private void DoTextBoxMouseHover()
        {
            if (fEditCell.IsEmpty)
                return;
            iGTextBoxEventArgs e = new iGTextBoxEventArgs(fEditCell.RowIndex, fEditCell.ColIndex - 1);
            OnTextBoxMouseHover(e);
        }

        /// <summary>
        /// Handlers can swap the auto-complete control or set it to null to turn auto-complete off
        /// for this cell.
        /// </summary>
        private IiGAutoCompleteControl DoRequestAutoCompleteContorol(int rowIndex, int colIndex, IiGAutoCompleteControl control)
        {
            iGRequestAutoCompleteControlEventArgs e = new iGRequestAutoCompleteControlEventArgs(rowIndex, colIndex - 1, control);
            OnRequestAutoCompleteControl(e);
            return e.Control;
        }

        /// <summary>
        /// Returns the handlers' chosen result for a column-header drop-down commit; the value,
        /// image and item are passed in but not copied back.
        /// </summary>
        private iGEditResult DoColHdrComboBeforeCommit(int rowIndex, int colIndex, object newValue, int newImageIndex, object newDropDownControlItem)
        {
            iGColHdrComboBeforeCommitEventArgs e = new iGColHdrComboBeforeCommitEventArgs(rowIndex, colIndex - 1, newValue, newImageIndex, newDropDownControlItem);
            OnColHdrComboBeforeCommit(e);
            return e.Result;
        }

        private void DoColHdrComboAfterCommit(int rowIndex, int colIndex)
        {
            iGColHdrComboAfterCommitEventArgs e = new iGColHdrComboAfterCommitEventArgs(rowIndex, colIndex - 1);
            OnColHdrComboAfterCommit(e);
        }

        private void DoColHdrComboCancel(int rowIndex, int colIndex)
        {
            iGColHdrComboCancelEventArgs e = new iGColHdrComboCancelEventArgs(rowIndex, colIndex - 1);
            OnColHdrComboCancel(e);
        }


        /// <summary>
        /// The On methods below raise their event only when it has subscribers; a derived grid can
        /// override them to act before or instead of the handlers.
        /// </summary>
        protected virtual void OnRequestEdit(iGRequestEditEventArgs e)
        {
            if (RequestEdit != null)
                RequestEdit(this, e);
        }

        protected virtual void OnQuitCustomEdit(EventArgs e)
        {
            if (QuitCustomEdit != null)
                QuitCustomEdit(this, e);
        }

        /// <summary>
        /// Overriding this without calling the base leaves e.Result and the new values as
        /// DoBeforeCommitEdit built them.
        /// </summary>
        protected virtual void OnBeforeCommitEdit(iGBeforeCommitEditEventArgs e)
        {
            if (BeforeCommitEdit != null)
                BeforeCommitEdit(this, e);
        }

        protected virtual void OnAfterCommitEdit(iGAfterCommitEditEventArgs e)
        {
            if (AfterCommitEdit != null)
                AfterCommitEdit(this, e);
        }

        protected virtual void OnCancelEdit(iGCancelEditEventArgs e)
        {
            if (CancelEdit != null)
                CancelEdit(this, e);
        }

        protected virtual void OnTextBoxEditStarted(iGTextBoxEventArgs e)
        {
            if (TextBoxEditStarted != null)
                TextBoxEditStarted(this, e);
        }

        protected virtual void OnTextBoxKeyDown(iGTextBoxKeyDownEventArgs e)
        {
            if (TextBoxKeyDown != null)
                TextBoxKeyDown(this, e);
        }

        protected virtual void OnTextBoxKeyPress(iGTextBoxKeyPressEventArgs e)
        {
            if (TextBoxKeyPress != null)
                TextBoxKeyPress(this, e);
        }

        protected virtual void OnTextBoxKeyUp(iGTextBoxKeyUpEventArgs e)
        {
            if (TextBoxKeyUp != null)
                TextBoxKeyUp(this, e);
        }

        protected virtual void OnTextBoxTextChanged(iGTextBoxTextChangedEventArgs e)
        {
            if (TextBoxTextChanged != null)
                TextBoxTextChanged(this, e);
        }

        /// <summary>
        /// Handlers changing e.Char here decide what the text box receives; DoTextBoxFilterChar
        /// reads e.Char back after this returns.
        /// </summary>
        protected virtual void OnTextBoxFilterChar(iGTextBoxFilterCharEventArgs e)
        {
            if (TextBoxFilterChar != null)
                TextBoxFilterChar(this, e);
        }

        protected virtual void OnTextBoxMouseMove(iGTextBoxMouseEventArgs e)
        {
            if (TextBoxMouseMove != null)
                TextBoxMouseMove(this, e);
        }

        protected virtual void OnTextBoxMouseDown(iGTextBoxMouseEventArgs e)
        {
            if (TextBoxMouseDown != null)
                TextBoxMouseDown(this, e);
        }

        protected virtual void OnTextBoxMouseUp(iGTextBoxMouseEventArgs e)
        {
            if (TextBoxMouseUp != null)
                TextBoxMouseUp(this, e);
        }

        protected virtual void OnTextBoxMouseClick(iGTextBoxMouseEventArgs e)
        {
            if (TextBoxMouseClick != null)
                TextBoxMouseClick(this, e);
        }

        protected virtual void OnTextBoxMouseDoubleClick(iGTextBoxMouseEventArgs e)
        {
            if (TextBoxMouseDoubleClick != null)
                TextBoxMouseDoubleClick(this, e);
        }

        protected virtual void OnTextBoxMouseEnter(iGTextBoxEventArgs e)
        {
            if (TextBoxMouseEnter != null)
                TextBoxMouseEnter(this, e);
        }

        protected virtual void OnTextBoxMouseLeave(iGTextBoxEventArgs e)
        {
            if (TextBoxMouseLeave != null)
                TextBoxMouseLeave(this, e);
        }

        protected virtual void OnTextBoxMouseHover(iGTextBoxEventArgs e)
        {
            if (TextBoxMouseHover != null)
                TextBoxMouseHover(this, e);
        }

        /// <summary>
        /// If no handler is attached, e.Control stays the control from the cell styles.
        /// </summary>
        protected virtual void OnRequestAutoCompleteControl(iGRequestAutoCompleteControlEventArgs e)
        {
            if (RequestAutoCompleteControl != null)
                RequestAutoCompleteControl(this, e);
        }

        protected virtual void OnColHdrComboBeforeCommit(iGColHdrComboBeforeCommitEventArgs e)
        {
            if (ColHdrComboBeforeCommit != null)
                ColHdrComboBeforeCommit(this, e);
        }

        protected virtual void OnColHdrComboAfterCommit(iGColHdrComboAfterCommitEventArgs e)
        {
            if (ColHdrComboAfterCommit != null)
                ColHdrComboAfterCommit(this, e);
        }

        /// <summary>
        /// Raised for a cancelled column-header drop-down, with the same shifted column index as
        /// the other events.
        /// </summary>
        protected virtual void OnColHdrComboCancel(iGColHdrComboCancelEventArgs e)
        {
            if (ColHdrComboCancel != null)
                ColHdrComboCancel(this, e);
        }
        #endregion
    }
    #endregion
}
