/*
 * Works out how grid cells, column headers and footer cells are formatted, and whether a cell's
 * image or text would be clipped on screen. Each style value is looked up in a fixed order: the
 * cell style, then the row style, then the column style, then a grid-wide or section default. The
 * GetPropFromStyles_* helpers carry out that lookup. The formatting methods then let the
 * dynamic-formatting hooks override the result and, when printing, convert fonts to pixel units.
 * The clipping check resolves the cell contents, finds the visible region for the cell's section
 * and scroll state, and tests where the image and text would be placed against that region.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	public partial class iGrid : Control, System.ComponentModel.ISupportInitialize, ICustomTypeDescriptor
	{
		#region Current props to form methods

		/// <summary>
		/// Text counts as drawn only when DrawText is set and the text is neither null nor empty,
		/// so an empty cell never reports clipped text.
		/// </summary>
		private bool IsCellTextReallyDrawn(iGCellContents cellContents)
		{
			return (cellContents.DrawText && cellContents.Text != null && cellContents.Text.Length > 0);
		}

		/// <summary>
		/// The image counts as drawn only when ImageIndex is a valid position in the image list; a
		/// negative index or one at or past Images.Count means no image, and the clipping test
		/// skips it.
		/// </summary>
		private bool IsCellImageReallyDrawn(iGCellContents cellContents)
		{
			return (cellContents.DrawImage &&
				cellContents.ImageList != null && cellContents.ImageIndex >= 0 && cellContents.ImageIndex < cellContents.ImageList.Images.Count);
		}

		#endregion

		#region Colors & Color selection

		/// <summary>
		/// When the row-specific selection color is Color.Empty, the cell selection color is used
		/// instead; focused and unfocused drawing each fall back within their own pair.
		/// </summary>
		private Color GetSelRowsBackColor(bool drawAsFocused)
		{
			Color color;

			if (drawAsFocused)
			{
				color = fSelRowsBackColor.IsEmpty
					? fSelCellsBackColor
					: fSelRowsBackColor;
			}
			else
			{
				color = fSelRowsBackColorNoFocus.IsEmpty
					? fSelCellsBackColorNoFocus
					: fSelRowsBackColorNoFocus;
			}

			return color;
		}

		/// <summary>
		/// Fills the focus rectangle with a 50% hatch. The parity of the active scroll bar's value
		/// swaps the two colors, so the dot pattern's phase follows the scroll position: a value of
		/// 3 gives mod 1 and makes fFocusRectColor2 the foreground.
		/// </summary>
		private void DrawFocusRect(Graphics g, int x, int y, int width, int height)
		{
			int mod;
			// fScrollWindowVert decides which scroll bar's value sets the pattern phase.
			if (fScrollWindowVert)
				mod = fVScrollBar.Value % 2;
			else
				mod = fHScrollBar.Value % 2;

			HatchBrush brush;

			if (mod == 0)
				brush = new HatchBrush(HatchStyle.Percent50, fFocusRectColor1, fFocusRectColor2);
			else
				brush = new HatchBrush(HatchStyle.Percent50, fFocusRectColor2, fFocusRectColor1);

			iGDrawGridItem.DrawRectangleWithBrush(g, brush, x, y, width, height);
			// The brush is created on each call and disposed once the rectangle is drawn.
			brush.Dispose();
		}
		#endregion

		/// <summary>
		/// Overload that takes raw cell data. It first resolves the cell contents from the value,
		/// auxiliary value, image index and styles, then hands them to the contents-based overload.
		/// </summary>
		internal bool IsUniCellPartClippedInternal(
			iGGridSection gridSection,
			int rowIndex, int colIndex,
			iGClippedCellParts parts,
			bool checkIfPartiallyHidden,
			object cellDataValue,
			object cellDataAuxValue,
			int cellDataImageIndex,
			iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle,
			bool colHdrInGroupBox)
		{
			iGCellContents cellContents = GetUniCellContentsInternal(gridSection,
				rowIndex, colIndex,
				cellDataValue, cellDataAuxValue, cellDataImageIndex,
				cellStyle, rowStyle, colStyle);

			return IsUniCellPartClippedInternal(gridSection,
				rowIndex, colIndex,
				parts,
				checkIfPartiallyHidden,
				cellContents,
				cellStyle, rowStyle, colStyle,
				colHdrInGroupBox);
		}

		/// <summary>
		/// Returns true when any requested part (image and/or text) would not fit or would be
		/// partly hidden. If the foreground is custom drawn, the method reports nothing as clipped,
		/// because the grid has no layout to measure.
		/// </summary>
		private bool IsUniCellPartClippedInternal(
			iGGridSection gridSection,
			int rowIndex, int colIndex,
			iGClippedCellParts parts,
			bool checkIfPartiallyHidden,
			iGCellContents cellContents,
			iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle,
			bool colHdrInGroupBox)
		{
			iGCustomDrawFlags custDrawFlags = GetPropFromStyles_CustomDrawFlags(cellStyle, rowStyle, colStyle);
			if ((custDrawFlags & iGCustomDrawFlags.Foreground) == iGCustomDrawFlags.Foreground)
				return false;

			bool rightToLeftLayout = this.RightToLeft == RightToLeft.Yes;

			// get visible area that isn't clipped either horizontally or vertically
			Rectangle clippingRect = Rectangle.Empty;
			// Starts from the section's area without the row header; for any other section value
			// clippingRect stays Empty.
			switch (gridSection)
			{
				case iGGridSection.Header:
					clippingRect = GetColumnHeadersAreaBoundsNoRowHdr(rightToLeftLayout);
					break;
				case iGGridSection.Cells:
					clippingRect = GetCellsAreaBoundsNoRowHdr(rightToLeftLayout);
					break;
				case iGGridSection.Footer:
					clippingRect = GetFooterAreaBoundsNoRowHdr(rightToLeftLayout);
					break;
			}

			// Frozen state is decided by display order, not by column index, so the index is
			// converted first.
			int colOrder = GetColOrder(colIndex);
			iGColDisposition colDisposition = GetColDisposition(colOrder);

			// checking for frozen rows/cols - start
			bool colFrozen = false;
			switch (gridSection)
			{
				case iGGridSection.Header:
				case iGGridSection.Footer:
					colFrozen = colOrder < fFrozenColCount;
					break;
				case iGGridSection.Cells:
					// Group rows are treated as auxiliary, which makes them count as frozen
					// horizontally.
					if (IsGroupRow(rowIndex))
						colDisposition = iGColDisposition.Auxiliary;
					switch (colDisposition)
					{
						case iGColDisposition.Normal:
						case iGColDisposition.AboveRowText:
							colFrozen = colOrder < fFrozenColCount;
							break;
						case iGColDisposition.RowText:
							// Row-text cells are frozen only if the column where the row text
							// starts lies inside the frozen columns.
							colFrozen = fRowTextStartColNear < fFrozenColCount;
							break;
						case iGColDisposition.Auxiliary:
							colFrozen = true;
							break;
						default:
							colFrozen = true;
							break;
					}
					break;
			}

			// Only columns that scroll horizontally are clipped to the non-frozen X range, and
			// only cell rows at or past fFrozenRowCount are clipped to its Y range. Header and
			// footer cells are never limited vertically here.
			bool handleCol = (colDisposition != iGColDisposition.Auxiliary) && !colFrozen;
			bool handleRow = (gridSection == iGGridSection.Cells) && !(rowIndex < fFrozenRowCount);
			if (handleCol || handleRow)
			{
				Rectangle frozenCellsAreaBounds = GetNonFrozenCellsAreaBounds(rightToLeftLayout);

				// Each band spans the whole control on the other axis, so each intersection limits
				// only one direction. For example, a non-frozen area at X=100 with Width=300 gives
				// the band (100, 0, 300, Height).
				if (handleCol)
					clippingRect.Intersect(
						new Rectangle(frozenCellsAreaBounds.X, 0,
							frozenCellsAreaBounds.Width, Height));

				if (handleRow)
					clippingRect.Intersect(
						new Rectangle(0, frozenCellsAreaBounds.Y,
							Width, frozenCellsAreaBounds.Height));
			}
			// checking for frozen rows/Cols - end

			// get cell style
			iGCellDrawType drawType = GetPropFromStyles_DrawType(cellStyle, rowStyle, colStyle);

			// if drawType is Check, only check is relevant
			if ((gridSection == iGGridSection.Cells) && (drawType == iGCellDrawType.Check))
			{
				// check control is bigger in Syst theme
				Size checkBoxFullSize = GetCheckBoxFullSize(fCellControlPaintStyle.ControlPaint);

				// check must not get clipped - !boxSize : get image area bounds
				Rectangle checkBoundsToCheckFor = GetCellImageAndTextAreaBounds(rowIndex, colIndex, false);

				// For check cells, the cell's own image area must hold the full check-box size.
				// Only when partial hiding is checked is that area first cut down to the visible
				// region. A shortfall in either width or height counts as clipped.
				if (checkIfPartiallyHidden)
					checkBoundsToCheckFor.Intersect(clippingRect);

				if ((checkBoundsToCheckFor.Width < checkBoxFullSize.Width) ||
					(checkBoundsToCheckFor.Height < checkBoxFullSize.Height))
					return true;
			}
			else
			{
				// image not clipped ?
				if (((parts & iGClippedCellParts.Image) == iGClippedCellParts.Image) &&
					IsCellImageReallyDrawn(cellContents))
				{
					// The image and text area comes from a different bounds method for each
					// section; an unknown section leaves it Empty, which then fails the size test
					// below.
					Rectangle imageAreaBounds = Rectangle.Empty;
					switch (gridSection)
					{
						case iGGridSection.Header:
							imageAreaBounds = GetColHdrImageAndTextAreaBounds(rowIndex, colIndex, false, colHdrInGroupBox);
							break;
						case iGGridSection.Cells:
							imageAreaBounds = GetCellImageAndTextAreaBounds(rowIndex, colIndex, false);
							break;
						case iGGridSection.Footer:
							imageAreaBounds = GetFooterCellImageAndTextAreaBounds(rowIndex, colIndex, false);
							break;
					}

					// hidden off not allowed
					if ((imageAreaBounds.Width < cellContents.ImageList.ImageSize.Width) ||
						(imageAreaBounds.Height < cellContents.ImageList.ImageSize.Height))
						return true;

					// To test for partial hiding, the image is placed inside its area by the
					// resolved alignment with a zero indent, and the whole image rectangle must
					// then lie inside the visible region.
					if (checkIfPartiallyHidden)
					{
						int imageX = imageAreaBounds.X;
						int imageY = imageAreaBounds.Y;
						int imageWidth = cellContents.ImageList.ImageSize.Width;
						int imageHeight = cellContents.ImageList.ImageSize.Height;

						ContentAlignment imageAlign = GetPropFromStyles_ImageAlign(cellStyle, rowStyle, colStyle);

						iGAligner.AdjustImageLocation(
							ref imageX, ref imageY,
							imageAreaBounds.Width, imageAreaBounds.Height,
							imageWidth, imageHeight,
							imageAlign, new iGIndent(),
							rightToLeftLayout);

						Rectangle imageBounds = new Rectangle(imageX, imageY, imageWidth, imageHeight);

						if (!clippingRect.Contains(imageBounds))
							return true;
					}
				}

				// text not clipped ?
				if (((parts & iGClippedCellParts.Text) == iGClippedCellParts.Text) &&
					IsCellTextReallyDrawn(cellContents))
				{
					// The text area depends on the section; header bounds also take into account
					// whether the column header sits in the group box.
					Rectangle textAreaBounds = Rectangle.Empty;
					switch (gridSection)
					{
						case iGGridSection.Header:
							textAreaBounds = GetColHdrTextAreaBounds(rowIndex, colIndex, colHdrInGroupBox);
							break;
						case iGGridSection.Cells:
							textAreaBounds = GetCellTextAreaBounds(rowIndex, colIndex);
							break;
						case iGGridSection.Footer:
							textAreaBounds = GetFooterCellTextAreaBounds(rowIndex, colIndex);
							break;
					}

					// The Graphics and StringFormat exist only to measure the text and are
					// disposed when the block ends.
					using (Graphics g = this.CreateGraphics())
					using (StringFormat sf = GetUniCellStringFormat(gridSection,
						rowIndex, colIndex,
						cellStyle, rowStyle, colStyle))
					{
						// Even/odd and selection state apply only to the cells section; header and
						// footer pass false for all four when the font is resolved.
						bool evenRow = false;
						bool oddRow = false;
						bool tmpCellSelected = false;
						bool tmpRowSelected = false;
						switch (gridSection)
						{
							case iGGridSection.Cells:
								evenRow = IsEvenRowInternal(rowIndex);
								oddRow = !evenRow;
								tmpCellSelected = GetCellSelectedInternal(rowIndex, colIndex);
								tmpRowSelected = GetRowSelectedInternal(rowIndex);
								break;
							case iGGridSection.Header:
							case iGGridSection.Footer:
								break;
						}

						// The font is resolved in the Normal state, including dynamic-formatting
						// overrides, so the text is measured with the font it will actually be
						// drawn in.
						Font f =
							GetUniCellFont(gridSection,
							rowIndex, colIndex,
							cellStyle, rowStyle, colStyle,
							iGControlState.Normal,
							evenRow, oddRow,
							tmpCellSelected, tmpRowSelected);

						// Measures the text with the resolved font and format, limited to the
						// area's width and height; a result larger than the area in either
						// direction counts as clipped.
						Size cellTextArea = GetTextSize(cellContents.Text, g, f, sf,
							textAreaBounds.Width, textAreaBounds.Height);

						// hidden off not allowed
						if ((textAreaBounds.Width < cellTextArea.Width) ||
							(textAreaBounds.Height < cellTextArea.Height))
							return true;

						if (checkIfPartiallyHidden)
						{
							// Places the measured text inside its area by horizontal alignment.
							// For example, with the area at X=10, Width=100 and text 40 wide,
							// Center gives 10 + (100 - 40) / 2 = 40, and Far gives 70.
							Rectangle textBounds = new Rectangle(0, 0, cellTextArea.Width, cellTextArea.Height);

							switch (sf.Alignment)
							{
								case StringAlignment.Near:
									textBounds.X = textAreaBounds.X;
									break;
								case StringAlignment.Center:
									textBounds.X = textAreaBounds.X + (textAreaBounds.Width - cellTextArea.Width) / 2;
									break;
								case StringAlignment.Far:
									textBounds.X = textAreaBounds.X + textAreaBounds.Width - cellTextArea.Width;
									break;
							}

							// In right-to-left layout the offset is mirrored within the area. Near
							// with an area at X=10, Width=100 and text 40 wide first gives X=10
							// (offset 0), then 10 + 100 - (0 + 40) = 70.
							if (rightToLeftLayout)
								textBounds.X = textAreaBounds.X + textAreaBounds.Width -
									(textBounds.X - textAreaBounds.X + textBounds.Width);

							switch (sf.LineAlignment)
							{
								case StringAlignment.Near:
									textBounds.Y = textAreaBounds.Y;
									break;
								case StringAlignment.Center:
									textBounds.Y = textAreaBounds.Y + (textAreaBounds.Height - cellTextArea.Height) / 2;
									break;
								case StringAlignment.Far:
									textBounds.Y = textAreaBounds.Y + textAreaBounds.Height - cellTextArea.Height;
									break;
							}

							// Text that lies only partly inside the visible region still counts as
							// clipped.
							if (!clippingRect.Contains(textBounds))
								return true;
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// GetCellBounds takes a display order, so the column index is converted before the cell's
		/// rectangle is invalidated.
		/// </summary>
		private void InvalidateCell(int rowIndex, int colIndex)
		{
			Invalidate(GetCellBounds(rowIndex, GetColOrder(colIndex), false));
		}

		/// <summary>
		/// If any cell shown in the row spans a number of rows other than one, the whole control is
		/// repainted, because such a cell reaches outside the row's strip. Without vertical merges
		/// this scan is skipped.
		/// </summary>
		private void InvalidateRow(int rowIndex)
		{
			if (fMergedCellCountVert > 0)
			{
				for (int colOrder = 1; colOrder < fColCount; colOrder++)
				{
					if (GetCellDataInternal(rowIndex, fColIdxFromOrd[colOrder]).SpanRows != 1)
					{
						Invalidate();
						return;
					}
				}
			}

			// Otherwise only a full-width strip at the row's Y position and height is repainted.
			int rowTop = RowToY(rowIndex);
			int rowHeight = GetRowDataInternal(rowIndex).Height;

			this.Invalidate(new Rectangle(0, rowTop, this.Width, rowHeight));
		}

		/// <summary>
		/// Resolves back color, fore color and font in three stages: style lookup with section
		/// defaults, then the section's dynamic-formatting hook, which may replace any of the three
		/// by ref, then conversion for printing. Selection colors are not applied here. A row index
		/// of -1 skips the cell hook.
		/// </summary>
		private void GetUniCellFormattingNoSelected(
			iGGridSection gridSection,
			int rowIndex, int colIndex,
			iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle,
			iGControlState state,
			bool isEven, bool isOdd,
			bool cellSelected, bool rowSelected,
			out Color backColor, out Color foreColor, out Font font)
		{
			backColor = GetUniCellBackColorNoDynamicNoSelected(
				gridSection,
				cellStyle, rowStyle, colStyle, isEven, isOdd);

			foreColor = GetUniCellForeColorNoDynamicNoSelected(
				gridSection,
				cellStyle, rowStyle, colStyle, state);

			font = GetUniCellFontNoDynamic(gridSection,
				cellStyle, rowStyle, colStyle);

			switch (gridSection)
			{
				case iGGridSection.Header:
					DoColHdrDynamicFormatting(rowIndex, colIndex, state,
						ref backColor, ref foreColor, ref font);
					break;
				case iGGridSection.Cells:
					if (rowIndex != -1)
						DoCellDynamicFormatting(rowIndex, colIndex, cellSelected, rowSelected,
							ref backColor, ref foreColor, ref font);
					break;
				case iGGridSection.Footer:
					DoFooterCellDynamicFormatting(rowIndex, colIndex,
						ref backColor, ref foreColor, ref font);
					break;
			}

			// When drawing for a printer, fonts in Document, Millimeter, Inch or Point units are
			// replaced by pixel fonts at DpiY. For example, a 9 pt font at 96 dpi becomes 9 * 96 /
			// 72 = 12 pixels. Each converted font is cached, keyed by the original font, so it is
			// built only once. Fonts in other units pass through unchanged.
			if (fAdjustDrawingForPrinter)
			{
				#region Handle font
				switch (font.Unit)
				{
					case GraphicsUnit.Document:
					case GraphicsUnit.Millimeter:
					case GraphicsUnit.Inch:
					case GraphicsUnit.Point:
					{
						Font pixelFont;
						if (!fPixelFontsForPrinting.TryGetValue(font, out pixelFont))
						{
							pixelFont = new Font(font.Name,
								font.SizeInPoints * iGDrawGridItem.DpiY / 72, font.Style, GraphicsUnit.Pixel,
								font.GdiCharSet, font.GdiVerticalFont);
							fPixelFontsForPrinting.Add(font, pixelFont);
						}
						font = pixelFont;
						break;
					}
				}
				#endregion
			}
		}

		/// <summary>
		/// Runs the full resolution, including the dynamic hooks, and keeps only the back color;
		/// the two methods below do the same for fore color and font.
		/// </summary>
		internal Color GetUniCellBackColorNoSelected(
			iGGridSection gridSection,
			int rowIndex, int colIndex,
			iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle,
			iGControlState state,
			bool isEven, bool isOdd,
			bool cellSelected, bool rowSelected)
		{
			Color bColor, fColor;
			Font font;

			GetUniCellFormattingNoSelected(gridSection, rowIndex, colIndex, cellStyle, rowStyle, colStyle,
				state, isEven, isOdd, cellSelected, rowSelected,
				out bColor, out fColor, out font);

			return bColor;
		}

		internal Color GetUniCellForeColorNoSelected(
			iGGridSection gridSection,
			int rowIndex, int colIndex,
			iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle,
			iGControlState state,
			bool isEven, bool isOdd,
			bool cellSelected, bool rowSelected)
		{
			Color bColor, fColor;
			Font font;

			GetUniCellFormattingNoSelected(gridSection, rowIndex, colIndex, cellStyle, rowStyle, colStyle,
				state, isEven, isOdd, cellSelected, rowSelected,
				out bColor, out fColor, out font);

			return fColor;
		}

		internal Font GetUniCellFont(
			iGGridSection gridSection,
			int rowIndex, int colIndex,
			iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle,
			iGControlState state,
			bool isEven, bool isOdd,
			bool cellSelected, bool rowSelected)
		{
			Color bColor, fColor;
			Font font;

			GetUniCellFormattingNoSelected(gridSection, rowIndex, colIndex, cellStyle, rowStyle, colStyle,
				state, isEven, isOdd, cellSelected, rowSelected,
				out bColor, out fColor, out font);

			return font;
		}

		/// <summary>
		/// Order of precedence: the current-cell color, then the selected-cell color, then the
		/// selected-row color, which falls back to the selected-cell color. An Empty setting is
		/// skipped and the next rule is tried. If no rule applies, or the cell is disabled, the
		/// incoming color is kept.
		/// </summary>
		private void AdjustCellForeColorWithSelColors(ref Color cellForeColor,
			bool isCurCell, bool isCellSelected, bool isRowSelected,
			bool isEnabled, bool drawAsFocused)
		{
			if (!isEnabled)
				return;

			if (isCurCell)
			{
				if (drawAsFocused)
				{
					if (!fCurCellForeColor.IsEmpty)
					{
						cellForeColor = fCurCellForeColor;
						return;
					}
				}
				else
				{
					if (!fCurCellForeColorNoFocus.IsEmpty)
					{
						cellForeColor = fCurCellForeColorNoFocus;
						return;
					}
				}
			}

			if (isCellSelected)
			{
				if (drawAsFocused)
				{
					if (!fSelCellsForeColor.IsEmpty)
					{
						cellForeColor = fSelCellsForeColor;
						return;
					}
				}
				else
				{
					if (!fSelCellsForeColorNoFocus.IsEmpty)
					{
						cellForeColor = fSelCellsForeColorNoFocus;
						return;
					}
				}
			}

			if (isRowSelected)
			{
				if (drawAsFocused)
				{
					if (!fSelRowsForeColor.IsEmpty)
						cellForeColor = fSelRowsForeColor;
					else if (!fSelCellsForeColor.IsEmpty)
						cellForeColor = fSelCellsForeColor;
				}
				else
				{
					if (!fSelRowsForeColorNoFocus.IsEmpty)
						cellForeColor = fSelRowsForeColorNoFocus;
					else if (!fSelCellsForeColorNoFocus.IsEmpty)
						cellForeColor = fSelCellsForeColorNoFocus;
				}
			}
		}

		/// <summary>
		/// Style lookup first. Cells with no style color use the even-row or odd-row color if set,
		/// footer cells use the footer back color, and header cells may return Color.Empty.
		/// </summary>
		internal Color GetUniCellBackColorNoDynamicNoSelected(
			iGGridSection gridSection,
			iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle,
			bool isEven, bool isOdd)
		{
			Color color = GetPropFromStyles_BackColor(cellStyle, rowStyle, colStyle);

			switch (gridSection)
			{
				case iGGridSection.Cells:
					if (color.IsEmpty)
					{
						if (isEven)
						{
							if (!fBackColorEvenRows.IsEmpty)
								color = fBackColorEvenRows;
						}
						else
							if (isOdd)
							{
								if (!fBackColorOddRows.IsEmpty)
									color = fBackColorOddRows;
							}
					}
					break;
				case iGGridSection.Footer:
					if (color.IsEmpty)
						color = GetFooterBackColor();
					break;
			}
			return color;
		}

		private Color GetUniCellForeColorNoDynamicNoSelected(
			iGGridSection gridSection,
			iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle,
			iGControlState state)
		{
			// The disabled color always wins. Next, a hot or pressed header with text hot-tracking
			// enabled uses the hot-track color, before any style is consulted.
			if (state == iGControlState.Disabled)
				return fForeColorDisabled;

			if (gridSection == iGGridSection.Header &&
					(state == iGControlState.Hot || state == iGControlState.Pressed) &&
					IsHeaderHotTrackFlagSet(iGHdrHotTrackFlags.Text))
				return fHeaderHotTrackForeColor;

			Color color = GetPropFromStyles_ForeColor(cellStyle, rowStyle, colStyle);

			if (color.IsEmpty)
			{
				switch (gridSection)
				{
					case iGGridSection.Header:
						color = fHeaderForeColor;
						break;
					case iGGridSection.Cells:
						color = this.ForeColor;
						break;
					case iGGridSection.Footer:
						color = GetFooterForeColor();
						break;
				}
			}

			return color;
		}

		/// <summary>
		/// A font from any style wins; otherwise the section's font is used, and for cells that is
		/// the control's own Font.
		/// </summary>
		private Font GetUniCellFontNoDynamic(
			iGGridSection gridSection,
			iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
		{
			Font font = GetPropFromStyles_Font(cellStyle, rowStyle, colStyle);
			if (font == null)
			{
				switch (gridSection)
				{
					case iGGridSection.Header:
						font = GetHeaderFont();
						break;
					case iGGridSection.Cells:
						font = this.Font;
						break;
					case iGGridSection.Footer:
						font = GetFooterFont();
						break;
				}
			}
			return font;
		}

		/// <summary>
		/// XOR toggles the NoWrap bit, which flips its meaning between the two enums.
		/// iGStringFormatFlags.None becomes NoWrap, and a value that carries that bit has it
		/// cleared.
		/// </summary>
		private static StringFormatFlags ToStringFormatFlags(iGStringFormatFlags value)
		{
			return (StringFormatFlags)((int)value ^ (int)StringFormatFlags.NoWrap);
		}

		/// <summary>
		/// Returns a new StringFormat that the caller must dispose. Alignment, format flags and
		/// trimming are each looked up on their own through the cell, row and column styles, with
		/// colStyle required to be non-null. The defaults are Near/Center, the flags built from
		/// None (NoWrap), and EllipsisCharacter. The cell and footer dynamic hooks run last and may
		/// replace the object; headers have no hook.
		/// </summary>
		private StringFormat GetUniCellStringFormat(
			iGGridSection gridSection,
			int rowIndex, int colIndex,
			iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
		{
			StringFormat sf = new StringFormat();

			if (cellStyle == null || cellStyle.fNotSetTextAlignment)
			{
				if (rowStyle == null || rowStyle.fNotSetTextAlignment)
				{
					if (colStyle.fNotSetTextAlignment)
					{
						sf.Alignment = StringAlignment.Near;
						sf.LineAlignment = StringAlignment.Center;
					}
					else
					{
						sf.Alignment = colStyle.fTextHAlign;
						sf.LineAlignment = colStyle.fTextVAlign;
					}
				}
				else
				{
					sf.Alignment = rowStyle.fTextHAlign;
					sf.LineAlignment = rowStyle.fTextVAlign;
				}
			}
			else
			{
				sf.Alignment = cellStyle.fTextHAlign;
				sf.LineAlignment = cellStyle.fTextVAlign;
			}

			if (cellStyle == null || cellStyle.TextFormatFlags == iGStringFormatFlags.NotSet)
			{
				if (rowStyle == null || rowStyle.TextFormatFlags == iGStringFormatFlags.NotSet)
				{
					if (colStyle.TextFormatFlags == iGStringFormatFlags.NotSet)
					{
						sf.FormatFlags = ToStringFormatFlags(iGStringFormatFlags.None);
					}
					else
					{
						sf.FormatFlags = ToStringFormatFlags(colStyle.TextFormatFlags);
					}
				}
				else
				{
					sf.FormatFlags = ToStringFormatFlags(rowStyle.TextFormatFlags);
				}
			}
			else
			{
				sf.FormatFlags = ToStringFormatFlags(cellStyle.TextFormatFlags);
			}


			if (cellStyle == null || cellStyle.TextTrimming == iGStringTrimming.NotSet)
			{
				if (rowStyle == null || rowStyle.TextTrimming == iGStringTrimming.NotSet)
				{
					if (colStyle.TextTrimming == iGStringTrimming.NotSet)
					{
						sf.Trimming = StringTrimming.EllipsisCharacter;
					}
					else
					{
						sf.Trimming = (StringTrimming)colStyle.TextTrimming;
					}
				}
				else
				{
					sf.Trimming = (StringTrimming)rowStyle.TextTrimming;
				}
			}
			else
			{
				sf.Trimming = (StringTrimming)cellStyle.TextTrimming;
			}

			switch (gridSection)
			{
				case iGGridSection.Cells:
					if (rowIndex != -1)
						DoCellDynamicStringFormat(rowIndex, colIndex, ref sf);
					break;

				case iGGridSection.Footer:
					DoFooterCellDynamicStringFormat(rowIndex, colIndex, ref sf);
					break;
			}

			return sf;
		}


		/// <summary>
		/// Of the lookup helpers, only this one accepts a null column style, returning Color.Empty;
		/// the others dereference colStyle directly.
		/// </summary>
		private Color GetPropFromStyles_BackColor(iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
		{
			if (cellStyle == null || cellStyle.BackColor.IsEmpty)
			{
				if (rowStyle == null || rowStyle.BackColor.IsEmpty)
				{
					if (colStyle == null)
						return Color.Empty;
					else
						return colStyle.BackColor;
				}
				else
				{
					return rowStyle.BackColor;
				}
			}
			else
			{
				return cellStyle.BackColor;
			}
		}

		/// <summary>
		/// May return the column style's Color.Empty; callers treat Empty as unset and supply the
		/// section default.
		/// </summary>
		private Color GetPropFromStyles_ForeColor(iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
		{
			if (cellStyle == null || cellStyle.ForeColor.IsEmpty)
			{
				if (rowStyle == null || rowStyle.ForeColor.IsEmpty)
				{
					return colStyle.ForeColor;
				}
				else
				{
					return rowStyle.ForeColor;
				}
			}
			else
			{

				return cellStyle.ForeColor;
			}
		}

		/// <summary>
		/// Null at every level yields null, which GetUniCellFontNoDynamic replaces with the section
		/// font.
		/// </summary>
		private Font GetPropFromStyles_Font(iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
		{
			if (cellStyle == null || cellStyle.Font == null)
			{
				if (rowStyle == null || rowStyle.Font == null)
				{
					return colStyle.Font;
				}
				else
				{
					return rowStyle.Font;
				}
			}
			else
			{

				return cellStyle.Font;
			}
		}

		/// <summary>
		/// Null means unset at each level; the column style's value is returned as is, even when it
		/// is null.
		/// </summary>
		internal string GetPropFromStyles_FormatString(iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
		{
			if (cellStyle == null || cellStyle.FormatString == null)
			{
				if (rowStyle == null || rowStyle.FormatString == null)
				{
					return colStyle.FormatString;
				}
				else
				{
					return rowStyle.FormatString;
				}
			}
			else
			{

				return cellStyle.FormatString;
			}
		}

		/// <summary>
		/// Same lookup order as FormatString, with null treated as unset.
		/// </summary>
		internal IFormatProvider GetPropFromStyles_FormatProvider(iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
		{
			if (cellStyle == null || cellStyle.FormatProvider == null)
			{
				if (rowStyle == null || rowStyle.FormatProvider == null)
				{
					return colStyle.FormatProvider;
				}
				else
				{
					return rowStyle.FormatProvider;
				}
			}
			else
			{

				return cellStyle.FormatProvider;
			}
		}

		/// <summary>
		/// Takes iGCellStyle instead of iGStyleBase; a null ValueType at the cell and row levels
		/// defers to the column.
		/// </summary>
		internal Type GetPropFromStyles_ValueType(iGCellStyle cellStyle, iGCellStyle rowStyle, iGCellStyle colStyle)
		{
			if (cellStyle == null || cellStyle.ValueType == null)
			{
				if (rowStyle == null || rowStyle.ValueType == null)
				{
					return colStyle.ValueType;
				}
				else
				{
					return rowStyle.ValueType;
				}
			}
			else
			{

				return cellStyle.ValueType;
			}
		}

		/// <summary>
		/// NotSet at every level defaults to iGEmptyStringAs.Null.
		/// </summary>
		internal iGEmptyStringAs GetPropFromStyles_EmptyStringAs(iGCellStyle cellStyle, iGCellStyle rowStyle, iGCellStyle colStyle)
		{
			if (cellStyle == null || cellStyle.EmptyStringAs == iGEmptyStringAs.NotSet)
			{
				if (rowStyle == null || rowStyle.EmptyStringAs == iGEmptyStringAs.NotSet)
				{
					if (colStyle.EmptyStringAs == iGEmptyStringAs.NotSet)
						return iGEmptyStringAs.Null;
					return colStyle.EmptyStringAs;
				}
				else
				{
					return rowStyle.EmptyStringAs;
				}
			}
			else
			{

				return cellStyle.EmptyStringAs;
			}
		}

		/// <summary>
		/// Uses the same fNotSetTextAlignment test as the H/V helpers below, so the default
		/// MiddleLeft matches their Near/Center.
		/// </summary>
		internal iGContentAlignment GetPropFromStyles_TextAlign(iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
		{
			if (cellStyle == null || cellStyle.fNotSetTextAlignment)
			{
				if (rowStyle == null || rowStyle.fNotSetTextAlignment)
				{
					if (colStyle.fNotSetTextAlignment)
					{
						return iGContentAlignment.MiddleLeft;
					}
					return colStyle.TextAlign;
				}
				return rowStyle.TextAlign;
			}
			return cellStyle.TextAlign;
		}

		private StringAlignment GetPropFromStyles_TextHAlign(iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
		{
			if (cellStyle == null || cellStyle.fNotSetTextAlignment)
			{
				if (rowStyle == null || rowStyle.fNotSetTextAlignment)
				{
					if (colStyle.fNotSetTextAlignment)
					{
						return StringAlignment.Near;
					}
					return colStyle.fTextHAlign;
				}
				return rowStyle.fTextHAlign;
			}
			return cellStyle.fTextHAlign;
		}

		private StringAlignment GetPropFromStyles_TextVAlign(iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
		{
			if (cellStyle == null || cellStyle.fNotSetTextAlignment)
			{
				if (rowStyle == null || rowStyle.fNotSetTextAlignment)
				{
					if (colStyle.fNotSetTextAlignment)
					{
						return StringAlignment.Center;
					}
					return colStyle.fTextVAlign;
				}
				return rowStyle.fTextVAlign;
			}
			return cellStyle.fTextVAlign;
		}

		/// <summary>
		/// A null editor at the cell and row levels defers to the column style's editor.
		/// </summary>
		internal iGCellEditorBase GetPropFromStyles_CustomEditor(iGCellStyle cellStyle, iGCellStyle rowStyle, iGCellStyle colStyle)
		{
			if (cellStyle == null || cellStyle.CustomEditor == null)
			{
				if (rowStyle == null || rowStyle.CustomEditor == null)
				{
					return colStyle.CustomEditor;
				}
				return rowStyle.CustomEditor;
			}
			return cellStyle.CustomEditor;
		}

		/// <summary>
		/// No value counts as unset here: any non-null style wins, whatever its MaxInputLength, so
		/// a cell style always overrides the row and column.
		/// </summary>
		internal int GetPropFromStyles_MaxInputLength(iGCellStyle cellStyle, iGCellStyle rowStyle, iGCellStyle colStyle)
		{
			if (cellStyle == null)
			{
				if (rowStyle == null)
				{
					return colStyle.MaxInputLength;
				}
				return rowStyle.MaxInputLength;
			}
			return cellStyle.MaxInputLength;
		}

		/// <summary>
		/// Each side is looked up on its own, with fNotSetIndent's value for that side as the unset
		/// marker and cSuperIndent as the default. For example, if the cell sets only Left and the
		/// row only Top, Left comes from the cell, Top from the row, and Right and Bottom from the
		/// column or cSuperIndent.
		/// </summary>
		internal iGIndent GetPropFromStyles_ContentIndent(iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
		{
			iGIndent res = new iGIndent();

			if (cellStyle == null ||
				(cellStyle.ContentIndent.Left == iGIndent.fNotSetIndent.Left))
			{
				if (rowStyle == null ||
					(rowStyle.ContentIndent.Left == iGIndent.fNotSetIndent.Left))
				{
					if (colStyle.ContentIndent.Left == iGIndent.fNotSetIndent.Left)
					{
						res.fLeft = iGStyleBase.cSuperIndent.Left;
					}
					else
					{
						res.fLeft = colStyle.ContentIndent.Left;
					}
				}
				else
				{
					res.fLeft = rowStyle.ContentIndent.Left;
				}
			}
			else
			{
				res.fLeft = cellStyle.ContentIndent.Left;
			}


			if (cellStyle == null ||
				(cellStyle.ContentIndent.Right == iGIndent.fNotSetIndent.Right))
			{
				if (rowStyle == null ||
					(rowStyle.ContentIndent.Right == iGIndent.fNotSetIndent.Right))
				{
					if (colStyle.ContentIndent.Right == iGIndent.fNotSetIndent.Right)
					{
						res.fRight = iGStyleBase.cSuperIndent.Right;
					}
					else
					{
						res.fRight = colStyle.ContentIndent.Right;
					}
				}
				else
				{
					res.fRight = rowStyle.ContentIndent.Right;
				}
			}
			else
			{
				res.fRight = cellStyle.ContentIndent.Right;
			}


			if (cellStyle == null ||
				(cellStyle.ContentIndent.Top == iGIndent.fNotSetIndent.Top))
			{
				if (rowStyle == null ||
					(rowStyle.ContentIndent.Top == iGIndent.fNotSetIndent.Top))
				{
					if (colStyle.ContentIndent.Top == iGIndent.fNotSetIndent.Top)
					{
						res.fTop = iGStyleBase.cSuperIndent.Top;
					}
					else
					{
						res.fTop = colStyle.ContentIndent.Top;
					}
				}
				else
				{
					res.fTop = rowStyle.ContentIndent.Top;
				}
			}
			else
			{
				res.fTop = cellStyle.ContentIndent.Top;
			}


			if (cellStyle == null ||
				(cellStyle.ContentIndent.Bottom == iGIndent.fNotSetIndent.Bottom))
			{
				if (rowStyle == null ||
					(rowStyle.ContentIndent.Bottom == iGIndent.fNotSetIndent.Bottom))
				{
					if (colStyle.ContentIndent.Bottom == iGIndent.fNotSetIndent.Bottom)
					{
						res.fBottom = iGStyleBase.cSuperIndent.Bottom;
					}
					else
					{
						res.fBottom = colStyle.ContentIndent.Bottom;
					}
				}
				else
				{
					res.fBottom = rowStyle.ContentIndent.Bottom;
				}
			}
			else
			{
				res.fBottom = cellStyle.ContentIndent.Bottom;
			}

			return res;
		}

		/// <summary>
		/// NotSet at every level defaults to Horizontally.
		/// </summary>
		internal iGTextPosToImage GetPropFromStyles_TextPosToImage(iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
		{
			if (cellStyle == null || cellStyle.TextPosToImage == iGTextPosToImage.NotSet)
			{
				if (rowStyle == null || rowStyle.TextPosToImage == iGTextPosToImage.NotSet)
				{
					if (colStyle.TextPosToImage == iGTextPosToImage.NotSet)
					{
						return iGTextPosToImage.Horizontally;//default
					}
					return colStyle.TextPosToImage;
				}
				return rowStyle.TextPosToImage;
			}
			return cellStyle.TextPosToImage;
		}
	}
}
