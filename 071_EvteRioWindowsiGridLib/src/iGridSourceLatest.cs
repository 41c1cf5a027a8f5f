using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Reflection;

namespace EvteRio.Windows.iGridLib
{
	#region iGrid
	/// <summary>
	/// Represents the iGrid control which supports both normal and virtual modes.
	/// It can display and edit hierarchies, tabular data, multithreaded data, XML data,
	/// hierarchical XML data and many other types of data.
	/// </summary>
	public partial class iGrid: Control, ISupportInitialize, ICustomTypeDescriptor
    {
        #region serialization

        #region TreeCol

        /// <summary>
        /// TreeCol is written to designer code only when a tree column is set; -1 is the "no tree
        /// column" value that ResetTreeCol restores.
        /// </summary>
        private bool ShouldSerializeTreeCol()
        {
            return !(fTreeColIndex == -1);
        }

        #endregion
        #endregion

        #region design-time helper methods

        /// <summary>
        /// Opens a designer transaction and raises OnComponentChanging for rootPropName, so a
        /// change made through a nested style object is recorded as one undoable step on the grid
        /// property. Returns null both outside a designer and when a checkout is canceled, so
        /// callers must accept a null transaction.
        /// </summary>
        internal DesignerTransaction BeforeChangePropWithStyle(string propName, string rootPropName)
        {
            DesignerTransaction t = null;

            //We open a transaction so to be davantaged in undo/redo functionalities
            IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
            if (host != null)
            {
                try
                {
                    t = host.CreateTransaction("Change " + this.Name + "." + propName);
                }
                catch (CheckoutException checkEx)
                {
                    // Only a canceled checkout is swallowed here. Any other checkout failure is
                    // rethrown and the property change does not go ahead.
                    if (checkEx == CheckoutException.Canceled)
                    {
                        return null; // return Canceled if the Checkout command was canceled
                    }
                    throw checkEx;
                }
            }

            // and we raise the OnComponentChanging so the were again in the actual state

            IComponentChangeService changeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
            if (changeService != null)
            {
                // The indexer returns null when no property has this name. OnComponentChanging
                // then reports a change to the whole component instead of to one property.
                PropertyDescriptor dd = TypeDescriptor.GetProperties(this)[rootPropName];
                try
                {
                    changeService.OnComponentChanging(this, dd);
                }
                catch (CheckoutException checkEx)
                {
                    // A checkout canceled at this point returns null and discards the transaction
                    // opened above. It is neither committed nor canceled.
                    if (checkEx == CheckoutException.Canceled)
                    {
                        return null; // return Canceled if the Checkout command was canceled
                    }
                    throw checkEx;
                }
            }

            return t;
        }

        /// <summary>
        /// Counterpart of BeforeChangePropWithStyle. It must run even when the change threw, which
        /// is why every caller invokes it from a finally block.
        /// </summary>
        internal void AfterChangePropWithStyle(string rootPropName, DesignerTransaction transaction)
        {
            IReferenceService referenceService = (IReferenceService)GetService(typeof(IReferenceService));

            // Design-time cell and column header styles that no longer have a reference are
            // cleared before change listeners are notified, so the serialized state has no
            // orphaned styles.
            iGInternalInfrastructure.ClearNonUsedDesignCellStyles(referenceService);
            iGInternalInfrastructure.ClearNonUsedDesignColHdrStyles(referenceService);
            
            IComponentChangeService changeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
            if (changeService != null)
            {
                PropertyDescriptor dd = TypeDescriptor.GetProperties(this)[rootPropName];
                // Old and new values are passed as null, so listeners only learn that the property
                // changed. They cannot compare the two values.
                changeService.OnComponentChanged(this, dd, null, null);
            }
            // The transaction is null outside a designer or after a canceled checkout. Committing
            // only when it exists keeps the reset usable at run time.
            if (transaction != null)
            {
                transaction.Commit();
            }
        }
        
        #endregion

        #region Reset methods for colors

        /// <summary>
        /// Called by the serializer to reset the property value.
        /// </summary>
        public override void ResetBackColor()
        {
            BackColor = cDefaultBackColor;
        }

        /// <summary>
        /// Called by the serializer to reset the property value.
        /// </summary>
        public override void ResetForeColor()
        {
            ForeColor = cDefaultForeColor;
        }

        /// <summary>
        /// Called by the serializer to reset the property value.
        /// </summary>
        private void ResetCurCellBackColor()
        {
            CurCellBackColor = cDefaultCurCellBackColor;
        }

        /// <summary>
        /// Called by the serializer to reset the property value.
        /// </summary>
        private void ResetCurCellBackColorNoFocus()
        {
            CurCellBackColorNoFocus = cDefaultCurCellBackColorNoFocus;
        }

        /// <summary>
        /// Called by the serializer to reset the property value.
        /// </summary>
        private void ResetBackColorEvenRows()
        {
            BackColorEvenRows = cDefaultBackColorEvenRows;
        }

        /// <summary>
        /// Called by the serializer to reset the property value.
        /// </summary>
        private void ResetBackColorOddRows()
        {
            BackColorOddRows = cDefaultBackColorOddRows;
        }

        /// <summary>
        /// Called by the serializer to reset the property value.
        /// </summary>
        private void ResetBorderColor()
        {
            BorderColor = cDefaultBorderColor;
        }

        /// <summary>
        /// Called by the serializer to reset the property value.
        /// </summary>
        private void ResetCellCtrlBackColor()
        {
            CellCtrlBackColor = cDefaultCellCtrlBackColor;
        }

        /// <summary>
        /// Called by the serializer to reset the property value.
        /// </summary>
        private void ResetCellCtrlForeColor()
        {
            CellCtrlForeColor = cDefaultCellCtrlForeColor;
        }

        /// <summary>
        /// Called by the serializer to reset the property value.
        /// </summary>
        private void ResetForeColorDisabled()
        {
            // Sets the field instead of the property, so whatever the ForeColorDisabled setter
            // would do (such as repainting) is skipped here.
            fForeColorDisabled = cDefaultForeColorDisabled;
        }

        #endregion

        #region Reset methods for managed collections

        /// <summary>
        /// Called by the serializer to reset the property value.
        /// </summary>
        private void ResetCols()
        {
            // Each collection or pattern reset is wrapped in a Before/After pair, so a designer
            // can undo the reset as a single step.
            DesignerTransaction t = BeforeChangePropWithStyle("Cols", "Cols");
            try
            {
                this.Cols.Clear();
            }
            finally
            {
                AfterChangePropWithStyle("Cols", t);
            }
        }

