/*
 * Sizes, locates, hit-tests and paints the small controls drawn inside grid cells and column
 * headers: combo and ellipsis buttons, the group-box X button, check boxes and tree buttons. It
 * also holds the group-row level styles and the footer settings. Suggested control sizes come from
 * one base size, either the override or the cached vertical scroll bar width, which
 * GetElemControlSuggestedSize scales per control kind. Each painting method first picks a visual
 * state from the cell state and the shared mouse data, then raises a custom-draw event, and unless
 * a handler clears DoDefault it draws through the plain, custom or section paint object.
 * GetElemControlUnderMouse peels buttons one by one off the content area, with the same arithmetic
 * as ExcludeCellButtonFromCellBounds, before it tests the check box.
 */
namespace EvteRio.Windows.iGridLib
{
    using System;
    using System.ComponentModel;
    using System.Data.Common;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    ///<summary>
    ///The iGrid grid control allows you to display and edit tabular data.
    ///</summary>
    public partial class iGrid : Control, ISupportInitialize, ICustomTypeDescriptor
    {
        // ----------------------------------
        // --- Cell button painting support
        // ----------------------------------

        ///<summary>
        ///Determines the array of styles used for the automatically created group rows.
        ///</summary>
        [
        Description("Determines the array of styles used for the automatically created group rows."),
        Category("Appearance"),
        Editor("EvteRio.Windows.iGridLib.Design.iGCellStyleArrayEditor, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0",
        typeof(UITypeEditor)),
        TypeConverter("EvteRio.Windows.iGridLib.Design.iGCellStyleArrayConverter, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0")
        ]
        public iGCellStyle[] GroupRowLevelStyles
        {
            // The getter hands out the stored array itself, so edits to its elements change the
            // styles in place without this property requesting a repaint.
            get { return fAutoGroupRowLevelStyles; }
            set
            {
                // The setter never stores a null or empty array, so a successfully set value
                // always has at least one level style.
                if (value == null) throw new ArgumentNullException();
                if (value.Length < 1) throw new ArgumentException();
                // The array is kept by reference, not copied.
                fAutoGroupRowLevelStyles = value;
                // A repaint is requested only while redrawing is enabled (fRedraw).
                if (fRedraw) Invalidate();
            }
        }

        [Category("Columns")]
        [Description("Occurs just after a set of columns has changed their visible order.")]
        public event iGColOrderChangedEventHandler ColOrderChanged;

        /// <summary>
        /// The custom base value to calculate sizes of cell and 
        /// column header elementary controls. 
        /// Clear the property value to calculate the base size 
        /// value automatically.
        /// </summary>
        [
        Category("Appearance"),
        Description("The custom base value to calculate sizes of cell and column header elementary controls. Clear the property value to calculate the base size value automatically."),
        DefaultValue(null)
        ]
        public int? ElemControlBaseSizeOverride
        {
            get { return fElemControlBaseSizeOverride; }
            set
            {
                // Null passes this check because a lifted comparison of null with 0 is false, so
                // the override can be cleared. For example, -1 throws while 0 is accepted.
                if (value < 0) throw new ArgumentOutOfRangeException();
                // Assigning the same value, including null over null, returns before any
                // recalculation or repaint.
                if (fElemControlBaseSizeOverride == value) return;
                fElemControlBaseSizeOverride = value;
                // The stored base size is refreshed first, and only then are the level indent
                // variables and the group box column header sizes updated.
                CalcElemControlBaseSize();
                UpdateLevelIndentVars();
                UpdateGroupBoxColHdrSizes();
                if (fRedraw) Invalidate();
            }
        }
        /// <summary>
        /// Copies the override into fElemControlBaseSize when one is set, and otherwise takes
        /// ElemControlBaseSizeAutoValue. It must run after every change of the override, because
        /// GetElemControlSuggestedSize reads only fElemControlBaseSize.
        /// </summary>
        private void CalcElemControlBaseSize()
        {
            if (fElemControlBaseSizeOverride != null)
            {
                fElemControlBaseSize = fElemControlBaseSizeOverride.Value;
            }
            else
            {
                // This value follows the Windows scroll bar width.
                fElemControlBaseSize = ElemControlBaseSizeAutoValue;
            }
        }
        /// <summary>
        /// Read-only. The value used to calculate the size of 
        /// the elementary cell or header control when 
        /// ElemControlBaseSizeOverride property is cleared.
        /// </summary>
        [Browsable(false)]
        public int ElemControlBaseSizeAutoValue
        {
            get
            {
                // A cached value of zero means the width has not been read yet. The first call
                // stores SystemInformation.VerticalScrollBarWidth, and later calls return the
                // stored number.
                if (fVerticalScrollBarWidthCached == 0)
                    fVerticalScrollBarWidthCached = SystemInformation.VerticalScrollBarWidth;
                return fVerticalScrollBarWidthCached;
            }
        }                
        /// <summary>
        /// Read-only. The value used to calculate the size of 
        /// the cell or column header elementary control.
        /// It is the value of the ElemControlBaseSizeOverride property 
        /// if the property is set, and the value of the 
        /// ElemControlBaseSizeAutoValue property otherwise.
        /// </summary>
        [Browsable(false)]
        public int ElemControlBaseSize { get { return fElemControlBaseSize; } }

        /// <summary>
        /// Maps a control kind to a square size. The cell button takes the base size as is, the
        /// check box and tree button multiply it by their factors and truncate to int, and any
        /// other kind gets Size.Empty. For example, a base of 17 gives a 17 x 17 cell button, and a
        /// factor f gives (int)(17 * f) on both sides.
        /// </summary>
        private Size GetElemControlSuggestedSize(iGSizeableElemControl cellPart)
        {
            switch (cellPart)
            {
                case iGSizeableElemControl.CellButton:
                    return new Size(fElemControlBaseSize, fElemControlBaseSize);
                case iGSizeableElemControl.CheckBox:
                    int check = (int)(fElemControlBaseSize * cSuggestedSizeFactorCheckBox);
                    return new Size(check, check);
                case iGSizeableElemControl.TreeButton:
                    int tree = (int)(fElemControlBaseSize * cSuggestedSizeFactorTreeButton);
                    return new Size(tree, tree);
            }
            // Kinds not handled above yield a 0 x 0 size.
            return Size.Empty;
        }

