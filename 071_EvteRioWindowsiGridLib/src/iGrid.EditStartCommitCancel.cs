/*
 * Runs in-place editing of grid cells in three ways: a text editor control placed over the cell, a
 * drop-down list shown through a drop-down manager, and a check-box toggle that needs no editor.
 * It also runs the drop-down shown on a column header. fEditCell (empty when nothing is in edit)
 * and fEditType record the cell being edited and the kind of edit. fDropDownControl, fCellEditor,
 * fCellEditControl and fColHdrDropDownActive hold the active editor. Each commit path captures the
 * old text, value, image and aux value, computes the new ones, and asks DoBeforeCommitEdit for
 * Commit, Proceed or Cancel. It then writes the values, clears the edit state and calls
 * DoAfterCommitEdit. The manager's AfterDropDownHide event sends a closing drop-down to the commit
 * or the cancel path.
 */
namespace EvteRio.Windows.iGridLib
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using System.Drawing.Printing;
	using System.Drawing.Text;
	using System.Resources;
	using System.Runtime.InteropServices;
	using System.Security;
	using System.Security.Permissions;
	using System.Security.Principal;
	using System.Windows.Forms;
	using System.Xml.Serialization;
	
	/// <summary>
	/// Represents the iGrid grid control. Allows you to display and edit tabular data.
	/// </summary>
	public partial class iGrid : Control, ISupportInitialize, ICustomTypeDescriptor
	{
		/// <summary>
		/// Starts an edit of the current cell from the keyboard. Cells made read-only or disabled
		/// by their cell, row or column style are refused with false. Otherwise the result of
		/// RequestEditCellInternal is returned, with F4 passed in the same argument that the mouse
		/// path fills with a drop-down button hit.
		/// </summary>
		bool StartEditCellOnKeyPress(char keyChar, Keys keyCode, iGCellStyle cellStyle, iGCellStyle rowStyle, iGCellStyle colStyle, bool doDefault)
		{
			//! Note that the input char is not verified as to whether the grid is able to edit this way. Do it before making this call.
			//! Note that we must not check fRedraw here.


			// Check if the cell is read-only or disabled.
			if(IsCellReadOnlyOrDisabled(cellStyle, rowStyle, colStyle))
				return false;

			// fCurCell is used rather than a passed cell, so the caller must have made the target
			// cell current before this call.
			return RequestEditCellInternal(fCurCell.RowIndex, fCurCell.ColIndex, keyChar, (keyCode == Keys.F4), doDefault);
		}


		/// <summary>
		/// Starts an edit only when the pressed cell is still the current cell. It refuses in
		/// MultiSimple selection mode, in MultiExtended mode unless the press is a plain click on
		/// the only selected item, on read-only, disabled or check cells, and, without single-click
		/// edit, on a first click that does not qualify.
		/// </summary>
		void StartEditCellOnMouseDown(Keys modifierKeys, bool doDefault)
		{
			// fMouseData holds a column order (display position) while fCurCell holds a column
			// index, so the order is mapped to an index before they are compared.
			int curColIdx = fColIdxFromOrd[fMouseData.ColOrder];


			// Current cell has changed during the mouse down event.
			// Turn editing off, as it can edit the wrong cell.
			if (fCurCell.IsEmpty || fCurCell.RowIndex != fMouseData.RowIndex || fCurCell.ColIndex != curColIdx)
				return;

			// Mouse presses never start an edit in MultiSimple selection mode.
			if(fSelectionMode == iGSelectionMode.MultiSimple)
				return;


			// Check for Shift/Control modifiers to deselect row/cell.
			if(fSelectionMode == iGSelectionMode.MultiExtended)
				// Don't start edit cell if Shift or Control pressed.
				if(modifierKeys != Keys.None)
					return;
				// If the cell is not selected then don't invoke StartEditCell
				// when multiple cells selected.
				else if(!GetItemSelectedInternal(fMouseData.RowIndex, curColIdx))
					return;
				else if(fRowMode) {
					// In row mode the selected rows are counted, otherwise the selected cells, so
					// the edit starts only when the clicked item is the single selected one.
					if(fSelectedRows.Count != 1)
						return;
				}
				else
					if(fSelectedCells.Count != 1)
						return;




			// Check if the cell is read-only or disabled.
			iGCellStyle cellStyle = GetCellDataInternal(fMouseData.RowIndex, curColIdx).Style;
			// The cell, row and column styles are passed together to each GetPropFromStyles_*
			// call, which resolves one property from the three levels.
			iGCellStyle rowStyle = GetRowDataInternal(fMouseData.RowIndex).CellStyle;
			iGCellStyle colStyle = GetColData(curColIdx).CellStyle;


			// The draw type and the single-click flag are resolved before the read-only test, but
			// they are only used after it.
			iGCellDrawType cellType = GetPropFromStyles_DrawType(cellStyle, rowStyle, colStyle);
			bool singleClickEdit = GetPropFromStyles_SingleClickEdit(cellStyle, rowStyle, colStyle);

			if(IsCellReadOnlyOrDisabled(cellStyle, rowStyle, colStyle))
				return;

			// A press on the combo button is also passed on to RequestEditCellInternal, in the
			// argument the keyboard path uses for F4.
			bool isOnDropDownButton = fMouseData.ElemControl == iGElemControl.ComboButton;
			// Check cells are refused in both branches, so this path never starts an edit on them.
			if(singleClickEdit) {
				if(cellType == iGCellDrawType.Check)
					return;
			}
			else {
				if(cellType == iGCellDrawType.Check)
					return;

				// Without single-click edit, a press on a cell that was not already current is
				// refused. The exception is a press on the drop-down button, when controls are
				// shown in all cells or, in row mode, when the press is on the current row.
				if(!fMouseData.MouseDownOnTheCurCell) {
					// Even if some other cell with the drop-down button is current,
					// we allow pressing the drop-down button only if the current
					// cell is always visible.
					if(!isOnDropDownButton || !fShowControlsInAllCells && (!fRowMode || fMouseData.RowIndex != fCurCell.RowIndex))
						return;
				}
			}

			// '\0' tells RequestEditCellInternal that no character was typed.
			RequestEditCellInternal(fMouseData.RowIndex, fColIdxFromOrd[fMouseData.ColOrder], '\0', isOnDropDownButton, doDefault);
		}


		/// <summary>
		/// Updates the size and location of the currently active drop-down control.
		/// </summary>
		public void UpdateDropDownLocationAndSize()
		{
			// Only a cell drop-down is moved; an open column header drop-down is not handled here.
			if(!IsCellDropDownActive())
				return;

			fDropDownManager.AdjustSizeAndLocation(this, GetCellBoundsToPassToDropDownManager(
				fEditCell.RowIndex,
				fEditCell.ColIndex));
		}

		/// <summary>
		/// Creates the manager on first use and subscribes its two events at that point only, so
		/// later calls reuse it without attaching the handlers again.
		/// </summary>
		void AdjustManagerDropDown()
		{
			// Create the new manager shape class.
			if(fDropDownManager == null) {
				fDropDownManager = new iGDropDownManager(this);
				fDropDownManager.AfterDropDownHide += fManagerDropDown_AfterDropDownHide;
				fDropDownManager.BeforeDropDownShow += fManagerDropDown_BeforeDropDownShow;
			}
		}

		/// <summary>
		/// Scrolls the cell into view and resolves the drop-down from the styles. If there is no
		/// drop-down control, or it returns no control instance, the method returns without the
		/// grid entering edit state. Otherwise it records the edit, turns off scroll bar hot
		/// tracking (AfterDropDownHide restores it), repaints, and shows the drop-down.
		/// </summary>
		void StartEditWithDropDown(int rowIndex, int colIndex, char keyChar)
		{
			EnsureVisibleCell(rowIndex, colIndex);


			// Drop-down.
			iGCellStyle cellStyle = GetCellDataInternal(rowIndex, colIndex).Style;
			iGCellStyle rowStyle = GetRowDataInternal(rowIndex).CellStyle;
			iGCellStyle colStyle = fColDatas[colIndex].CellStyle;


			fDropDownControl = GetPropFromStyles_DropDownControl(cellStyle, rowStyle, colStyle);


			// Font.
			bool isEvenRow = IsEvenRowInternal(rowIndex);
			// The font is worked out before the null test because GetDropDownControl receives it.
			Font font = GetUniCellFont(iGGridSection.Cells, rowIndex, colIndex, cellStyle, rowStyle, colStyle, iGControlState.Normal, isEvenRow, !isEvenRow, false, false);


			if(fDropDownControl == null)
				return;


			var dropDownControl = fDropDownControl.GetDropDownControl(this, font, typeof(IiGDropDownControl));

			if(dropDownControl == null)
				return;


			// The edit cell and type are set only after a control was obtained, so the failed
			// cases above leave fEditCell unchanged.
			fEditCell = new iGCellNavigator(rowIndex, colIndex);
			fEditType = iGEditType.DropDownEdit;

			AdjustManagerDropDown();

			fHScrollBar.HotTracking = false;
			fVScrollBar.HotTracking = false;

			// Invalidate followed by Update repaints the grid at once, before ShowDropDown opens
			// the drop-down window.
			Invalidate();
			Update();

			// When the edit starts from a typed character, that character is sent again with
			// SendKeys after the drop-down is shown, so it reaches the active drop-down window
			// rather than being lost.
			bool isEditingInputChar = IsEditingInputChar(keyChar);

			fDropDownManager.ShowDropDown(GetCellBoundsToPassToDropDownManager(rowIndex, colIndex), fDropDownControl, dropDownControl, true, fDropDownControl.CommitOnHide, fTextRenderingHint);
			
			fDropDownManager.HideOnDeactivate = fHideDropDownOnDeactivate;

			if(isEditingInputChar)
				SendKeys.Send(keyChar.ToString());

		}


		/// <summary>
		/// fEditCell is cleared before HideDropDown. If hiding raises AfterDropDownHide, the
		/// handler finds no cell in edit and does not enter the cell cancel or commit path a second
		/// time.
		/// </summary>
		void CancelEditWithDropDown()
		{
			if(fDropDownManager == null)
				return;


			iGCellNavigator editCell = fEditCell;

			if(editCell.IsEmpty)
				return; // Nothing is in edit.



			fEditCell = iGCellNavigator.Empty;

			fDropDownManager.HideDropDown(true);

			// The cancel notification uses the captured copy, because the field is already empty.
			DoCancelEdit(editCell.RowIndex, editCell.ColIndex);
		}

		/// <summary>
		/// Commits the drop-down selection. A null selection, or a selection the commit condition
		/// does not accept, cancels the edit. When canProceed is true, a Proceed result keeps the
		/// drop-down open. The hide handler passes false, and then Proceed closes the drop-down and
		/// calls DoAfterCommitEdit without writing the new values.
		/// </summary>
		void TryToCommitEditWithDropDown(bool canProceed)
		{
			if(fDropDownManager == null)
				return;


			if(fDropDownControl == null)
				return;


			iGCellNavigator editCell = fEditCell;

			if(editCell.IsEmpty)
				return; // Nothing is in edit.



			// A null selection (nothing chosen in the list) is treated as a cancel, not as a
			// commit of null.
			object selectedItem = fDropDownControl.SelectedItem;

			if(selectedItem == null) {
				CancelEditWithDropDown();
				return;
			}


			// Cell data that could be changed during BeforeCommit.
			iGCellData cellData = GetCellDataInternal(editCell.RowIndex, editCell.ColIndex);
			string oldText = GetCellTextInternal(editCell.RowIndex, editCell.ColIndex);

			object oldValue = cellData.Value;
			int oldImageIndex = cellData.ImageIndex;
			object oldDropDownControlItem = cellData.AuxValue;


			// Cell data that can be changed during BeforeCommit.
			string newText = selectedItem.ToString();
			object newValue = fDropDownControl.GetItemValue(selectedItem);
			int newImageIndex = fDropDownControl.GetItemImageIndex(selectedItem);
			bool commit;

			// Always and TextEdited both commit. TextChanged compares the cell text with the
			// item's ToString, so an old text "Red" and a selected item "Red" give 0 and a cancel.
			// ValueChanged uses object.Equals, so an old null and a new non-null value commit. Any
			// other enum value cancels.
			switch(fCommitEditCondition) {
				case iGCommitEditCondition.Always:
					commit = true;
					break;

				case iGCommitEditCondition.TextEdited:
					commit = true;
					break;

				case iGCommitEditCondition.TextChanged:
					commit = string.Compare(oldText, newText) != 0;
					break;

				case iGCommitEditCondition.ValueChanged:
					commit = !Equals(oldValue, newValue);
					break;

				default:
					commit = false;
					break;
			}

			if(!commit) {
				CancelEditWithDropDown();
				return;
			}



			// Auto-hide on deactivation is switched off while the before-commit step runs, so
			// losing activation during that step does not hide the drop-down. The finally block
			// restores the setting and reactivates the drop-down window even if the step throws.
			fDropDownManager.HideOnDeactivate = false;

			iGEditResult canCommit = iGEditResult.Commit;
			try {
				// newValue, newImageIndex and selectedItem are passed by ref, so the before-commit
				// step can replace what is written below.
				canCommit = DoBeforeCommitEdit(editCell.RowIndex, editCell.ColIndex, oldText, oldValue, oldImageIndex, oldDropDownControlItem, newText, ref newValue, ref newImageIndex, ref selectedItem, null);
			}
			finally {
				fDropDownManager.HideOnDeactivate = fHideDropDownOnDeactivate;
				fDropDownManager.ActivateDropDownWindow();
			}


			// Check if edit was already finished by key press or mouse click event.
			if(fEditCell.IsEmpty)
				return;



			// The before-commit step may have ended the edit itself, which the test just above
			// catches. The result is only acted on while the edit is still open.
			switch(canCommit) {
				case iGEditResult.Commit:
					// Each setter returns a row index that replaces editCell.RowIndex. The next
					// write and DoAfterCommitEdit therefore use the row's index as it stands after
					// each write.
					editCell.RowIndex = SetCellValueAndInvalidateGrid(editCell.RowIndex, editCell.ColIndex, newValue, true, false, true);
					editCell.RowIndex = SetCellImageIndexAndInvalidateGrid(editCell.RowIndex, editCell.ColIndex, newImageIndex, true);
					editCell.RowIndex = SetCellAuxValueAndInvalidateGrid(editCell.RowIndex, editCell.ColIndex, selectedItem, true);
					break;
				case iGEditResult.Proceed:
					if(canProceed)
						return;
					break;
				case iGEditResult.Cancel:
					CancelEditWithDropDown();
					return;
			}

			// Cleared before hiding, for the same reason as in CancelEditWithDropDown.
			fEditCell = iGCellNavigator.Empty;

			// Close drop-down control.
			fDropDownManager.HideDropDown(false);

			// Do it now, when the drop-down control really hides...
			DoAfterCommitEdit(editCell.RowIndex, editCell.ColIndex, oldText, oldValue, oldImageIndex, oldDropDownControlItem, newText, newValue, newImageIndex, selectedItem);
		}

		/// <summary>
		/// Commits the editing of the currently active drop-down column header control.
		/// </summary>
		public bool CommitEditColHdr()
		{
			// Returns true when the header drop-down is finished or none is open, and false when a
			// Proceed result keeps it open. Unlike the cell path, a null selection is not a
			// cancel: it is passed on as a null value with image index -1.
			if(!fColHdrDropDownActive)
				return true;


			object selectedItem = fDropDownControl.SelectedItem;

			object newValue;
			int newImageIndex;
			if(selectedItem != null) {
				newValue = fDropDownControl.GetItemValue(selectedItem);
				newImageIndex = fDropDownControl.GetItemImageIndex(selectedItem);
			}
			else {
				newValue = null;
				newImageIndex = -1;
			}



			// fColHdrDrawnHot identifies the header whose drop-down is open; it is read before the
			// before-commit step runs.
			int rowIndex = fColHdrDrawnHot.RowIndex;
			int colIndex = fColHdrDrawnHot.ColIndex;



			// Same guard as in the cell commit: no auto-hide while the before-commit step runs,
			// restored in finally.
			fDropDownManager.HideOnDeactivate = false;

			iGEditResult canCommit = iGEditResult.Commit;
			try {
				canCommit = DoColHdrComboBeforeCommit(rowIndex, colIndex, newValue, newImageIndex, selectedItem);
			}
			finally {
				fDropDownManager.HideOnDeactivate = fHideDropDownOnDeactivate;
				fDropDownManager.ActivateDropDownWindow();
			}


			switch(canCommit) {
				case iGEditResult.Commit:
					// Only the selected item is stored on the header as its aux value; newValue
					// and newImageIndex go only to the before-commit step.
					SetColHdrAuxValueAndInvalidateGrid(rowIndex, colIndex, selectedItem);
					break;
				case iGEditResult.Proceed:
					return false;
				case iGEditResult.Cancel:
					CancelEditColHdr();
					return true;
			}

			// Close drop-down control.
			if(CloseColHdrDropDown())
				// Do it now, when the drop-down control really hides...
				DoColHdrComboAfterCommit(rowIndex, colIndex);

			// After a Commit result, true is returned whether or not CloseColHdrDropDown was able
			// to close the drop-down.
			return true;
		}

		/// <summary>
		/// Cancels the editing of the currently active drop-down column header control.
		/// </summary>
		public void CancelEditColHdr()
		{
			// Does nothing when no header drop-down is open. The cancel notification is raised
			// only if the drop-down actually closed.
			if(!fColHdrDropDownActive)
				return;


			// The header being edited is captured now because closing the drop-down recomputes it.
			iGColHdrNavigator editedHdr = fColHdrDrawnHot;

			// Close drop-down control.
			if(CloseColHdrDropDown())
				// Do it now, when the drop-down control really hides...
				DoColHdrComboCancel(editedHdr.RowIndex, editedHdr.ColIndex);
		}

		/// <summary>
		/// If true is returned, we were able to close the drop-down.
		/// </summary>
		bool CloseColHdrDropDown()
		{
			// Returns false, and changes nothing, when the drop-down control's HideColHdrDropDown
			// is false. Callers then skip their after-commit or cancel notifications.
			if(!fDropDownControl.HideColHdrDropDown)
				return false;


			// The flag is cleared before HideDropDown, so the AfterDropDownHide handler does not
			// route the close back into the header commit or cancel path.
			fColHdrDropDownActive = false;

			iGColHdrNavigator oldHdr = fColHdrDrawnHot;

			// The hot header is recomputed from the current mouse position. The old header is
			// repainted if it is no longer hot, and so is the row header cell under the mouse.
			UpdateColHdrDrawnHot();

			if(!fColHdrDrawnHot.Equals(oldHdr))
				Invalidate(oldHdr.Bounds);

			if(fMouseData.Area == iGMouseArea.RowHdr)
				Invalidate(fMouseData.CellBounds);


			fDropDownManager.HideDropDown(true);

			return true;
		}

		/// <summary>
		/// Makes the header cell under the mouse hot, excluding the extra cell and the row-header
		/// part of the header, and repaints it only when the hot header changes. Anywhere else the
		/// hot header is emptied without any repaint.
		/// </summary>
		void UpdateColHdrDrawnHot()
		{
			if(fMouseData.Area == iGMouseArea.Header && !fMouseData.IsHeaderExtraCell && !fMouseData.IsHeaderRowHdr) {
				int curColIdx = GetColIndex(fMouseData.ColOrder);

				if(fMouseData.RowIndex != fColHdrDrawnHot.RowIndex || curColIdx != fColHdrDrawnHot.ColIndex) {
					// Stores the mouse cell bounds, which CloseColHdrDropDown later uses to
					// invalidate this header.
					fColHdrDrawnHot = new iGColHdrNavigator(fMouseData.RowIndex, curColIdx, fMouseData.CellBounds);

					Invalidate(fColHdrDrawnHot.Bounds);
				}
			}
			else
				fColHdrDrawnHot = iGColHdrNavigator.Empty;
		}

		/// <summary>
		/// Restores scroll bar hot tracking turned off when the drop-down was shown. e.Cancel
		/// chooses between cancel and commit, and a cell edit takes precedence over a header
		/// drop-down. The cell commit gets false, so a Proceed result still ends the edit.
		/// </summary>
		void fManagerDropDown_AfterDropDownHide(object sender, AfterDropDownHideEventArgs e)
		{
			// The flag is set only when the drop-down being hidden belongs to a column header.
			if(fColHdrDropDownActive)
				fClosingColHdrDropDown = true;


			fCurColHeaderAllowPress = false;

			fHScrollBar.HotTracking = fHotTracking;
			fVScrollBar.HotTracking = fHotTracking;

			if(e.Cancel) {
				if(!fEditCell.IsEmpty)
					CancelEditWithDropDown();
				else if(fColHdrDropDownActive)
					CancelEditColHdr();
			}
			else {
				if(!fEditCell.IsEmpty)
					TryToCommitEditWithDropDown(false);
				else if(fColHdrDropDownActive)
					CommitEditColHdr();
			}
		}

		/// <summary>
		/// Preselects the item matching the stored data. It prefers the aux value, which holds the
		/// item selected at the last commit, and otherwise looks the item up by the cell or header
		/// value.
		/// </summary>
		void fManagerDropDown_BeforeDropDownShow(object sender, EventArgs e)
		{
			object item = null;


			if(fColHdrDropDownActive && !fColHdrDrawnHot.IsEmpty) {
				// Header data is stored row by row: header row 1, column 2 with 5 columns gives
				// index 1*5+2 = 7.
				iGColHdrData colHdrData = fColHdrs[fColHdrDrawnHot.RowIndex * fColCount + fColHdrDrawnHot.ColIndex];
				item = colHdrData.AuxValue;

				if(item == null)
					item = fDropDownControl.GetItemByValue(colHdrData.Value, false);
			}
			else if(fEditType == iGEditType.DropDownEdit && !fEditCell.IsEmpty) {
				iGCellData cellData = GetCellData(fEditCell.RowIndex, fEditCell.ColIndex);
				item = cellData.AuxValue;

				if(item == null)
					item = fDropDownControl.GetItemByValue(cellData.Value, false);
			}


			// When no drop-down control is set, no selection is applied.
			if(fDropDownControl != null)
				fDropDownControl.SelectedItem = item;
		}

		bool IsCellDropDownActive()
		{
			return !fEditCell.IsEmpty && fEditType == iGEditType.DropDownEdit;
		}

		bool IsAnyDropDownActive()
		{
			return fColHdrDropDownActive || IsCellDropDownActive();
		}

		/// <summary>
		/// The cell bounds are widened by one pixel, raised by one, and for left-to-right layout
		/// moved one pixel left. They are then converted to screen coordinates. Example: a cell at
		/// (100,40) of size 80x20 becomes (99,39) of size 81x21 before PointToScreen.
		/// </summary>
		Rectangle GetCellBoundsToPassToDropDownManager(int rowIndex, int colIndex)
		{
			Rectangle r = GetCellBounds(rowIndex, GetColOrder(colIndex), false);

			// Adjust cell bounds slightly so that the border of the cell is visible behind the manager's shape.
			r.Width++;
			r.Y--;
			r.Height++;

			if(RightToLeft != RightToLeft.Yes)
				r.X -= 1;
			r.Location = PointToScreen(r.Location);

			return r;
		}

		/// <summary>
		/// Resolves the cell, row and column styles and forwards them to the overload below.
		/// </summary>
		bool CanEditCellWithDropDown(int rowIndex, int colIndex)
		{
			return CanEditCellWithDropDown(
				GetCellDataInternal(rowIndex, colIndex).Style,
				GetRowDataInternal(rowIndex).CellStyle,
				fColDatas[colIndex].CellStyle);
		}

		bool CanEditCellWithDropDown(iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
		{
			return CanEditCellWithDropDown(
				GetPropFromStyles_DrawType(cellStyle, rowStyle, colStyle),
				GetPropFromStyles_DropDownControl(cellStyle, rowStyle, colStyle)
				);
		}

		/// <summary>
		/// A cell can edit through a drop-down only when its draw type is Text and a drop-down
		/// control is set.
		/// </summary>
		bool CanEditCellWithDropDown(iGCellDrawType cellType, IiGDropDownControl dropDownControl)
		{
			if(cellType != iGCellDrawType.Text)
				return false;

			if(dropDownControl == null)
				return false;

			return true;
		}

		/// <summary>
		/// Computes the value a check-box click writes. bool flips. A two-state CheckState goes
		/// from Unchecked to Checked and from anything else to Unchecked. A three-state CheckState
		/// cycles Unchecked, Checked, Indeterminate. A null value gives true, and any other type
		/// gives false.
		/// </summary>
		object GetCheckBoxNewValue(int rowIndex, int colIndex)
		{
			iGCellData cellData = GetCellDataInternal(rowIndex, colIndex);
			iGCellStyle rowStyle = GetRowDataInternal(rowIndex).CellStyle;
			iGCellStyle colStyle = fColDatas[colIndex].CellStyle;
			
			
			iGCellDrawTypeFlags drawTypeFlags = GetPropFromStyles_DrawTypeFlags(cellData.Style, rowStyle, colStyle);


			if(cellData.Value != null) {
				Type valueType = cellData.Value.GetType();

				// If a boolean value.
				if(valueType == typeof(bool)) {
					if((bool)cellData.Value)
						return false;

					return true;
				}
				else if(valueType == typeof(CheckState)) {
					CheckState chState = (CheckState)cellData.Value;

					if((drawTypeFlags & iGCellDrawTypeFlags.ThreeState) > 0) {
						if(chState == CheckState.Unchecked)
							return CheckState.Checked;

						if(chState == CheckState.Checked)
							return CheckState.Indeterminate;

						return CheckState.Unchecked;
					}
					else {
						if(chState == CheckState.Unchecked)
							return CheckState.Checked;

						return CheckState.Unchecked;
					}
				}
				else if(IsNumericType(valueType)) {
					// Numeric values are compared as doubles. Three-state cycles 0 to 1, 1 to 2
					// and 2 to 0, with any other number going to 2. Two-state maps 0 to 1 and
					// anything else to 0.
					double doubleValue = Convert.ToDouble(cellData.Value);

					int ch;


					if((drawTypeFlags & iGCellDrawTypeFlags.ThreeState) > 0) {
						if(doubleValue == 0.0)
							ch = 1;
						else if(doubleValue == 1.0)
							ch = 2;
						else if(doubleValue == 2.0)
							ch = 0;
						else
							ch = 2;
					}
					else {
						if(doubleValue == 0.0)
							ch = 1;
						else
							ch = 0;
					}

					// The result keeps the cell's numeric type: a decimal 1 in a two-state cell
					// becomes decimal 0.
					return Convert.ChangeType(ch, valueType);
				}
				
				return false;
			}
			return true;
		}

		/// <summary>
		/// A check-box edit has no start step, so the edit state is set here. Old and new text and
		/// aux values are null, and the image index is kept. Commit and Proceed both write the
		/// toggled value, and Cancel ends the edit unchanged.
		/// </summary>
		void TryToCommitEditWithCheckBox(int rowIndex, int colIndex)
		{
			fEditCell = new iGCellNavigator(rowIndex, colIndex);
			fEditType = iGEditType.CheckEdit;


			// Cell data that could be changed during BeforeCommit.
			iGCellData cellData = GetCellDataInternal(rowIndex, colIndex);

			string oldText = null;
			object oldValue = cellData.Value;
			int oldImageIndex = cellData.ImageIndex;
			object oldAuxValue = null;


			// Cell data that can be changed during BeforeCommit.
			string newText = null;
			object newValue = GetCheckBoxNewValue(rowIndex, colIndex);
			int newImageIndex = oldImageIndex;
			object newAuxValue = null;

			// newValue is passed by ref, so the before-commit step can replace the toggled value.
			iGEditResult canCommit = DoBeforeCommitEdit(rowIndex, colIndex, oldText, oldValue, oldImageIndex, oldAuxValue, newText, ref newValue, ref newImageIndex, ref newAuxValue, null);

			switch(canCommit) {
				case iGEditResult.Commit:
				case iGEditResult.Proceed:
					CommitEditWithCheckBox(oldText, oldValue, oldImageIndex, oldAuxValue, newText, newValue, newImageIndex, newAuxValue);
					break;
				case iGEditResult.Cancel:
					CancelEditWithCheckBox();
					break;
			}
		}

		/// <summary>
		/// Only the value is written to the cell; the image index and aux values are only passed to
		/// the after-commit notification.
		/// </summary>
		void CommitEditWithCheckBox(string oldText, object oldValue, int oldImageIndex, object oldDropDownControlItem, string newText, object newValue, int newImageIndex, object newDropDownControlItem)
		{
			iGCellNavigator editCell = fEditCell;

			fEditCell = iGCellNavigator.Empty;


			if(!editCell.IsEmpty)
				editCell.RowIndex = SetCellValueAndInvalidateGrid(editCell.RowIndex, editCell.ColIndex, newValue, true, false, true);

			DoAfterCommitEdit(editCell.RowIndex, editCell.ColIndex, oldText, oldValue, oldImageIndex, oldDropDownControlItem, newText, newValue, newImageIndex, newDropDownControlItem);
		}

		/// <summary>
		/// fEditCell is cleared before DoCancelEdit runs, so the grid is no longer in edit during
		/// the notification.
		/// </summary>
		void CancelEditWithCheckBox()
		{
			iGCellNavigator editCell = fEditCell;

			fEditCell = iGCellNavigator.Empty;


			if(!editCell.IsEmpty)
				DoCancelEdit(editCell.RowIndex, editCell.ColIndex);
		}

		/// <summary>
		/// Opens the text editor over the cell. It returns without editing when the visible text
		/// area is empty. A typed character other than Enter marks the text as changed by the user
		/// and puts the caret at the end, otherwise all text is selected. Every handler attached
		/// here is detached in HideTextBox, which every commit and cancel reaches through
		/// FinishTextEdit.
		/// </summary>
		void StartEditWithTextBox(int rowIndex, int colIndex, string text, string cellText, char keyChar)
		{
			// Make the cell fully visible and its text too.
			EnsureVisibleCell(rowIndex, colIndex);

			Rectangle editBounds = GetTextBoxBounds(rowIndex, colIndex);
			if(editBounds.IsEmpty)
				return;

			bool cellEditorTextChangedByUser = keyChar != '\0' && keyChar != '\r';
			fSaveTextAsIs = false;

			// Style properties.
			iGCellStyle cellStyle = GetCellDataInternal(rowIndex, colIndex).Style;
			iGCellStyle rowStyle = GetRowDataInternal(rowIndex).CellStyle;
			iGCellStyle colStyle = fColDatas[colIndex].CellStyle;

			bool isEvenRow = IsEvenRowInternal(rowIndex);

			fCellEditor = GetPropFromStyles_CustomEditor(cellStyle, rowStyle, colStyle);
			
			// A custom editor from the styles takes precedence. Otherwise one default editor is
			// created on first use and reused by later edits.
			if(fCellEditor == null) {
				if(fDefaultCellEditor == null) {
					fDefaultCellEditor = new iGDefaultTextEditor();
				}
				fCellEditor = fDefaultCellEditor;
			}

			fCellEditControl = fCellEditor.EditControl;

			bool passValueAsText = fCellEditor.PassValueAsText;

			// The editor stays hidden until it is configured and positioned; it is shown just
			// before it gets focus.
			fCellEditControl.Visible = false;
			fCellEditControl.PreviewKeyDown += fTextBox_PreviewKeyDown;
			fCellEditControl.KeyDown += fTextBox_KeyDown;
			fCellEditControl.KeyPress += fTextBox_KeyPress;
			fCellEditControl.KeyUp += fTextBox_KeyUp;
			fCellEditControl.TextChanged += fTextBox_TextChanged;
			fCellEditControl.LostFocus += fTextBox_LostFocus;
			fCellEditControl.Validating += fTextBox_Validating;

			fCellEditControl.MouseDown += fTextBox_MouseDown;
			fCellEditControl.MouseUp += fTextBox_MouseUp;
			fCellEditControl.MouseMove += fTextBox_MouseMove;
			fCellEditControl.MouseClick += fTextBox_MouseClick;
			fCellEditControl.MouseDoubleClick += fTextBox_MouseDoubleClick;
			fCellEditControl.MouseEnter += fTextBox_MouseEnter;
			fCellEditControl.MouseLeave += fTextBox_MouseLeave;
			fCellEditControl.MouseHover += fTextBox_MouseHover;
			Controls.Add(fCellEditControl);



			Color backColor, textColor;
			Font font;
			// Example: a cell back color of ARGB(128,255,0,0) is made opaque as (255,255,0,0), and
			// an empty color falls back to the grid's BackColor.
			GetUniCellFormattingNoSelected(iGGridSection.Cells, rowIndex, colIndex, cellStyle, rowStyle, colStyle, iGControlState.Normal, isEvenRow, !isEvenRow, false, false, out backColor, out textColor, out font);

			// In case background is painted on the grid itself with some transparency e.g. alterntaing rows.
			if(backColor.IsEmpty)
				backColor = BackColor;
			// If a cell is drawn with transparent colors the control background will be very ugly.
			if(backColor.A != 255)
				backColor = Color.FromArgb(255, backColor);

			fCellEditControl.BackColor = backColor;
			fCellEditControl.ForeColor = textColor;
			fCellEditControl.Font = font;


			StringAlignment uAlign = GetPropFromStyles_TextHAlign(cellStyle, rowStyle, colStyle);
			HorizontalAlignment hAlign = HorizontalAlignment.Left;

			// Near maps to Left and Far maps to Right; an unmatched value keeps Left.
			switch(uAlign) {
				case StringAlignment.Near:
					hAlign = HorizontalAlignment.Left;
					break;
				case StringAlignment.Center:
					hAlign = HorizontalAlignment.Center;
					break;
				case StringAlignment.Far:
					hAlign = HorizontalAlignment.Right;
					break;
			}

			StringAlignment vAlign = GetPropFromStyles_TextVAlign(cellStyle, rowStyle, colStyle);
			bool wordWrap;
			// The editor wraps words unless the cell's string format has NoWrap. The format object
			// is disposed once that flag has been read.
			using(StringFormat format = GetUniCellStringFormat(iGGridSection.Cells, rowIndex, colIndex, cellStyle, rowStyle, colStyle)) {
				wordWrap = (format.FormatFlags & StringFormatFlags.NoWrap) != StringFormatFlags.NoWrap;
			}
			iGCellDrawTypeFlags cellDrawTypeFlags = GetPropFromStyles_DrawTypeFlags(cellStyle, rowStyle, colStyle);
			bool multiline = (cellDrawTypeFlags & iGCellDrawTypeFlags.MultilineEdit) == iGCellDrawTypeFlags.MultilineEdit;
			char passwordChar;

			if((cellDrawTypeFlags & iGCellDrawTypeFlags.Password) == 0)
				passwordChar = '\0';
			else
				passwordChar = fPasswordCharEffective;

			int maxInputLength = GetPropFromStyles_MaxInputLength(cellStyle, rowStyle, colStyle);

			// Apply.
			iGStringFormatFlags textFormatFlags = GetPropFromStyles_TextFormatFlags(cellStyle, rowStyle, colStyle);

			RightToLeft cellEditorRtoL;
			// When both direction flags are set, left-to-right wins because it is tested first.
			if((textFormatFlags & iGStringFormatFlags.DirectionLeftToRight) != 0)
				cellEditorRtoL = RightToLeft.No;
			else if((textFormatFlags & iGStringFormatFlags.DirectionRightToLeft) != 0)
				cellEditorRtoL = RightToLeft.Yes;
			else
				cellEditorRtoL = RightToLeft.Inherit;

			fCellEditor.MaxInputLength = maxInputLength;
			fCellEditor.TextAlign = hAlign;
			fCellEditor.LineAlign = vAlign;
			fCellEditor.WordWrap = wordWrap;
			fCellEditor.Multiline = multiline;
			fCellEditor.PasswordChar = passwordChar;
			fCellEditor.RightToLeft = cellEditorRtoL;
			fCellEditor.SetTextRenderingHint(fTextRenderingHint);




			// Adjust the height to include all text.
			Rectangle r = editBounds;
			// A single-line editor is shrunk to the font height and placed by vertical alignment.
			// Example: bounds at Y=50 with height 30 and font height 16 give Y=57 for Center and
			// Y=64 for Far, each with height 16.
			if(!wordWrap && !multiline) {
				int fontHeight = font.Height;
				if(r.Height > fontHeight)
					switch(vAlign) {
						case StringAlignment.Near:
							r.Height = fontHeight;
							break;
						case StringAlignment.Center:
							r.Y = r.Top + (r.Height - fontHeight) / 2;
							r.Height = fontHeight;
							break;
						case StringAlignment.Far:
							r.Y = r.Bottom - fontHeight;
							r.Height = fontHeight;
							break;
					}
			}

			// Both the full cell area and the text-height rectangle are passed, so the editor
			// receives both the outer area and the text line.
			fCellEditor.SetBounds(editBounds, r);

			// Set the actual text to the edit control.
			if(passValueAsText)
				fCellEditControl.Text = cellText;

			fEditType = iGEditType.TextEdit;
			fEditCell = new iGCellNavigator(rowIndex, colIndex);
			fCellEditorTextChangedByUser = cellEditorTextChangedByUser;
			

			if(passValueAsText)
				fCellEditControl.Text = text;
			else
				fCellEditor.Value = GetCellDataInternal(rowIndex, colIndex).Value;

			// Example: for text "abc" started by a typed character, the caret goes to 3; otherwise
			// characters 0 to 3 are selected.
			if(passValueAsText) {
				if(cellEditorTextChangedByUser)
					fCellEditor.SelectionStart = text == null ? 0 : text.Length;
				else {
					fCellEditor.SelectionStart = 0;
					fCellEditor.SelectionLength = text == null ? 0 : text.Length;
				}
			}
			// Validation is switched on only while the editor is shown; HideTextBox switches it
			// off before hiding and removing the control.
			fCellEditControl.CausesValidation = true;
			fCellEditControl.Visible = true;
			fCellEditControl.Focus();

			// Setup a list box of previous entries for the edit control.
			SetupAutoCompleteControl(rowIndex, colIndex, cellStyle, rowStyle, colStyle);
			// When editing began with a typed character, the auto-complete list is adjusted to the
			// starting text at once.
			if(cellEditorTextChangedByUser)
				AdjustAutoCompleteControl(text);
			OnTextBoxEditStarted(new iGTextBoxEventArgs(fEditCell.RowIndex, fEditCell.ColIndex - 1));
		}

		/// <summary>
		/// Clips the cell text area to the cells area without the row header, on the left, right
		/// and bottom only. Example: a text area at X=10 with width 100 in a cells area spanning 30
		/// to 90 becomes X=30, width 60. A rectangle clipped to nothing returns Rectangle.Empty.
		/// </summary>
		Rectangle GetTextBoxBounds(int rowIndex, int colIndex)
		{
			Rectangle editBounds = GetCellTextAreaBounds(rowIndex, colIndex);
			Rectangle cellsAreaBoundsNoRowHdr = GetCellsAreaBoundsNoRowHdr();

			if(editBounds.X < cellsAreaBoundsNoRowHdr.X) {
				editBounds.Width -= cellsAreaBoundsNoRowHdr.X - editBounds.X;
				editBounds.X = cellsAreaBoundsNoRowHdr.X;
			}
			if(editBounds.Right > cellsAreaBoundsNoRowHdr.Right) {
				editBounds.Width -= editBounds.Right - cellsAreaBoundsNoRowHdr.Right;
			}

			if(editBounds.Bottom > cellsAreaBoundsNoRowHdr.Bottom) {
				editBounds.Height -= editBounds.Bottom - cellsAreaBoundsNoRowHdr.Bottom;
			}

			if(editBounds.Width <= 0 || editBounds.Height <= 0)
				return Rectangle.Empty;

			return editBounds;
		}

		/// <summary>
		/// The editor is hidden before the values are written. When no cell was in edit it returns
		/// without writing anything, and the aux value is written only when modifyAuxValue is set.
		/// Each setter's returned row index carries into the next call, as in the drop-down commit.
		/// </summary>
		void CommitEditWithTextBox(string oldText, object oldValue, int oldImageIndex, object oldDropDownControlitem, string newText, object newValue, int newImageIndex, object newDropDownControlItem, bool modifyAuxValue)
		{
			iGCellNavigator editCell = fEditCell;

			fEditCell = iGCellNavigator.Empty;


			FinishTextEdit();


			if(editCell.IsEmpty)
				return;


			editCell.RowIndex = SetCellValueAndInvalidateGrid(editCell.RowIndex, editCell.ColIndex, newValue, true, false, true);
			editCell.RowIndex = SetCellImageIndexAndInvalidateGrid(editCell.RowIndex, editCell.ColIndex, newImageIndex, true);
			if(modifyAuxValue)
				editCell.RowIndex = SetCellAuxValueAndInvalidateGrid(editCell.RowIndex, editCell.ColIndex, newDropDownControlItem, true);


			DoAfterCommitEdit(editCell.RowIndex, editCell.ColIndex, oldText, oldValue, oldImageIndex, oldDropDownControlitem, newText, newValue, newImageIndex, newDropDownControlItem);
		}

		void CancelEditWithTextBox()
		{
			iGCellNavigator editCell = fEditCell;

			fEditCell = iGCellNavigator.Empty;

			FinishTextEdit();

			// The grid is repainted only while fRedraw is set.
			if(fRedraw)
				Invalidate();


			if(!editCell.IsEmpty)
				DoCancelEdit(editCell.RowIndex, editCell.ColIndex);
		}


		/// <summary>
		/// Reads the focus before hiding, because hiding and removing the editor changes that.
		/// Focus returns to the grid only if the editor had it.
		/// </summary>
		void FinishTextEdit()
		{
			bool editorHadFocus = fCellEditControl != null && fCellEditControl.Focused;

			HideTextBox();
			HideAutoCompleteControl(true);

			if(editorHadFocus)
				Focus();
		}

		/// <summary>
		/// Detaches exactly the handlers attached in StartEditWithTextBox, removes the control and
		/// drops both references. A shared default editor stays in fDefaultCellEditor for the next
		/// edit.
		/// </summary>
		void HideTextBox()
		{
			if(fCellEditControl != null) {
				fCellEditControl.CausesValidation = false;
				fCellEditControl.Visible = false;
				fCellEditControl.PreviewKeyDown -= fTextBox_PreviewKeyDown;
				fCellEditControl.KeyDown -= fTextBox_KeyDown;
				fCellEditControl.KeyPress -= fTextBox_KeyPress;
				fCellEditControl.KeyUp -= fTextBox_KeyUp;
				fCellEditControl.TextChanged -= fTextBox_TextChanged;
				fCellEditControl.LostFocus -= fTextBox_LostFocus;
				fCellEditControl.Validating -= fTextBox_Validating;

				fCellEditControl.MouseDown -= fTextBox_MouseDown;
				fCellEditControl.MouseUp -= fTextBox_MouseUp;
				fCellEditControl.MouseMove -= fTextBox_MouseMove;
				fCellEditControl.MouseClick -= fTextBox_MouseClick;
				fCellEditControl.MouseDoubleClick -= fTextBox_MouseDoubleClick;
				fCellEditControl.MouseEnter -= fTextBox_MouseEnter;
				fCellEditControl.MouseLeave -= fTextBox_MouseLeave;
				fCellEditControl.MouseHover -= fTextBox_MouseHover;

				Controls.Remove(fCellEditControl);
				fCellEditControl = null;
				fCellEditor = null;
			}
		}

		bool IsCellInTextEdit(int rowIndex, int colIndex)
		{
			// True only for a text edit on exactly the given row and column.
			return !fEditCell.IsEmpty && fEditType == iGEditType.TextEdit && fEditCell.RowIndex == rowIndex && fEditCell.ColIndex == colIndex;
		}

		bool IsGridInTextEdit()
		{
			return !fEditCell.IsEmpty && fEditType == iGEditType.TextEdit;
		}

		/// <summary>
		/// This accessor and the ones below give the editor state while the grid is in a text edit.
		/// Outside an edit the getters return 0, null or String.Empty, and the setters do nothing.
		/// </summary>
		internal int GetTextBoxSelectionStart()
		{
			if(IsGridInTextEdit())
				return fCellEditor.SelectionStart;
			return 0;
		}

		internal void SetTextBoxSelectionStart(int value)
		{
			if(IsGridInTextEdit())
				fCellEditor.SelectionStart = value;
		}

		internal int GetTextBoxSelectionLength()
		{
			if(IsGridInTextEdit())
				return fCellEditor.SelectionLength;
			return 0;
		}

		internal void SetTextBoxSelectionLength(int value)
		{
			if(IsGridInTextEdit())
				fCellEditor.SelectionLength = value;
		}

		internal string GetTextBoxSelectedText()
		{
			if(IsGridInTextEdit())
				return fCellEditor.SelectedText;
			return null;
		}

		internal void SetTextBoxSelectedText(string value)
		{
			if(IsGridInTextEdit())
				fCellEditor.SelectedText = value;
		}

		internal string GetTextBoxText()
		{
			if(IsGridInTextEdit())
				return fCellEditControl.Text;
			return String.Empty;
		}

		internal void SetTextBoxText(string value)
		{
			if(IsGridInTextEdit())
				fCellEditControl.Text = value;
		}
	}
}