        /// <summary>
        /// Called by the serializer to reset the property value.
        /// </summary>
        private void ResetDefaultCol()
        {
            DesignerTransaction t = BeforeChangePropWithStyle("DefaultCol", "DefaultCol");
            try
            {
                // At design time the default column is a design-time pattern object. At run time
                // it is a plain iGColPattern. Resetting keeps that split intact.
                if (this.DesignMode)
                    fDefaultCol = new iGDesignTimeDefaultColPattern(this);
                else
                    fDefaultCol = new iGColPattern(this);
            }
            finally
            {
                AfterChangePropWithStyle("DefaultCol", t);
            }
        }

        /// <summary>
        /// Called by the serializer to reset the property value.
        /// </summary>
        private void ResetDefaultRow()
        {
            DesignerTransaction t = BeforeChangePropWithStyle("DefaultRow", "DefaultRow");
            try
            {
                // Same design-time versus run-time split as ResetDefaultCol. Unlike the column
                // pattern, the run-time row pattern is created without a reference to the grid.
                if (this.DesignMode)
                    fDefaultRow = new iGDesignTimeDefaultRowPattern(this);
                else
                    fDefaultRow = new iGRowPattern();
            }
            finally
            {
                AfterChangePropWithStyle("DefaultRow", t);
            }
        }

        /// <summary>
        /// Called by the serializer to reset the property value.
        /// </summary>
        private void ResetRows()
        {
            DesignerTransaction t = BeforeChangePropWithStyle("Rows", "Rows");
            try
            {
                this.Rows.Clear();
            }
            finally
            {
                AfterChangePropWithStyle("Rows", t);
            }
        }

        #endregion

        #region Reset methods for subproperties

        /// <summary>
        /// Called by the serializer to reset the property value.
        /// </summary>
        private void ResetFrozenArea()
        {
            iGInternalInfrastructure.ResetComplexProperty(FrozenArea);
        }

        /// <summary>
        /// Called by the serializer to reset the property value.
        /// </summary>
        private void ResetHScrollBar()
        {
            iGInternalInfrastructure.ResetComplexProperty(HScrollBar);
        }

        /// <summary>
        /// Called by the serializer to reset the property value.
        /// </summary>
        private void ResetVScrollBar()
        {
            iGInternalInfrastructure.ResetComplexProperty(VScrollBar);
        }

        /// <summary>
        /// Called by the serializer to reset the property value.
        /// </summary>
        private void ResetScrollBarSettings()
        {
            iGInternalInfrastructure.ResetComplexProperty(ScrollBarSettings);
        }

        #endregion

        #region Reset methods for properties

        /// <summary>
        /// Called by the serializer to reset the property value.
        /// </summary>
        private void ResetCurCellForeColor()
        {
            CurCellForeColor = cDefaultCurCellForeColor;
        }

        /// <summary>
        /// Called by the serializer to reset the property value.
        /// </summary>
        private void ResetCurCellForeColorNoFocus()
        {
            CurCellForeColorNoFocus = cDefaultCurCellForeColorNoFocus;
        }

        /// <summary>
        /// Called by the serializer to reset the property value.
        /// </summary>
        private void ResetRowTextCol()
        {
            // Only the pattern is replaced, with a fresh iGColPattern. The RowTextCol object stays
            // the same.
            DesignerTransaction t = BeforeChangePropWithStyle("RowTextCol", "RowTextCol");
            
            try
            {
                this.RowTextCol.Pattern = new iGColPattern();
            }
            finally
            {
                AfterChangePropWithStyle("RowTextCol", t);
            }
        }

		#region DefaultAutoGroupRow

        /// <summary>
        /// Unlike the other resets, this one writes the defaults directly: height 17, expanded,
        /// tree button visible. It opens no designer transaction.
        /// </summary>
        private void ResetDefaultAutoGroupRow()
        {
            this.DefaultAutoGroupRow.Height = 17;
            this.DefaultAutoGroupRow.Expanded = true;
            this.DefaultAutoGroupRow.TreeButton = iGTreeButtonState.Visible;
        }

        #endregion

        #region GroupRowLevelStyles

        /// <summary>
        /// Called by the serializer to reset the property value.
        /// </summary>
        private void ResetGroupRowLevelStyles()
        {
            DesignerTransaction t = BeforeChangePropWithStyle("GroupRowLevelStyles", "GroupRowLevelStyles");

            try
            {
                // Assigns a freshly built set of default level styles, not a cleared collection,
                // so group rows keep a styling after the reset.
                this.GroupRowLevelStyles = GetDefaultGroupRowLevelStyles();
            }
            finally
            {
                AfterChangePropWithStyle("GroupRowLevelStyles", t);
            }
        }
        #endregion

		/// <summary>
        /// Called by the serializer to reset the property value.
        /// </summary>
        private void ResetGridLines()
        {
            iGInternalInfrastructure.ResetComplexProperty(GridLines);
        }

        /// <summary>
        /// Called by the serializer to reset the property value.
        /// </summary>
        private void ResetUIStrings()
        {
            iGInternalInfrastructure.ResetComplexProperty(UIStrings);
        }

        /// <summary>
        /// Called by the serializer to reset the property value.
        /// </summary>
        private void ResetTreeCol()
        {
            fTreeColIndex = -1;
            // The tree column changes which column holds the level indents and tree buttons, so
            // the grid is repainted unless redrawing is suspended.
            if (fRedraw)
                Invalidate();
        }

        /// <summary>
        /// Called by the serializer to reset the property value.
        /// </summary>
        private void ResetLayoutObject()
        {
            iGInternalInfrastructure.ResetComplexProperty(LayoutObject);
        }

        /// <summary>
        /// Called by the serializer to reset the property value.
        /// </summary>
        private void ResetGroupTitleSummaries()
        {
            // Clearing the summaries alone is not enough. The join prefix and suffix are set to
            // null and the delimiter goes back to ", ".
            fGroupTitleSummaries.Clear();
            fGroupTitleSummaries.JoinValuesPrefix = null;
            fGroupTitleSummaries.JoinValuesDelimiter = ", ";
            fGroupTitleSummaries.JoinValuesSuffix = null;
        }

        /// <summary>
        /// Called by the serializer to reset the property value.
        /// </summary>
        private void ResetSortObject()
        {
            // Either object may still be null at the point the serializer calls this, so both
            // guard before clearing.
            if (fSortObject != null)
                fSortObject.Clear();
        }

        /// <summary>
        /// Called by the serializer to reset the property value.
        /// </summary>
        private void ResetGroupObject()
        {
            if (fGroupObject != null)
                fGroupObject.Clear();
        }
        #endregion