        /// <summary>
        /// Passing int.MaxValue means no cell height is known, so the button is neither stretched
        /// nor clamped.
        /// </summary>
        private Size GetCellButtonSize()
        {
            return GetCellButtonSize(int.MaxValue);
        }
        /// <summary>
        /// Starts from the square suggested size, stretches the height to the cell when combo
        /// stretching is on and a real height is given, then clips any height taller than the cell.
        /// With a base of 17: a cell height of 20 gives 17 x 20 when stretching and 17 x 17
        /// otherwise; a cell height of 12 gives 17 x 12 either way.
        /// </summary>
        private Size GetCellButtonSize(int cellHeight)
        {
            Size button = GetElemControlSuggestedSize(iGSizeableElemControl.CellButton);
            if (cellHeight != int.MaxValue && fStretchComboButton)
                button.Height = cellHeight;
            if (button.Height > cellHeight)
                button.Height = cellHeight;
            return button;
        }
        private Rectangle GetCellButtonBounds(
            int x, int y, int width, int height, bool rightToLeft)
        {
            // A cell whose height is negative yields a negative button height here, and both sides
            // are floored at zero so the rectangle never has a negative size.
            Size glyphSize = GetCellButtonSize(height);
            if (glyphSize.Width < 0) glyphSize.Width = 0;
            if (glyphSize.Height < 0) glyphSize.Height = 0;
            // The button is placed at the middle right of the area with no indent; the
            // right-to-left flag is passed to the aligner, which decides any mirroring.
            iGAligner.AdjustImageLocation(ref x, ref y, width, height,
                glyphSize.Width, glyphSize.Height, ContentAlignment.MiddleRight,
                iGIndent.Zero, rightToLeft);
            return new Rectangle(x, y, glyphSize.Width, glyphSize.Height);
        }

        /// <summary>
        /// Shrinks the content area by the button width plus one pixel of gap. In left-to-right
        /// layout only the width drops; in right-to-left layout x also moves past the button.
        /// Example: x 100, width 80, a 17 pixel button gives a cut of 18, so the width becomes 62,
        /// and x becomes 118 only for right-to-left.
        /// </summary>
        private void ExcludeCellButtonFromCellBounds(bool rightToLeft,
            ref int x, ref int width, ref int height)
        {
            int cellButtonWidth = GetCellButtonSize(height).Width + 1;
            if (rightToLeft)
                x = x + cellButtonWidth;
            width = width - cellButtonWidth;
        }

        /// <summary>
        /// True only for a column header shown inside the group box while the group box X buttons
        /// option is on; cells and the footer never get an X button.
        /// </summary>
        private bool ShouldDrawXButton(
            iGGridSection gridSection, bool colHdrInGroupBox)
        {
            return gridSection == iGGridSection.Header && colHdrInGroupBox &&
                fGroupBoxColHdrXButtons;
        }
        /// <summary>
        /// Reads only the HasEllipsisButton flag. Whether the button is actually shown also depends
        /// on ShowButtonsInCell.
        /// </summary>
        private static bool ShouldDrawEllipsisButton(iGCellDrawTypeFlags cellTypeFlags)
        {
            return (cellTypeFlags & iGCellDrawTypeFlags.HasEllipsisButton) != 0;
        }
        /// <summary>
        /// A combo button needs a text draw type and an attached drop-down control. The
        /// HideComboButton flag suppresses it even when both are present.
        /// </summary>
        private bool ShouldDrawComboButton(
            iGCellDrawType cellType, iGCellDrawTypeFlags cellTypeFlags,
            IiGDropDownControl dropDownControl)
        {
            return cellType == iGCellDrawType.Text && dropDownControl != null &&
                (cellTypeFlags & iGCellDrawTypeFlags.HideComboButton) == 0;
        }

        /// <summary>
        /// Header buttons are always eligible. In cells they appear only when controls are shown in
        /// all cells, or when the cell is current (or its row is, in row mode), and even then never
        /// for read-only cells. The footer and any other section get false.
        /// </summary>
        private bool ShowButtonsInCell(
            iGGridSection gridSection, bool isCurRow, bool isCurCell, bool isReadOnly)
        {
            switch (gridSection)
            {
                case iGGridSection.Header:
                    return true;
                case iGGridSection.Cells:
                    if (fShowControlsInAllCells ||
                        (fRowMode ? isCurRow : isCurCell))
                    {
                        return !isReadOnly;
                    }
                    // Falls through to false when the cell is neither current nor covered by the
                    // show-in-all-cells option.
                    break;
            }
            return false;
        }

        /// <summary>
        /// A cell can be current only inside the current row, and no row is current while fCurCell
        /// is empty. Read-only holds when the whole grid is read-only or when the cell, row and
        /// column styles resolve to read-only.
        /// </summary>
        private void GetCellCurrentAndReadOnlyStatuses(
            int rowIndex, int colIndex,
            iGCellStyle cellStyle, iGCellStyle rowStyle, iGCellStyle colStyle,
            out bool isCurRow, out bool isCurCell, out bool isReadOnly)
        {
            isCurRow = !fCurCell.IsEmpty && rowIndex == fCurCell.RowIndex;
            isCurCell = isCurRow && colIndex == fCurCell.ColIndex;
            isReadOnly = fReadOnly ||
                GetPropFromStyles_ReadOnly(cellStyle, rowStyle, colStyle);
        }

