/*
 * Resolves cell display settings by checking the cell style, then the row style, then the column
 * style, and falls back to a fixed default or a grid-level field when none of them sets a value.
 * Those settings feed GetUniCellContentsInternal, which turns a raw value, aux value and image
 * index into the text, image list, image index and check state to show. It then lets
 * DoCellDynamicContents or DoFooterCellDynamicContents adjust the result. The rest paints the
 * group box: a hint when nothing is grouped, otherwise one column header per grouped column, with
 * optional connector lines.
 */
namespace EvteRio.Windows.iGridLib
{
	public partial class iGrid : global::System.Windows.Forms.Control, global::System.ComponentModel.ISupportInitialize, global::System.ComponentModel.ICustomTypeDescriptor
	{
		/// <summary>
		/// The cell style wins over the row style, which wins over the column style; NotSet means
		/// "ask the next level". cellStyle and rowStyle may be null, but colStyle is dereferenced
		/// without a check, so every caller must pass a column style. If all three are NotSet, the
		/// result is None. The other GetPropFromStyles_* methods below follow this same order.
		/// </summary>
		internal EvteRio.Windows.iGridLib.iGStringFormatFlags GetPropFromStyles_TextFormatFlags(EvteRio.Windows.iGridLib.iGStyleBase cellStyle, EvteRio.Windows.iGridLib.iGStyleBase rowStyle, EvteRio.Windows.iGridLib.iGStyleBase colStyle)  { 
			if (cellStyle != null && cellStyle.TextFormatFlags != iGStringFormatFlags.NotSet)
				return cellStyle.TextFormatFlags;
			if (rowStyle != null && rowStyle.TextFormatFlags != iGStringFormatFlags.NotSet)
				return rowStyle.TextFormatFlags;
			if (colStyle.TextFormatFlags != iGStringFormatFlags.NotSet)
				return colStyle.TextFormatFlags;
			return iGStringFormatFlags.None;
		}
		/// <summary>
		/// Starts from the combined image-and-text area and removes the image's share plus a
		/// 2-pixel gap, depending on where the image sits. Example: area X=10, Width=100, a
		/// 16-pixel-wide image and a left alignment with horizontal placement give X=28, Width=82.
		/// A right alignment gives Width=82 with X unchanged. Center or middle alignments, and any
		/// other iGTextPosToImage value, leave the area unchanged.
		/// </summary>
		private global::System.Drawing.Rectangle GetCellTextRect(global::System.Drawing.Rectangle imageAndTextRect, global::System.Drawing.Size imageSize, global::System.Drawing.ContentAlignment imageAlign, EvteRio.Windows.iGridLib.iGStyleBase cellStyle, EvteRio.Windows.iGridLib.iGStyleBase rowStyle, EvteRio.Windows.iGridLib.iGStyleBase colStyle, bool rightToLeft)  { 
			global::System.Drawing.Rectangle textRect = imageAndTextRect;
			// In right-to-left mode the alignment is translated before the switch, so the image's
			// mirrored side is the one carved out of the text area.
			global::System.Drawing.ContentAlignment align = rightToLeft ? iGAligner.RtlTranslateContentAlignment(imageAlign) : imageAlign;
			// With no image there is nothing to reserve, so the full area goes to the text.
			if (imageSize.IsEmpty)
				return textRect;
			switch (GetPropFromStyles_TextPosToImage(cellStyle, rowStyle, colStyle))
			{
				case iGTextPosToImage.Horizontally:
					switch (align)
					{
						case global::System.Drawing.ContentAlignment.TopLeft:
						case global::System.Drawing.ContentAlignment.MiddleLeft:
						case global::System.Drawing.ContentAlignment.BottomLeft:
							textRect.X += imageSize.Width + 2;
							textRect.Width -= imageSize.Width + 2;
							break;
						case global::System.Drawing.ContentAlignment.TopRight:
						case global::System.Drawing.ContentAlignment.MiddleRight:
						case global::System.Drawing.ContentAlignment.BottomRight:
							textRect.Width -= imageSize.Width + 2;
							break;
					}
					break;
				case iGTextPosToImage.Vertically:
					switch (align)
					{
						case global::System.Drawing.ContentAlignment.TopLeft:
						case global::System.Drawing.ContentAlignment.TopCenter:
						case global::System.Drawing.ContentAlignment.TopRight:
							textRect.Y += imageSize.Height + 2;
							textRect.Height -= imageSize.Height + 2;
							break;
						case global::System.Drawing.ContentAlignment.BottomLeft:
						case global::System.Drawing.ContentAlignment.BottomCenter:
						case global::System.Drawing.ContentAlignment.BottomRight:
							textRect.Height -= imageSize.Height + 2;
							break;
					}
					break;
			}
			return textRect;
		}
		/// <summary>
		/// Returns the library's own alignment enum and defaults to MiddleLeft when no style sets
		/// one; GetPropFromStyles_ImageAlign converts this result for System.Drawing use.
		/// </summary>
		internal EvteRio.Windows.iGridLib.iGContentAlignment GetPropFromStyles_ImageAlignNative(EvteRio.Windows.iGridLib.iGStyleBase cellStyle, EvteRio.Windows.iGridLib.iGStyleBase rowStyle, EvteRio.Windows.iGridLib.iGStyleBase colStyle)  { 
			if (cellStyle != null && cellStyle.ImageAlign != iGContentAlignment.NotSet)
				return cellStyle.ImageAlign;
			if (rowStyle != null && rowStyle.ImageAlign != iGContentAlignment.NotSet)
				return rowStyle.ImageAlign;
			if (colStyle.ImageAlign != iGContentAlignment.NotSet)
				return colStyle.ImageAlign;
			return iGContentAlignment.MiddleLeft;
		}
		private global::System.Drawing.ContentAlignment GetPropFromStyles_ImageAlign(EvteRio.Windows.iGridLib.iGStyleBase cellStyle, EvteRio.Windows.iGridLib.iGStyleBase rowStyle, EvteRio.Windows.iGridLib.iGStyleBase colStyle)  { 
			// The cast converts by underlying numeric value, so each iGContentAlignment member
			// becomes the ContentAlignment member with the same number.
			return (global::System.Drawing.ContentAlignment)GetPropFromStyles_ImageAlignNative(cellStyle, rowStyle, colStyle);
		}
		internal EvteRio.Windows.iGridLib.iGCellDrawType GetPropFromStyles_DrawType(EvteRio.Windows.iGridLib.iGStyleBase cellStyle, EvteRio.Windows.iGridLib.iGStyleBase rowStyle, EvteRio.Windows.iGridLib.iGStyleBase colStyle)  { 
			if (cellStyle != null && cellStyle.DrawType != iGCellDrawType.NotSet)
				return cellStyle.DrawType;
			if (rowStyle != null && rowStyle.DrawType != iGCellDrawType.NotSet)
				return rowStyle.DrawType;
			if (colStyle.DrawType != iGCellDrawType.NotSet)
				return colStyle.DrawType;
			// With no draw type set at any level, a cell is treated as a plain text cell.
			return iGCellDrawType.Text;
		}
		private EvteRio.Windows.iGridLib.iGCustomDrawFlags GetPropFromStyles_CustomDrawFlags(EvteRio.Windows.iGridLib.iGStyleBase cellStyle, EvteRio.Windows.iGridLib.iGStyleBase rowStyle, EvteRio.Windows.iGridLib.iGStyleBase colStyle)  { 
			if (cellStyle != null && cellStyle.CustomDrawFlags != iGCustomDrawFlags.NotSet)
				return cellStyle.CustomDrawFlags;
			if (rowStyle != null && rowStyle.CustomDrawFlags != iGCustomDrawFlags.NotSet)
				return rowStyle.CustomDrawFlags;
			if (colStyle.CustomDrawFlags != iGCustomDrawFlags.NotSet)
				return colStyle.CustomDrawFlags;
			return iGCustomDrawFlags.None;
		}
		internal EvteRio.Windows.iGridLib.iGCellDrawTypeFlags GetPropFromStyles_DrawTypeFlags(EvteRio.Windows.iGridLib.iGStyleBase cellStyle, EvteRio.Windows.iGridLib.iGStyleBase rowStyle, EvteRio.Windows.iGridLib.iGStyleBase colStyle)  { 
			if (cellStyle != null && cellStyle.DrawTypeFlags != iGCellDrawTypeFlags.NotSet)
				return cellStyle.DrawTypeFlags;
			if (rowStyle != null && rowStyle.DrawTypeFlags != iGCellDrawTypeFlags.NotSet)
				return rowStyle.DrawTypeFlags;
			if (colStyle.DrawTypeFlags != iGCellDrawTypeFlags.NotSet)
				return colStyle.DrawTypeFlags;
			return iGCellDrawTypeFlags.None;
		}
		internal EvteRio.Windows.iGridLib.iGCellDrawFlags GetPropFromStyles_DrawFlags(EvteRio.Windows.iGridLib.iGStyleBase cellStyle, EvteRio.Windows.iGridLib.iGStyleBase rowStyle, EvteRio.Windows.iGridLib.iGStyleBase colStyle)  { 
			if (cellStyle != null && cellStyle.DrawFlags != iGCellDrawFlags.NotSet)
				return cellStyle.DrawFlags;
			if (rowStyle != null && rowStyle.DrawFlags != iGCellDrawFlags.NotSet)
				return rowStyle.DrawFlags;
			if (colStyle.DrawFlags != iGCellDrawFlags.NotSet)
				return colStyle.DrawFlags;
			// The default shows both the text and the image; an explicitly set flags value fully
			// replaces this default and is not merged with it.
			return iGCellDrawFlags.DisplayText | iGCellDrawFlags.DisplayImage;
		}
		private EvteRio.Windows.iGridLib.iGCellFitContentsInViewport GetPropFromStyles_FitContentsInViewport(EvteRio.Windows.iGridLib.iGCellStyle cellStyle, EvteRio.Windows.iGridLib.iGCellStyle rowStyle, EvteRio.Windows.iGridLib.iGCellStyle colStyle)  { 
			if (cellStyle != null && cellStyle.FitContentsInViewport != iGCellFitContentsInViewport.NotSet)
				return cellStyle.FitContentsInViewport;
			if (rowStyle != null && rowStyle.FitContentsInViewport != iGCellFitContentsInViewport.NotSet)
				return rowStyle.FitContentsInViewport;
			if (colStyle.FitContentsInViewport != iGCellFitContentsInViewport.NotSet)
				return colStyle.FitContentsInViewport;
			return iGCellFitContentsInViewport.None;
		}
		/// <summary>
		/// iGBool has a NotSet state, so a level can leave the decision to the next one. Any set
		/// value other than False counts as true. Cells are enabled unless some style says
		/// otherwise.
		/// </summary>
		internal bool GetPropFromStyles_Enabled(EvteRio.Windows.iGridLib.iGCellStyle cellStyle, EvteRio.Windows.iGridLib.iGCellStyle rowStyle, EvteRio.Windows.iGridLib.iGCellStyle colStyle)  { 
			if (cellStyle != null && cellStyle.Enabled != iGBool.NotSet)
				return cellStyle.Enabled != iGBool.False;
			if (rowStyle != null && rowStyle.Enabled != iGBool.NotSet)
				return rowStyle.Enabled != iGBool.False;
			if (colStyle.Enabled != iGBool.NotSet)
				return colStyle.Enabled != iGBool.False;
			return true;
		}
		private bool GetPropFromStyles_ReadOnly(EvteRio.Windows.iGridLib.iGCellStyle cellStyle, EvteRio.Windows.iGridLib.iGCellStyle rowStyle, EvteRio.Windows.iGridLib.iGCellStyle colStyle)  { 
			if (cellStyle != null && cellStyle.ReadOnly != iGBool.NotSet)
				return cellStyle.ReadOnly != iGBool.False;
			if (rowStyle != null && rowStyle.ReadOnly != iGBool.NotSet)
				return rowStyle.ReadOnly != iGBool.False;
			if (colStyle.ReadOnly != iGBool.NotSet)
				return colStyle.ReadOnly != iGBool.False;
			// Unlike Enabled and Selectable, the fallback here is the grid-wide read-only field,
			// so a grid-level setting applies only where no style overrides it.
			return fReadOnly;
		}
		private bool GetPropFromStyles_SingleClickEdit(EvteRio.Windows.iGridLib.iGCellStyle cellStyle, EvteRio.Windows.iGridLib.iGCellStyle rowStyle, EvteRio.Windows.iGridLib.iGCellStyle colStyle)  { 
			if (cellStyle != null && cellStyle.SingleClickEdit != iGBool.NotSet)
				return cellStyle.SingleClickEdit != iGBool.False;
			if (rowStyle != null && rowStyle.SingleClickEdit != iGBool.NotSet)
				return rowStyle.SingleClickEdit != iGBool.False;
			if (colStyle.SingleClickEdit != iGBool.NotSet)
				return colStyle.SingleClickEdit != iGBool.False;
			// Falls back to the grid-wide single-click-edit field when no style sets the flag.
			return fSingleClickEdit;
		}
		internal bool GetPropFromStyles_Selectable(EvteRio.Windows.iGridLib.iGCellStyle cellStyle, EvteRio.Windows.iGridLib.iGCellStyle rowStyle, EvteRio.Windows.iGridLib.iGCellStyle colStyle)  { 
			if (cellStyle != null && cellStyle.Selectable != iGBool.NotSet)
				return cellStyle.Selectable != iGBool.False;
			if (rowStyle != null && rowStyle.Selectable != iGBool.NotSet)
				return rowStyle.Selectable != iGBool.False;
			if (colStyle.Selectable != iGBool.NotSet)
				return colStyle.Selectable != iGBool.False;
			return true;
		}
		/// <summary>
		/// There is no NotSet value here: null means "not set". The column's field is returned as
		/// is, so the result can be null when no level has a drop-down control.
		/// </summary>
		private EvteRio.Windows.iGridLib.IiGDropDownControl GetPropFromStyles_DropDownControl(EvteRio.Windows.iGridLib.iGStyleBase cellStyle, EvteRio.Windows.iGridLib.iGStyleBase rowStyle, EvteRio.Windows.iGridLib.iGStyleBase colStyle)  { 
			if (cellStyle != null && cellStyle.fDropDownControl != null)
				return cellStyle.fDropDownControl;
			if (rowStyle != null && rowStyle.fDropDownControl != null)
				return rowStyle.fDropDownControl;
			return colStyle.fDropDownControl;
		}
		/// <summary>
		/// Goes through the full contents pipeline, so the result is the index after
		/// dynamic-contents handlers have run. For check cells it is -1 unless a handler changes
		/// it, not the stored cellDataImageIndex.
		/// </summary>
		internal int GetUniCellImageIndexInternal(EvteRio.Windows.iGridLib.iGGridSection gridSection, int rowIndex, int colIndex, object cellDataValue, object cellDataAuxValue, int cellDataImageIndex, EvteRio.Windows.iGridLib.iGStyleBase cellStyle, EvteRio.Windows.iGridLib.iGStyleBase rowStyle, EvteRio.Windows.iGridLib.iGStyleBase colStyle)  { 
			return GetUniCellContentsInternal(gridSection, rowIndex, colIndex, cellDataValue, cellDataAuxValue, cellDataImageIndex, cellStyle, rowStyle, colStyle).ImageIndex;
		}
		/// <summary>
		/// Used when the caller has already resolved the draw type, flags and drop-down control,
		/// which avoids resolving them from the styles again.
		/// </summary>
		internal void GetUniCellImageParamsInternal(EvteRio.Windows.iGridLib.iGGridSection gridSection, int rowIndex, int colIndex, object cellDataValue, object cellDataAuxValue, int cellDataImageIndex, EvteRio.Windows.iGridLib.iGStyleBase cellStyle, EvteRio.Windows.iGridLib.iGStyleBase rowStyle, EvteRio.Windows.iGridLib.iGStyleBase colStyle, EvteRio.Windows.iGridLib.iGCellDrawType cellType, EvteRio.Windows.iGridLib.iGCellDrawTypeFlags cellTypeFlags, EvteRio.Windows.iGridLib.iGCellDrawFlags cellFlags, EvteRio.Windows.iGridLib.IiGDropDownControl dropDownControl, out bool drawCellImage, out int cellImageIndex, out global::System.Windows.Forms.ImageList cellImageList)  { 
			iGCellContents contents = GetUniCellContentsInternal(gridSection, rowIndex, colIndex, cellDataValue, cellDataAuxValue, cellDataImageIndex, cellStyle, rowStyle, colStyle, cellType, cellTypeFlags, cellFlags, dropDownControl);
			drawCellImage = contents.DrawImage;
			cellImageIndex = contents.ImageIndex;
			cellImageList = contents.ImageList;
		}
		/// <summary>
		/// Validates the indexes through CheckCellIndexes; the Internal variant skips that check
		/// and expects indexes that are already valid.
		/// </summary>
		internal string GetCellText(int rowIndex, int colIndex)  { 
			CheckCellIndexes(rowIndex, colIndex);
			return GetCellTextInternal(rowIndex, colIndex);
		}
		/// <summary>
		/// Gathers the cell's own data and style, the row style and the column style, then runs
		/// them through the contents pipeline so the text matches what the grid shows, including
		/// formatting and dynamic changes.
		/// </summary>
		internal string GetCellTextInternal(int rowIndex, int colIndex)  { 
			iGCellData cellData = GetCellDataInternal(rowIndex, colIndex);
			iGCellStyle rowStyle = GetRowDataInternal(rowIndex).CellStyle;
			iGCellStyle colStyle = fColDatas[colIndex].CellStyle;
			return GetUniCellContentsInternal(iGGridSection.Cells, rowIndex, colIndex, cellData.Value, cellData.AuxValue, cellData.ImageIndex, cellData.Style, rowStyle, colStyle).Text;
		}
		internal string GetFooterCellText(int rowIndex, int colIndex)  { 
			CheckFooterCellIndexes(rowIndex, colIndex);
			return GetFooterCellTextInternal(rowIndex, colIndex);
		}
		internal string GetFooterCellTextInternal(int rowIndex, int colIndex)  { 
			iGFooterCellData cellData = GetFooterCellData(rowIndex, colIndex);
			iGCellStyle colStyle = fColDatas[colIndex].CellStyle;
			// Footer cells have no row style, so null is passed and lookup goes straight from the
			// footer cell style to the column style.
			return GetUniCellContentsInternal(iGGridSection.Footer, rowIndex, colIndex, cellData.Value, cellData.AuxValue, cellData.ImageIndex, cellData.Style, null, colStyle).Text;
		}
		internal string GetUniCellTextInternal(EvteRio.Windows.iGridLib.iGGridSection gridSection, int rowIndex, int colIndex, object cellDataValue, object cellDataAuxValue, int cellDataImageIndex, EvteRio.Windows.iGridLib.iGStyleBase cellStyle, EvteRio.Windows.iGridLib.iGStyleBase rowStyle, EvteRio.Windows.iGridLib.iGStyleBase colStyle)  { 
			return GetUniCellContentsInternal(gridSection, rowIndex, colIndex, cellDataValue, cellDataAuxValue, cellDataImageIndex, cellStyle, rowStyle, colStyle).Text;
		}
		internal string GetUniCellTextInternal(EvteRio.Windows.iGridLib.iGGridSection gridSection, int rowIndex, int colIndex, object cellDataValue, object cellDataAuxValue, int cellDataImageIndex, EvteRio.Windows.iGridLib.iGStyleBase cellStyle, EvteRio.Windows.iGridLib.iGStyleBase rowStyle, EvteRio.Windows.iGridLib.iGStyleBase colStyle, EvteRio.Windows.iGridLib.iGCellDrawType cellType, EvteRio.Windows.iGridLib.iGCellDrawTypeFlags cellTypeFlags, EvteRio.Windows.iGridLib.iGCellDrawFlags cellFlags, EvteRio.Windows.iGridLib.IiGDropDownControl dropDownControl)  { 
			return GetUniCellContentsInternal(gridSection, rowIndex, colIndex, cellDataValue, cellDataAuxValue, cellDataImageIndex, cellStyle, rowStyle, colStyle, cellType, cellTypeFlags, cellFlags, dropDownControl).Text;
		}
		/// <summary>
		/// Resolves draw type, draw-type flags, draw flags and drop-down control from the styles,
		/// then delegates to the full overload.
		/// </summary>
		private EvteRio.Windows.iGridLib.iGrid.iGCellContents GetUniCellContentsInternal(EvteRio.Windows.iGridLib.iGGridSection gridSection, int rowIndex, int colIndex, object cellDataValue, object cellDataAuxValue, int cellDataImageIndex, EvteRio.Windows.iGridLib.iGStyleBase cellStyle, EvteRio.Windows.iGridLib.iGStyleBase rowStyle, EvteRio.Windows.iGridLib.iGStyleBase colStyle)  { 
			return GetUniCellContentsInternal(gridSection, rowIndex, colIndex, cellDataValue, cellDataAuxValue, cellDataImageIndex, cellStyle, rowStyle, colStyle,
				GetPropFromStyles_DrawType(cellStyle, rowStyle, colStyle),
				GetPropFromStyles_DrawTypeFlags(cellStyle, rowStyle, colStyle),
				GetPropFromStyles_DrawFlags(cellStyle, rowStyle, colStyle),
				GetPropFromStyles_DropDownControl(cellStyle, rowStyle, colStyle));
		}
		/// <summary>
		/// Check cells draw no text and no image; their text is only the value's ToString and their
		/// state comes from GetCheckStateFromObjectValue. Other cells get formatted text, the
		/// resolved image list, the stored image index, and an Indeterminate check state. After
		/// that, the section-specific dynamic hook may replace parts of the result.
		/// </summary>
		private EvteRio.Windows.iGridLib.iGrid.iGCellContents GetUniCellContentsInternal(EvteRio.Windows.iGridLib.iGGridSection gridSection, int rowIndex, int colIndex, object cellDataValue, object cellDataAuxValue, int cellDataImageIndex, EvteRio.Windows.iGridLib.iGStyleBase cellStyle, EvteRio.Windows.iGridLib.iGStyleBase rowStyle, EvteRio.Windows.iGridLib.iGStyleBase colStyle, EvteRio.Windows.iGridLib.iGCellDrawType cellType, EvteRio.Windows.iGridLib.iGCellDrawTypeFlags cellTypeFlags, EvteRio.Windows.iGridLib.iGCellDrawFlags cellFlags, EvteRio.Windows.iGridLib.IiGDropDownControl dropDownControl)  { 
			iGCellContents contents = default(iGCellContents);
			if (cellType == iGCellDrawType.Check)
			{
				contents.DrawText = false;
				contents.Text = cellDataValue == null ? null : cellDataValue.ToString();
				contents.DrawImage = false;
				contents.ImageIndex = -1;
				contents.ImageList = null;
				contents.CheckState = GetCheckStateFromObjectValue(cellDataValue, cellTypeFlags);
			}
			else
			{
				contents.DrawText = GetCellTextNoDynamicInternal(gridSection, cellDataValue, cellDataAuxValue, cellStyle, rowStyle, colStyle, cellType, cellTypeFlags, cellFlags, dropDownControl, out contents.Text);
				contents.ImageIndex = cellDataImageIndex;
				// The image list is resolved even when DisplayImage is off, so callers still get a
				// list together with DrawImage=false.
				contents.ImageList = GetUniCellImageList(gridSection, cellStyle, rowStyle, colStyle, cellType, dropDownControl);
				contents.DrawImage = (cellFlags & iGCellDrawFlags.DisplayImage) != 0;
				contents.CheckState = global::System.Windows.Forms.CheckState.Indeterminate;
			}
			// Only the Cells and Footer sections have dynamic hooks. The footer hook cannot change
			// the check state, and header contents pass through unchanged.
			switch (gridSection)
			{
				case iGGridSection.Cells:
					DoCellDynamicContents(rowIndex, colIndex, ref contents.Text, ref contents.ImageIndex, ref contents.CheckState);
					break;
				case iGGridSection.Footer:
					DoFooterCellDynamicContents(rowIndex, colIndex, ref contents.Text, ref contents.ImageIndex);
					break;
			}
			// Normalizes null to an empty string so no Text returned from here is ever null,
			// whether it came from a null value or from a hook.
			if (contents.Text == null)
				contents.Text = string.Empty;
			return contents;
		}
		internal global::System.Windows.Forms.ImageList GetUniCellImageList(EvteRio.Windows.iGridLib.iGGridSection gridSection, EvteRio.Windows.iGridLib.iGStyleBase cellStyle, EvteRio.Windows.iGridLib.iGStyleBase rowStyle, EvteRio.Windows.iGridLib.iGStyleBase colStyle)  { 
			return GetUniCellImageList(gridSection, cellStyle, rowStyle, colStyle, GetPropFromStyles_DrawType(cellStyle, rowStyle, colStyle), GetPropFromStyles_DropDownControl(cellStyle, rowStyle, colStyle));
		}
		/// <summary>
		/// Lookup order: an image list from a style (cell, row, column), then the drop-down
		/// control's list when the cell can be edited with it, then the grid's list for the
		/// section. The column level reads the fImageList field while cell and row read the
		/// ImageList property. A section other than Header, Cells or Footer yields null.
		/// </summary>
		internal global::System.Windows.Forms.ImageList GetUniCellImageList(EvteRio.Windows.iGridLib.iGGridSection gridSection, EvteRio.Windows.iGridLib.iGStyleBase cellStyle, EvteRio.Windows.iGridLib.iGStyleBase rowStyle, EvteRio.Windows.iGridLib.iGStyleBase colStyle, EvteRio.Windows.iGridLib.iGCellDrawType type, EvteRio.Windows.iGridLib.IiGDropDownControl dropDown)  { 
			global::System.Windows.Forms.ImageList styleImageList;
			if (cellStyle != null && cellStyle.ImageList != null)
				styleImageList = cellStyle.ImageList;
			else if (rowStyle != null && rowStyle.ImageList != null)
				styleImageList = rowStyle.ImageList;
			else
				styleImageList = colStyle.fImageList;
			if (styleImageList != null)
				return styleImageList;
			// This branch depends on CanEditCellWithDropDown returning true only with a non-null
			// dropDown, since dropDown is dereferenced right after it.
			if (CanEditCellWithDropDown(type, dropDown) && dropDown.ImageList != null)
				return dropDown.ImageList;
			global::System.Windows.Forms.ImageList sectionImageList = null;
			switch (gridSection)
			{
				case iGGridSection.Header:
					sectionImageList = fHeaderImageList;
					break;
				case iGGridSection.Cells:
					sectionImageList = fImageList;
					break;
				case iGGridSection.Footer:
					sectionImageList = fFooterImageList;
					break;
			}
			return sectionImageList;
		}
		/// <summary>
		/// The return value only reports whether the DisplayText flag is set; it does not depend on
		/// the text. The text itself is produced even when it will not be drawn.
		/// </summary>
		internal bool GetCellTextNoDynamicInternal(EvteRio.Windows.iGridLib.iGGridSection gridSection, object cellDataValue, object cellDataAuxValue, EvteRio.Windows.iGridLib.iGStyleBase cellStyle, EvteRio.Windows.iGridLib.iGStyleBase rowStyle, EvteRio.Windows.iGridLib.iGStyleBase colStyle, EvteRio.Windows.iGridLib.iGCellDrawType type, EvteRio.Windows.iGridLib.iGCellDrawTypeFlags typeFlags, EvteRio.Windows.iGridLib.iGCellDrawFlags flags, EvteRio.Windows.iGridLib.IiGDropDownControl dropDownControl, out string text)  { 
			bool displayText = (flags & iGCellDrawFlags.DisplayText) == iGCellDrawFlags.DisplayText;
			// For body cells edited with a drop-down, the aux value is shown in place of the value
			// unless ComboPreferValue is set. Without an aux value it falls through to normal
			// formatting.
			if (gridSection == iGGridSection.Cells && CanEditCellWithDropDown(type, dropDownControl) && (typeFlags & iGCellDrawTypeFlags.ComboPreferValue) != iGCellDrawTypeFlags.ComboPreferValue && dropDownControl != null && cellDataAuxValue != null)
			{
				text = cellDataAuxValue.ToString();
				return displayText;
			}
			if (cellDataValue == null)
			{
				text = null;
				return displayText;
			}
			// The format string is a composite format passed to string.Format. For example,
			// "{0:N2}" with 3.14159 gives "3.14", using the separators of the provider's culture.
			// A malformed format string makes string.Format throw a FormatException.
			string formatString = GetPropFromStyles_FormatString(cellStyle, rowStyle, colStyle);
			if (formatString == null)
			{
				text = cellDataValue.ToString();
				return displayText;
			}
			global::System.IFormatProvider formatProvider = GetPropFromStyles_FormatProvider(cellStyle, rowStyle, colStyle);
			text = string.Format(formatProvider, formatString, cellDataValue);
			return displayText;
		}
		/// <summary>
		/// With a system background, a custom painter is used for the header and the combo button
		/// only if it declares support for each function; otherwise the header paint style supplies
		/// both. Without a system background, both use the plain painter and XP rendering is off.
		/// Indent and border always come from whichever header painter was chosen.
		/// </summary>
		private void GetHeaderDrawParams(bool drawSystemBackground, out EvteRio.Windows.iGridLib.IiGControlPaint headerControlPaint, out EvteRio.Windows.iGridLib.IiGControlPaint comboControlPaint, out EvteRio.Windows.iGridLib.iGIndent headerControlPaintIndent, out bool headerHasBorder, out bool comboRenderWithXPStyles)  { 
			if (drawSystemBackground)
			{
				if (fCustomControlPaint != null && (fCustomControlPaint.SupportedFunctions & iGControlPaintFunctions.Header) != 0)
					headerControlPaint = fCustomControlPaint;
				else
					headerControlPaint = fHeaderControlPaintStyle.ControlPaint;
				if (fCustomControlPaint != null && (fCustomControlPaint.SupportedFunctions & iGControlPaintFunctions.ComboButton) != 0)
				{
					comboControlPaint = fCustomControlPaint;
					comboRenderWithXPStyles = false;
				}
				else
				{
					comboControlPaint = fHeaderControlPaintStyle.ControlPaint;
					comboRenderWithXPStyles = fHeaderControlPaintStyle.RenderWithXPStyles;
				}
			}
			else
			{
				headerControlPaint = cControlPaintPlain;
				comboControlPaint = cControlPaintPlain;
				comboRenderWithXPStyles = false;
			}
			headerControlPaintIndent = headerControlPaint.GetHeaderIndent(RightToLeft == global::System.Windows.Forms.RightToLeft.Yes);
			headerHasBorder = headerControlPaint.HeaderHasBorder;
		}
		/// <summary>
		/// Group box headers take their height from header row 0, whatever the grid's other header
		/// rows are.
		/// </summary>
		private void GetGroupBoxDrawParams(bool drawSystemBackground, out int contentsWithIndentsHeight, out EvteRio.Windows.iGridLib.IiGControlPaint headerControlPaint, out EvteRio.Windows.iGridLib.IiGControlPaint comboControlPaint, out EvteRio.Windows.iGridLib.iGIndent headerControlPaintIndent, out bool headerHasBorder, out bool comboRenderWithXPStyles)  { 
			GetHeaderDrawParams(drawSystemBackground, out headerControlPaint, out comboControlPaint, out headerControlPaintIndent, out headerHasBorder, out comboRenderWithXPStyles);
			contentsWithIndentsHeight = GetColHdrContentsHeight(0, headerHasBorder);
		}
		/// <summary>
		/// Example: a header row 20 pixels high with a 1-pixel horizontal grid line leaves 19
		/// pixels for contents.
		/// </summary>
		private int GetColHdrContentsHeight(int headerRowIndex, bool headerHasBorder)  { 
			return fHeaderRows[headerRowIndex].Height - GetHeaderHGridLineWidth(headerRowIndex, headerHasBorder);
		}
		/// <summary>
		/// The number of grouped columns, or 0 when no group object exists; this count drives both
		/// the group box layout and the indent width.
		/// </summary>
		private int GetGroupObjectColCount()  { 
			if (fLastGroupObject != null)
				return fLastGroupObject.Count;
			return 0;
		}
		/// <summary>
		/// Example: three grouping levels with an indent of 16 add 48 pixels.
		/// </summary>
		private int GetGroupLevelsExtraWidth()  { 
			return GetGroupObjectColCount() * fLevelIndent;
		}
		/// <summary>
		/// Drawing is clipped to the given rectangle and the original clip is restored afterwards.
		/// The printer flag is set only for this call and cleared in finally, even if drawing
		/// throws. When drawing for a printer, the separating line is left out.
		/// </summary>
		public void DrawGroupBox(global::System.Drawing.Graphics g, int x, int y, int width, int height, global::System.Drawing.Color lineColor, bool drawBackground, bool drawColHdrBackground, bool drawSystemBackground, bool plainSortInfo, bool drawComboButton, bool drawXButton, bool plainElemControls, bool adjustForPrinter)  { 
			if (g == null)
				throw new global::System.ArgumentNullException("g");
			if (width < 0)
				throw new global::System.ArgumentOutOfRangeException("width", "Width cannot be negative");
			if (height < 0)
				throw new global::System.ArgumentOutOfRangeException("height", "Height cannot be negative");
			global::System.Drawing.Region oldClip = g.Clip;
			g.IntersectClip(new global::System.Drawing.Rectangle(x, y, width, height));
			fAdjustDrawingForPrinter = adjustForPrinter;
			try
			{
				DrawGroupBoxInternal(g, x, y, width, height, lineColor, drawBackground, drawColHdrBackground, drawSystemBackground, plainSortInfo, drawComboButton, drawXButton, plainElemControls, !adjustForPrinter, RightToLeft == global::System.Windows.Forms.RightToLeft.Yes);
			}
			finally
			{
				fAdjustDrawingForPrinter = false;
				g.Clip = oldClip;
				// The saved region is owned here, so it is disposed once it has been assigned back
				// to the Graphics.
				oldClip.Dispose();
			}
		}
		/// <summary>
		/// Does nothing while the group box is hidden. It paints the background and the bottom
		/// separating line, then either the hint (no grouped columns) or one header per grouped
		/// column in sort-data order. In Columns layout the headers run left to right; in Steps
		/// layout each one also moves down by fGroupBoxDrawColHdrDY.
		/// </summary>
		private void DrawGroupBoxInternal(global::System.Drawing.Graphics g, int x, int y, int width, int height, global::System.Drawing.Color lineColor, bool drawBackground, bool drawColHdrBackground, bool drawSystemBackground, bool plainSortInfo, bool drawComboButton, bool drawXButton, bool plainElemControls, bool drawSeparatingLine, bool rightToLeft)  { 
			if (!fGroupBoxVisible)
				return;
			iGSortData[] sortData = iGSortObject.GetData(fLastGroupObject);
			int contentsHeight;
			IiGControlPaint headerControlPaint, comboControlPaint;
			iGIndent headerControlPaintIndent;
			bool headerHasBorder, comboRenderWithXPStyles;
			GetGroupBoxDrawParams(drawSystemBackground, out contentsHeight, out headerControlPaint, out comboControlPaint, out headerControlPaintIndent, out headerHasBorder, out comboRenderWithXPStyles);
			// XP-styled combo buttons are replaced with plain painting when drawing for a printer.
			if (fAdjustDrawingForPrinter && comboRenderWithXPStyles)
				comboControlPaint = cControlPaintPlain;
			if (drawBackground)
			{
				if (fCustomControlPaint != null && (fCustomControlPaint.SupportedFunctions & iGControlPaintFunctions.GroupBoxBackground) != 0)
				{
					fCustomControlPaint.DrawGroupBoxBackground(g, x, y, width, height, rightToLeft);
				}
				else
				{
					using (global::System.Drawing.Brush backBrush = new global::System.Drawing.SolidBrush(fGroupBoxBackColor))
					{
						g.FillRectangle(backBrush, x, y, width, height);
					}
				}
			}
			// A header painter that draws its own borders makes this separator unnecessary. The
			// line sits PenOffset above the bottom edge and extends PenExtra past the right edge.
			if (drawSeparatingLine && !headerHasBorder)
			{
				GridLineParams lineParams = GetGridLineStyleParams(fHeaderHGridLinesStyle, default(iGOrientation?));
				if (lineParams.Visible)
				{
					int lineY = y + height - lineParams.PenOffset;
					g.DrawLine(lineParams.Pen, x, lineY, x + width + lineParams.PenExtra, lineY);
				}
			}
			int colCount = GetGroupObjectColCount();
			if (colCount == 0)
			{
				DrawGroupBoxHint(g, x, y, width, rightToLeft);
				return;
			}
			// Must run before the loop, which reads fGroupBoxColHdrWidths by grouped-column
			// position.
			AdjustGroupBoxColHdrWidths(g, drawSystemBackground);
			int curX = x + fGroupBoxDrawPadding;
			int curY = y + fGroupBoxDrawPadding;
			int colHdrHeight = contentsHeight;
			// Without painter borders, a 1-pixel frame is drawn around each header, so 2 pixels
			// are added for its top and bottom edges.
			if (!headerHasBorder)
				colHdrHeight += 2;
			using (global::System.Drawing.Brush lineBrush = new global::System.Drawing.SolidBrush(lineColor))
			{
				for (int index = 0; index < colCount; index++)
				{
					int colIndex = sortData[index].ColIndex;
					int colHdrWidth = fGroupBoxColHdrWidths[index];
					// Mirrors the header inside the box for right-to-left layouts. Example: x=0,
					// width=300, curX=4, header width 80 gives colHdrX=216, so the header spans
					// 216..296, the mirror image of 4..84.
					int colHdrX = rightToLeft ? 2 * x + width - colHdrWidth - curX : curX;
					int contentsX = colHdrX;
					int contentsY = curY;
					int contentsWidth = colHdrWidth;
					// The frame takes one pixel on each side, so the contents move in by one and
					// lose two pixels of width. The height stays contentsHeight because
					// colHdrHeight already added 2.
					if (!headerHasBorder)
					{
						iGDrawGridItem.DrawRectangleWithBrush(g, lineBrush, contentsX, contentsY, colHdrWidth, colHdrHeight);
						contentsX++;
						contentsWidth -= 2;
						contentsY++;
					}
					DoDrawColHdr(g, headerControlPaint, comboControlPaint, GetColHdrState(0, colIndex), colIndex, 0, colIndex, contentsX, contentsY, contentsWidth, contentsHeight, sortData[index].Order, 0, true, plainSortInfo, drawColHdrBackground, drawSystemBackground, drawComboButton, drawXButton, plainElemControls);
					// Connectors link each header to the next, so none follows the last header and
					// none is drawn when there is no horizontal gap.
					if (fGroupBoxConnectorLines && index != colCount - 1 && fGroupBoxDrawColHdrDX > 0)
					{
						int hLineX, hLineY, hLineWidth;
						int vLineX = 0;
						int vLineY = 0;
						int vLineHeight = 0;
						// In Columns layout one horizontal line fills the gap at the header's
						// vertical middle. In right-to-left layouts it runs from the next header's
						// right edge to this header's left edge.
						if (fGroupBoxLayout == iGGroupBoxLayout.Columns)
						{
							hLineWidth = fGroupBoxDrawColHdrDX;
							if (rightToLeft)
								hLineX = colHdrX - hLineWidth;
							else
								hLineX = colHdrX + colHdrWidth;
							hLineY = curY + colHdrHeight / 2;
						}
						else
						{
							// In Steps layout a vertical line drops from this header's bottom and
							// a horizontal line joins it to the next header's edge. Example: DY=10
							// and header height 22 give a 5-pixel drop (10 - 22/4). In
							// left-to-right layouts the horizontal line ends exactly at the next
							// curX.
							hLineWidth = fGroupBoxDrawHLineWidth;
							vLineHeight = global::System.Math.Max(fGroupBoxDrawColHdrDY - colHdrHeight / 4, 1);
							if (rightToLeft)
							{
								hLineX = colHdrX - fGroupBoxDrawColHdrDX;
								vLineX = hLineX + fGroupBoxDrawHLineWidth - 1;
							}
							else
							{
								hLineX = colHdrX + colHdrWidth + fGroupBoxDrawColHdrDX - fGroupBoxDrawHLineWidth;
								vLineX = hLineX;
							}
							vLineY = curY + colHdrHeight;
							hLineY = vLineY + vLineHeight;
						}
						bool drawLines = true;
						// The drop is clamped to at least 1. When the clamp or a very short header
						// makes it reach the full step height, for example DY=1, no connector is
						// drawn at all.
						if (fGroupBoxLayout == iGGroupBoxLayout.Steps && vLineHeight >= fGroupBoxDrawColHdrDY)
							drawLines = false;
						if (drawLines)
						{
							g.FillRectangle(lineBrush, hLineX, hLineY, hLineWidth, 1);
							if (fGroupBoxLayout == iGGroupBoxLayout.Steps)
								g.FillRectangle(lineBrush, vLineX, vLineY, 1, vLineHeight);
						}
					}
					curX += colHdrWidth + fGroupBoxDrawColHdrDX;
					if (fGroupBoxLayout == iGGroupBoxLayout.Steps)
						curY += fGroupBoxDrawColHdrDY;
				}
			}
		}
		/// <summary>
		/// Draws the hint text in a colored box sized to the measured text plus the style's super
		/// indent. The box's height is capped at the group box header height, and it is centered
		/// vertically in that band. Example: header height 24 and hint height 18 put the box 3
		/// pixels below the padding. The rendering hint stays set on g after the call.
		/// </summary>
		private void DrawGroupBoxHint(global::System.Drawing.Graphics g, int groupBoxX, int groupBoxY, int groupBoxWidth, bool rightToLeft)  { 
			g.TextRenderingHint = fTextRenderingHint;
			global::System.Drawing.Font font = GetHeaderFont();
			global::System.Drawing.SizeF textSize = g.MeasureString(fUIStrings.fGroupBoxHintText, font);
			int hintWidth = (int)global::System.Math.Ceiling(textSize.Width) + iGStyleBase.cSuperIndent.fLeft + iGStyleBase.cSuperIndent.fRight;
			int hintHeight = (int)global::System.Math.Ceiling(textSize.Height) + iGStyleBase.cSuperIndent.fTop + iGStyleBase.cSuperIndent.fBottom;
			int colHdrHeight = GetGroupBoxColHdrHeight();
			if (hintHeight > colHdrHeight)
				hintHeight = colHdrHeight;
			int hintX;
			if (!rightToLeft)
				hintX = groupBoxX + fGroupBoxDrawPadding;
			else
				hintX = groupBoxX + groupBoxWidth - fGroupBoxDrawPadding - hintWidth;
			// The horizontal position is the padded left edge, or in right-to-left layouts the
			// padded right edge minus the hint width.
			int hintY = groupBoxY + fGroupBoxDrawPadding + (colHdrHeight - hintHeight) / 2;
			using (global::System.Drawing.SolidBrush backBrush = new global::System.Drawing.SolidBrush(fGroupBoxHintBackColor))
			{
				g.FillRectangle(backBrush, hintX, hintY, hintWidth, hintHeight);
			}
			AdjustGroupBoxHintStringFormat(rightToLeft);
			using (global::System.Drawing.SolidBrush foreBrush = new global::System.Drawing.SolidBrush(fGroupBoxHintForeColor))
			{
				g.DrawString(fUIStrings.fGroupBoxHintText, font, foreBrush, new global::System.Drawing.Rectangle(hintX, hintY, hintWidth, hintHeight), fGroupBoxHintStringFormat);
			}
		}
		/// <summary>
		/// The string format is created once and cached. The right-to-left flag is fixed by the
		/// first call, and later calls return early whatever direction they pass. The text is
		/// centered both ways and never wraps.
		/// </summary>
		private void AdjustGroupBoxHintStringFormat(bool rightToLeft)  { 
			if (fGroupBoxHintStringFormat != null)
				return;
			fGroupBoxHintStringFormat = new global::System.Drawing.StringFormat(global::System.Drawing.StringFormatFlags.NoWrap);
			fGroupBoxHintStringFormat.Alignment = global::System.Drawing.StringAlignment.Center;
			fGroupBoxHintStringFormat.LineAlignment = global::System.Drawing.StringAlignment.Center;
			if (rightToLeft)
				fGroupBoxHintStringFormat.FormatFlags |= global::System.Drawing.StringFormatFlags.DirectionRightToLeft;
		}
	}
}