        #region Layout
        #region Cell-izing - Cell location & size; mapping from or to point/rectangle

        /// <summary>
        /// Gathers the value, aux value, image index and the cell, row and column styles for a
        /// header, cell or footer cell, so callers can handle all three sections the same way.
        /// Header cells have no aux value and no row style. Footer cells have no row style. Any
        /// other section returns nulls and image index -1.
        /// </summary>
        private void GetUniCellDataAndStyles(iGGridSection gridSection, int rowIndex, int colIndex, out object myCellDataValue, out object myCellDataAuxValue, out int myCellDataImageIndex, out iGStyleBase myCellStyle, out iGStyleBase myRowStyle, out iGStyleBase myColStyle)
        {
            switch (gridSection)
            {
                case iGGridSection.Header:
                    {
                        iGColHdrData myCellData = GetColHdrDataInternal(rowIndex, colIndex);
                        myCellDataValue = myCellData.Value;
                        myCellDataAuxValue = null;
                        myCellDataImageIndex = myCellData.ImageIndex;
                        myCellStyle = myCellData.Style;
                        myRowStyle = null;
                        // Header cells take the column's header style. Footer cells (further down)
                        // share the column's body CellStyle.
                        myColStyle = fColDatas[colIndex].ColHdrStyle;
                    }
                    break;
                case iGGridSection.Cells:
                    {
                        iGCellData myCellData = GetCellDataInternal(rowIndex, colIndex);
                        myCellDataValue = myCellData.Value;
                        myCellDataAuxValue = myCellData.AuxValue;
                        myCellDataImageIndex = myCellData.ImageIndex;
                        myCellStyle = myCellData.Style;
                        myRowStyle = GetRowDataInternal(rowIndex).CellStyle;
                        myColStyle = fColDatas[colIndex].CellStyle;
                    }
                    break;
                case iGGridSection.Footer:
                    {
                        iGFooterCellData myCellData = GetFooterCellDataInternal(rowIndex, colIndex);
                        myCellDataValue = myCellData.Value;
                        myCellDataAuxValue = myCellData.AuxValue;
                        myCellDataImageIndex = myCellData.ImageIndex;
                        myCellStyle = myCellData.Style;
                        myRowStyle = null;
                        myColStyle = fColDatas[colIndex].CellStyle;
                    }
                    break;
                default:
                    myCellDataValue = null;
                    myCellDataAuxValue = null;
                    myCellDataImageIndex = -1;
                    myCellStyle = null;
                    myRowStyle = null;
                    myColStyle = null;
                    break;
            }
        }

        /// <summary>
        /// Returns the on-screen rectangle of a cell's image. It returns Rectangle.Empty when no
        /// image is actually drawn, and callers rely on that to mean there is no image.
        /// </summary>
        internal Rectangle GetUniCellImageAreaBounds(iGGridSection gridSection, int rowIndex, int colIndex, bool colHdrInGroupBox)
        {
            object myCellDataValue;
            object myCellDataAuxValue;
            int myCellDataImageIndex;
            iGStyleBase myCellStyle, myRowStyle, myColStyle;
            GetUniCellDataAndStyles(gridSection, rowIndex, colIndex, out myCellDataValue, out myCellDataAuxValue, out myCellDataImageIndex, out myCellStyle, out myRowStyle, out myColStyle);

            iGCellContents myContents = GetUniCellContentsInternal(gridSection, rowIndex, colIndex, myCellDataValue, myCellDataAuxValue, myCellDataImageIndex, myCellStyle, myRowStyle, myColStyle);
            // This check must come before the ImageList is read below. The code assumes the list
            // exists only when an image is drawn.
            if (!IsCellImageReallyDrawn(myContents))
                return Rectangle.Empty; // indicates that no image is drawn in this cell

            Rectangle imageAreaBounds = Rectangle.Empty;
            switch (gridSection)
            {
                case iGGridSection.Header:
                    // Passing false keeps the image part in the area, because the image is placed
                    // inside the combined image-and-text area.
                    imageAreaBounds = GetColHdrImageAndTextAreaBounds(rowIndex, colIndex, false, colHdrInGroupBox);
                    break;
                case iGGridSection.Cells:
                    imageAreaBounds = GetCellImageAndTextAreaBounds(rowIndex, colIndex, false);
                    break;
                case iGGridSection.Footer:
                    imageAreaBounds = GetFooterCellImageAndTextAreaBounds(rowIndex, colIndex, false);
                    break;
            }
            int xImage = imageAreaBounds.X;
            int yImage = imageAreaBounds.Y;
            int imageWidth = myContents.ImageList.ImageSize.Width;
            int imageHeight = myContents.ImageList.ImageSize.Height;
            ContentAlignment imageAlign = GetPropFromStyles_ImageAlign(myCellStyle, myRowStyle, myColStyle);
            // No extra indent is passed. Padding, grid lines and buttons were already removed when
            // the area was computed.
            iGAligner.AdjustImageLocation(ref xImage, ref yImage, imageAreaBounds.Width, imageAreaBounds.Height, imageWidth, imageHeight, imageAlign, iGIndent.Zero, (RightToLeft == RightToLeft.Yes));
            Rectangle myImageBoundsRectangle = new Rectangle(xImage, yImage, imageWidth, imageHeight);

            // however myImageBoundsRectangle may be larger than imageAreaBounds
            myImageBoundsRectangle.Intersect(imageAreaBounds);

            return myImageBoundsRectangle;
        }

        internal Rectangle GetCellTextAreaBounds(int rowIndex, int colIndex)
        {
            return GetCellImageAndTextAreaBounds(rowIndex, colIndex, true);
        }