        /// <summary>
        /// Draws one combo button for a cell or column header. It first computes the button's
        /// visual state, then lets the application draw it through the matching custom-draw event.
        /// </summary>
        private void DrawComboButton(
            iGGridSection gridSection, System.Drawing.Graphics g, IiGControlPaint controlPaint,
            int rowIndex, int colIndex,
            iGControlState cellState, bool isCurCell, bool isEditableAsText,
            bool singleClickEdit, bool readOnly, bool drawPlain, Rectangle buttonBounds)
        {
            // Get the state for the combo button.
            iGControlState buttonState = iGControlState.Normal;
            switch (gridSection)
            {
                // In cells, Disabled wins over everything else, and read-only cells show a normal
                // button with no hot or pressed look.
                case iGGridSection.Cells:
                    if (cellState == iGControlState.Disabled)
                        buttonState = iGControlState.Disabled;
                    else if (readOnly)
                        buttonState = iGControlState.Normal;
                    else
                    {
                        // The current cell shows the button pressed while its drop-down or
                        // auto-complete list is open or while the button is held down.
                        if (isCurCell &&
                            (IsCellDropDownActive() || IsAutoCompleteActive() ||
                            fCurCellComboPressed))
                        {
                            buttonState = iGControlState.HotPressed;
                        }
                        else if (cellState == iGControlState.Hot ||
                            cellState == iGControlState.Pressed)
                        {
                            // A hot or pressed cell lights the button when the mouse is over the
                            // button itself. For a cell that can't be edited as text, it also
                            // lights when the mouse is over no other element control and the cell
                            // is current or opens on a single click, so the whole cell acts as the
                            // button.
                            if (fMouseData.ElemControl == iGElemControl.ComboButton ||
                                (!isEditableAsText &&
                                fMouseData.ElemControl == iGElemControl.None &&
                                (isCurCell || singleClickEdit)))
                            {
                                buttonState = iGControlState.Hot;
                            }
                            else
                                buttonState = iGControlState.Normal;
                        }
                        else
                            buttonState = iGControlState.Normal;
                    }
                    break;
                // Header buttons are disabled only when the grid itself is disabled.
                case iGGridSection.Header:
                    if (!Enabled)
                    {
                        buttonState = iGControlState.Disabled;
                    }
                    else
                    {
                        // Only the header that is currently drawn hot can show a non-normal
                        // button; all other headers stay normal.
                        if (!fColHdrDrawnHot.IsEmpty &&
                            fColHdrDrawnHot.RowIndex == rowIndex &&
                            fColHdrDrawnHot.ColIndex == colIndex)
                        {
                            // While a column is being resized (resize cursor with the mouse
                            // pressed), the state keeps its Normal start value.
                            if (!((Cursor == fCursorColResize) &&
                                (fMouseData.State == iGControlState.Pressed)))
                            {
                                // An open header drop-down keeps the button pressed wherever the
                                // mouse is.
                                if (fColHdrDropDownActive)
                                {
                                    buttonState = iGControlState.HotPressed;
                                }
                                else if (fMouseData.State == iGControlState.Hot ||
                                    fMouseData.State == iGControlState.Pressed)
                                {
                                    if (fMouseData.ElemControl != iGElemControl.ComboButton)
                                        buttonState = iGControlState.Normal;
                                    else
                                    {
                                        if (fMouseData.State == iGControlState.Hot)
                                            buttonState = iGControlState.Hot;
                                        else if (fMouseData.State == iGControlState.Pressed)
                                        {
                                            // A press is shown only for the left mouse button and
                                            // only when header pressing is allowed both grid-wide
                                            // and for this column; otherwise the state keeps
                                            // Normal.
                                            if (fHeaderAllowPress && fCurColHeaderAllowPress &&
                                                fMouseData.MouseButton == MouseButtons.Left &&
                                                fMouseData.ElemControl == iGElemControl.ComboButton)
                                            {
                                                buttonState = iGControlState.HotPressed;
                                            }
                                        }
                                    }
                                }
                                else
                                    buttonState = iGControlState.Normal;
                            }
                            // The hot state is shown only when both hot tracking
                            // options are enabled.
                            if (buttonState == iGControlState.Hot)
                            {
                                if (!fHotTracking || !fHeaderHotTracking)
                                    buttonState = iGControlState.Normal;
                            }
                        }
                        else
                            buttonState = iGControlState.Normal;
                    }
                    break;
                // The footer keeps the Normal state.
                case iGGridSection.Footer:
                    break;
            }

            // Application custom draw.
            iGCustomDrawComboButtonEventArgs e =
                new iGCustomDrawComboButtonEventArgs(
                    rowIndex, colIndex - 1, g, buttonBounds,
                    buttonState, fAdjustDrawingForPrinter);

            // Cells and headers raise separate custom-draw events; nothing is raised for the
            // footer.
            switch (gridSection)
            {
                case iGGridSection.Cells:
                    this.OnCustomDrawCellComboButton(e);
                    break;
                case iGGridSection.Header:
                    this.OnCustomDrawColHdrComboButton(e);
                    break;
                case iGGridSection.Footer:
                    break;
            }

            // A handler that sets DoDefault to false leaves the drawing entirely to the
            // application.
            if (e.DoDefault)
            {
                // Draw the combo button.
                IiGControlPaint usePaint;
                // Paint precedence: plain drawing comes first, then a custom paint object that
                // declares combo button support, then the paint passed in for this section.
                if (drawPlain)
                    usePaint = this.cControlPaintPlain;
                else if (fCustomControlPaint != null &&
                    (fCustomControlPaint.SupportedFunctions & iGControlPaintFunctions.ComboButton) != 0)
                {
                    usePaint = fCustomControlPaint;
                }
                else
                    usePaint = controlPaint;

                // The last argument tells the paint object whether the button sits in a header.
                bool headerBg = gridSection == iGGridSection.Header;
                usePaint.DrawComboButton(g,
                    buttonBounds.X, buttonBounds.Y, buttonBounds.Width, buttonBounds.Height,
                    buttonState, headerBg);
            }
        }

