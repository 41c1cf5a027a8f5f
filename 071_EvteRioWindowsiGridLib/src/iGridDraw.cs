/*
 * Part of the iGrid control that draws footer cells onto any Graphics, draws the control border
 * and works out the tree-line shape for each row's level indent. It also raises the
 * dynamic-formatting and custom-draw events, holds the tree-line, level-indent and custom-paint
 * properties, and turns edit requests into text-box, drop-down or check-box editing. Public
 * methods take zero-based column indexes and add one before using internal arrays; the event
 * helpers subtract one again before handing indexes to handlers. The fAdjustDrawingForPrinter flag
 * is set by DrawFooterCellContents for the length of its call and passed into every formatting
 * event built here. The tree-line pen fTreeBranchPen is created lazily and shared by
 * DrawTreeBranch and the tree-line properties, and most setters repaint only while fRedraw is
 * true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace EvteRio.Windows.iGridLib {
    public partial class iGrid : Control, ISupportInitialize, ICustomTypeDescriptor {
        #region draw methods (public)

        /// <summary>
        /// Draws one footer cell into a caller-supplied Graphics, which may be a printer surface.
        /// It validates the arguments, resolves colors and font, and passes everything to
        /// DrawUniCellContents for the Footer section. Footer rows have no row style here, so
        /// rowStyle stays null and only the cell and column styles feed the formatting.
        /// </summary>
        public void DrawFooterCellContents(Graphics g, int rowIndex, int colIndex, int x, int y, int width, int height, bool drawBackground, int backgroundX, int backgroundY, int backgroundWidth, int backgroundHeight, bool adjustForPrinter) {
            // Internal column indexes are one greater than the public ones, so a caller's column 0
            // becomes internal 1, reads fColDatas[1], and is reported back to event handlers as 0.
            colIndex++;

            if (g == null) throw new ArgumentNullException("g");
            // The index check runs after the increment, so it validates the internal column index.
            CheckFooterCellIndexes(rowIndex, colIndex);
            if (width < 0) throw new ArgumentOutOfRangeException("width", "Width cannot be negative");
            if (height < 0) throw new ArgumentOutOfRangeException("height", "Height cannot be negative");
            // The background rectangle is checked only when drawBackground is true; otherwise its
            // values are passed on but not validated.
            if (drawBackground) {
                if (backgroundWidth < 0) throw new ArgumentOutOfRangeException("backgroundWidth", "The background width cannot be negative");
                if (backgroundHeight < 0) throw new ArgumentOutOfRangeException("backgroundHeight", "The background height cannot be negative");
            }

            iGFooterCellData cd = GetFooterCellData(rowIndex, colIndex);
            iGFooterCellStyle cellStyle = cd.Style;
            iGColData colData = fColDatas[colIndex];
            iGFooterCellStyle rowStyle = null;

            IiGControlPaint controlPaint;
            // When drawing for a printer, a grid that would render with XP visual styles switches
            // to the plain painter cControlPaintPlain; screen drawing keeps the configured
            // painter.
            if (adjustForPrinter && fCellControlPaintStyle.RenderWithXPStyles) controlPaint = cControlPaintPlain;
            else controlPaint = fCellControlPaintStyle.ControlPaint;

            iGControlState state = Enabled ? iGControlState.Normal : iGControlState.Disabled;

            // The printer flag is set before both the formatting lookup and the draw, so any
            // dynamic-formatting helper in this file that runs meanwhile reports printer mode in
            // its event args.
            fAdjustDrawingForPrinter = adjustForPrinter;
            Color backColor; Color foreColor; Font font;
            // All the selection, hot and focus arguments are false, so the footer cell's colors
            // and font are resolved as for an unselected cell.
            GetUniCellFormattingNoSelected(iGGridSection.Footer, rowIndex, colIndex, cellStyle, rowStyle, colData.CellStyle, state, false, false, false, false, out backColor, out foreColor, out font);

            // The finally block clears the printer flag even if drawing throws, so later screen
            // paints do not report printer mode to handlers.
            try {
                // The long fixed argument list draws with no selection, a tree button state of
                // Absent, a branch state of None, no sort order and sort index -1. Only the
                // position, sizes, value, auxiliary value, image index, styles and the formatting
                // resolved above change from call to call.
                DrawUniCellContents(iGGridSection.Footer, g, controlPaint, rowIndex, colIndex, true, x, y, width, height, drawBackground, backgroundX, backgroundY, backgroundWidth, backgroundHeight, cd.Value, cd.AuxValue, cd.ImageIndex, cellStyle, rowStyle, colData.CellStyle, false, false, false, false, false, state, false, false, false, iGTreeButtonState.Absent, true, Size.Empty, 0, iGTreeBranchState.None, null, false, false, false, backColor, foreColor, font, null, iGSortOrder.None, -1, false, false, false, false);
            }
            finally {
                fAdjustDrawingForPrinter = false;
            }

        }

        /// <summary>
        /// Draws the outer border according to fBorderStyle. Its thickness matches what
        /// GetEffectiveBorderWidth reports, and for None no case matches, so nothing is drawn.
        /// </summary>
        private void DrawBorder(Graphics g, int x, int y, int width, int height) {
            switch (fBorderStyle) {
                case iGBorderStyle.System:
                    if (fIsAppRenderedWithVisualStyles) {
                        // DrawRectangle covers width plus one pixels, so width - 1 keeps the outer
                        // line inside the bounds. With width 100 it spans x to x + 99, and the
                        // inner rectangle (width - 3) spans x + 1 to x + 98, giving a two-pixel
                        // border.
                        g.DrawRectangle(iGOSThemeManager.BorderPenOuter, x, y, width - 1, height - 1);
                        g.DrawRectangle(iGOSThemeManager.BorderPenInner, x + 1, y + 1, width - 3, height - 3);
                    }
                    else {
                        ControlPaint.DrawBorder3D(g, x, y, width, height, Border3DStyle.Sunken);
                    }
                    break;

                case iGBorderStyle.Standard:
                    ControlPaint.DrawBorder3D(g, x, y, width, height, Border3DStyle.Sunken);
                    break;

                case iGBorderStyle.Flat:
                    // With a one-pixel pen the rectangle is shrunk by one so its right and bottom
                    // edges land at width - 1 and height - 1, as in the System branch; wider pens
                    // rely on Inset alignment to stay inside the bounds.
                    if (fBorderWidth == 1) { width--; height--; }
                    Pen pen = new Pen(fBorderColor, fBorderWidth);
                    pen.Alignment = PenAlignment.Inset;
                    g.DrawRectangle(pen, x, y, width, height);
                    break;
            }
        }

        /// <summary>Returns the width of the border that the grid draws.</summary>
        public int GetEffectiveBorderWidth() {
            // The values mirror DrawBorder: 2 for the two one-pixel rectangles in themed System
            // mode, fBorder3DSize for the unthemed 3D border, the pen width for Flat, and 0 when
            // no border is drawn.
            switch (fBorderStyle) {
                case iGBorderStyle.System: return fIsAppRenderedWithVisualStyles ? 2 : fBorder3DSize;
                case iGBorderStyle.Standard: return fBorder3DSize;
                case iGBorderStyle.Flat: return fBorderWidth;
                default: return 0; // iGBorderStyle.None
            }
        }

        /// <summary>
        /// Fills the specified list with the state of the tree nodes above the row in the level indent.
        /// The state of each node is represented by its iGTreeBranchState value. The list is filled only with relevant data.
        /// If checkAllLevels is true, collects the tree lines state for all lines in the level indent, otherwise - only for the last level.
        /// </summary>
        internal void FillTreeBranchData(List<iGTreeBranchState> data, int rowIndex, bool checkAllLevels, iGIsRowVisibleDelegate isRowVisible) {
            // Only non-frozen rows are accepted, and the upward scan below likewise stops at
            // fFrozenRowCount, so frozen rows never take part in tree lines.
            if (data == null) throw new ArgumentNullException("data");
            if (rowIndex < fFrozenRowCount || rowIndex >= fRowCount) throw new ArgumentOutOfRangeException("rowIndex");

            int rowDataLevel = GetRowDataInternal(rowIndex).Level;
            // downLevel is the lowest level not yet closed by a following row. It starts just
            // below this row's level and falls as shallower rows are found.
            int downLevel = rowDataLevel + 1;

            int upRowIndex = rowIndex;
            // Entries below the row's level are kept as the caller passed them, while this row's
            // level and everything deeper are reset to NotSpecified so the scan can fill them.
            AdjustTreeBranchDataInternal(data, rowDataLevel);
            for (int i = rowDataLevel; i < data.Count; i++) data[i] = iGTreeBranchState.NotSpecified;

            // A root row with root lines hidden gets no branch at all and needs no scan.
            if (rowDataLevel == 0 && !fTreeLinesShowRootLines) {
                data[rowDataLevel] = iGTreeBranchState.None;
                return;
            }

            // row before that has down line
            if (rowDataLevel > 0 && data[rowDataLevel - 1] == iGTreeBranchState.Down) data[rowDataLevel - 1] = iGTreeBranchState.Full;

            // The loop runs one step past the last row; r == fRowCount acts as a sentinel at level
            // -1 that closes every open level.
            for (int r = rowIndex + 1; r <= fRowCount; r++) {

                int rowLevel;
                if (r == fRowCount) rowLevel = -1;
                else {
                    iGRowData rowData = GetRowDataInternal(r);
                    // A non-normal row, when a tree column is specified, also counts as level -1
                    // and ends all branches above it.
                    if (rowData.Type != iGRowType.Normal && IsTreeColSpecified()) rowLevel = -1;
                    else {
                        // Invisible rows are skipped, using the caller's visibility delegate when
                        // one is supplied and the row's own visibility flags otherwise.
                        if (isRowVisible != null) {
                            if (!isRowVisible(r)) continue;
                        }
                        else if (!IsRowVisibleInternal(rowData.Visible, rowData.VisibleParentExpanded, rowData.VisibleFiltered)) continue;
                        rowLevel = rowData.Level;
                    }
                }

                // A following row at or above the current open depth closes levels. The inner loop
                // then walks upward from upRowIndex to decide whether the branch at rowLevel
                // connects to a row above.
                if (rowLevel < downLevel) {
                    iGTreeBranchState control = iGTreeBranchState.None;
                    while (upRowIndex >= fFrozenRowCount) {
                        int upLevel;
                        iGRowData upRowData = GetRowDataInternal(upRowIndex);
                        // Non-normal rows get int.MinValue, so the upLevel < rowLevel check below
                        // always stops the upward walk there.
                        if (upRowData.Type != iGRowType.Normal && IsTreeColSpecified()) upLevel = int.MinValue;
                        else {
                            if (isRowVisible != null) {
                                if (!isRowVisible(upRowIndex)) { upRowIndex--; continue; }
                            }
                            else if (!IsRowVisibleInternal(upRowData.Visible, upRowData.VisibleParentExpanded, upRowData.VisibleFiltered)) { upRowIndex--; continue; }
                            upLevel = upRowData.Level;
                        }

                        // check if there are no Down and Up in the plane and set them to None where appropriate
                        if (downLevel == rowDataLevel + 1 && rowLevel < rowDataLevel && upRowIndex < rowIndex) {
                            if (upLevel == rowDataLevel || upLevel == rowDataLevel - 1) {
                                if (data[rowDataLevel] == iGTreeBranchState.NotSpecified) {
                                    data[rowDataLevel] = iGTreeBranchState.Up;
                                    // On reaching the end of rows, the walk stops and the loop
                                    // below still marks skipped levels; otherwise, in single-level
                                    // mode, the answer for this row's level is final.
                                    if (r == fRowCount) break;
                                    if (!checkAllLevels) return;
                                }
                            }
                            else if (upLevel < rowDataLevel && data[rowDataLevel] == iGTreeBranchState.NotSpecified) {
                                data[rowDataLevel] = iGTreeBranchState.None;
                                if (r == fRowCount) break;
                                if (!checkAllLevels) return;
                            }
                        }

                        // An upper row at the same level as the closing row, or at its parent
                        // level, can connect to the branch. For example, with rows at levels 0, 1,
                        // 1, the middle row first sees itself (control becomes Down), then the
                        // parent (Down becomes Full), so its entry is Full. The last row, reaching
                        // the end of rows, gets Up from the block above.
                        if (upLevel == rowLevel || upLevel == rowLevel - 1) {
                            bool stop = true;
                            if (downLevel == rowDataLevel + 1 && rowLevel == rowDataLevel) {
                                // When the following row is a sibling of this row, the first match
                                // (this row itself) only records Down and keeps walking. A second
                                // match upgrades it to Full and stops.
                                if (control == iGTreeBranchState.None) {
                                    control = iGTreeBranchState.Down;
                                    stop = false;
                                }
                                else if (control == iGTreeBranchState.Down) control = iGTreeBranchState.Full;
                                else stop = false;
                            }
                            else control = iGTreeBranchState.Full;

                            if (stop) {
                                // Stepping past a same-level row means the next closing row starts
                                // its walk above that sibling rather than meeting it again.
                                if (upLevel == rowLevel) upRowIndex--;
                                break;
                            }
                        }

                        if (upLevel < rowLevel) break;
                        upRowIndex--;
                    }

                    // Levels strictly between the closing row and the lowest open level that are
                    // still undecided become Right. With a row at level 2 followed by one at level
                    // 0, levels 2 and 1 are set to Right unless already set.
                    for (int d = downLevel - 1; d > rowLevel; d--) {
                        if (data[d] == iGTreeBranchState.NotSpecified) data[d] = iGTreeBranchState.Right;
                    }
                    // The sentinel level -1 has no list entry, so it is neither written nor used
                    // as the new downLevel.
                    if (rowLevel != -1) {
                        if (rowLevel == 0 && !fTreeLinesShowRootLines) data[rowLevel] = iGTreeBranchState.None;
                        else data[rowLevel] = control;
                        // Lowering downLevel means later rows only close levels shallower than
                        // this one.
                        downLevel = rowLevel;
                    }
                    if (!checkAllLevels) return;
                }
                // Another root row follows, so the plane for the tree lines is closed and no
                // deeper row can affect these lines.
                if (rowLevel == 0) break; // another root row follows, thus the plane for the tree lines is closed
            }
        }

        /// <summary>
        /// Pads the list with NotSpecified until index rowDataLevel exists. For example, a list of
        /// count 1 and level 2 gains two entries.
        /// </summary>
        private void AdjustTreeBranchDataInternal(List<iGTreeBranchState> data, int rowDataLevel) {
            while (data.Count <= rowDataLevel) data.Add(iGTreeBranchState.NotSpecified);
        }

        /// <summary>
        /// A custom pen passed by the caller takes precedence; otherwise the shared lazily created
        /// grid pen is used.
        /// </summary>
        private void DrawTreeBranch(Graphics g, int x1, int y1, int x2, int y2, Pen customTreeLinesPen) {
            Pen pen;
            if (customTreeLinesPen != null) pen = customTreeLinesPen;
            else {
                AdjustTreeBranchPen();
                pen = fTreeBranchPen;
            }
            g.DrawLine(pen, x1, y1, x2, y2);
        }

        /// <summary>
        /// Creates the shared pen on first need, dotted and in the default color. These are the
        /// same defaults the TreeLineColor and TreeLineDashStyle getters report while the pen does
        /// not exist.
        /// </summary>
        private void AdjustTreeBranchPen() {
            if (fTreeBranchPen == null) {
                fTreeBranchPen = new Pen(iGTreeLines.cDefaultColor, 1.0f);
                fTreeBranchPen.DashStyle = DashStyle.Dot;
            }
        }

        #endregion draw methods (public)
        #region event handlers (private)

        /// <summary>
        /// Each Do helper builds event args with the column converted back to the public zero-based
        /// index, raises the event, and copies back the values the handlers left in the args. Here
        /// the StringFormat may be replaced outright.
        /// </summary>
        private void DoCellDynamicStringFormat(int rowIndex, int colIndex, ref StringFormat stringFormat) {
            iGCellDynamicStringFormatEventArgs e = new iGCellDynamicStringFormatEventArgs(rowIndex, colIndex - 1, stringFormat);
            OnCellDynamicStringFormat(e);
            stringFormat = e.StringFormat;
        }

        private void DoFooterCellDynamicStringFormat(int rowIndex, int colIndex, ref StringFormat stringFormat) {
            // The footer helpers also pass the footer cell's Total, read with the internal column
            // index before it is converted.
            iGFooterCellDynamicStringFormatEventArgs e = new iGFooterCellDynamicStringFormatEventArgs(rowIndex, colIndex - 1, GetFooterCellDataInternal(rowIndex, colIndex).Total, stringFormat);
            OnFooterCellDynamicStringFormat(e);
            stringFormat = e.StringFormat;
        }

        private void DoCellDynamicFormatting(int rowIndex, int colIndex, bool cellSelected, bool rowSelected, ref Color backColor, ref Color foreColor, ref Font font) {
            // fAdjustDrawingForPrinter is passed along so handlers can tell printer drawing from
            // screen drawing, together with the cell and row selection flags.
            iGCellDynamicFormattingEventArgs e = new iGCellDynamicFormattingEventArgs(rowIndex, colIndex - 1, cellSelected, rowSelected, fAdjustDrawingForPrinter, backColor, foreColor, font);
            OnCellDynamicFormatting(e);
            backColor = e.BackColor;
            foreColor = e.ForeColor;
            font = e.Font;
        }

        private void DoColHdrDynamicFormatting(int rowIndex, int colIndex, iGControlState state, ref Color backColor, ref Color foreColor, ref Font font) {
            // Header formatting also passes the control state, so handlers can format differently
            // for each state.
            iGColHdrDynamicFormattingEventArgs e = new iGColHdrDynamicFormattingEventArgs(rowIndex, colIndex - 1, state, fAdjustDrawingForPrinter, backColor, foreColor, font);
            OnColHdrDynamicFormatting(e);
            backColor = e.BackColor;
            foreColor = e.ForeColor;
            font = e.Font;
        }

        private void DoFooterCellDynamicFormatting(int rowIndex, int colIndex, ref Color backColor, ref Color foreColor, ref Font font) {
            // Besides the Total, footer formatting passes the printer flag just as the cell
            // formatting helper does.
            iGFooterCellDynamicFormattingEventArgs e = new iGFooterCellDynamicFormattingEventArgs(rowIndex, colIndex - 1, GetFooterCellDataInternal(rowIndex, colIndex).Total, fAdjustDrawingForPrinter, backColor, foreColor, font);
            OnFooterCellDynamicFormatting(e);
            backColor = e.BackColor;
            foreColor = e.ForeColor;
            font = e.Font;
        }

        /// <summary>
        /// Returns whatever DoDefault value the handlers leave in the event args.
        /// </summary>
        private bool DoCustomDrawLevelIndentPart(int rowIndex, int partIndex, Graphics graphics, Rectangle bounds) {
            iGCustomDrawLevelIndentPartEventArgs e = new iGCustomDrawLevelIndentPartEventArgs(rowIndex, partIndex, graphics, bounds);
            OnCustomDrawLevelIndentPart(e);
            return e.DoDefault;
        }

        /// <summary>
        /// The background and post-paint helpers both pass the whole ClientRectangle along with the
        /// clip rectangle being painted.
        /// </summary>
        private void DoCustomDrawBackground(Graphics graphics, Rectangle clipRectangle) {
            iGCustomDrawControlEventArgs e = new iGCustomDrawControlEventArgs(graphics, ClientRectangle, clipRectangle);
            OnCustomDrawBackground(e);
        }

        private void DoPostPaint(Graphics graphics, Rectangle clipRectangle) {
            // PostPaint reuses the same event args type as CustomDrawBackground.
            iGCustomDrawControlEventArgs e = new iGCustomDrawControlEventArgs(graphics, ClientRectangle, clipRectangle);
            OnPostPaint(e);
        }

        #endregion event handlers (private)
        #region event methods (protected)

        /// <summary>
        /// Each protected virtual On method raises its event only when it has subscribers; a
        /// derived class can override it to act before or instead of the handlers.
        /// </summary>
        protected virtual void OnCustomDrawLevelIndentPart(iGCustomDrawLevelIndentPartEventArgs e) {
            if (CustomDrawLevelIndentPart != null) CustomDrawLevelIndentPart(this, e);
        }

        protected virtual void OnCustomDrawBackground(iGCustomDrawControlEventArgs e) {
            if (CustomDrawBackground != null) CustomDrawBackground(this, e);
        }

        protected virtual void OnPostPaint(iGCustomDrawControlEventArgs e) {
            if (PostPaint != null) PostPaint(this, e);
        }

        protected virtual void OnCellDynamicFormatting(iGCellDynamicFormattingEventArgs e) {
            if (CellDynamicFormatting != null) CellDynamicFormatting(this, e);
        }

        protected virtual void OnCellDynamicStringFormat(iGCellDynamicStringFormatEventArgs e) {
            if (CellDynamicStringFormat != null) CellDynamicStringFormat(this, e);
        }

        protected virtual void OnCustomDrawCellForeground(iGCustomDrawCellEventArgs e) {
            if (CustomDrawCellForeground != null) CustomDrawCellForeground(this, e);
        }

        protected virtual void OnCustomDrawCellBackground(iGCustomDrawCellEventArgs e) {
            if (CustomDrawCellBackground != null) CustomDrawCellBackground(this, e);
        }

        protected virtual void OnCustomDrawCellEllipsisButtonForeground(iGCustomDrawEllipsisButtonEventArgs e) {
            if (CustomDrawCellEllipsisButtonForeground != null) CustomDrawCellEllipsisButtonForeground(this, e);
        }

        protected virtual void OnCustomDrawCellEllipsisButtonBackground(iGCustomDrawEllipsisButtonEventArgs e) {
            if (CustomDrawCellEllipsisButtonBackground != null) CustomDrawCellEllipsisButtonBackground(this, e);
        }

        protected virtual void OnCustomDrawCellComboButton(iGCustomDrawComboButtonEventArgs e) {
            if (CustomDrawCellComboButton != null) CustomDrawCellComboButton(this, e);
        }

        protected virtual void OnCustomDrawColHdrComboButton(iGCustomDrawComboButtonEventArgs e) {
            if (CustomDrawColHdrComboButton != null) CustomDrawColHdrComboButton(this, e);
        }

        protected virtual void OnColHdrDynamicFormatting(iGColHdrDynamicFormattingEventArgs e) {
            if (ColHdrDynamicFormatting != null) ColHdrDynamicFormatting(this, e);
        }

        #endregion event methods (protected)
        #region Tree Lines properties & stuff

        /// <summary>Gets or sets whether to fill the level area of a row with the row style’s background color and the selection background color (if it is selected).</summary>
        [Category("Appearance"), Description("Determines whether to fill the level area of a row with the row style’s background color and the selection background color (if it is selected).")]
        [DefaultValue(true)]
        public bool ColorizeRowLevelIndent {
            get { return fColorizeRowLevelIndent; }
            set {
                // This setter has no equality check, so assigning the current value still repaints
                // when fRedraw is true.
                fColorizeRowLevelIndent = value;
                if (fRedraw) Invalidate();
            }
        }

        /// <summary>
        /// The internal tree-line settings store their value and repaint when fRedraw is true.
        /// </summary>
        internal bool TreeLinesVisible {
            get { return fTreeLinesVisible; }
            set {
                fTreeLinesVisible = value;
                if (fRedraw) Invalidate();
            }
        }

        internal bool TreeLinesShowRootLines {
            get { return fTreeLinesShowRootLines; }
            set {
                fTreeLinesShowRootLines = value;
                if (fRedraw) Invalidate();
            }
        }

        internal Color TreeLineColor {
            get {
                // Reading the color never creates the pen; without one it reports the same default
                // that AdjustTreeBranchPen would use.
                if (fTreeBranchPen == null) return iGTreeLines.cDefaultColor;
                else return fTreeBranchPen.Color;
            }
            set {
                // Comparing through the getter means that assigning the default color while no pen
                // exists returns early without allocating one.
                if (TreeLineColor == value) return;
                AdjustTreeBranchPen();
                fTreeBranchPen.Color = value;
                if (fRedraw) Invalidate();
            }
        }

        internal DashStyle TreeLineDashStyle {
            get {
                if (fTreeBranchPen == null) return DashStyle.Dot;
                else return fTreeBranchPen.DashStyle;
            }
            set {
                // As with the color, assigning Dot while no pen exists leaves the pen uncreated.
                if (TreeLineDashStyle == value) return;
                AdjustTreeBranchPen();
                fTreeBranchPen.DashStyle = value;
                if (fRedraw) Invalidate();
            }
        }

        /// <summary>Gets the tree lines properties.</summary>
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), TypeConverter("EvteRio.Windows.iGridLib.Design.iGExpandableTypeConverter, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0")]
        public iGTreeLines TreeLines {
            get {
                // The TreeLines object is created on first access and bound to this grid.
                if (fTreeLines == null) fTreeLines = new iGTreeLines(this);
                return fTreeLines;
            }
        }
        /// <summary>
        /// ShouldSerializeTreeLines and ResetTreeLines follow the WinForms naming pattern the
        /// designer uses to decide whether to serialize TreeLines and how to reset it.
        /// </summary>
        private bool ShouldSerializeTreeLines() {
            return iGInternalInfrastructure.IsComplexPropertyModified(TreeLines);
        }
        private void ResetTreeLines() {
            iGInternalInfrastructure.ResetComplexProperty(TreeLines);
        }

        #endregion Tree Lines properties & stuff
        #region Cell Appearance & Behavior

        /// <summary>Gets or sets whether to stretch the combo button to the cell height.</summary>
        [Category("Appearance"), Description("Determines whether to stretch the combo button to the cell height.")]
        [DefaultValue(false)]
        public bool StretchComboButton {
            get { return fStretchComboButton; }
            set {
                // The setter stores the value and repaints when fRedraw is true, even if the value
                // is unchanged.
                fStretchComboButton = value;
                if (fRedraw) Invalidate();
            }
        }

        #endregion Cell Appearance & Behavior
        #region general property stuff

        /// <summary>Gets or sets the object which implements custom drawing of grid controls.</summary>
        [Category("Appearance"), Description("The object which implements custom drawing of grid controls.")]
        [DefaultValue(null)]
        public IiGControlPaint CustomControlPaint {
            get { return fCustomControlPaint; }
            // The painter is forwarded to both scroll bars, and the level indent values are
            // recomputed before repainting.
            set {
                fCustomControlPaint = value;
                fVScrollBar.CustomControlPaint = value;
                fHScrollBar.CustomControlPaint = value;
                UpdateLevelIndentVars();
                if (fRedraw) Invalidate();
            }
        }

        /// <summary>Gets the width of the area occupied by the level indent with visible parts (size of the tree button and level tabs).</summary>
        [Browsable(false)]
        public int LevelIndent {
            get { return fLevelIndent; }
        }

        /// <summary>Gets or sets the custom width of the area occupied by the level indent. Clear the property value to calculate the level indent width automatically.</summary>
        [Category("Appearance"), Description("The custom width of the area occupied by the level indent. Clear the property value to calculate the level indent width automatically.")]
        [DefaultValue(null)]
        public int? LevelIndentOverride {
            get { return fLevelIndentOverride; }
            set {
                // Only negative numbers are rejected; null compares as not less than 0, so
                // assigning null passes and returns the indent to automatic sizing. Assigning -1
                // throws.
                if (value < 0) throw new ArgumentOutOfRangeException();
                if (fLevelIndentOverride == value) return;
                fLevelIndentOverride = value;
                UpdateLevelIndentVars();
                // A change in indent width uses the helper that also adjusts the scroll bars, not
                // just a repaint.
                InvalidateGridAndAdjustScrollBarsIfRedraw();
            }
        }

        /// <summary>Gets the size of the area occupied by the level indent. Returns the width of the area occupied by the level indent. It is caluclated automatically, does not take into account the LevelIndentOverride value.</summary>
        [Browsable(false)]
        public int LevelIndentAutoValue {
            // The tree button's full width plus the indent on both sides; for example, a 9-pixel
            // button with the default indent of 3 gives 15.
            get { return GetTreeButtonFullSize().Width + 2 * fTreeButtonIndent; }
        }

        /// <summary>Gets or sets the indent around tree button.</summary>
        [Category("Appearance"), Description("The indent around tree button.")]
        [DefaultValue(3)]
        public int TreeButtonIndent {
            get { return fTreeButtonIndent; }
            set {
                // Negative indents throw, and an unchanged value returns before the level indent
                // values are recomputed.
                if (value < 0) throw new ArgumentOutOfRangeException();
                if (fTreeButtonIndent == value) return;
                fTreeButtonIndent = value;
                UpdateLevelIndentVars();
                if (fRedraw) Invalidate();
            }
        }

        /// <summary>Determines whether custom background is drawn with the CustomDrawBackground event.</summary>
        [Category("Appearance"), Description("Determines whether custom background is drawn with the CustomDrawBackground event.")]
        [DefaultValue(false)]
        public bool DrawCustomBackground {
            get { return fDrawCustomBackground; }
            set {
                // An unchanged value returns early, so no repaint is requested.
                if (fDrawCustomBackground == value) return;
                fDrawCustomBackground = value;
                if (fRedraw) Invalidate();
            }
        }

        /// <summary>Gets or sets whether custom painting over the grid contents with the PostPaint event is enabled.</summary>
        [Category("Appearance"), Description("Enables custom painting over the grid contents with the PostPaint event.")]
        [DefaultValue(false)]
        public bool PostPaintEnabled {
            get { return fPostPaintEnabled; }
            set {
                // Likewise, repaint happens only when the value actually changes.
                if (fPostPaintEnabled == value) return;
                fPostPaintEnabled = value;
                if (fRedraw) Invalidate();
            }
        }

        #endregion general property stuff
        #region events (custom draw etc)

        /// <summary>Occurs when iGrid needs to get the text and image displayed in a cell. Use this event to dynamically specify them.</summary>
        [Category("Cell Appearance"), Description("Occurs when iGrid needs to get the text and image displayed in a cell. Use this event to dynamically specify them.")]
        public event iGCellDynamicContentsEventHandler CellDynamicContents;

        /// <summary>Occurs when iGrid determines the font, background and foreground colors of a cell while drawing. Allows you to adjust the colors and font dynamically. </summary>
        [Category("Cell Appearance"), Description("Occurs when iGrid determines the font, background and foreground colors of a cell while drawing. Allows you to adjust the colors and font dynamically.")]
        public event iGCellDynamicFormattingEventHandler CellDynamicFormatting;

        /// <summary>Occurs when the grid determines the StringFormat object to draw the text in a cell. Allows you to adjust the string format dynamically.</summary>
        [Category("Cell Appearance"), Description("Occurs when the grid determines the StringFormat object to draw the text in a cell. Allows you to adjust the string format dynamically.")]
        public event iGCellDynamicStringFormatEventHandler CellDynamicStringFormat;

        /// <summary>Occurs when the foreground of a custom draw cell is redrawn.</summary>
        [Category("Cell Appearance"), Description("Occurs when the foreground of a custom draw cell is redrawn.")]
        public event iGCustomDrawCellEventHandler CustomDrawCellForeground;

        /// <summary>Occurs when the background of a custom draw cell is redrawn.</summary>
        [Category("Cell Appearance"), Description("Occurs when the background of a custom draw cell is redrawn.")]
        public event iGCustomDrawCellEventHandler CustomDrawCellBackground;

        /// <summary>Occurs when the grid needs the width enough to display the contents of a custom draw cell without clipping.</summary>
        [Category("Cell Appearance"), Description("Occurs when the grid needs the width enough to display the contents of a custom draw cell without clipping.")]
        public event iGCustomDrawCellGetWidthEventHandler CustomDrawCellGetWidth;

        /// <summary>Occurs when the grid needs the height enough to display the contents of a custom draw cell without clipping.</summary>
        [Category("Cell Appearance"), Description("Occurs when the grid needs the height enough to display the contents of a custom draw cell without clipping.")]
        public event iGCustomDrawCellGetHeightEventHandler CustomDrawCellGetHeight;

        /// <summary>Occurs when the background of a cell ellipsis button is redrawn.</summary>
        [Category("Cell Appearance"), Description("Occurs when the background of a cell ellipsis button is redrawn.")]
        public event iGCustomDrawEllipsisButtonEventHandler CustomDrawCellEllipsisButtonBackground;

        /// <summary>Occurs when the foreground of a cell ellipsis button is redrawn.</summary>
        [Category("Cell Appearance"), Description("Occurs when the foreground of a cell ellipsis button is redrawn.")]
        public event iGCustomDrawEllipsisButtonEventHandler CustomDrawCellEllipsisButtonForeground;

        /// <summary>Occurs when a cell combo box button is redrawn.</summary>
        [Category("Cell Appearance"), Description("Occurs when a cell combo box button is redrawn.")]
        public event iGCustomDrawComboButtonEventHandler CustomDrawCellComboButton;

        /// <summary>Occurs when a column header combo box button is redrawn.</summary>
        [Category("Column Header Appearance"), Description("Occurs when a column header combo box button is redrawn.")]
        public event iGCustomDrawComboButtonEventHandler CustomDrawColHdrComboButton;

        /// <summary>Occurs when the grid is drawing level indents and allows you to customize the level indent parts.</summary>
        [Category("Appearance"), Description("Occurs when the grid is drawing level indents and allows you to customize the level indent parts.")]
        public event iGCustomDrawLevelIndentPartEventHandler CustomDrawLevelIndentPart;

        /// <summary>Occurs when the grid is drawing its background.</summary>
        [Category("Appearance"), Description("Occurs when the grid is drawing its background.")]
        public event iGCustomDrawControlEventHandler CustomDrawBackground;

        /// <summary>Occurs when the grid finished all drawing operations.</summary>
        [Category("Appearance"), Description("Occurs when the grid finished all drawing operations.")]
        public event iGCustomDrawControlEventHandler PostPaint;

        #endregion events (custom draw etc)
        #region EditCell & EditColHdr methods (public)

        /// <summary>Requests to put the grid's current cell into the edit mode, by focusing the grid's editor and showing it, if appropriate. Clicking on the current cell using the left mouse button calls this method.</summary>
        public void RequestEditCurCell() {
            // The three overloads all funnel into RequestEditCurCellPublic, with '\0' meaning that
            // no key started the edit.
            RequestEditCurCellPublic('\0', false);
        }

        /// <summary>Requests to put the grid's current cell into the edit mode, by focusing the grid's editor and showing it, if appropriate, with the specified character set as the first character in the grid's editor.</summary>
        public void RequestEditCurCell(char keyChar) {
            RequestEditCurCellPublic(keyChar, false);
        }

        /// <summary>Requests to put the grid's current cell into the edit mode, by focusing the grid's editor and showing it, if appropriate, with the open drop down if the current type of the edit is drop down and this parameter is true.</summary>
        public void RequestEditCurCell(bool openDropDown) {
            RequestEditCurCellPublic('\0', openDropDown);
        }

        private void RequestEditCurCellPublic(char keyChar, bool openDropDown) {
            // Nothing happens without a current cell. The grid first tries to take focus and
            // proceeds only if it actually holds focus, always with doDefault set to true.
            if (!fCurCell.IsEmpty) {
                if (CanFocus) Focus();
                if (Focused) RequestEditCellInternal(fCurCell.RowIndex, fCurCell.ColIndex, keyChar, openDropDown, true);
            }
        }

        /// <summary>
        /// Resolves the cell's draw type, draw flags and drop-down control from its cell, row and
        /// column styles, lets handlers approve the edit, and then starts the matching editor. It
        /// returns false when editing is refused at any step.
        /// </summary>
        private bool RequestEditCellInternal(int rowIndex, int colIndex, char keyChar, bool openDropDown, bool doDefault) {
            iGCellData cd = GetCellData(rowIndex, colIndex);
            iGCellStyle rowCellStyle = GetRowDataInternal(rowIndex).CellStyle;
            iGCellStyle colCellStyle = fColDatas[colIndex].CellStyle;
            iGCellDrawType cellDrawType = GetPropFromStyles_DrawType(cd.Style, rowCellStyle, colCellStyle);
            iGCellDrawTypeFlags cellDrawTypeFlags = GetPropFromStyles_DrawTypeFlags(cd.Style, rowCellStyle, colCellStyle);
            iGCellDrawFlags cellDrawFlags = GetPropFromStyles_DrawFlags(cd.Style, rowCellStyle, colCellStyle);
            IiGDropDownControl dropDownControl = GetPropFromStyles_DropDownControl(cd.Style, rowCellStyle, colCellStyle);

            bool textDisallow = (cellDrawTypeFlags & iGCellDrawTypeFlags.NoTextEdit) != 0;
            // A drop-down is used when one is available and either it was requested or text
            // editing is forbidden. A NoTextEdit cell with a drop-down therefore opens it even
            // when openDropDown is false, while one without a drop-down returns false below.
            bool useDropDown = CanEditCellWithDropDown(cellDrawType, dropDownControl) && (openDropDown || textDisallow);
            string cellText; string cellUnicellText = null; bool fromUnicell = false;
            if (cellDrawType == iGCellDrawType.Text) {
                if (useDropDown) cellText = null;
                else {
                    if (textDisallow) return false;
                    // The text box starts from the cell's displayed text, and cellUnicellText
                    // keeps that original text separately for StartEditWithTextBox.
                    cellUnicellText = GetUniCellTextInternal(iGGridSection.Cells, rowIndex, colIndex, cd.Value, cd.AuxValue, cd.ImageIndex, cd.Style, rowCellStyle, colCellStyle, cellDrawType, cellDrawTypeFlags, cellDrawFlags, dropDownControl);
                    cellText = cellUnicellText;
                    fromUnicell = true;
                }
            }
            else cellText = null;

            if (fromUnicell) {
                // A starting character goes through the text box filter first, which may change it
                // by reference or reject the edit.
                if (keyChar != '\0' && !DoTextBoxFilterChar(rowIndex, colIndex, ref keyChar, false))
                    return false;
                // '\0' and '\r' keep the cell's text, while any other character replaces it;
                // typing 'a' starts the editor with just "a".
                switch (keyChar) {
                    case '\0':
                    case '\r':
                        break;
                    default:
                        cellText = keyChar.ToString();
                        break;
                }
            }

            // Handlers may veto the edit or change the starting text through DoRequestEdit.
            if (!DoRequestEdit(rowIndex, colIndex, keyChar, ref cellText, doDefault)) return false;

            // Search-as-type is cancelled only once the edit has been approved.
            CancelSearchAsType();

            switch (cellDrawType) {
                case iGCellDrawType.Text: {
                    if (useDropDown) StartEditWithDropDown(rowIndex, colIndex, keyChar);
                    else StartEditWithTextBox(rowIndex, colIndex, cellText, cellUnicellText, keyChar);
                    break;
                }
                // Check cells have no editor; the request goes straight to committing through the
                // check box.
                case iGCellDrawType.Check: {
                    TryToCommitEditWithCheckBox(rowIndex, colIndex);
                    break;
                }
            }

            // Draw types other than Text and Check start no editor but still count as accepted.
            return true;
        }

        /// <summary>Requests to put the grid's column header cell into the edit mode by showing the grid's associated drop down form, if the specified column header cell has a drop down control.</summary>
        public void RequestEditColHdr(int rowIndex, int colIndex) {
            // Converts the public column to the internal index and validates it. It then stores
            // the header cell, with bounds taken at its display order, in fColHdrDrawnHot, which
            // RequestEditColHdrInternal reads.
            colIndex++;
            CheckColIndex(colIndex);
            CheckRowIndex(rowIndex);
            fColHdrDrawnHot = new iGColHdrNavigator(rowIndex, colIndex, GetColHdrBounds(rowIndex, GetColOrder(colIndex)));
            RequestEditColHdrInternal();
        }

        private void RequestEditColHdrInternal() {
            int rowIndex = fColHdrDrawnHot.RowIndex;
            int colIndex = fColHdrDrawnHot.ColIndex;
            
            iGColHdrStyle cellStyle = GetColHdrDataInternal(rowIndex, colIndex).Style;
            iGColHdrStyle colStyle = GetColData(colIndex).ColHdrStyle;
            fDropDownControl = GetPropFromStyles_DropDownControl(cellStyle, null, colStyle);

            // A header with no drop-down control makes the request a no-op.
            if (fDropDownControl == null) return;
            
            // The header's normal-state font is handed to the drop-down control when it creates
            // its control.
            Font tempFont = GetUniCellFont(iGGridSection.Header, rowIndex, colIndex, cellStyle, null, colStyle, iGControlState.Normal, false, false, false, false);
            Control dropDownControl = fDropDownControl.GetDropDownControl(this, tempFont, typeof(IiGDropDownControl));

            Rectangle bounds = fColHdrDrawnHot.Bounds;
            // The bounds are converted to screen coordinates before being passed to ShowDropDown.
            bounds.Location = PointToScreen(bounds.Location);

            // The active flag is set and scroll-bar hot tracking is turned off, then Invalidate
            // followed by Update forces a synchronous repaint before the drop-down is shown.
            fColHdrDropDownActive = true;
            fHScrollBar.HotTracking = false;
            fVScrollBar.HotTracking = false;
            Invalidate(); Update();

            AdjustManagerDropDown();
            try {
                fDropDownManager.ShowDropDown(bounds, fDropDownControl, dropDownControl, true, false, fTextRenderingHint);
            }
            catch {
                // If ShowDropDown throws, the active flag is cleared and the exception goes no
                // further.
                fColHdrDropDownActive = false;
            }
        }

        /// <summary>Commits the editing of the current cell.</summary>
        public bool CommitEditCurCell() {
            // With no edit in progress this returns true. A text edit commits by moving focus back
            // to the grid, and a drop-down edit tries to commit; the result is whether the grid
            // holds focus afterwards.
            if (!fEditCell.IsEmpty) {
                switch (fEditType) {
                    case iGEditType.TextEdit: Focus(); break;
                    case iGEditType.DropDownEdit: TryToCommitEditWithDropDown(true); break;
                }
                return Focused;
            }
            else return true;
        }

        /// <summary>Cancels the editing of the current cell.</summary>
        public void CancelEditCurCell() {
            if (!fEditCell.IsEmpty) {
                switch (fEditType) {
                    // Each edit type has its own cancel path; with no edit in progress nothing
                    // happens.
                    case iGEditType.TextEdit: CancelEditWithTextBox(); break;
                    case iGEditType.CheckEdit: CancelEditWithCheckBox(); break;
                    case iGEditType.DropDownEdit: CancelEditWithDropDown(); break;
                }
            }
        }

        internal bool CommitAnyEdit() {
            // Both commits always run, even when the cell commit fails, and the result is true
            // only if both succeed.
            bool ret1 = CommitEditCurCell();
            bool ret2 = CommitEditColHdr();
            return ret1 && ret2;
        }

        /// <summary>
        /// Cancels the cell edit, the header edit and any custom edit, in that order.
        /// </summary>
        internal void CancelAnyEdit() {
            CancelEditCurCell();
            CancelEditColHdr();
            DoQuitCustomEdit();
        }
        #endregion EditCell & EditColHdr methods (public)
        #region EditCell & EditColHdr methods (private)

        private bool GetRequestEditDoDefault(iGRowType rowType) {
            // Default edit handling applies only to normal rows.
            return rowType == iGRowType.Normal;
        }

        private bool IsCellReadOnlyOrDisabled(iGCellStyle cellStyle, iGCellStyle rowStyle, iGCellStyle colStyle) {
            // A cell counts as read-only when the whole grid is read-only, when its styles mark it
            // read-only, or when its styles disable it.
            return fReadOnly || GetPropFromStyles_ReadOnly(cellStyle, rowStyle, colStyle) || !GetPropFromStyles_Enabled(cellStyle, rowStyle, colStyle);
        }

        #endregion EditCell & EditColHdr methods (private)
    }
}