        /// <summary>
        /// Works out the area left for image and text after removing, in this order: the tree
        /// button, grid lines, content padding, the group-row clipping, and any in-cell buttons.
        /// When excludeImageArea is true, the image part is also removed, leaving only the text.
        /// </summary>
        private Rectangle GetCellImageAndTextAreaBounds(int rowIndex, int colIndex, bool excludeImageArea)
        {
            CheckCellIndexes(rowIndex, colIndex);
            bool rightToLeft = (RightToLeft == RightToLeft.Yes);
            int colOrder = GetColOrder(colIndex);
            iGRowData myRowData = GetRowDataInternal(rowIndex);
            iGCellData myCellData = GetCellDataInternal(rowIndex, colIndex);
            iGCellStyle myColStyle = GetColData(colIndex).CellStyle;
            iGCellDrawType myCellDrawType = GetPropFromStyles_DrawType(myCellData.Style, myRowData.CellStyle, myColStyle);
            iGCellDrawTypeFlags myCellDrawTypeFlags = GetPropFromStyles_DrawTypeFlags(myCellData.Style, myRowData.CellStyle, myColStyle);
            iGCellDrawFlags myCellDrawFlags = GetPropFromStyles_DrawFlags(myCellData.Style, myRowData.CellStyle, myColStyle);
            IiGDropDownControl myDropDownControl = GetPropFromStyles_DropDownControl(myCellData.Style, myRowData.CellStyle, myColStyle);
            iGIndent myCellPadding = GetPropFromStyles_ContentIndent(myCellData.Style, myRowData.CellStyle, myColStyle);
            // Under right-to-left the indent is mirrored, so that a left padding still applies to
            // the leading edge on screen.
            if (rightToLeft)
                myCellPadding = iGAligner.RtlTranslateIndent(myCellPadding);
            bool isFirstVisible;
            // Passing includeLevel as false makes the bounds leave out the group level indents
            // that sit before the first or tree column.
            Rectangle cell = GetCellBounds(rowIndex, colOrder, false, out isFirstVisible);
            int xCell = cell.X;
            int yCell = cell.Y;
            int widthCell = cell.Width;
            int heightCell = cell.Height;
            // The tree button only sits in the first visible or tree column, so this uses
            // isFirstVisible from GetCellBounds.
            ExcludeTreeButtonFromCellBounds(myRowData.TreeButton, isFirstVisible, colIndex, rightToLeft, ref xCell, ref widthCell);
            ExcludeGridLinesFromCellBounds(rowIndex, colOrder, rightToLeft, ref xCell, ref widthCell, ref heightCell);
            xCell += myCellPadding.fLeft;
            yCell += myCellPadding.fTop;
            widthCell -= (myCellPadding.fLeft + myCellPadding.fRight);
            heightCell -= (myCellPadding.fTop + myCellPadding.fBottom);
            // Happens after padding is removed, so the clip is applied to the padded area.
            if (IsGroupRow(myRowData) && !IsLevelAreaScrollable())
            {
                // The above "if" statement gets the bounds rectangle where the group title 
                // summaries should be painted without the accommodation of widths of group
                // object cols (when 'Scrollable' == false for the LevelArea part) because of layout issues.
                // Title summary on that group row should not be hided when 'Scrollable' == false.
                // It should only be clipped to the bounds of the general area used by group rows.
                // If the true bounds of the group title summary area is to the left (under rtl) of the left edge of the general bounds,
                // then don't cut the part that spans between the two edges. The same for right-most edge of the general bounds.
                // Other words: for group rows, ignore the edges of group object col(s) when 'Scrollable' == false for the LevelArea part.
                if (rightToLeft)
                {
                    // Under right-to-left, any part of the area lying left of the cells area's
                    // left edge is cut from the left. The cut is capped at the full width, so the
                    // width never goes negative. Example: xCell=10, cells left=30, width=100 gives
                    // x=30 and width=80.
                    int rightDifferenceFromCellsRight = GetCellsAreaBoundsNoRowHdr().Left - xCell;
                    if (rightDifferenceFromCellsRight > 0)
                    {
                        if (rightDifferenceFromCellsRight > widthCell)
                            rightDifferenceFromCellsRight = widthCell;
                        xCell += rightDifferenceFromCellsRight;
                        widthCell -= rightDifferenceFromCellsRight;
                    }
                }
                else
                {
                    // Under left-to-right, any overflow past the cells area's right edge is cut
                    // from the width. If the whole cell lies past the edge, the width becomes 0
                    // instead of going negative.
                    int leftDifferenceFromCellsLeft = xCell + widthCell - GetCellsAreaBoundsNoRowHdr().Right;
                    if (leftDifferenceFromCellsLeft > 0)
                    {
                        if (leftDifferenceFromCellsLeft > widthCell)
                            widthCell = 0;
                        else
                            widthCell -= leftDifferenceFromCellsLeft;
                    }
                }
            }
            bool currentCell;
            bool readOnlyCell;
            bool enableCell;
            GetCellCurrentAndReadOnlyStatuses(rowIndex, colIndex, myCellData.Style, myRowData.CellStyle, myColStyle, out currentCell, out readOnlyCell, out enableCell);
            // In-cell buttons take space only when the cell shows them, which depends on its
            // current, read-only and enabled state.
            if (ShowButtonsInCell(iGGridSection.Cells, currentCell, readOnlyCell, enableCell))
            {
                // Each button drawn removes one more button's width from the text side, so up to
                // three buttons can narrow the area. The X, ellipsis and combo checks are
                // independent of one another.
                if (ShouldDrawXButton(iGGridSection.Cells, false))
                {
                    ExcludeCellButtonFromCellBounds(rightToLeft, ref xCell, ref widthCell, ref heightCell);
                }

                if (ShouldDrawEllipsisButton(myCellDrawTypeFlags))
                {
                    ExcludeCellButtonFromCellBounds(rightToLeft, ref xCell, ref widthCell, ref heightCell);
                }

                if (ShouldDrawComboButton(myCellDrawType, myCellDrawTypeFlags, myDropDownControl))
                {
                    ExcludeCellButtonFromCellBounds(rightToLeft, ref xCell, ref widthCell, ref heightCell);
                }
            }
            Rectangle myCellBoundsRectangle = new Rectangle(xCell, yCell, widthCell, heightCell);

            // if the caller needs to eliminate the image area from 
            // the returned bounds rectangle and get the text area
            if (excludeImageArea)
            {
                Size imageSize = Size.Empty;
                ContentAlignment imageAlign;

                // Check cells reserve no image space here: imageSize stays Size.Empty, and only
                // the alignment is still passed on.
                if (myCellDrawType != iGCellDrawType.Check)
                {
                    bool drawImage;
                    int imageIndex;
                    ImageList imageList;
                    GetUniCellImageParamsInternal(iGGridSection.Cells, rowIndex, colIndex, myCellData.Value, myCellData.AuxValue, myCellData.ImageIndex, myCellData.Style, myRowData.CellStyle, myColStyle, myCellDrawType, myCellDrawTypeFlags, myCellDrawFlags, myDropDownControl, out drawImage, out imageIndex, out imageList);
                    // The image index is checked against the list, so a stale or out-of-range
                    // index reserves no space for a missing image.
                    if (drawImage && imageList != null && imageIndex >= 0 && imageIndex < imageList.Images.Count)
                    {
                        imageSize = imageList.ImageSize;
                    }
                }
                imageAlign = GetPropFromStyles_ImageAlign(myCellData.Style, myRowData.CellStyle, myColStyle);

                myCellBoundsRectangle = GetCellTextRect(myCellBoundsRectangle, imageSize, imageAlign, myCellData.Style, myRowData.CellStyle, myColStyle, rightToLeft);
            }
            return myCellBoundsRectangle;
        }