        /// <summary>
        /// Draws a cell's ellipsis button in two custom-draw stages, first the button background
        /// and then the ellipsis glyph. The application can take over each stage separately.
        /// </summary>
        private void DrawEllipsisButton(System.Drawing.Graphics g, IiGControlPaint controlPaint,
            int rowIndex, int colIndex, iGControlState cellState,
            bool readOnly, bool singleClickEdit, bool drawPlain, Rectangle buttonBounds, bool rightToLeft)
        {
            // Get the state for the ellipsis button.
            iGControlState ellipsisState;
            // Disabled and read-only are decided first. After that, the button reacts only while
            // the mouse is over the ellipsis button itself.
            if (cellState == iGControlState.Disabled)
                ellipsisState = iGControlState.Disabled;
            else if (readOnly)
                ellipsisState = iGControlState.Normal;
            else if (cellState == iGControlState.Pressed &&
                fMouseData.ElemControl == iGElemControl.EllipsisButton)
            {
                // A press is drawn as pressed only when the cell opens on a single click, the
                // mouse went down on the current cell, or controls are shown in all cells;
                // otherwise the press looks merely hot.
                if (singleClickEdit || fMouseData.MouseDownOnTheCurCell ||
                    fShowControlsInAllCells)
                {
                    ellipsisState = iGControlState.HotPressed;
                }
                else
                    ellipsisState = iGControlState.Hot;
            }
            else if (cellState == iGControlState.Hot &&
                fMouseData.ElemControl == iGElemControl.EllipsisButton)
            {
                ellipsisState = iGControlState.Hot;
            }
            else
                ellipsisState = iGControlState.Normal;

            // Application custom draw.
            iGCustomDrawEllipsisButtonEventArgs e =
                new iGCustomDrawEllipsisButtonEventArgs(
                    rowIndex, colIndex - 1, g, buttonBounds,
                    ellipsisState, fAdjustDrawingForPrinter);
            this.OnCustomDrawCellEllipsisButtonBackground(e);

            // Draw the button.
            if (e.DoDefault)
            {
                IiGControlPaint usePaint;
                if (drawPlain)
                    usePaint = this.cControlPaintPlain;
                else if (fCustomControlPaint != null &&
                    (fCustomControlPaint.SupportedFunctions & iGControlPaintFunctions.EllipsisButton) != 0)
                {
                    usePaint = fCustomControlPaint;
                }
                else
                    usePaint = controlPaint;

                usePaint.DrawEllipsisButton(g,
                    buttonBounds.X, buttonBounds.Y, buttonBounds.Width, buttonBounds.Height,
                    ellipsisState);
            }

            // Application custom draw.
            e.DoDefault = true;
            // DoDefault is reset just before this call, so a handler that took over the background
            // does not also suppress the default glyph.
            this.OnCustomDrawCellEllipsisButtonForeground(e);

            // Draw the ellipsis.
            if (e.DoDefault)
            {
                // Without a custom glyph image, a built-in ellipsis is drawn in the paint's fore
                // color, or in its disabled fore color for a disabled button.
                if (this.fEllipsisButtonGlyph == null)
                {
                    Color ellipsisColor;
                    if (ellipsisState == iGControlState.Disabled)
                        ellipsisColor = controlPaint.ControlsDisabledForeColor;
                    else
                        ellipsisColor = controlPaint.ControlsForeColor;
                    iGDrawGridItem.DrawEllipsisGlyph(g, ellipsisColor,
                        buttonBounds.X, buttonBounds.Y, buttonBounds.Width, buttonBounds.Height);
                }
                else
                {
                    int gx = buttonBounds.X;
                    int gy = buttonBounds.Y;
                    int gw = fEllipsisButtonGlyph.Width;
                    int gh = fEllipsisButtonGlyph.Height;
                    // A glyph larger than the button is scaled down to the button size by
                    // DrawImage rather than cropped. For example, a 20 x 20 image in a 17 x 17
                    // button is drawn at 17 x 17.
                    if (gw > buttonBounds.Width) gw = buttonBounds.Width;
                    if (gh > buttonBounds.Height) gh = buttonBounds.Height;
                    // The glyph is centered in the button.
                    iGAligner.AdjustImageLocation(ref gx, ref gy, buttonBounds.Width, buttonBounds.Height,
                        gw, gh, ContentAlignment.MiddleCenter, iGIndent.Zero, rightToLeft);
                    bool offsetPressedGlyph;
                    // The pressed-offset setting comes from the custom paint whenever one exists,
                    // regardless of its supported functions, and from the section paint otherwise.
                    if (this.fCustomControlPaint != null)
                    {
                        offsetPressedGlyph = this.fCustomControlPaint.OffsetScrollBarCustomButtonImageWhenPressed;
                    }
                    else
                        offsetPressedGlyph = controlPaint.OffsetScrollBarCustomButtonImageWhenPressed;
                    // When the button is pressed and that setting allows it, the glyph shifts one
                    // pixel right and one down to look pushed in.
                    if (ellipsisState == iGControlState.HotPressed && offsetPressedGlyph)
                    {
                        gx = gx + 1;
                        gy = gy + 1;
                    }
                    g.DrawImage(this.fEllipsisButtonGlyph, gx, gy, gw, gh);
                }
            }
        }

