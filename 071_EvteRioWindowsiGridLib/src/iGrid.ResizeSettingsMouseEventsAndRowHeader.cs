using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
    partial class iGrid
    {
        /// <summary>
        /// Only the left button acts here, and only over a row level area; clicks anywhere else in
        /// the empty area are ignored. The current modifier keys are passed on so that Shift and
        /// Ctrl can shape the selection.
        /// </summary>
        private void ProcessEmptyAreaMouseDown(int x, int y, MouseButtons button)
        {
            if (button != MouseButtons.Left)
                return;
            int levelIdx;
            if (IsPointOverRowLevelArea(x, y, out levelIdx))
                ChangeSelectionAndCurCellOnMouseDownInLevelArea(levelIdx, ModifierKeys);
        }
        /// <summary>
        /// Mirrors ProcessEmptyAreaMouseDown: the same left button and level area checks apply, so
        /// a release is only handled where a press could have started a selection.
        /// </summary>
        private void ProcessEmptyAreaMouseUp(int x, int y, MouseButtons button)
        {
            if (button != MouseButtons.Left)
                return;
            int levelIdx;
            if (IsPointOverRowLevelArea(x, y, out levelIdx))
                ChangeSelectionOnLevelAreaMouseUp(levelIdx);
        }
    }

    /// <summary>
    /// Represents the iGrid grid control. Allows you to display and edit tabular data.
    /// </summary>
    [ToolboxBitmap(typeof(iGrid), "Resources.Toolbox.iGrid.bmp")]
    [Description("Represents the iGrid grid control. Allows you to display and edit tabular data.")]
    [Designer("EvteRio.Windows.iGridLib.Design.iGDesigner, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0")]
    [DesignerSerializer("EvteRio.Windows.iGridLib.Design.iGSerializer, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0", "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design")]
    public partial class iGrid : Control, ISupportInitialize, ICustomTypeDescriptor
    {
        #region General support

        #region Programmatic resizing of rows

        /// <summary>
        /// The area around column dividers in which the user can resize columns with the mouse.
        /// </summary>
        /// <exclude/>
        [Category("Behavior")]
        [Description("The area around column dividers in which the user can resize columns with the mouse.")]
        [DefaultValue(8)]
        public int ColResizeAreaExtentToDivider
        {
            get
            {
                return fColResizeAreaExtentToDivider;
            }

            set
            {
                // Zero is accepted and shrinks the resize zone at the divider to nothing; only
                // negative widths are rejected.
                if (value < 0)
                    throw new ArgumentOutOfRangeException();
                fColResizeAreaExtentToDivider = value;
            }
        }

        /// <summary>
        /// The area inside every column in which the user can never resize columns with the mouse.
        /// </summary>
        /// <exclude/>
        [Category("Behavior")]
        [Description("The area inside every column in which the user can never resize columns with the mouse (left for clicks and drag operations).")]
        [DefaultValue(12)]
        public int ColResizeAreaProtectedSpace
        {
            get
            {
                return fColResizeAreaProtectedSpace;
            }

            set
            {
                // Zero is accepted; only negative values are rejected.
                if (value < 0)
                    throw new ArgumentOutOfRangeException();
                fColResizeAreaProtectedSpace = value;
            }
        }

        /// <summary>
        /// Indicates whether a column should be resized immediately as the user is dragging the
        /// edge of the column's header.
        /// </summary>
        [Category("Behavior")]
        [Description("Determines whether a column should be resized immediately as the user is dragging the edge of the column's header.")]
        [DefaultValue(true)]
        public bool ImmediateColResizing
        {
            get
            {
                return fImmediateColResizing;
            }

            set
            {
                fImmediateColResizing = value;
            }
        }

        /// <summary>
        /// The area around row dividers in which the user can resize rows with the mouse.
        /// </summary>
        /// <exclude/>
        [Category("Behavior")]
        [Description("The area around row dividers in which the user can resize rows with the mouse.")]
        [DefaultValue(4)]
        public int RowResizeAreaExtentToDivider
        {
            get
            {
                return fRowResizeAreaExtentToDivider;
            }

            set
            {
                // Zero is accepted; only negative values are rejected.
                if (value < 0)
                    throw new ArgumentOutOfRangeException();
                fRowResizeAreaExtentToDivider = value;
            }
        }

        /// <summary>
        /// The area inside every row in which the user can never resize rows with the mouse.
        /// </summary>
        /// <exclude/>
        [Category("Behavior")]
        [Description("The area inside every row in which the user can never resize rows with the mouse (left for clicks and drag operations).")]
        [DefaultValue(8)]
        public int RowResizeAreaProtectedSpace
        {
            get
            {
                return fRowResizeAreaProtectedSpace;
            }

            set
            {
                // Zero is accepted; only negative values are rejected.
                if (value < 0)
                    throw new ArgumentOutOfRangeException();
                fRowResizeAreaProtectedSpace = value;
            }
        }

        /// <summary>
        /// Indicates whether a row should be resized immediately as the user is dragging the
        /// edge of the row's header.
        /// </summary>
        [Category("Behavior")]
        [Description("Determines whether a row should be resized immediately as the user is dragging the edge of the row's header.")]
        [DefaultValue(true)]
        public bool ImmediateRowResizing
        {
            get
            {
                return fImmediateRowResizing;
            }

            set
            {
                fImmediateRowResizing = value;
            }
        }

        [Category("Behavior")]
        [Description("Determines the areas of the grid where rows can be resized with the mouse.")]
        [DefaultValue(iGRowResizeMode.RowHdr)]
        public iGRowResizeMode RowResizeMode
        {
            get { return fRowResizeMode; }
            set { fRowResizeMode = value; }
        }

        #endregion

        [Category("Behavior")]
        [Description("Specifies whether iGrid will activate editing in the clicked cell if the user clicks outside of a drop-down control when single click edit mode is enabled.")]
        [DefaultValue(false)]
        public bool SingleClickEditOnDropDownClose
        {
            get { return fSingleClickEditOnDropDownClose; }
            set { fSingleClickEditOnDropDownClose = value; }
        }

        /// <summary>
        /// This event allows you to get the necessary information about the column header that is being clicked.
        /// The default action of this event is sorting if <see cref="iGColSortFlags.NotSortable"/> is not set for the specified column.
        /// </summary>
        [Category("Column Header Action")]
        [Description("Occurs when a column header is clicked.")]
        public event iGColHdrClickEventHandler ColHdrClick;

        /// <summary>
        /// This event allows you to get the necessary information about the column header that is being double-clicked.
        /// </summary>
        [Category("Column Header Action")]
        [Description("Occurs when a column header is double-clicked.")]
        public event iGColHdrDoubleClickEventHandler ColHdrDoubleClick;

        /// <summary>
        /// This event is raised when the mouse cursor is over a column header and a mouse button is pressed.
        /// Using this event you can prohibit sorting of a column and indication of the pressed state of the column's header.
        /// By default these effects are absent.
        /// To enable these effects filter the event using the <see cref="iGColHdrMouseDownEventArgs.SenderType"/>
        /// property for the <see cref="iGEventSenderTypes.BorderArea"/> value and set the
        /// <see cref="iGColHdrMouseDownEventArgs.CanSort"/> and <see cref="iGColHdrMouseDownEventArgs.Pressed"/>
        /// properties to <b>true</b>.
        /// </summary>
        [Category("Column Header Mouse")]
        [Description("Occurs when the mouse pointer is over a column header and a mouse button is pressed. Using this event you can prohibit sorting of a column and indication of the pressed state of the column's header.")]
        public event iGColHdrMouseDownEventHandler ColHdrMouseDown;

        /// <summary>
        /// This event is raised when the mouse cursor is over a column header and a mouse button is released.
        /// </summary>
        [Category("Column Header Mouse")]
        [Description("Occurs when the mouse pointer is over a column header and a mouse button is released.")]
        public event iGColHdrMouseUpEventHandler ColHdrMouseUp;

        /// <summary>
        /// This event is raised when the mouse cursor entering a column header.
        /// </summary>
        [Category("Column Header Mouse")]
        [Description("Occurs when the mouse pointer enters a column header.")]
        public event iGColHdrMouseEnterLeaveEventHandler ColHdrMouseEnter;

        /// <summary>
        /// This event is raised when the mouse cursor leaving a column header.
        /// </summary>
        [Category("Column Header Mouse")]
        [Description("Occurs when the mouse pointer leaves a column header.")]
        public event iGColHdrMouseEnterLeaveEventHandler ColHdrMouseLeave;

        /// <summary>
        /// This event is raised when the mouse cursor is moved over a column header.
        /// </summary>
        [Category("Column Header Mouse")]
        [Description("Occurs when the mouse pointer moves over a column header.")]
        public event iGColHdrMouseMoveEventHandler ColHdrMouseMove;

        /// <summary>
        /// This event is raised when the divider of a column header is double-clicked.
        /// The default action is adjusting of the column's width.
        /// </summary>
        [Category("Column Header Action")]
        [Description("Occurs when the divider of a column header is double-clicked. The default action is adjusting of the column's width.")]
        public event iGColDividerDoubleClickEventHandler ColDividerDoubleClick;

        /// <summary>
        /// This event allows you to get the necessary information when a column changes its width.
        /// </summary>
        [Category("Columns")]
        [Description("Occurs when the user starts column resizing.")]
        public event iGColWidthEventHandler ColWidthStartChange;

        /// <summary>
        /// This event allows you to get the necessary information when a column changes its width.
        /// </summary>
        [Category("Columns")]
        [Description("Occurs when the user has finished column resizing.")]
        public event iGColWidthEventHandler ColWidthEndChange;

        /// <summary>
        /// This event allows you to get the necessary information when a column changes its width and limit the changing.
        /// Value is measured in screen pixels, the minimum width is 2.
        /// </summary>
        [Category("Columns")]
        [Description("Occurs while the user resizes a column.")]
        public event iGColWidthEventHandler ColWidthChanging;

        /// <summary>
        /// This event allows you to get the necessary information about the column header at the start of dragging.
        /// Using this event you can prohibit dragging of certain columns.
        /// </summary>
        [Category("Column Header Action")]
        [Description("Occurs when the user starts to drag a column header.")]
        public event iGColHdrStartDragEventHandler ColHdrStartDrag;

        /// <summary>
        /// This event allows you to get the necessary information about the column header that was dragged.
        /// The default action of this event is column grouping or moving. If the new position allows the dragging column
        /// to be moved the dragging column is moved immediately, and the <see cref="iGColHdrEndDragEventArgs.ColMove"/> property
        /// is set to <b>false</b>. (The processing of this case is shown in the examples.) Otherwise, the
        /// <see cref="iGColHdrEndDragEventArgs.ColMove"/> property is set to <b>true</b>, MouseData.DragDropRef.ColMove property should
        /// be set to <b>false</b>, and the column should be moved manually in the event handler.
        /// <para>
        /// If the new position of the column allows the column to be grouped with the column on which the mouse cursor is,
        /// the <see cref="iGColHdrEndDragEventArgs.ColGroup"/> property is set to <b>true</b>.
        /// Using the <see cref="iGColHdrEndDragEventArgs.X"/> and <see cref="iGColHdrEndDragEventArgs.Y"/> properties you can determine the point
        /// at which the mouse button was released. To determine the column header at that point you can use
        /// the <see cref="iGrid.GetHdrHitInfo"/> method.
        /// </para>
        /// </summary>
        [Category("Column Header Action")]
        [Description("Occurs when column header dragging has been finished. The default action is column grouping or moving.")]
        public event iGColHdrEndDragEventHandler ColHdrEndDrag;

        /// <summary>
        /// This event allows you to get the necessary information about the column header when dragging.
        /// Using this event you can limit legal positions of the column.
        /// </summary>
        [Category("Column Header Action")]
        [Description("Occurs while dragging a column header. Use this event to limit legal positions of the column.")]
        public event iGColHdrEndDragEventHandler ColHdrDragging;

        /// <summary>
        /// This event is raised when the user clicks the x-button of a column header.
        /// </summary>
        [Category("Column Header Action")]
        [Description("Occurs when the user clicks the x-button in a column header.")]
        public event iGColHdrXButtonClickEventHandler ColHdrXButtonClick;

        /// <summary>
        /// This event is raised when the mouse cursor is moved over a footer cell.
        /// </summary>
        [Category("Footer Mouse")]
        [Description("Occurs when the mouse pointer moves over a footer cell.")]
        public event iGFooterCellMouseMoveEventHandler FooterCellMouseMove;

        /// <summary>
        /// This event is raised when the mouse cursor is over a footer cell and a mouse button is pressed.
        /// </summary>
        [Category("Footer Mouse")]
        [Description("Occurs when the mouse pointer is over a footer cell and a mouse button is pressed.")]
        public event iGFooterCellMouseDownEventHandler FooterCellMouseDown;

        /// <summary>
        /// This event is raised when the mouse cursor is over a footer cell and a mouse button is released.
        /// </summary>
        [Category("Footer Mouse")]
        [Description("Occurs when the mouse pointer is over a footer cell and a mouse button is released.")]
        public event iGFooterCellMouseUpEventHandler FooterCellMouseUp;

        /// <summary>
        /// This event is raised when the mouse cursor entering a footer cell.
        /// </summary>
        [Category("Footer Mouse")]
        [Description("Occurs when the mouse pointer enters a footer cell.")]
        public event iGFooterCellMouseEnterLeaveEventHandler FooterCellMouseEnter;

        /// <summary>
        /// This event is raised when the mouse cursor leaving a footer cell.
        /// </summary>
        [Category("Footer Mouse")]
        [Description("Occurs when the mouse pointer leaves a footer cell.")]
        public event iGFooterCellMouseEnterLeaveEventHandler FooterCellMouseLeave;

        /// <summary>
        /// This event allows you to get the necessary information about a footer cell that is being clicked.
        /// </summary>
        [Category("Footer Cell Action")]
        [Description("Occurs when a footer cell is clicked.")]
        public event iGFooterCellClickEventHandler FooterCellClick;

        /// <summary>
        /// This event allows you to get the necessary information about any footer cell that is being double-clicked.
        /// </summary>
        [Category("Footer Cell Action")]
        [Description("Occurs when a footer cell is double-clicked.")]
        public event iGFooterCellDoubleClickEventHandler FooterCellDoubleClick;

        /// <summary>
        /// This event is raised when the mouse cursor is over any cell and a mouse button is pressed.
        /// </summary>
        [Category("Cell Mouse")]
        [Description("Occurs when the mouse pointer is over a cell and a mouse button is pressed.")]
        public event iGCellMouseDownEventHandler CellMouseDown;

        /// <summary>
        /// This event is raised when the mouse cursor is over any cell and a mouse button is released.
        /// </summary>
        [Category("Cell Mouse")]
        [Description("Occurs when the mouse pointer is over a cell and a mouse button is released.")]
        public event iGCellMouseUpEventHandler CellMouseUp;

        /// <summary>
        /// This event is raised when the mouse cursor entering any cell.
        /// </summary>
        [Category("Cell Mouse")]
        [Description("Occurs when the mouse pointer enters a cell.")]
        public event iGCellMouseEnterLeaveEventHandler CellMouseEnter;

        /// <summary>
        /// This event is raised when the mouse cursor leaving any cell.
        /// </summary>
        [Category("Cell Mouse")]
        [Description("Occurs when the mouse pointer leaves a cell.")]
        public event iGCellMouseEnterLeaveEventHandler CellMouseLeave;

        /// <summary>
        /// This event is raised when any cell is double-clicked.
        /// </summary>
        [Category("Cell Action")]
        [Description("Occurs when a cell is double-clicked.")]
        public event iGCellDoubleClickEventHandler CellDoubleClick;

        /// <summary>
        /// This event allows you to get the necessary information about a cell that is being clicked.
        /// </summary>
        [Category("Cell Action")]
        [Description("Occurs when a cell is clicked.")]
        public event iGCellClickEventHandler CellClick;

        /// <summary>
        /// This event is raised when the mouse cursor is moved over any cell.
        /// </summary>
        [Category("Cell Mouse")]
        [Description("Occurs when the mouse pointer moves over a cell.")]
        public event iGCellMouseMoveEventHandler CellMouseMove;

        /// <summary>
        /// This event is raised when the ellipsis button in a cell is clicked.
        /// </summary>
        [Category("Cell Action")]
        [Description("Occurs when the ellipsis button in a cell is clicked.")]
        public event iGEllipsisButtonClickEventHandler CellEllipsisButtonClick;

        #region Processing mouse events

        /// <summary>
        /// This event is raised when the mouse cursor is over a row header and a mouse button is pressed.
        /// </summary>
        [Category("Row Header Mouse")]
        [Description("Occurs when the mouse pointer is over a row header and a mouse button is pressed.")]
        public event iGRowHdrMouseDownEventHandler RowHdrMouseDown;

        /// <summary>
        /// This event is raised when the mouse cursor is over a row header and a mouse button is released.
        /// </summary>
        [Category("Row Header Mouse")]
        [Description("Occurs when the mouse pointer is over a row header and a mouse button is released.")]
        public event iGRowHdrMouseUpEventHandler RowHdrMouseUp;

        /// <summary>
        /// This event is raised when the mouse cursor entering a row header.
        /// </summary>
        [Category("Row Header Mouse")]
        [Description("Occurs when the mouse pointer enters a row header.")]
        public event iGRowHdrMouseEnterLeaveEventHandler RowHdrMouseEnter;

        /// <summary>
        /// This event is raised when the mouse cursor leaving a row header.
        /// </summary>
        [Category("Row Header Mouse")]
        [Description("Occurs when the mouse pointer leaves a row header.")]
        public event iGRowHdrMouseEnterLeaveEventHandler RowHdrMouseLeave;

        /// <summary>
        /// This event is raised when any row header is double-clicked.
        /// </summary>
        [Category("Row Header Action")]
        [Description("Occurs when a row header is double-clicked.")]
        public event iGRowHdrDoubleClickEventHandler RowHdrDoubleClick;

        /// <summary>
        /// This event is raised when any row header is clicked.
        /// </summary>
        [Category("Row Header Action")]
        [Description("Occurs when a row header is clicked.")]
        public event iGRowHdrClickEventHandler RowHdrClick;

        /// <summary>
        /// This event is raised when the mouse cursor is moved over a row header.
        /// </summary>
        [Category("Row Header Mouse")]
        [Description("Occurs when the mouse pointer moves over a row header.")]
        public event iGRowHdrMouseMoveEventHandler RowHdrMouseMove;

        #endregion

        #region Processing height changing

        /// <summary>
        /// The row is taken from fMouseData.RowIndex rather than from a parameter, so this and the
        /// next three helpers are only meaningful while the mouse state still refers to the row
        /// being resized.
        /// </summary>
        private void DoRowHeightStartChange(int height)
        {
            iGRowHeightEventArgs e = new iGRowHeightEventArgs(fMouseData.RowIndex, height);
            OnRowHeightStartChange(e);
        }

        private void DoRowHeightEndChange(int height)
        {
            iGRowHeightEventArgs e = new iGRowHeightEventArgs(fMouseData.RowIndex, height);
            OnRowHeightEndChange(e);
        }

        private void DoRowHeightChanging(int height)
        {
            iGRowHeightEventArgs e = new iGRowHeightEventArgs(fMouseData.RowIndex, height);
            OnRowHeightChanging(e);
        }

        /// <summary>
        /// The handler can clear DoDefault to stop the default height adjustment. The returned flag
        /// tells the caller whether to perform that adjustment.
        /// </summary>
        private bool DoRowDividerDoubleClick()
        {
            iGRowDividerDoubleClickEventArgs e = new iGRowDividerDoubleClickEventArgs(fMouseData.RowIndex);
            OnRowDividerDoubleClick(e);
            return e.DoDefault;
        }

        /// <summary>
        /// This event is raised when the mouse cursor is near a row edge.
        /// This event allows you to prohibit resizing separate rows as well as set their minimal and maximal heights.
        /// </summary>
        [Category("Rows")]
        [Description("Occurs when the mouse pointer is near a row edge. This event allows you to prohibit resizing separate rows as well as set their minimal and maximal heights.")]
        public event iGRequestRowResizeEventHandler RequestRowResize;

        /// <exclude/>
        protected virtual void OnRequestRowResize(iGRequestRowResizeEventArgs e)
        {
            if (RequestRowResize != null)
                RequestRowResize(this, e);
        }

        /// <summary>
        /// This event is raised by the iGrid control when the user starts resizing a row.
        /// </summary>
        [Category("Rows")]
        [Description("Occurs when the user starts resizing a row.")]
        public event iGRowHeightEventHandler RowHeightStartChange;

        /// <exclude/>
        protected virtual void OnRowHeightStartChange(iGRowHeightEventArgs e)
        {
            if (RowHeightStartChange != null)
                RowHeightStartChange(this, e);
        }

        /// <summary>
        /// This event allows you to get the necessary information when a row changes its height.
        /// </summary>
        [Category("Rows")]
        [Description("Occurs when the user has finished resizing a row.")]
        public event iGRowHeightEventHandler RowHeightEndChange;

        /// <exclude/>
        protected virtual void OnRowHeightEndChange(iGRowHeightEventArgs e)
        {
            if (RowHeightEndChange != null)
                RowHeightEndChange(this, e);
        }

        /// <summary>
        /// This event allows you to get the necessary information when a row changes its height and limit the changing.
        /// Value is measured in screen pixels, the minimum height is 2.
        /// </summary>
        [Category("Rows")]
        [Description("Occurs while the user resizes a row.")]
        public event iGRowHeightEventHandler RowHeightChanging;

        /// <exclude/>
        protected virtual void OnRowHeightChanging(iGRowHeightEventArgs e)
        {
            if (RowHeightChanging != null)
                RowHeightChanging(this, e);
        }
        #endregion

        #region Divider double-clicks

        /// <summary>
        /// This event is raised when the divider of a row is double-clicked.
        /// The default action is adjusting the row's height.
        /// </summary>
        [Category("Row Header Action")]
        [Description("Occurs when the divider of a row is double-clicked. The default action is adjusting the row's width.")]
        public event iGRowDividerDoubleClickEventHandler RowDividerDoubleClick;

        /// <exclude/>
        protected virtual void OnRowDividerDoubleClick(iGRowDividerDoubleClickEventArgs e)
        {
            if (RowDividerDoubleClick != null)
                RowDividerDoubleClick(this, e);
        }
        #endregion
        #endregion

        #region Rows

        #region Row header section drawing

        /// <exclude/>
        internal iGRowHdrGlyph GetRowHdrGlyph(int rowIndex)
        {
            // Only the current row gets a glyph. The editing glyph takes precedence over the plain
            // current row glyph, so a row being edited never shows CurRow.
            if (fCurCell.RowIndex == rowIndex)
                return IsEditing ? iGRowHdrGlyph.Editing : iGRowHdrGlyph.CurRow;
            return iGRowHdrGlyph.None;
        }

        /// <summary>
        /// Draws the glyph of a row into the specified glyph bounds.
        /// </summary>
        /// <param name="g">The graphics surface to draw into.</param>
        /// <param name="glyph">The glyph to draw.</param>
        /// <param name="glyphAreaX">The left edge of the glyph bounds to draw into.</param>
        /// <param name="glyphAreaY">The top edge of the glyph bounds to draw into.</param>
        /// <param name="glyphAreaWidth">The width of the glyph bounds to draw into.</param>
        /// <param name="glyphAreaHeight">The height of the glyph bounds to draw into.</param>
        public void DrawRowHdrGlyph(Graphics g, iGRowHdrGlyph glyph, int glyphAreaX, int glyphAreaY, int glyphAreaWidth, int glyphAreaHeight)
        {
            fRowHeader.DrawRowHdrGlyph(
                g, glyph, glyphAreaX, glyphAreaY, glyphAreaWidth, glyphAreaHeight, RightToLeft == RightToLeft.Yes);
        }

        /// <exclude/>
        internal Rectangle GetRowHeaderAreaBounds()
        {
            // A hidden row header reports an empty rectangle, so callers get zero width and height
            // rather than a stale area.
            if (!fRowHeader.Visible)
                return Rectangle.Empty;
            Rectangle bounds = GetCellsAndRowHeaderAreaBounds(true);
            // X must be moved before Width is overwritten, because bounds.Right is computed from
            // the old width. For example, X = 2 and Width = 300 give Right = 302; with a 40 pixel
            // header, X becomes 262 and Width becomes 40.
            if (RightToLeft == RightToLeft.Yes)
                bounds.X = bounds.Right - fRowHeader.EffectiveWidth();
            bounds.Width = fRowHeader.EffectiveWidth();
            return bounds;
        }

        #region Row header left offset - no turning in RTL mode

        /// <exclude/>
        internal int GetRowHeaderAreaLeft()
        {
            // In right-to-left mode the left edge is mirrored against the control width.
            return GetRowHeaderAreaLeft(RightToLeft == RightToLeft.Yes);
        }

        /// <exclude/>
        int GetRowHeaderAreaLeft(bool rightToLeft)
        {
            int left = GetRowHeaderAreaLeft_NoRighToLeft();
            // For example, with a control width of 500, a border of 2 and a header width of 40,
            // the mirrored left edge is 500 - 2 - 40 = 458.
            if (rightToLeft)
                left = Width - left - fRowHeader.EffectiveWidth();
            return left;
        }

        /// <exclude/>
        int GetRowHeaderAreaLeft_NoRighToLeft()
        {
            // Without mirroring, the row header starts right after the control border.
            return this.GetEffectiveBorderWidth();
        }

        #endregion
        #endregion

        #region Exposure

        /// <summary>
        /// Exposes the set of properties which allow you to set up the row header.
        /// </summary>
        [TypeConverter("EvteRio.Windows.iGridLib.Design.iGExpandableTypeConverter, EvteRio.Windows.iGridLib.Design.12.0.0.net4, Version=12.0.0.0")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("iGrid Areas")]
        [Description("Exposes the set of properties which allow you to set up the row header.")]
        public iGRowHeader RowHeader
        {
            get
            {
                return fRowHeader;
            }
        }

        /// <exclude/>
        bool ShouldSerializeRowHeader()
        {
            // The Windows Forms designer finds ShouldSerializeRowHeader and ResetRowHeader by
            // name. Renaming either of them breaks code serialization and the Reset command for
            // RowHeader.
            return iGInternalInfrastructure.IsComplexPropertyModified(RowHeader);
        }

        /// <exclude/>
        void ResetRowHeader()
        {
            iGInternalInfrastructure.ResetComplexProperty(RowHeader);
        }
        #endregion

        #region Processing painting, determining back color, custom drawing

        /// <exclude/>
        internal Color DoRowHdrDynamicBackColor(int rowIndex, iGControlState state, bool selected, Color color)
        {
            // The incoming color is offered to handlers as a proposal, and whatever value e.Color
            // holds after the event is the color that gets used.
            iGRowHdrDynamicColorEventArgs e = new iGRowHdrDynamicColorEventArgs(rowIndex, state, selected, color);
            OnRowHdrDynamicBackColor(e);
            return e.Color;
        }

        /// <exclude/>
        internal bool DoCustomDrawRowHdrBackground(int rowIndex, Graphics g, Rectangle bounds, iGControlState state, bool selected)
        {
            iGCustomDrawRowHdrBackgroundEventArgs e = new iGCustomDrawRowHdrBackgroundEventArgs(rowIndex, g, bounds, state, selected);
            OnCustomDrawRowHdrBackground(e);
            return e.DoDefault;
        }

        /// <exclude/>
        internal bool DoCustomDrawRowHdrForeground(int rowIndex, Graphics g, Rectangle glyphAreaBounds, Rectangle customAreaBounds, iGControlState state, bool selected)
        {
            iGCustomDrawRowHdrForegroundEventArgs e = new iGCustomDrawRowHdrForegroundEventArgs(rowIndex, g, glyphAreaBounds, customAreaBounds, state, selected);
            OnCustomDrawRowHdrForeground(e);
            return e.DoDefault;
        }

        /// <exclude/>
        internal void DoCustomDrawRowHdrGetWidth(int rowIndex, Graphics g, ref int glyphAreaWidth, out int customAreaWidth, out bool includeIndents)
        {
            // glyphAreaWidth goes in as the grid's own value and comes back as whatever the
            // handler left in the event args. The custom area width and the indent flag come only
            // from the event args.
            iGCustomDrawRowHdrGetWidthEventArgs e = new iGCustomDrawRowHdrGetWidthEventArgs(rowIndex, g, glyphAreaWidth);
            OnCustomDrawRowHdrGetWidth(e);
            glyphAreaWidth = e.GlyphAreaWidth;
            customAreaWidth = e.CustomAreaWidth;
            includeIndents = e.IncludeIndents;
        }

        /// <exclude/>
        internal void DoCustomDrawRowHdrGetHeight(int rowIndex, Graphics g, ref int glyphAreaHeight, out int customAreaHeight, out bool includeIndents)
        {
            // This works the same way as DoCustomDrawRowHdrGetWidth, but for the glyph area
            // height.
            iGCustomDrawRowHdrGetHeightEventArgs e = new iGCustomDrawRowHdrGetHeightEventArgs(rowIndex, g, glyphAreaHeight);
            OnCustomDrawRowHdrGetHeight(e);
            glyphAreaHeight = e.GlyphAreaHeight;
            customAreaHeight = e.CustomAreaHeight;
            includeIndents = e.IncludeIndents;
        }

        #endregion

        #region Events

        /// <exclude/>
        protected virtual void OnRowHdrDynamicBackColor(iGRowHdrDynamicColorEventArgs e)
        {
            if (RowHdrDynamicBackColor != null)
                RowHdrDynamicBackColor(this, e);
        }

        /// <exclude/>
        protected virtual void OnCustomDrawRowHdrBackground(iGCustomDrawRowHdrBackgroundEventArgs e)
        {
            if (CustomDrawRowHdrBackground != null)
                CustomDrawRowHdrBackground(this, e);
        }

        /// <exclude/>
        protected virtual void OnCustomDrawRowHdrForeground(iGCustomDrawRowHdrForegroundEventArgs e)
        {
            if (CustomDrawRowHdrForeground != null)
                CustomDrawRowHdrForeground(this, e);
        }

        /// <exclude/>
        protected virtual void OnCustomDrawRowHdrGetWidth(iGCustomDrawRowHdrGetWidthEventArgs e)
        {
            if (CustomDrawRowHdrGetWidth != null)
                CustomDrawRowHdrGetWidth(this, e);
        }

        /// <exclude/>
        protected virtual void OnCustomDrawRowHdrGetHeight(iGCustomDrawRowHdrGetHeightEventArgs e)
        {
            if (CustomDrawRowHdrGetHeight != null)
                CustomDrawRowHdrGetHeight(this, e);
        }

        /// <summary>
        /// This event occurs when the grid determines the background color of a row header while drawing.
        /// Allows you to adjust the background color dynamically.
        /// </summary>
        [Category("Row Header Appearance")]
        [Description("Occurs when the grid determines the background color of a row header while drawing. Allows you to adjust the background color dynamically.")]
        public event iGRowHdrDynamicColorEventHandler RowHdrDynamicBackColor;

        /// <summary>
        /// This event is raised when the background of a row header is redrawn.
        /// </summary>
        [Category("Row Header Appearance")]
        [Description("Occurs when the background of a row header is redrawn.")]
        public event iGCustomDrawRowHdrBackgroundEventHandler CustomDrawRowHdrBackground;

        /// <summary>
        /// This event is raised when the foreground of a row header is redrawn.
        /// </summary>
        [Category("Row Header Appearance")]
        [Description("Occurs when the background of a row header is redrawn.")]
        public event iGCustomDrawRowHdrForegroundEventHandler CustomDrawRowHdrForeground;

        /// <summary>
        /// This event is raised when the grid requires the width necessary to display all the contents of a custom draw row header entirely (occurs while row header width adjusting).
        /// </summary>
        [Category("Row Header Appearance")]
        [Description("Occurs when the grid requires the width necessary to display all the contents of a custom draw row header entirely (occurs while row header width adjusting).")]
        public event iGCustomDrawRowHdrGetWidthEventHandler CustomDrawRowHdrGetWidth;

        /// <summary>
        /// This event is raised when the grid requires the height necessary to display all the contents of a custom draw row header entirely (occurs while row height adjusting).
        /// </summary>
        [Category("Row Header Appearance")]
        [Description("Occurs when the grid requires the height necessary to display all the contents of a custom draw row header entirely (occurs while row height adjusting).")]
        public event iGCustomDrawRowHdrGetHeightEventHandler CustomDrawRowHdrGetHeight;

        #endregion
        #endregion

        #region Selection

        /// <exclude/>
        internal bool GetCellSelected(int rowIndex, int colIndex)
        {
		    // Indexes are validated before the selection is read, so out-of-range indexes throw
		    // even in modes where nothing can be selected.
		    CheckCellIndexes(rowIndex, colIndex);
            return GetCellSelectedInternal(rowIndex, colIndex);
        }

        /// <returns>True if the row specified by <paramref name="rowIndex"/> is selected, false otherwise.</returns>
        /// <exclude/>
        internal bool GetRowSelected(int rowIndex)
        {
            CheckRowIndex(rowIndex);
            return GetRowSelectedInternal(rowIndex);
        }

        /// <exclude/>
        internal void SetCellSelectedAndInvalidateGrid(int rowIndex, int colIndex, bool value)
        {
		    // Validation runs first, so bad indexes throw even when the mode checks below would
		    // return without doing anything.
		    CheckCellIndexes(rowIndex, colIndex);
            // Row mode and SelectionMode None both make this a silent no-op, with no exception and
            // no event.
            if (fRowMode || SelectionMode == iGSelectionMode.None)
                return;
            // CanSelectCell works with column order rather than column index, so the index is
            // converted first. Deselection skips this check, so a cell that is no longer
            // selectable can still be cleared.
            if (value && !CanSelectCell(rowIndex, GetColOrder(colIndex), false))
                return;

            bool selChanged = false;
            if (SelectionMode == iGSelectionMode.One)
            {
                // In single selection mode the selection cannot be cleared from here; a false
                // value is ignored.
                if (!value)
                    return;
                // In single selection mode, selecting means moving the current cell, which raises
                // the current-cell events and scrolls the cell into view. selChanged stays false,
                // so DoSelectionChanged is not raised here for this path.
                SetCurCellWithEventsEnsureVisible(new iGCellNavigator(rowIndex, colIndex), true);
            }
            else if (fSelectionMode == iGSelectionMode.MultiSimple || fSelectionMode == iGSelectionMode.MultiExtended)
            {
                if (value)
                    selChanged = SetCellSelectedToTrue(rowIndex, colIndex, true, true);
                else
                    selChanged = SetCellSelectedToFalse(rowIndex, colIndex, true);
            }
            // SelectionChanged is raised only when the helper reports a real change. Reselecting
            // an already selected cell therefore raises nothing.
            if (selChanged)
                DoSelectionChanged();
        }

        /// <exclude/>
        internal void SetRowSelected(int rowIndex, bool value)
        {
            CheckRowIndex(rowIndex);
            // Only selecting is gated by CanSelectRow; deselecting a row that is not selectable is
            // still allowed.
            if (value && !CanSelectRow(rowIndex, false))
                return;
		    
            bool selChanged = false;
            if (fRowMode)
            {
                // In row mode with selection turned off, the call is ignored without any
                // exception.
                if (SelectionMode == iGSelectionMode.None)
                    return;
                else if (fSelectionMode == iGSelectionMode.One)
                {
                    if (!value)
                        return;
    		        // Selecting a row in single mode is done by moving the current cell into that
    		        // row. If the row has no cell that can be navigated to (index -1), nothing
    		        // changes.
    		        int idx = GetColIndexOfCellToSelectWhenNotIncludedInSelectionColIsClicked(rowIndex);
                    if (idx >= 0)
                        SetCurCellWithEventsEnsureVisible(new iGCellNavigator(rowIndex, idx), true);
                }
                else if (fSelectionMode == iGSelectionMode.MultiSimple || fSelectionMode == iGSelectionMode.MultiExtended)
                {
                    if (value)
                        selChanged = SetRowSelectedToTrue(rowIndex, true, true);
                    else
                        selChanged = SetRowSelectedToFalse(rowIndex, true);
                }
            }
            else
            {
                // In cell mode, row selection is governed by fRowSelectionInCellMode rather than
                // by SelectionMode. Only MultipleRows passes true, so SingleRow is handled
                // differently from MultipleRows when a row is added.
                if (fRowSelectionInCellMode == iGRowSelectionInCellModeTypes.None)
                    return;
                else if (value)
                    selChanged = SetRowSelectedToTrue(rowIndex, fRowSelectionInCellMode == iGRowSelectionInCellModeTypes.MultipleRows, true);
                else
                    selChanged = SetRowSelectedToFalse(rowIndex, true);
            }
            if (selChanged)
                DoSelectionChanged();
        }

        #region Utilities

        /// <summary>
        /// Brings the existing selection in line with the current row or cell mode and selection
        /// mode. Row mode keeps no selected cells. In cell mode, cell selection and row selection
        /// are each trimmed to what their own setting allows.
        /// </summary>
        void AdjustSelectionOnModeChanged()
        {
            if (fRowMode)
            {
                DeselectAllCells(false, true);
                // Turning selection off in row mode clears every selected row as well.
                if (fSelectionMode == iGSelectionMode.None)
                    DeselectAllRows(false, true);
                else if (fSelectionMode == iGSelectionMode.One && fSelectedRows.Count > 1)
                {
                    // Reselecting the first selected row with false as the second argument is
                    // relied on to bring the selection down to a single row, as single selection
                    // mode requires. SelectionChanged is raised only if that call reports a
                    // change.
                    if (SetRowSelectedToTrue(fSelectedRows.GetItem(0), false, true))
                        DoSelectionChanged();
                }
            }
            else
            {
                // In cell mode, SelectionMode covers cells only; row selection is reconciled
                // separately below.
                if (fSelectionMode == iGSelectionMode.None)
                    DeselectAllCells(false, true);
                else if (fSelectionMode == iGSelectionMode.One && fSelectedCells.Count > 1)
                {
                    // The first selected cell is the one that survives when several were selected
                    // and the mode has become single.
                    iGCellNavigator c = fSelectedCells.GetItem(0);
                    if (SetCellSelectedToTrue(c.RowIndex, c.ColIndex, false, true))
                        DoSelectionChanged();
                }

                // Row selection in cell mode follows fRowSelectionInCellMode. SingleRow keeps only
                // the first selected row, in the same way single row mode does above.
                if (fRowSelectionInCellMode == iGRowSelectionInCellModeTypes.None)
                    DeselectAllRows(false, true);
                else if (fRowSelectionInCellMode == iGRowSelectionInCellModeTypes.SingleRow && fSelectedRows.Count > 1)
                {
                    if (SetRowSelectedToTrue(fSelectedRows.GetItem(0), false, true))
                        DoSelectionChanged();
                }
            }
        }

        /// <summary>
        /// Keeps the current column when it is selectable in the target row. Otherwise it falls
        /// back to the first navigable column, mapping its order back to an index through
        /// fColIdxFromOrd. It returns -1 when the row has no navigable cell.
        /// </summary>
        int GetColIndexOfCellToSelectWhenNotIncludedInSelectionColIsClicked(int rowIndex)
        {
            if (fCurCell.IsEmpty || !CanSelectCell(rowIndex, GetColOrder(fCurCell.ColIndex), false))
            {
                int firstToNav = GetColOrderOfFirstCellToNavigateInRow(rowIndex);
                if (firstToNav < 0)
                    return -1;
                return fColIdxFromOrd[firstToNav];
            }
            return fCurCell.ColIndex;
        }

        /// <summary>
        /// A range selection skips group rows, and it checks visibility only when invisible cells
        /// may not be selected. A single row selection always requires a visible row but allows
        /// group rows. The Selectable flag is always honoured.
        /// </summary>
        bool CanSelectRow(int rowIndex, bool isRangeSelection)
        {
            bool checkColVisible, onlyGroupRows;
            if (isRangeSelection)
            {
                checkColVisible = !fSelectInvisibleCells;
                onlyGroupRows = false;
            }
            else
            {
                checkColVisible = true;
                onlyGroupRows = true;
            }
            return CanSelectRowCore(rowIndex, checkColVisible, onlyGroupRows, true);
        }

        /// <summary>
        /// This applies the same range rules as CanSelectRow, but a non-range check lets the caller
        /// decide whether visibility matters. The row's Selectable flag is enforced only in row
        /// mode.
        /// </summary>
        internal bool CanSelectCellsInRow(int rowIndex, bool isRangeSelection, bool checkVisible)
        {
            bool checkColVisible, onlyGroupRows;
            if (isRangeSelection)
            {
                checkColVisible = !fSelectInvisibleCells;
                onlyGroupRows = false;
            }
            else
            {
                checkColVisible = checkVisible;
                onlyGroupRows = true;
            }
            return CanSelectRowCore(rowIndex, checkColVisible, onlyGroupRows, fRowMode);
        }

        /// <summary>
        /// The checks run in the order visibility, group row, then the Selectable flag, and the
        /// first one that fails returns false. The third argument is named allowGroupRows here, so
        /// a false value rejects group rows.
        /// </summary>
        bool CanSelectRowCore(int rowIndex, bool checkVisible, bool allowGroupRows, bool checkRowSelectable)
        {
			// Only negative indexes are rejected here; any upper-bound check is left to
			// GetRowDataInternal.
			if (rowIndex < 0)
				throw new ArgumentOutOfRangeException("rowIndex");
            iGRowData rowData = GetRowDataInternal(rowIndex);
            // A row counts as visible only through IsRowVisibleInternal, which is given the row's
            // own Visible flag, VisibleParentExpanded and VisibleFiltered together.
            if (checkVisible && !IsRowVisibleInternal(rowData.Visible, rowData.VisibleParentExpanded, rowData.VisibleFiltered))
                return false;
            if (!allowGroupRows && IsGroupRow(rowData))
                return false;
            if (checkRowSelectable && !rowData.Selectable)
                return false;
            return true;
        }

        /// <summary>
        /// Takes a column order, not a column index, and maps it through fColIdxFromOrd before
        /// reading the column data.
        /// </summary>
        bool CanSelectCellsInCol(int colOrder, bool isRangeSelection, bool checkVisible)
        {
            int colIndex = fColIdxFromOrd[colOrder];
            iGColData colData = fColDatas[colIndex];
            // A column with IncludeInSelect cleared is never selectable, whatever the visibility
            // settings say.
            if (!colData.IncludeInSelect)
                return false;
            // For range selection, visibility matters only when fSelectInvisibleCells is off.
            // Otherwise the caller's checkVisible decides. Visibility also depends on
            // ShowWhenGrouped, not just the Visible flag.
            if ((isRangeSelection ? !fSelectInvisibleCells : checkVisible) && !IsColVisible(colData.Visible, colData.ShowWhenGrouped, colIndex))
                return false;
            return true;
        }

        internal bool CanSelectCell(int rowIndex, int colOrder, bool isRangeSelection)
        {
            // Like the other CanSelect helpers, colOrder is a display order rather than a column
            // index; the extra true is passed on to the full overload.
            return CanSelectCell(rowIndex, colOrder, isRangeSelection, true);
        }
        #endregion
        #endregion
    }
}