        /// <summary>
        /// Given the bounds of a cell, this helper method determines whether to exlude the horizontal and vertical 
        /// grid line width from the new bounds of the drawable area of the cell 
        /// </summary>
        /// <param name="rowIndex">the current row index/order (0-based); whether data-bound or un-bound</param>
        /// <param name="colOrder">the current column order (0-based)</param>
        /// <param name="rightToLeft"></param>
        /// <param name="x">a reference to the X-Coordinate which will be adjusted to its new position accommodating grid line width</param>
        /// <param name="width">a reference to the width which will be adjusted to its new width accommodating horizontal and vertical grid line width</param>
        /// <param name="height">height reference to the width which will be adjusted to its new width accommodating horizontal grid line width</param>
		internal void ExcludeGridLinesFromCellBounds(int rowIndex, int colOrder, bool rightToLeft, ref int x, ref int width, ref int height)
        {
			// Always removes the vertical grid line width from the width. Under right-to-left the
			// line is on the leading side, so x also moves past it.
			iGColDisposition dispo = GetColDisposition(colOrder);
            bool rowOfData = IsGroupRow(rowIndex);
            bool specifyingStyle = (dispo == iGColDisposition.RowText);
            bool aboveRow = (dispo == iGColDisposition.AboveRowText);
            int colVerticalGridLineWidth = GetColVGridLineWidth(colOrder, rowOfData, specifyingStyle);
            int cellHorizontalGridLineWidth = GetCellHGridLineWidth(rowIndex, rowOfData, aboveRow, null, null); 

		    if (rightToLeft) x += colVerticalGridLineWidth;
            width -= colVerticalGridLineWidth;
            height -= cellHorizontalGridLineWidth;
        }

        /// <summary>
        /// Returns the X coordinate of the causal column or of the amount leftwards under rtl by which to draw the row text 
        /// under letf to right, or the X coordinate of right edge - or - X coordinate of right edge - width under rtl.
        /// Normal-case: takes borders, followed by row header, then the group object levels, followed by frozen at the 
        /// left followed by scrollable
        /// Rtl-case: takes borders, followed by row header & scrollable, then frozen, then the group object levels
        /// </summary>
        /// <param name="colOrder"></param>
        /// <param name="firstColIncludesGroupObjectLevelsIndents"> </param>
        /// <param name="isFirstVisibleCol"> a reference to a boolean value that is returned whether the causal column 
        /// is the first visible column or not</param>
        /// <returns></returns>
        internal int ColToX(int colOrder, bool firstColIncludesGroupObjectLevelsIndents, out bool isFirstVisibleCol)
        {
            return ColToX(colOrder, (RightToLeft == RightToLeft.Yes), firstColIncludesGroupObjectLevelsIndents, out isFirstVisibleCol);
        }

        /// <summary>
        /// Sums the widths of the visible columns in display order up to colOrder. Once the loop
        /// reaches the first non-frozen order, it jumps x by the scroll offset. Under
        /// right-to-left, x walks from the right edge down, and each column's width is subtracted
        /// before the match check, so the result is the column's left edge in both directions.
        /// </summary>
        private int ColToX(int colOrder, bool rightToLeft, bool firstColIncludesGroupObjectLevelsIndents, out bool isFirstVisible)
        {
            CheckColIndex(colOrder);
            int x = GetFirstColX(rightToLeft);                     // start of the causing range behind the start of which are the passed col and the above

            int groupObjectExtraWidth = GetGroupLevelsExtraWidth();
            if (!firstColIncludesGroupObjectLevelsIndents)
            {
                // When the indents are not counted as part of the first column, the whole indent
                // block is skipped up front.
                if (rightToLeft) x -= groupObjectExtraWidth;
                else x += groupObjectExtraWidth;
            }
            // column of row text type is not arranged according to the column order
            iGColDisposition dispo = GetColDisposition(colOrder);
            // A row-text column has no place of its own in the order. It is positioned at the
            // first column it spans, or at the last one under right-to-left.
            if (dispo == iGColDisposition.RowText)
            {
                // if Rtl, start from the end until we reach the index fRowTextStartColNear;
                // else from the start until we reach the index fRowTextStartColNear
                if (rightToLeft) colOrder = GetRowTextEndColOrder();
                else colOrder = fRowTextStartColNear;
            }

            isFirstVisible = true;
            bool isFirstVisibleAboveRowTextCol = true;
            bool aboveRowTextColFound = false;
            for (int order = 0; order < fColCount; ++order) 
            // colCount includes invisible columns and in-group columns
            {
                // The scroll shift applies only once, at the boundary between frozen and scrolled
                // columns. Frozen columns never move.
                if (order == fFrozenColCount) x = GetScrolledX(x, rightToLeft);

				int index = fColIdxFromOrd[order];
				iGColData data = fColDatas[index];

				if (IsColVisible(data.Visible, data.ShowWhenGrouped, index))
                {
                    if (rightToLeft)
                    {
                        x -= data.Width;
                        // if the first visible col is reached and the group levels indents are included,
                        // shift by the indentation width
                        if (firstColIncludesGroupObjectLevelsIndents & isFirstVisible) x -= groupObjectExtraWidth;
                        if (order == colOrder) break;
                    }
                    else
                    {
                        if (order == colOrder) break;
                        // if the first visible col is passed and the group levels indents are included,
                        // add the indentation width
                        if (firstColIncludesGroupObjectLevelsIndents & isFirstVisible) x += groupObjectExtraWidth;
                        x += data.Width;
                    }
                    if (!aboveRowTextColFound && (dispo == iGColDisposition.RowText))
                    {
                        isFirstVisibleAboveRowTextCol = (!rightToLeft) ? false : (order >= fRowTextStartColNear);
                        aboveRowTextColFound = true;
                    }
                    isFirstVisible = false;
                }
                else
                {
                    // A hidden target column still ends the search, at the x where it would start.
                    // It is reported as not first visible.
                    if (order == colOrder)
                    {
                        isFirstVisible = false;
                        break;
                    }
                }
            }

            // For row text, "first visible" means the leading above-row-text column, not the
            // column passed in.
            if (dispo == iGColDisposition.RowText)
            {
                isFirstVisible = isFirstVisibleAboveRowTextCol;
            }
            return x;
        }