        /// <summary>
        /// Uses the custom paint when it declares check box support, and otherwise the given paint.
        /// That paint turns the suggested size into the real check box size; a zero or negative
        /// result means no check box can be drawn.
        /// </summary>
        private Size GetCheckBoxFullSize(IiGControlPaint controlPaint)
        {
            IiGControlPaint usePaint;
            if (fCustomControlPaint != null &&
                (fCustomControlPaint.SupportedFunctions & iGControlPaintFunctions.CheckBox) != 0)
            {
                usePaint = fCustomControlPaint;
            }
            else
                usePaint = controlPaint;
            return usePaint.GetCheckBoxSize(GetElemControlSuggestedSize(iGSizeableElemControl.CheckBox));
        }
        /// <summary>
        /// Converts a cell value into a check state. Null is unchecked, a bool maps directly, a
        /// CheckState is kept, numbers map by value, and any other non-null object counts as
        /// checked. For numbers, 0 is unchecked, 2 is indeterminate only with the CheckThreeState
        /// flag, and any other value, such as 1, -1 or 0.5, is checked.
        /// </summary>
        internal CheckState GetCheckStateFromObjectValue(object value, iGCellDrawTypeFlags typeFlags)
        {
            CheckState state;
            if (value != null)
            {
                Type type = value.GetType();
                if (type == typeof(Boolean))
                {
                    if ((bool)value)
                        state = CheckState.Checked;
                    else
                        state = CheckState.Unchecked;
                }
                else if (type == typeof(CheckState))
                {
                    // Indeterminate collapses to Checked unless the three-state flag is set.
                    state = (CheckState)value;
                    if (state == CheckState.Indeterminate && (typeFlags & iGCellDrawTypeFlags.CheckThreeState) == 0)
                    {
                        state = CheckState.Checked;
                    }
                }
                else if (IsNumericType(type))
                {
                    // The value is compared as a double, so an integer 0, 0.0 and a decimal zero
                    // all count as unchecked. Without the three-state flag, a 2 is checked.
                    double dbl = Convert.ToDouble(value);
                    if (dbl == 0)
                        state = CheckState.Unchecked;
                    else if (dbl == 2 && (typeFlags & iGCellDrawTypeFlags.CheckThreeState) != 0)
                        state = CheckState.Indeterminate;
                    else
                        state = CheckState.Checked;
                }
                else
                    state = CheckState.Checked;
            }
            else
                state = CheckState.Unchecked;
            return state;
        }
        /// <summary>
        /// Draws a check box in the given area. It uses the same paint precedence as the buttons,
        /// derives the state from the cell state and the mouse data, and places the box by the
        /// given alignment.
        /// </summary>
        private void DrawCheckBox(System.Drawing.Graphics g, IiGControlPaint controlPaint,
            CheckState checkState, iGControlState cellState,
            bool readOnly, bool singleClickEdit, bool isCurCell,
            int x, int y, int width, int height, ContentAlignment align, bool drawPlain,
            bool rightToLeft)
        {
            // Select control paint for DrawCheckBox.
            IiGControlPaint usePaint;
            // The size is taken from GetCheckBoxFullSize, which itself prefers a custom paint that
            // supports check boxes. So in plain drawing the size can come from that custom paint
            // while the plain paint does the drawing.
            if (drawPlain)
                usePaint = this.cControlPaintPlain;
            else if (fCustomControlPaint != null &&
                (fCustomControlPaint.SupportedFunctions & iGControlPaintFunctions.CheckBox) != 0)
            {
                usePaint = fCustomControlPaint;
            }
            else
                usePaint = controlPaint;

            // Get the check box full size.
            Size checkSize = this.GetCheckBoxFullSize(usePaint);

            // Can't draw.
            if (checkSize.Width <= 0 || checkSize.Height <= 0)
                return;

            // Get the state of check box.
            iGControlState checkState_Priv;

            // The mouse counts as over the check box when it is on the box or on no element
            // control at all, so pressing or hovering elsewhere in a check cell still affects the
            // box.
            bool mouseOverControl = fMouseData.ElemControl == iGElemControl.CheckBox ||
                fMouseData.ElemControl == iGElemControl.None;

            if (cellState == iGControlState.Disabled)
                checkState_Priv = iGControlState.Disabled;
            else if (readOnly)
                checkState_Priv = iGControlState.Normal;
            else if (cellState == iGControlState.Pressed && mouseOverControl)
            {
                // A press is shown as pressed only for single-click editing or a press on the
                // current cell. Otherwise it looks hot when hot tracking is on, and normal when it
                // is off.
                if (singleClickEdit || fMouseData.MouseDownOnTheCurCell)
                    checkState_Priv = iGControlState.HotPressed;
                else if (fHotTracking)
                    checkState_Priv = iGControlState.Hot;
                else
                    checkState_Priv = iGControlState.Normal;
            }
            else if (cellState == iGControlState.Hot && mouseOverControl &&
                (isCurCell || singleClickEdit))
            {
                // Hovering lights the box only for the current cell or when a single click edits
                // the cell.
                checkState_Priv = iGControlState.Hot;
            }
            else
                checkState_Priv = iGControlState.Normal;

            // Align check box.
            iGAligner.AdjustImageLocation(ref x, ref y, width, height,
                checkSize.Width, checkSize.Height, align,
                iGIndent.Zero, rightToLeft);

            // Draw the check box.
            usePaint.DrawCheckBox(g, x, y, checkSize.Width, checkSize.Height,
                checkState, checkState_Priv);
        }