        /// <summary>
        /// Returns column order that spans the passed X coordinate. Under Rtl-case, x-coordinate will be translated as column that is anchored at width-1
        /// colX returns the left masrgin of the column or right marging-width of the column (under Rtl). colWidth returns the causal column's width
        /// </summary>
        /// <param name="x"></param>
        /// <param name="colIndex"></param>
        /// <param name="colX"></param>
        /// <param name="colWidth"></param>
        /// <returns></returns>
        internal bool GetColFromX(int x, out int colIndex, out int colX, out int colWidth)
        {
            int colOrder;
            bool found = GetColFromXInternal(x, GetGroupObjectColCount(), false, out colOrder, out colX, out colWidth);
            if (found) colIndex = fColIdxFromOrd[colOrder];
            else colIndex = colOrder;
            return found;
        }

        /// <summary>
        /// Determines the column order that spans the passed X coordinate
        /// </summary>
        /// <param name="x"></param>
        /// <param name="rowDataLevel"></param>
        /// <param name="includeLevelIndents"></param>
        /// <param name="colOrder"></param>
        /// <param name="colX"></param>
        /// <param name="colWidth"></param>
        /// <returns></returns>
        private bool GetColFromXInternal(int x, int rowDataLevel, bool includeLevelIndents, out int colOrder, out int colX, out int colWidth)
        {
            bool isLastVisibleCol;
            return GetColFromXInternal(x, rowDataLevel, includeLevelIndents, out colOrder, out colX, out colWidth, 0, RightToLeft == RightToLeft.Yes, out isLastVisibleCol);
        }
        
        /// <summary>
        /// Hit test over the visible columns. Under right-to-left, x is first mirrored as Width-x-1
        /// so one left-to-right walk serves both directions, and colX is mirrored back at the end.
        /// Example: Width=500, x=10 walks at 489. lastOffset widens only the last visible column,
        /// so a point just past the grid can still hit it.
        /// </summary>
        private bool GetColFromXInternal(int x, int rowDataLevel, bool includeLevelIndents, out int colOrder, out int colX, out int colWidth, int lastOffset, bool rightToLeft, out bool isLastVisibleCol)
        {
            if (rightToLeft) x = Width - x - 1;  // translate x from right-to-left
            
            isLastVisibleCol = false;
            
            iGColData data;
            int colEdge = GetEffectiveBorderWidth() + fRowHeader.EffectiveWidth();
            int visibleColOrder = 0;
            for (int order = 0; order < fColCount; ++order)
            {
                // Scrolling applies from the first non-frozen column on. The mirrored walk always
                // runs as left-to-right.
                if (order == fFrozenColCount) colEdge = GetScrolledX(colEdge, false);

                int index = fColIdxFromOrd[order];
                data = fColDatas[index];
                if (IsColVisible(data.Visible, data.ShowWhenGrouped, index))
                {
                    bool isGroupObjectCol;
                    if (IsTreeColSpecified()) isGroupObjectCol = IsTreeCol(index);
                    else isGroupObjectCol = (visibleColOrder == 0);   // first visible

                    // When indents are not part of the column, its start moves right by level
                    // times fLevelIndent. A point inside the indent then falls before colEdge and
                    // ends the search without a hit.
                    if (isGroupObjectCol && !includeLevelIndents)
                        colEdge += rowDataLevel * fLevelIndent;

                    if (x < colEdge)
                        break;
                    visibleColOrder++;
                    int colVisibileWidth = data.Width;
                    if (isGroupObjectCol)
                    {
                        int groupColCount = GetGroupObjectColCount();
                        if (includeLevelIndents) colVisibileWidth += groupColCount * fLevelIndent;
                        else colVisibileWidth -= (rowDataLevel - groupColCount) * fLevelIndent;
                    }
                    colEdge += colVisibileWidth;
                    if (visibleColOrder == fVisibleColsCount) colEdge += lastOffset;
                    if (colEdge > x)
                    {
                        colX = colEdge - colVisibileWidth;
                        
                        if (visibleColOrder == fVisibleColsCount)
                        {
                            isLastVisibleCol = true;
                            colX = colX - lastOffset;
                        }
                        if (rightToLeft) colX = Width - colX - colVisibileWidth;

                        colOrder = order;
                        colWidth = colVisibileWidth;
                        return true;
                    }
                }
            } // end for
            // No column found: every out value is 0, so callers must check the return value.
            colOrder = colX = colWidth = 0;
            return false;
        }
        
        /// <summary>
        /// Returns the Y coordinate of a row regardless whether it is visible or not. No Rtl detection or translation is made.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        internal int RowToY(int rowIndex)
        {
            return RowToY(rowIndex, GetHeaderAreaHeight(), GetEffectiveBorderWidth());
        }

        /// <summary>
        /// Walks row heights from the nearest known point. That is either from the top (for frozen
        /// rows or rows in the upper half before the viewport) or from the viewport's first row,
        /// forward or backward. Hidden rows add no height. Rows above the viewport get negative or
        /// clipped positions through the scroll value.
        /// </summary>
        private int RowToY(int rowIndex, int headerSize, int borderSize)
        {
            CheckRowIndex(rowIndex);

            int start, step;
            int y = 0;
            int scrollDeltaY = 0;

            y = borderSize + headerSize; // the top margin (the border size plus the header size)
            if (rowIndex >= fViewportFirstRowIndex)    // fViewportFirstRowIndex = The zero-based index of the row that is at the top of the scrollable part of the grid.
            {
                y += fFrozenRowsHeight;
                // Partial hiding of the top row applies only when the viewport has actually
                // scrolled past the frozen rows.
                if (fViewportFirstRowIndex != fFrozenRowCount)
                    y -= fViewportFirstRowHiddenHeight;
                start = fViewportFirstRowIndex;
                step = 1;
            }
            else if (rowIndex < fFrozenRowCount || rowIndex <= fViewportFirstRowIndex / 2)
            {
                start = 0;
                step = 1;
            }
            else
            {
                if (fViewportFirstRowIndex != fFrozenRowCount)
                    y -= fViewportFirstRowHiddenHeight;
                y += fFrozenRowsHeight;
                start = fViewportFirstRowIndex;
                step = -1;
                // When walking backward, the row above start is the one measured, so its height is
                // subtracted before moving on.
                scrollDeltaY = -1;
            }
            while (true)
            {
                // On reaching the end of the frozen rows, a forward walk skips straight to the
                // viewport's first row. A row above the viewport instead subtracts the vertical
                // scroll value, if the grid can scroll vertically.
                if (start == fFrozenRowCount)
                {
                    if (rowIndex < fViewportFirstRowIndex)  // the row is not visible because it is above the grid surface to be scrolled up
                    {
						if (IsScrollableVert())
							y -= fVScrollBar.Value;
                    }
                    else
                    {
                        y -= fViewportFirstRowHiddenHeight;
                        start = fViewportFirstRowIndex; // skip from end of freeze to start of scrollable in rows
                    }
                }
                
                if (start == rowIndex)
                    break;

                iGRowData myRowData = GetRowDataInternal(start + scrollDeltaY);
                if (IsRowVisibleInternal(myRowData.Visible, myRowData.VisibleParentExpanded, myRowData.VisibleFiltered))
                    y += step * myRowData.Height;
                start += step;
            }
            return y;
        }

        /// <summary>
        /// Hit test by row. Frozen rows are walked from the top, then r jumps to the viewport's
        /// first row, so scrolled-out rows are never counted. A point above the header area, or
        /// below the last row, returns false with zero outputs.
        /// </summary>
        internal bool GetRowFromY(int y, out int rowIndex, out int rowY, out int rowHeight)
        {
            int headerSize = GetHeaderAreaHeight();
            int level = GetEffectiveBorderWidth() + headerSize;

            if (y >= level)
            {
                for (int r = 0; r < fRowCount; r++)
                {
                    if (r == fFrozenRowCount)
                    {
                        level -= fViewportFirstRowHiddenHeight;
                        // Together with the for loop's r++, this goes on with the next index,
                        // which is the viewport's first row. It is only correct because r equals
                        // fFrozenRowCount here.
                        r = fViewportFirstRowIndex;
                    }
                    iGRowData myRowData = GetRowDataInternal(r);
                    if (IsRowVisibleInternal(myRowData.Visible, myRowData.VisibleParentExpanded, myRowData.VisibleFiltered))
                    {
                        level += myRowData.Height;
                        if (level > y)
                        {
                            rowY = level - myRowData.Height;
                            rowIndex = r;
                            rowHeight = myRowData.Height;
                            return true;
                        }
                    }
                }
            }
            rowIndex = 0;
            rowY = 0;
            rowHeight = 0;
            return false;
        }
        
        private int GetSumOfColWidthsAboveRowText()
        {
            int firstVisibleAboveRowTextColOrder;
            return GetSumOfColWidthsAboveRowText(out firstVisibleAboveRowTextColOrder);
        }

        /// <summary>
        /// Adds up the widths of the visible columns from fRowTextStartColNear to the row-text end
        /// column. It reports the first visible one, or Int32.MinValue if none is visible, in which
        /// case the width is 0.
        /// </summary>
        private int GetSumOfColWidthsAboveRowText(out int firstVisibleAboveRowTextColOrder)
        {
            firstVisibleAboveRowTextColOrder = Int32.MinValue;
            int width = 0;
            int lastOrderToIncludeAboveRowText = GetRowTextEndColOrder();
            for (int order = fRowTextStartColNear; order <= lastOrderToIncludeAboveRowText; ++order)
            {
                int index = fColIdxFromOrd[order];
                iGColData data = GetColData(index);
                if (IsColVisible(data.Visible, data.ShowWhenGrouped, index))
                {
                    width += data.Width;
                    if (firstVisibleAboveRowTextColOrder == Int32.MinValue)
                        firstVisibleAboveRowTextColOrder = order;
                }
            }
            return width;
        }