        /// <summary>
        /// Returns the size of the tree button as drawn in cells. It uses the cell paint style
        /// unless a custom paint supports tree buttons.
        /// </summary>
        public Size GetTreeButtonFullSize()
        {
            return GetTreeButtonFullSize(fCellControlPaintStyle.ControlPaint);
        }
        /// <summary>
        /// Same paint precedence as for check boxes, without the plain-drawing option.
        /// </summary>
        private Size GetTreeButtonFullSize(IiGControlPaint controlPaint)
        {
            IiGControlPaint usePaint;
            if (fCustomControlPaint != null &&
                (fCustomControlPaint.SupportedFunctions & iGControlPaintFunctions.TreeButton) != 0)
            {
                usePaint = fCustomControlPaint;
            }
            else
                usePaint = controlPaint;
            return usePaint.GetTreeButtonSize(
                GetElemControlSuggestedSize(iGSizeableElemControl.TreeButton));
        }
        private int GetTreeButtonAreaWidth()
        {
            return GetTreeButtonAreaWidth(GetTreeButtonFullSize());
        }
        /// <summary>
        /// The area reserves the tree button indent on both sides. For example, a 9 pixel button
        /// with an indent of 3 needs 15 pixels.
        /// </summary>
        private int GetTreeButtonAreaWidth(Size buttonSize)
        {
            return buttonSize.Width + 2 * fTreeButtonIndent;
        }
        /// <summary>
        /// Hit-tests the tree button of one cell. It first checks that this column holds the tree
        /// button, then works out the cell area without grid lines and places the button inside it.
        /// The bounds are returned even when the point misses, and they stay empty when the column
        /// is not the tree column.
        /// </summary>
        private bool IsPointOverTreeButton(
            int x, int y, int rowIndex, int colOrder, iGRowType rowType, int rowLevel,
            int cellX, int cellY, int cellWidth, int cellHeight,
            out Rectangle treeButtonBounds)
        {
            treeButtonBounds = System.Drawing.Rectangle.Empty;

            bool isGroupRow = IsGroupRow(rowType);
            bool firstVisibleColIfNoTreeOrder;
            // Group rows hold the button in the column of order 0. Other rows hold it in the
            // chosen tree column, or in the first visible column when no tree column is chosen.
            if (isGroupRow)
                firstVisibleColIfNoTreeOrder = colOrder == 0;
            else if (IsTreeColSpecified())
                firstVisibleColIfNoTreeOrder = IsTreeCol(GetColIndex(colOrder));
            else
            {
                // First visible order
                firstVisibleColIfNoTreeOrder = GetFirstVisibleColOrder() == colOrder;
            }
            if (!firstVisibleColIfNoTreeOrder) return false;

            bool rightToLeft = RightToLeft == RightToLeft.Yes;
            int cellXNoGridLines, cellYNoGridLines, cellWidthNoGridLines, cellHeightNoGridLines;

            // A group row whose level area does not scroll spans the visible columns, capped at
            // the cells area width, and is shifted in by its level indent. Example: a cells area
            // at X 20 and 500 wide, visible columns 600 wide, level 2 and an indent of 16 give a
            // width of 500 - 32 = 468 and an x of 20 + 32 = 52, or 520 - 32 - 468 = 20 for
            // right-to-left.
            if (isGroupRow && !IsLevelAreaScrollable())
            {
                // Calc the position and the size of the level area

                Rectangle cellsAreaBounds = GetCellsAreaBoundsNoRowHdr(rightToLeft);
                cellWidthNoGridLines = Math.Min(fVisibleColsWidth, cellsAreaBounds.Width) -
                    rowLevel * fLevelIndent;
                if (rightToLeft)
                    cellXNoGridLines = cellsAreaBounds.Right - rowLevel * fLevelIndent - cellWidthNoGridLines;
                else
                    cellXNoGridLines = cellsAreaBounds.X + rowLevel * fLevelIndent;
            }
            else
            {
                cellXNoGridLines = cellX;
                cellWidthNoGridLines = cellWidth;
            }
            cellYNoGridLines = cellY;
            cellHeightNoGridLines = cellHeight;

            iGColDisposition rowTextAlign = GetColDisposition(colOrder);
            bool rowText = rowTextAlign == iGColDisposition.RowText;
            bool aboveRowText = rowTextAlign == iGColDisposition.AboveRowText;
            // The vertical grid line width is taken off the width. For right-to-left the start
            // also moves by it, so the line is removed from the left edge there and from the right
            // edge in left-to-right layout.
            int vGridLinesWidth = GetColVGridLineWidth(colOrder, isGroupRow, rowText);
            cellWidthNoGridLines -= vGridLinesWidth;
            if (rightToLeft)
                cellXNoGridLines += vGridLinesWidth;
            // The horizontal grid line is taken off the height only, leaving y unchanged, so it is
            // removed from the bottom.
            int hGridLinesHeight = GetCellHGridLineWidth(rowIndex, isGroupRow, aboveRowText, null, null);
            cellHeightNoGridLines -= hGridLinesHeight;

            treeButtonBounds = GetTreeButtonBounds(
                cellXNoGridLines, cellYNoGridLines, cellWidthNoGridLines, cellHeightNoGridLines,
                rightToLeft);

            return treeButtonBounds.Contains(x, y);
        }

        /// <summary>
        /// Places the full-size tree button horizontally by the indent from the leading edge and
        /// centers it vertically. DoAdjustTreeButtonLocation may still move it after that.
        /// </summary>
        private Rectangle GetTreeButtonBounds(
            int cellXWithoutGridLines, int cellYWithoutGridLines, int cellWidthWithoutGridLines, int cellHeightWithoutGridLines,
            bool rightToLeft)
        {
            System.Drawing.Size buttonFullSize = GetTreeButtonFullSize();
            int buttonX = GetTreeButtonX(buttonFullSize.Width, cellXWithoutGridLines, cellWidthWithoutGridLines, rightToLeft);
            int buttonY = GetTreeButtonY(buttonFullSize.Height, cellYWithoutGridLines, cellHeightWithoutGridLines);
            return new Rectangle(buttonX, buttonY, buttonFullSize.Width, buttonFullSize.Height);
        }
        private int GetTreeButtonX(int buttonFullWidth,
            int cellXWithoutGridLines, int cellWidthWithoutGridLines, bool rightToLeft)
        {
            // In right-to-left layout the button sits at the right edge, inset by the indent. For
            // x 100, width 200, indent 3 and a 9 pixel button, that is 100 + 200 - 3 - 9 = 288,
            // against 103 for left-to-right.
            if (rightToLeft)
                return cellXWithoutGridLines + cellWidthWithoutGridLines - fTreeButtonIndent - buttonFullWidth;
            return cellXWithoutGridLines + fTreeButtonIndent;
        }
        private int GetTreeButtonY(int buttonFullHeight,
            int cellYWithoutGridLines, int cellHeightWithoutGridLines)
        {
            // Integer division centers the button, and an odd leftover pixel goes below it. For
            // example, y 40, height 20 and a 9 pixel button give 40 + 11 / 2 = 45.
            int buttonY = cellYWithoutGridLines +
                (cellHeightWithoutGridLines - buttonFullHeight) / 2;
            DoAdjustTreeButtonLocation(
                ref buttonY, buttonFullHeight,
                cellYWithoutGridLines, cellHeightWithoutGridLines);
            return buttonY;
        }
        /// <summary>
        /// Removes the tree button area from the content area when the row's tree button state has
        /// the Visible flag and this column carries the button: the tree column when one is chosen,
        /// else the first visible column. The width drops by the area width, and x moves only for
        /// left-to-right, since right-to-left puts the button at the right edge.
        /// </summary>
        private void ExcludeTreeButtonFromCellBounds(
            iGTreeButtonState rowDataTreeButton,
            bool isFirstVisibleCol, int colIndex, bool rightToLeft,
            ref int x, ref int width)
        {
            bool showTreeButton;
            if (IsTreeColSpecified())
            {
                showTreeButton = IsTreeCol(colIndex);
            }
            else
            {
                showTreeButton = isFirstVisibleCol;
            }
            if ((rowDataTreeButton & iGTreeButtonState.Visible) > 0 && showTreeButton)
            {
                int treeButtonAreaW = GetTreeButtonAreaWidth();
                if (!rightToLeft)
                    x = x + treeButtonAreaW;
                width = width - treeButtonAreaW;
            }
        }