        /// <summary>
        /// Returns the bounds rectangle of a cell which may be of Normal type, Row-Text type, or Above-Row-Text type.
        /// Normal indicates a true cell; Row-Text indicates a cell to hold text below the normal cells with aggregated
        /// widths of all the columns above the row text; Above-Row-Text indicates a normal cell whose height
        /// is limited to the normal cell height of the row.
        /// </summary>
        /// <param name="rowIndex"> The index of the row of that cell</param>
        /// <param name="colOrder"> The order of the column</param>
        /// <param name="includeLevel"> whether to include the group object level indentation-width in the measurements 
        /// (which is the first visible column right after the causal row/frzen/header area)
        /// </param>
        /// <param name="isFirstVisible"> In addition to return the cell as a rectangle, this method populates this 
        /// reference with a boolean value whether the causal cell is the first visible cell in the row</param>
        /// <returns></returns>
        internal Rectangle GetCellBounds(int rowIndex, int colOrder, bool includeLevel, out bool isFirstVisible)
        {
            int x;                          // the X-Start coordinate of the cell being measured
            int y = RowToY(rowIndex);       // the Y-Start for the row in which this cell stands
            int width;                      // the width of the cell being measured
            int height;                     // the height of the cell being measured
            iGRowData myRowData = GetRowDataInternal(rowIndex);
            int index = fColIdxFromOrd[colOrder];  // the col index which may be invisible
            bool rightToLeft = (RightToLeft == RightToLeft.Yes);
            int rowTextColOrder = System.Int32.MinValue;  // the order of the first visible column above the row text
            
            // Column index 0 of a group row becomes one cell spanning the whole row. The width
            // shrinks when cell values are shown in groups, and under right-to-left x moves right
            // by the same amount.
            if (index < 1 && IsGroupRow(myRowData) )   // the first column of a group row
            {
               
                isFirstVisible = true;
                // a group row cell spans the whole row
                GetRowXAndWidth(rightToLeft, myRowData.Level, (((rowIndex < fFrozenRowCount) | (includeLevel))), out x, out width);
                if (fDisplayCellValuesInGroups)
                {
                    width -= fDisplayCellValuesInGroupsTotalWidth;
                    if (rightToLeft) x += fDisplayCellValuesInGroupsTotalWidth;
                }

                if (IsRowVisibleInternal(myRowData.Visible, myRowData.VisibleParentExpanded, myRowData.VisibleFiltered))
                    height = myRowData.Height;
                else 
                    height = 0;
            }
            else
            {
                x = ColToX(colOrder, ((rowIndex < fFrozenRowCount) | (includeLevel)), out isFirstVisible);
                iGColDisposition dispo = GetColDisposition(colOrder);
                if (dispo == iGColDisposition.RowText)
                {
                    // so, here, the 1st thing to do is to get the aggregated col widths of the cols above row text type
                    width = GetSumOfColWidthsAboveRowText(out rowTextColOrder);
                    if (IsRowVisibleInternal(myRowData.Visible, myRowData.VisibleParentExpanded, myRowData.VisibleFiltered))
                    {
                        // the row text area is placed below the normal cells of the row
                        y += myRowData.NormalCellHeight;
                        height = myRowData.Height - myRowData.NormalCellHeight;
                    }
                    else 
                        height = 0;
                }
                else if (dispo == iGColDisposition.Auxiliary)
                {
                    // Auxiliary columns have no area on screen, so their cell bounds are
                    // zero-sized at x.
                    width = 0;
                    height = 0;
                }
                else
                {
                    iGColData data = GetColData(index);
                    if (IsColVisible(data.Visible, data.ShowWhenGrouped, index))
                        width = data.Width;
                    else
                        width = 0;
                    
                    if (IsRowVisibleInternal(myRowData.Visible, myRowData.VisibleParentExpanded, myRowData.VisibleFiltered))
                    {
                        if (dispo == iGColDisposition.AboveRowText)
                            height = (myRowData.NormalCellHeight < myRowData.Height) ? myRowData.NormalCellHeight : myRowData.Height;
                        else
                            height = myRowData.Height;
                    }
                    else
                        height = 0;

                    // Spans are only read when the grid has merged cells at all, which avoids
                    // fetching cell data for every cell.
                    if (fMergedCellCountAll > 0)
                    {
                        iGCellData cellData = GetCellDataInternal(rowIndex, index);
                        if (cellData.SpanCols > 1)
                        {
                            int cellSpanWidthDelta = MergedCellExpandWidthDelta(colOrder, cellData.SpanCols);
                            width += cellSpanWidthDelta;
                            // under Rtl a merged cell extends to the left, so its origin moves too
                            if (rightToLeft) x -= cellSpanWidthDelta;   
                        }

                        if (cellData.SpanRows > 1)
                            height += MergedCellExpandHeightDelta(rowIndex, cellData.SpanRows);
                    }
                }
                // the cell may coincide with the column that contains the group levels indents
                if (dispo != iGColDisposition.Auxiliary)
                {
                    bool isGroupObjectCol;
                    if (dispo == iGColDisposition.RowText)
                    {
                        // Maps the order of the first visible above-row-text column to a column
                        // index, so the tree-column test can use it.
                        int groupObjectColOrder = GetColIndex(rowTextColOrder);
                        if (IsTreeColSpecified()) isGroupObjectCol = IsTreeCol(groupObjectColOrder);
                        else isGroupObjectCol = (rowTextColOrder == GetFirstVisibleColOrder());
                    }
                    else
                    {
                        // depending on whether the tree col is specified or not,
                        // (a-false) be determined whether the passed column order is the first *visible* one or not or
                        // (b-true) whether the passed column index represents the tree col or not
                        if (IsTreeColSpecified()) isGroupObjectCol = IsTreeCol(index);
                        else isGroupObjectCol = isFirstVisible;
                    }

                    if (isGroupObjectCol)
                    {
                        if (includeLevel || rowIndex < fFrozenRowCount)  // displasy the row level
                        {
                            width += GetGroupLevelsExtraWidth();
                        }
                        else
                        {
                            // Otherwise the grouping delta for this row's level is applied. Under
                            // left-to-right the cell also starts that many pixels earlier. Under
                            // right-to-left only the width changes.
                            int levelWidthDelta = GetCellWidthGroupingDelta(true, rowIndex, myRowData.Level, GetGroupObjectColCount());
                            if (!rightToLeft) x -= levelWidthDelta;
                            width += levelWidthDelta;
                        }
                    }
                }
            }
            return new Rectangle(x, y, width, height);
        }

        internal Rectangle GetCellBounds(int rowIndex, int colOrder, bool includeLevel)
        {
            bool isFirstVisible;
            return GetCellBounds(rowIndex, colOrder, includeLevel, out isFirstVisible);
        }

        /// <summary>
        /// Returns the bounds rectangle of an entire row
        /// </summary>
        /// <param name="rowIndex">The index of that row</param>
        /// <param name="includeLevel">whether to include the group object level indentation-width in the measurements 
        /// under LTR, the starting coordiante will disadvance back paralleling the group object 
        /// under Rtl, the width will decrease paralleling the group object 
        /// (which is the first visible column right after the causal row/frzen/header area)
        /// </param>
        /// <returns></returns>
        internal Rectangle GetRowBounds(int rowIndex, bool includeLevel)
        {
            // Spans the visible column width from the border and row header, with the indent rules
            // of GetRowXAndWidth. Only the y value depends on scrolling rows.
            CheckRowIndex(rowIndex);

            int x;
            int y;
            int width;
            int height;
            bool rightToLeft = (RightToLeft == RightToLeft.Yes);
            
            iGRowData myRowData = GetRowDataInternal(rowIndex);
            GetRowXAndWidth(rightToLeft, myRowData.Level, includeLevel, out x, out width);
            y = RowToY(rowIndex);
            height = myRowData.Height;
            return new Rectangle(x, y, width, height);
        }

        // get the X-start coordinate & Width of the row relevant to the group object level alignment
        internal void GetRowXAndWidth(bool rightToLeft, int rowLevel, bool includeLevel, out int x, out int width)
        {
            x = GetEffectiveBorderWidth() + fRowHeader.EffectiveWidth();
            int groupObjectExtraWidth = (rowLevel * fLevelIndent);
            if (!includeLevel)
                x += groupObjectExtraWidth;

            width = fVisibleColsWidth;
            if (!includeLevel)
                width -= groupObjectExtraWidth;
            if (IsLevelAreaScrollable())
                x -= fHScrollBar.Value;         
            else
                width -= fHScrollBar.Value;     
            if (rightToLeft)
                x = Width - x - width;
        }

        /// <summary>
        /// Returns whether a point is part of a cell inside the grid
        /// </summary>
        /// <param name="x">The x-coordinate of the point</param>
        /// <param name="y">The y-coordinate of the point</param>
        /// <param name="includeLevel">whether to include the group object level indentation-width in the measurements
        /// (which is the first visible column right after the causal row/frzen/header area)</param>
        /// <param name="rowIndex">The index of the row in which the point is contained</param>
        /// <param name="colIndex">The index of the column in which the point is contained</param>
        /// <param name="bounds">The rectangle of the cell in which the point is contained</param>
        /// <returns></returns>
        internal bool GetCellFromPoint(int x, int y, bool includeLevel, out int rowIndex, out int colIndex, out Rectangle bounds)
        {
            // Column order is turned into an index only on a hit. On a miss, colIndex passes on
            // whatever the internal call left in colOrder.
            int colOrder;
            bool found = GetCellFromPointInternal(x, y, includeLevel, out rowIndex, out colOrder, out bounds);
            if (found) colIndex = fColIdxFromOrd[colOrder];
            else colIndex = colOrder;
            return found;
        }
        #endregion
        #endregion
	}
	#endregion
}