        /// <summary>
        /// Finds which element control, if any, lies under the mouse inside a cell or column
        /// header, and returns its bounds. It resolves draw type, flags, image alignment, indent
        /// and drop-down control from the cell, row and column styles, then trims the content area
        /// by the indent. It tests the tree button first, then the X, ellipsis and combo buttons in
        /// that order, and finally the check box in whatever area the buttons leave.
        /// </summary>
        private iGElemControl GetElemControlUnderMouse(
            iGGridSection gridSection, int rowIndex, int colIndex,
            int mouseX, int mouseY, int contentsX, int contentsY,
            int contentsWidth, int contentsHeight, bool rightToLeft,
            bool colHdrInGroupBox, out Rectangle elemControlBounds)
        {
            elemControlBounds = Rectangle.Empty;

            if (gridSection == iGGridSection.Footer)
                return iGElemControl.None;

            iGStyleBase style;
            iGRowData rowData = default(iGRowData);
            iGStyleBase rowStyle, colStyle;
            iGCellDrawType cellDrawType = iGCellDrawType.NotSet;
            iGCellDrawTypeFlags cellDrawTypeFlags = iGCellDrawTypeFlags.NotSet;
            ContentAlignment imageAlign = ContentAlignment.TopLeft;
            iGIndent contentIndent = iGIndent.NotSet;
            IiGDropDownControl dropDownControl = null;
            bool isCurRow = false, isCurCell = false, isReadOnly = false;
            IiGControlPaint controlPaint = null;

            switch (gridSection)
            {
                // Header hit tests use the header paint style and cell hit tests use the cell
                // paint style; the footer already returned above.
                case iGGridSection.Header:
                    controlPaint = fHeaderControlPaintStyle.ControlPaint;
                    break;
                case iGGridSection.Cells:
                    controlPaint = fCellControlPaintStyle.ControlPaint;
                    break;
                case iGGridSection.Footer:
                    break;
            }

            switch (gridSection)
            {
                // Column headers have no row style and are never current or read-only, so their
                // buttons always count as shown.
                case iGGridSection.Header:
                    style = GetColHdrDataInternal(rowIndex, colIndex).Style;
                    rowStyle = null;
                    colStyle = GetColData(colIndex).ColHdrStyle;
                    cellDrawType = GetPropFromStyles_DrawType(style, rowStyle, colStyle);
                    cellDrawTypeFlags = GetPropFromStyles_DrawTypeFlags(style, rowStyle, colStyle);
                    imageAlign = GetPropFromStyles_ImageAlign(style, rowStyle, colStyle);
                    contentIndent = GetPropFromStyles_ContentIndent(style, rowStyle, colStyle);
                    if (rightToLeft)
                        contentIndent = iGAligner.RtlTranslateIndent(contentIndent);
                    dropDownControl = GetPropFromStyles_DropDownControl(style, rowStyle, colStyle);
                    isCurRow = false;
                    isCurCell = false;
                    isReadOnly = false;
                    break;
                case iGGridSection.Cells:
                    style = GetCellDataInternal(rowIndex, colIndex).Style;
                    rowData = GetRowDataInternal(rowIndex);
                    rowStyle = rowData.CellStyle;
                    colStyle = fColDatas[colIndex].CellStyle;
                    cellDrawType = GetPropFromStyles_DrawType(style, rowStyle, colStyle);
                    cellDrawTypeFlags = GetPropFromStyles_DrawTypeFlags(style, rowStyle, colStyle);
                    imageAlign = GetPropFromStyles_ImageAlign(style, rowStyle, colStyle);
                    contentIndent = GetPropFromStyles_ContentIndent(style, rowStyle, colStyle);
                    if (rightToLeft)
                        contentIndent = iGAligner.RtlTranslateIndent(contentIndent);
                    dropDownControl = GetPropFromStyles_DropDownControl(style, rowStyle, colStyle);
                    GetCellCurrentAndReadOnlyStatuses(rowIndex, colIndex,
                        (iGCellStyle)style, (iGCellStyle)rowStyle, (iGCellStyle)colStyle,
                        out isCurRow, out isCurCell, out isReadOnly);
                    break;
                case iGGridSection.Footer:
                    break;
            }

            // The content indent, mirrored for right-to-left, narrows the area on all four sides
            // before any control is located.
            contentsX = contentsX + contentIndent.fLeft;
            contentsY = contentsY + contentIndent.fTop;
            contentsWidth = contentsWidth - (contentIndent.fLeft + contentIndent.fRight);
            contentsHeight = contentsHeight - (contentIndent.fTop + contentIndent.fBottom);

            // Only an exact Visible tree button state is tested here. A hit returns at once, so
            // the tree button takes priority over any cell button.
            if (gridSection == iGGridSection.Cells && rowData.TreeButton == iGTreeButtonState.Visible)
            {
                Rectangle treeButtonBounds;
                if (IsPointOverTreeButton(mouseX, mouseY, rowIndex, this.GetColOrder(colIndex),
                    rowData.Type, rowData.Level, contentsX, contentsY, contentsWidth, contentsHeight, out treeButtonBounds))
                {
                    elemControlBounds = treeButtonBounds;
                    return iGElemControl.TreeButton;
                }
            }

            bool showCellButtons = this.ShowButtonsInCell(
                gridSection, isCurRow, isCurCell,
                isReadOnly);

            // Check X-button, EllipsisButton and ComboButton.
            if (this.ShouldDrawXButton(gridSection, colHdrInGroupBox) && showCellButtons &&
                GetElemControlUnderMouseCheckCellButton(mouseX, mouseY, rightToLeft,
                    ref contentsX, ref contentsY, ref contentsWidth, ref contentsHeight, ref elemControlBounds))
            {
                return iGElemControl.XButton;
            }
            // Each missed check moves the remaining area past that button, so each later button is
            // looked for in the space beside the earlier ones.
            if (ShouldDrawEllipsisButton(cellDrawTypeFlags) && showCellButtons &&
                GetElemControlUnderMouseCheckCellButton(mouseX, mouseY, rightToLeft,
                    ref contentsX, ref contentsY, ref contentsWidth, ref contentsHeight, ref elemControlBounds))
            {
                return iGElemControl.EllipsisButton;
            }
            if (this.ShouldDrawComboButton(cellDrawType, cellDrawTypeFlags, dropDownControl) && showCellButtons &&
                GetElemControlUnderMouseCheckCellButton(mouseX, mouseY, rightToLeft,
                    ref contentsX, ref contentsY, ref contentsWidth, ref contentsHeight, ref elemControlBounds))
            {
                return iGElemControl.ComboButton;
            }

            // The check box is aligned in whatever space the buttons left, using the resolved
            // image alignment; a check box of zero size can't be hit.
            if (cellDrawType == iGCellDrawType.Check)
            {
                Size checkSize = GetCheckBoxFullSize(controlPaint);
                if (checkSize.Width <= 0 || checkSize.Height <= 0)
                    return iGElemControl.None;
                iGAligner.AdjustImageLocation(ref contentsX, ref contentsY,
                        contentsWidth, contentsHeight, checkSize.Width, checkSize.Height,
                        imageAlign, iGIndent.Zero, rightToLeft);
                Rectangle checkRect = new Rectangle(contentsX, contentsY, checkSize.Width, checkSize.Height);
                if (checkRect.Contains(mouseX, mouseY))
                {
                    elemControlBounds = checkRect;
                    return iGElemControl.CheckBox;
                }
            }

            return iGElemControl.None;
        }

        /// <summary>
        /// Tests one cell button in the current content area. On a hit it stores the bounds and
        /// returns true. On a miss it takes the button width plus one gap pixel off the area,
        /// moving x for right-to-left with the same arithmetic as ExcludeCellButtonFromCellBounds,
        /// and leaves the rectangle unchanged.
        /// </summary>
        private bool GetElemControlUnderMouseCheckCellButton(
            int mouseX, int mouseY, bool rightToLeft,
            ref int contentsX, ref int contentsY, ref int contentsWidth, ref int contentsHeight,
            ref Rectangle cellButtonRect)
        {
            Rectangle buttonBounds = this.GetCellButtonBounds(contentsX, contentsY, contentsWidth, contentsHeight, rightToLeft);
            if (buttonBounds.Contains(mouseX, mouseY))
            {
                cellButtonRect = buttonBounds;
                return true;
            }
            int cellButtonW = buttonBounds.Width + 1;
            contentsWidth = contentsWidth - cellButtonW;
            if (rightToLeft)
                contentsX = contentsX + cellButtonW;
            return false;
        }

        ///<summary>
        ///The set of properties which allow you to set up the footer.
        ///</summary>
        [
        TypeConverter("EvteRio.Windows.iGridLib.Design.iGExpandableTypeConverter, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Category("iGrid Areas"),
        Description("The set of properties which allow you to set up the footer.")
        ]
        public iGFooter Footer
        {
            get
            {
                // The footer object is created on first access and kept, so Footer never returns
                // null.
                if (fFooter == null)
                    fFooter = new iGFooter(this);
                return fFooter;
            }
        }
        /// <summary>
        /// ShouldSerializeFooter and ResetFooter follow the designer's ShouldSerialize/Reset naming
        /// pattern. Reading Footer here creates the footer object if it does not exist yet.
        /// </summary>
        private bool ShouldSerializeFooter()
        {
            return iGInternalInfrastructure.IsComplexPropertyModified(Footer);
        }
        private void ResetFooter()
        {
            iGInternalInfrastructure.ResetComplexProperty(Footer);
        }

        ///<summary>
        ///Determines whether footer summaries are recalculated on all relevant events.
        ///</summary>
        [
        DefaultValue(true),
        Category("Behavior"),
        Description("Determines whether footer summaries are recalculated on all relevant events.")
        ]
        public bool AutoUpdateFooterSummaries
        {
            // Only stores the flag; changing it does not recalculate any summaries by itself.
            get { return fAutoUpdateFooterSummaries; }
            set { fAutoUpdateFooterSummaries = value; }
        }

        /// <summary>
        /// Counts the footer cells with a non-zero summary type across every column and footer row.
        /// With no footer rows or no columns, the count stays zero. Example: 3 columns and 2 footer
        /// rows with summaries in 2 of the cells give 2.
        /// </summary>
        private void UpdateFooterSummaryCount()
        {
            fFooterSummaryCount = 0;
            for (int colIndex = 0; colIndex < fColCount; colIndex++)
            {
                for (int rowIndex = 0; rowIndex < fFooterRowCount; rowIndex++)
                {
                    if (GetFooterCellDataInternal(rowIndex, colIndex).SummaryType != 0)
                        fFooterSummaryCount++;
                }
            }
        }

        /// <summary>
        /// Public wrapper around UpdateFooterSummariesInternal for recalculating footer summaries
        /// on request.
        /// </summary>
        public void UpdateFooterSummaries()
        {
            UpdateFooterSummariesInternal();
        }
    }
}
