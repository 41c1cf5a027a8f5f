/*
 * Renders a single grid cell into a Graphics object: a body cell, a column header or a footer
 * cell. DrawUniCellContents first saves the GDI+ and GDI clip regions and clips both to the
 * background rectangle. It then paints the background and carves the contents rectangle down by
 * the indent, the tree-button area, the x, ellipsis and combo buttons, and any header sort info.
 * After that it draws, in order, branch lines, buttons, sort info, the check box or image, and the
 * text, and finally restores both clip regions. DrawImage, DrawText and
 * FillCellPartsWithSemitransparentSelColor are helpers for those steps; DrawImage keeps a cached
 * ImageAttributes in fields shared across calls. Selection colors are filled before the contents
 * are drawn and, when highlight settings ask for it, again afterwards as a semitransparent overlay
 * on controls and images.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;

// EvteRio.Windows.iGridLib namespace contains all of the classes that make up iGrid.

namespace EvteRio.Windows.iGridLib {

	// This partial class contains mainly the drawing methods to draw grid cells and other parts of the grid.


	public partial class iGrid : Control, ISupportInitialize, ICustomTypeDescriptor {

        #region Drawing methods

		#region Grid Cell Contents

		/// <summary>
		/// The background and contents rectangles are passed separately, and the drawBackground and
		/// drawContents flags decide which layers run. Every custom-draw event raised here receives
		/// colIndex - 1, so the column index used inside this method is one higher than the index
		/// those events expose.
		/// </summary>
		private void DrawUniCellContents(
			iGGridSection gridSection,
			Graphics g,
			IiGControlPaint cellCtrlsControlPaint,

			int rowIndex,
			int colIndex,

			bool drawContents,
			// bounds to draw cell contents (image, text)
			int contentsX,
			int contentsY,
			int contentsWidth,
			int contentsHeight,

			bool drawBackground,
			// bounds to draw cell background
			int backgroundX,
			int backgroundY,
			int backgroundWidth,
			int backgroundHeight,

			object cellDataValue,
			object cellDataAuxValue,
			int cellDataImageIndex,

			iGStyleBase cellStyle,
			iGStyleBase rowStyle,
			iGStyleBase colStyle,

			bool isCurCell,
			bool isCurRow,
			bool drawCellAsCurrent,
			bool drawCellAsSelected,
			bool drawCellAsRowSelected,
			iGControlState cellState,
			bool isReadOnly,
			bool singleClickEdit,
			bool drawAsFocused,

			iGTreeButtonState treeButtonState,
			bool isTreeButtonExpanded,
			Size fullTreeButtonSize,
			int treeButtonAreaWidth,
			iGTreeBranchState treeBranchState,
			Pen customTreeLinesPen,

			bool drawComboButton,
			bool drawEllipsisButton,

			bool plainElemControls,

			Color cellBackColor,
			Color cellForeColor,
			Font cellFont,
			IiGControlPaint headerControlPaint,
			iGSortOrder headerSortOrder,
			int headerSortIndex,
			bool headerForceDrawSortInfo,
			bool headerPlainSortInfo,
			bool drawXButton,
			bool displayCellValueInGroup) {

			// There is nothing to draw if background is nonpositive in some dimension:
			if (backgroundWidth <= 0 || backgroundHeight <= 0) return;

			// GDI+ clip region to restore:
			Region gdiPlusClipRegion = g.Clip;

			// GDI clip region to restore:
			nint gdiClipRegion = iGNativeMethods.CreateRectRgn(0, 0, 0, 0);
			// GetClipRgn returns 1 only when the device context already has a clip region; this
			// flag lets the restore step tell "had a region" apart from "had none".
			bool isGdiClipRegionNotNull;

			// Setting of GDI+ and GDI clipping regions:
			SetClipRectGdiPlus(g, backgroundX, backgroundY, backgroundWidth, backgroundHeight);
			// The GDI clip has to be set on a real HDC. The HDC is released right away because
			// Graphics methods fail while an HDC obtained from it is still held.
			nint hdc = g.GetHdc();
			isGdiClipRegionNotNull = iGNativeMethods.GetClipRgn(hdc, gdiClipRegion) == 1;
			// Setting the same bounds on the GDI side keeps GDI-based drawing, such as
			// ImageList_DrawIndirect in DrawImage, inside the cell as well.
			SetClipRectGdi(hdc, backgroundX, backgroundY, backgroundWidth, backgroundHeight);
			g.ReleaseHdc(hdc);

			var rightToLeft = RightToLeft == RightToLeft.Yes;

			// The selection and current-cell colors each have a focused and an unfocused variant,
			// chosen by drawAsFocused.
			var selRowsBackColor = GetSelRowsBackColor(drawAsFocused);
			var selCellsBackColor = drawAsFocused ? fSelCellsBackColor : fSelCellsBackColorNoFocus;
			var curCellBackColor = drawAsFocused ? fCurCellBackColor : fCurCellBackColorNoFocus;

			// This is true for footer cells, or whenever displayCellValueInGroup is set. The
			// Header section is not part of this test, so headers still take their draw type from
			// the styles.
			var isHeaderOrFooterSection = gridSection == iGGridSection.Footer || displayCellValueInGroup;

			// Cells matched above are always drawn as plain text with no draw-type flags, whatever
			// their styles say.
			var drawType = isHeaderOrFooterSection
				? iGCellDrawType.Text
				: GetPropFromStyles_DrawType(cellStyle, rowStyle, colStyle);

			var drawTypeFlags = isHeaderOrFooterSection
				? iGCellDrawTypeFlags.None
				: GetPropFromStyles_DrawTypeFlags(cellStyle, rowStyle, colStyle);

			var drawFlags = GetPropFromStyles_DrawFlags(cellStyle, rowStyle, colStyle);

			var dropDownControl = GetPropFromStyles_DropDownControl(cellStyle, rowStyle, colStyle);

			var customDrawFlags = GetPropFromStyles_CustomDrawFlags(cellStyle, rowStyle, colStyle);

			// When the Foreground custom-draw flag is set, cellContents keeps this default value;
			// the header sort-info width measurement further down then works on that default.
			var cellContents = new iGCellContents();

			if ((customDrawFlags & iGCustomDrawFlags.Foreground) == 0) {

				cellContents = GetUniCellContentsInternal(gridSection,
					rowIndex, colIndex,
					cellDataValue, cellDataAuxValue, cellDataImageIndex,
					cellStyle, rowStyle, colStyle,
					drawType,
					drawTypeFlags,
					drawFlags,
					dropDownControl);
			}

			// A Background custom-draw flag replaces the solid fill entirely. Without it, an empty
			// cellBackColor paints nothing, leaving whatever is already underneath.
			if (drawBackground) {
				if ((customDrawFlags & iGCustomDrawFlags.Background) != 0) {
					// Custom background events get the full background rectangle; custom
					// foreground events later get only the shrunken contents rectangle.
					var cellRect = new Rectangle(backgroundX, backgroundY, backgroundWidth, backgroundHeight);
					switch (gridSection) {
						case iGGridSection.Cells:
							var eCustomDrawCell = new iGCustomDrawCellEventArgs(rowIndex, colIndex - 1, g, cellRect,
								cellState, drawCellAsSelected, drawCellAsRowSelected, fAdjustDrawingForPrinter);
							OnCustomDrawCellBackground(eCustomDrawCell);
							break;

						case iGGridSection.Header:
							var eCustomDrawColHdr = new iGCustomDrawColHdrEventArgs(rowIndex, colIndex - 1, g, cellRect,
								cellState, fAdjustDrawingForPrinter);
							OnCustomDrawColHdrBackground(eCustomDrawColHdr);
							break;

						case iGGridSection.Footer:
							var eCustomDrawFooterCell = new iGCustomDrawFooterCellEventArgs(rowIndex, colIndex - 1, g,
								cellRect, cellState, fAdjustDrawingForPrinter);
							OnCustomDrawFooterCellBackground(eCustomDrawFooterCell);
							break;
					}
				} else if (!cellBackColor.IsEmpty) {
					using (var br = new SolidBrush(cellBackColor)) {
						g.FillRectangle(br, backgroundX, backgroundY, backgroundWidth, backgroundHeight);
					}
				}
			}

			// padding will be removed from the contents rectangle
			// also the button:

			if (contentsWidth > 0 && contentsHeight > 0) {

				// In right-to-left mode the indent goes through iGAligner.RtlTranslateIndent
				// first, so fLeft and fRight below are the translated values.
				var indent = GetPropFromStyles_ContentIndent(cellStyle, rowStyle, colStyle);
				if (rightToLeft) indent = iGAligner.RtlTranslateIndent(indent);

				var imageAlign = GetPropFromStyles_ImageAlign(cellStyle, rowStyle, colStyle);
				var stringFormat = GetUniCellStringFormat(gridSection, rowIndex, colIndex, cellStyle, rowStyle, colStyle);

				var rect = new Rectangle(contentsX, contentsY, contentsWidth, contentsHeight);

				// Example: contents of 100x20 with indent left 3, right 2, top 1 and bottom 1
				// gives a rect offset by (3,1) with a size of 95x18. A large indent can make the
				// width zero or negative, and the later Width > 0 checks then skip drawing.
				rect.X += indent.fLeft;
				rect.Y += indent.fTop;
				rect.Width -= indent.fLeft + indent.fRight;
				rect.Height -= indent.fTop + indent.fBottom;

				var drawCheckBox = drawType == iGCellDrawType.Check;
				// This combines section, current row, current cell and read-only state; the
				// ellipsis and combo buttons both require it.
				var showButtonsInCell = ShowButtonsInCell(gridSection, isCurRow, isCurCell, isReadOnly);

				// A pressed header shifts its contents one pixel right and down.
				if (gridSection == iGGridSection.Header && cellState == iGControlState.Pressed) {
					rect.X++;
					rect.Y++;
				}

				// first the tree button:
				var treeButtonRect = Rectangle.Empty;
				var showTreeButton = treeButtonState == iGTreeButtonState.Visible;
				// Hidden reserves the same area as Visible, but no tree button is drawn in it.
				var reserveTreeButtonArea = showTreeButton || treeButtonState == iGTreeButtonState.Hidden;
				if (reserveTreeButtonArea) {
					// The tree button is positioned from the un-indented contents rectangle, not
					// from the indented rect.
					treeButtonRect = GetTreeButtonBounds(contentsX, contentsY, contentsWidth, contentsHeight, rightToLeft);
					if (rightToLeft) {
						// If the tree area does not fit, rect collapses to zero width just past
						// the button plus fTreeButtonIndent. Otherwise, in right-to-left mode only
						// the width shrinks, because the button sits on the right. Left-to-right
						// example: width 30 with area 18 gives X += 18 and width 12.
						if (treeButtonAreaWidth > rect.Width) {
							rect.X = treeButtonRect.X + fTreeButtonIndent;
							rect.Width = 0;
						} else {
							rect.Width -= treeButtonAreaWidth;
						}
					} else {
						if (treeButtonAreaWidth > rect.Width) {
							rect.X = treeButtonRect.Right + fTreeButtonIndent;
							rect.Width = 0;
						} else {
							rect.X += treeButtonAreaWidth;
							rect.Width -= treeButtonAreaWidth;
						}
					}
				}

				// then the x button:
				var xButtonRect = Rectangle.Empty;
				// Each button takes its bounds from the current rect, which then loses the button
				// width plus a 1-pixel gap. In right-to-left mode rect.X also moves right. The x
				// button is therefore outermost, then the ellipsis, then the combo. Example: width
				// 100 with a 16-pixel button leaves 83.
				var showXButton = ShouldDrawXButton(gridSection, drawXButton);
				if (showXButton) {
					xButtonRect = GetCellButtonBounds(rect.X, rect.Y, rect.Width, rect.Height, rightToLeft);
					rect.Width -= xButtonRect.Width + 1;
					if (rightToLeft) {
						rect.X += xButtonRect.Width + 1;
					}
				}

				// then the ellipsis button:
				var ellipsisButtonRect = Rectangle.Empty;
				// The ellipsis button needs the draw-type flag check, the in-cell button rule and
				// the caller's drawEllipsisButton all to be true.
				var showEllipsisButton = ShouldDrawEllipsisButton(drawTypeFlags) && showButtonsInCell && drawEllipsisButton;
				if (showEllipsisButton) {
					ellipsisButtonRect = GetCellButtonBounds(rect.X, rect.Y, rect.Width, rect.Height, rightToLeft);
					rect.Width -= ellipsisButtonRect.Width + 1;
					if (rightToLeft) {
						rect.X += ellipsisButtonRect.Width + 1;
					}
				}

				// then the combo button:
				var comboButtonRect = Rectangle.Empty;
				var showComboButton = showButtonsInCell && drawComboButton &&
					ShouldDrawComboButton(drawType, drawTypeFlags, dropDownControl);
				if (showComboButton) {
					comboButtonRect = GetCellButtonBounds(rect.X, rect.Y, rect.Width, rect.Height, rightToLeft);
					rect.Width -= comboButtonRect.Width + 1;
					if (rightToLeft) {
						rect.X += comboButtonRect.Width + 1;
					}
				}

				// If this is a column header: we need to reserve space for the sort info (if it's present).
				var sortInfoParams = new SortInfoParams();
				var sortInfoX = 0;
				if (gridSection == iGGridSection.Header) {
					sortInfoParams = GetSortInfoParams(g, headerSortIndex, headerControlPaint, cellFont,
						cellStyle as iGColHdrStyle, colStyle as iGColHdrStyle,
						headerForceDrawSortInfo, headerPlainSortInfo);
					if (sortInfoParams.WholeSize.Width > 0) {
						// When the sort info needs at least the whole rect width, the text area
						// drops to zero. The sort info is then anchored to the right edge in
						// left-to-right mode, where it may start before rect.X, or to rect.X in
						// right-to-left mode.
						if (sortInfoParams.WholeSize.Width >= rect.Width) {
							if (!rightToLeft) {
								sortInfoX = rect.Right - sortInfoParams.WholeSize.Width;
							} else {
								sortInfoX = rect.X;
							}
							rect.Width = 0;
						} else {
							int adjustedContentsWidth;
							var textHAlign = GetPropFromStyles_TextHAlign(cellStyle, rowStyle, colStyle);
							bool fitToContents;
							// Only left-aligned images with Near text and no DirectionRightToLeft
							// flag set fit the sort info right after the text; every other
							// alignment pushes it to the far edge.
							switch (imageAlign) {
								case ContentAlignment.TopLeft:
								case ContentAlignment.MiddleLeft:
								case ContentAlignment.BottomLeft:
									fitToContents = textHAlign == StringAlignment.Near &&
										(stringFormat.FormatFlags & StringFormatFlags.DirectionRightToLeft) == 0;
									break;
								default:
									fitToContents = false;
									break;
							}
							if (fitToContents) {
								var textWidth = GetImageAndTextWidth(gridSection,
									g, cellContents, rowIndex, colIndex, cellFont, cellStyle, rowStyle,
									colStyle, rect.Height);
								// Example: rect width 120, sort info 20, measured text 50 gives an
								// adjusted width of 50 and sortInfoX = rect.X + 50. Without
								// fitting, the width is 100 and sortInfoX = rect.X + 100.
								adjustedContentsWidth = Math.Min(textWidth, rect.Width - sortInfoParams.WholeSize.Width);
							} else {
								adjustedContentsWidth = rect.Width - sortInfoParams.WholeSize.Width;
							}
							if (!rightToLeft) {
								sortInfoX = rect.X + adjustedContentsWidth;
							} else {
								// In right-to-left mode the contents move to the right end of rect
								// and the sort info is placed immediately to their left.
								rect.X = rect.Right - adjustedContentsWidth;
								sortInfoX = rect.X - sortInfoParams.WholeSize.Width;
							}
							rect.Width = adjustedContentsWidth;
						}
					}
				}

				// First selection pass, layered as row, then cell, then current cell. Opaque
				// colors fill the whole background here. Translucent colors skip whichever areas
				// fHighlightSelCellItems flags, and those areas are filled in the second pass
				// after drawing.
				if (drawBackground) {

					if (drawCellAsRowSelected) {
						// rect.X and rect.Width mark the text area left after buttons and sort
						// info; the "controls" area is the rest of the background on either side
						// of it.
						FillCellPartsWithSemitransparentSelColor(g, selRowsBackColor,
							backgroundX, backgroundY, backgroundWidth, backgroundHeight,
							rect.X, rect.Width,
							(selRowsBackColor.A == 255) || (fHighlightSelCellItems & iGHighlightSelCellItems.Controls) !=
							iGHighlightSelCellItems.Controls,
							(selRowsBackColor.A == 255) || (fHighlightSelCellItems & iGHighlightSelCellItems.Images) !=
							iGHighlightSelCellItems.Images,
							false);
					}
					if (drawCellAsSelected) {
						FillCellPartsWithSemitransparentSelColor(g, selCellsBackColor,
							backgroundX, backgroundY, backgroundWidth, backgroundHeight,
							rect.X, rect.Width,
							(selCellsBackColor.A == 255) || (fHighlightSelCellItems & iGHighlightSelCellItems.Controls) !=
							iGHighlightSelCellItems.Controls,
							(selCellsBackColor.A == 255) || (fHighlightSelCellItems & iGHighlightSelCellItems.Images) !=
							iGHighlightSelCellItems.Images,
							false);
					}
					if (drawCellAsCurrent) {
						FillCellPartsWithSemitransparentSelColor(g, curCellBackColor,
							backgroundX, backgroundY, backgroundWidth, backgroundHeight,
							rect.X, rect.Width,
							(curCellBackColor.A == 255) || (fHighlightSelCellItems & iGHighlightSelCellItems.Controls) !=
							iGHighlightSelCellItems.Controls,
							(curCellBackColor.A == 255) || (fHighlightSelCellItems & iGHighlightSelCellItems.Images) !=
							iGHighlightSelCellItems.Images,
							false);
					}
				}

				if (drawContents) {

					// Draw branch lines (vertical and horizontal):
					if (reserveTreeButtonArea && treeBranchState != iGTreeBranchState.None &&
						treeBranchState != iGTreeBranchState.NotSpecified) {
						int branchX, branchStartX;
						bool drawBranch;
						if (!rightToLeft) {
							// The vertical line runs through the button's horizontal center, and
							// the horizontal line ends past the button plus the indent, clamped to
							// the last contents pixel. Example: button X 10, width 9, indent 3
							// gives branchX 14 and branchStartX 22.
							branchX = treeButtonRect.X + fullTreeButtonSize.Width / 2;
							branchStartX = treeButtonRect.X + fullTreeButtonSize.Width + fTreeButtonIndent;
							if (branchStartX >= contentsX + contentsWidth) branchStartX = contentsX + contentsWidth - 1;
							drawBranch = branchX < contentsX + contentsWidth;
						} else {
							// This is the right-to-left mirror; the -1 makes the center pixel
							// mirror exactly, and the end is clamped to contentsX.
							branchX = treeButtonRect.X + treeButtonRect.Width - fullTreeButtonSize.Width / 2 - 1;
							branchStartX = treeButtonRect.X - fTreeButtonIndent;
							if (branchStartX < contentsX) branchStartX = contentsX;
							drawBranch = branchX >= contentsX;
						}

						if (drawBranch) {
							// Up draws from the cell top to the button's middle, Down from the
							// middle to the bottom, and Full draws both. The horizontal segment is
							// drawn in every case.
							if (treeBranchState == iGTreeBranchState.Up || treeBranchState == iGTreeBranchState.Full) {
								DrawTreeBranch(g, branchX, contentsY, branchX, treeButtonRect.Y + treeButtonRect.Height / 2, customTreeLinesPen);
							}
							if (treeBranchState == iGTreeBranchState.Down || treeBranchState == iGTreeBranchState.Full) {
								DrawTreeBranch(g, branchX, treeButtonRect.Y + treeButtonRect.Height / 2, branchX, contentsY + contentsHeight, customTreeLinesPen);
							}
							DrawTreeBranch(g, branchX, treeButtonRect.Y + treeButtonRect.Height / 2, branchStartX, treeButtonRect.Y + treeButtonRect.Height / 2, customTreeLinesPen);
						}
					}

					// Draw tree button:
					if (showTreeButton) {
						// fCustomControlPaint is used only if it reports TreeButton support;
						// otherwise the cell's control painter draws the button.
						if (fCustomControlPaint != null && (fCustomControlPaint.SupportedFunctions & iGControlPaintFunctions.TreeButton) != 0) {
							fCustomControlPaint.DrawTreeButton(g,
								treeButtonRect.X, treeButtonRect.Y,
								treeButtonRect.Width, treeButtonRect.Height,
								isTreeButtonExpanded);
						} else {
							cellCtrlsControlPaint.DrawTreeButton(g,
								treeButtonRect.X, treeButtonRect.Y,
								treeButtonRect.Width, treeButtonRect.Height,
								isTreeButtonExpanded);
						}
					}

					// Draw x button:
					if (showXButton) {
						var myHeaderControlState = iGControlState.Normal;
						// The state comes from the shared mouse data. It is Hot when the pointer
						// is on this cell's x button, and Pressed when the left button is down and
						// the pointer is still inside the button bounds. While any drop-down is
						// active the button stays Normal.
						if (fMouseData.ElemControl == iGElemControl.XButton && fMouseData.RowIndex == rowIndex &&
							fColIdxFromOrd[fMouseData.ColOrder] == colIndex && !IsAnyDropDownActive()) {
							myHeaderControlState =
								(fMouseData.MouseButton == MouseButtons.Left &&
									fMouseData.ElemControlBounds.Contains(fMouseData.MousePos)
									? iGControlState.Pressed
									: iGControlState.Hot);
						}
						// Hot falls back to Normal unless both hot-tracking settings are on;
						// Pressed is kept either way.
						if (myHeaderControlState == iGControlState.Hot && (!fHotTracking || !fHeaderHotTracking)) {
							myHeaderControlState = iGControlState.Normal;
						}
						// The x button is drawn through headerControlPaint whatever the section.
						headerControlPaint.DrawHeader(g, xButtonRect.X, xButtonRect.Y, xButtonRect.Width, xButtonRect.Height,
							iGHeaderPart.XButton, myHeaderControlState, fHeaderControlPaintStyle.ControlsForeColor,
							Color.Empty, Color.Empty, true, true, rightToLeft);
					}

					if (showEllipsisButton) {
						DrawEllipsisButton(g, cellCtrlsControlPaint, rowIndex, colIndex, cellState, isReadOnly,
							singleClickEdit, plainElemControls, ellipsisButtonRect, rightToLeft);
					}

					if (showComboButton) {
						DrawComboButton(gridSection, g, cellCtrlsControlPaint, rowIndex, colIndex, cellState, isCurCell,
							((drawTypeFlags & iGCellDrawTypeFlags.NoTextEdit) == 0),
							singleClickEdit, isReadOnly, plainElemControls, comboButtonRect);
					}

					// In left-to-right mode the icon comes first and the text follows it; in
					// right-to-left mode the order is reversed. Both start 2 pixels after
					// sortInfoX and are centered vertically in rect, so height 20 with an 8-pixel
					// icon puts the icon at rect.Y + 6.
					if (gridSection == iGGridSection.Header && sortInfoParams.WholeSize.Width > 0) {
						var iconP = new Point();
						var textP = new Point();
						if (!rightToLeft) {
							iconP.X = sortInfoX + 2;
							textP.X = iconP.X + sortInfoParams.IconSize.Width;
						} else {
							textP.X = sortInfoX + 2;
							iconP.X = textP.X + sortInfoParams.TextSize.Width;
						}
						iconP.Y = rect.Y + (rect.Height - sortInfoParams.IconSize.Height) / 2;
						textP.Y = rect.Y + (rect.Height - sortInfoParams.TextSize.Height) / 2;
						// The hot-track color replaces the normal sort color only for a hot header
						// with the SortInfo hot-track flag set.
						var sortInfoColor = cellState == iGControlState.Hot && IsHeaderHotTrackFlagSet(iGHdrHotTrackFlags.SortInfo) ? fHeaderHotTrackForeColor : fHeaderSortInfoColor;
						// Sort text needs a font. The icon uses the plain painter when
						// headerPlainSortInfo is set.
						if (sortInfoParams.TextSize.Width > 0 && cellFont != null) {
							using (Brush brush = new SolidBrush(sortInfoColor)) {
								g.TextRenderingHint = fTextRenderingHint;
								g.DrawString(sortInfoParams.Text, cellFont, brush, textP.X, textP.Y);
							}
						}
						if (sortInfoParams.IconSize.Width > 0) {
							var hdr = !headerPlainSortInfo ? headerControlPaint : cControlPaintPlain;
							var hdrPart = headerSortOrder == iGSortOrder.Ascending ? iGHeaderPart.SortAsc : iGHeaderPart.SortDesc;

							hdr.DrawHeader(g, iconP.X, iconP.Y, sortInfoParams.IconSize.Width, sortInfoParams.IconSize.Height,
								hdrPart, iGControlState.Normal, sortInfoColor,
								Color.Empty, Color.Empty, true, true, rightToLeft);
						}
					}

					// Drawing image and text:
					if (rect.Width > 0 && rect.Height > 0) {
						if ((customDrawFlags & iGCustomDrawFlags.Foreground) == 0) {
							var imageSize = Size.Empty;
							// Masking keeps the original length, so cellContents.Text must be
							// non-null here.
							if ((drawTypeFlags & iGCellDrawTypeFlags.Password) != 0) {
								cellContents.Text = new string(fPasswordCharEffective, cellContents.Text.Length);
							}
							// A check box takes the place of the image, and the text test below
							// excludes check cells, so these cells show only the box.
							if (drawCheckBox) {
								DrawCheckBox(g, cellCtrlsControlPaint,
									cellContents.CheckState,
									cellState,
									isReadOnly,
									singleClickEdit,
									isCurCell,
									rect.X, rect.Y, rect.Width, rect.Height,
									imageAlign,
									plainElemControls,
									rightToLeft);
							} else if (IsCellImageReallyDrawn(cellContents)) {
								// imageSize stays empty when no image is drawn, so the text
								// rectangle then reserves no image space.
								imageSize = cellContents.ImageList.ImageSize;
								var hot = gridSection == iGGridSection.Header &&
									(cellState == iGControlState.Hot || cellState == iGControlState.Pressed) &&
									IsHeaderHotTrackFlagSet(iGHdrHotTrackFlags.Icon);
								DrawImage(g, cellContents.ImageList, cellContents.ImageIndex,
									rect, imageAlign, rightToLeft,
									hot, fHeaderHotTrackIconDegree);
							}

							// Second pass over the already drawn controls and images. Passing true
							// turns opaque selection colors semitransparent so those items stay
							// visible underneath.
							if (drawBackground && fHighlightSelCellItems != iGHighlightSelCellItems.None) {
								var highlightControls = (fHighlightSelCellItems & iGHighlightSelCellItems.Controls) ==
									iGHighlightSelCellItems.Controls;
								var highlightImages = (fHighlightSelCellItems & iGHighlightSelCellItems.Images) ==
									iGHighlightSelCellItems.Images;
								if (drawCellAsRowSelected) {
									FillCellPartsWithSemitransparentSelColor(g, selRowsBackColor,
										backgroundX, backgroundY, backgroundWidth, backgroundHeight,
										rect.X, rect.Width,
										highlightControls, highlightImages, true);
								}
								if (drawCellAsSelected) {
									FillCellPartsWithSemitransparentSelColor(g, selCellsBackColor,
										backgroundX, backgroundY, backgroundWidth, backgroundHeight,
										rect.X, rect.Width,
										highlightControls, highlightImages, true);
								}
								if (drawCellAsCurrent) {
									FillCellPartsWithSemitransparentSelColor(g, curCellBackColor,
										backgroundX, backgroundY, backgroundWidth, backgroundHeight,
										rect.X, rect.Width,
										highlightControls, highlightImages, true);
								}
							}

							// Text is skipped for the current cell while a text editor is active
							// on it, that is, when fEditCell is not empty and fEditType is Text.
							if (!drawCheckBox && IsCellTextReallyDrawn(cellContents) &&
								(!isCurCell || fEditCell.IsEmpty || fEditType != iGEditType.Text)) {
								var textRect = GetCellTextRect(rect, imageSize, imageAlign, cellStyle, rowStyle, colStyle, rightToLeft);
								using (Brush brush = new SolidBrush(cellForeColor)) {
									DrawText(g, cellContents.Text, cellFont, brush, stringFormat, textRect, rightToLeft);
								}
							}
						} else {
							switch (gridSection) {
								case iGGridSection.Cells:
									var eCustomDrawCell = new iGCustomDrawCellEventArgs(rowIndex, colIndex - 1, g, rect,
										cellState, drawCellAsSelected, drawCellAsRowSelected, fAdjustDrawingForPrinter);
									OnCustomDrawCellForeground(eCustomDrawCell);
									break;

								case iGGridSection.Header:
									var eCustomDrawColHdr = new iGCustomDrawColHdrEventArgs(rowIndex, colIndex - 1, g, rect,
										cellState, fAdjustDrawingForPrinter);
									OnCustomDrawColHdrForeground(eCustomDrawColHdr);
									break;

								case iGGridSection.Footer:
									var eCustomDrawFooterCell = new iGCustomDrawFooterCellEventArgs(rowIndex, colIndex - 1, g,
										rect, cellState, fAdjustDrawingForPrinter);
									OnCustomDrawFooterCellForeground(eCustomDrawFooterCell);
									break;
							}
						}
					}
				}

				// The StringFormat built by GetUniCellStringFormat exists only inside this block
				// and is disposed here.
				stringFormat?.Dispose();
			}

			// Both clip regions are restored, then the saved GDI+ region and the GDI region handle
			// created at the start are released.
			RestoreGdiPlusAndGdiClipRegions(g, gdiPlusClipRegion, gdiClipRegion, isGdiClipRegionNotNull);
			gdiPlusClipRegion?.Dispose();
			iGNativeMethods.DeleteObject(gdiClipRegion);
		}

		#region Internal Helpers

		/// <summary>
		/// Returns silently for a null list, an index past the image count or an empty rect. The
		/// image is placed by iGAligner.AdjustImageLocation with zero indent. Hot images go through
		/// GDI+ with a brightening matrix, printer output or missing native support uses plain
		/// GDI+, and everything else uses ImageList_DrawIndirect.
		/// </summary>
		private void DrawImage(Graphics g, ImageList imageList, int imageIndex, Rectangle contentsRect, ContentAlignment align, bool rightToLeft, bool hot, int hotDegree) {
			if (imageList == null) return;
			if (imageIndex >= imageList.Images.Count) return;
			if (contentsRect.Width <= 0) return;
			if (contentsRect.Height <= 0) return;
			var imageSize = imageList.ImageSize;
			var imageX = contentsRect.X;
			var imageY = contentsRect.Y;
			iGAligner.AdjustImageLocation(
				ref imageX, ref imageY,
				contentsRect.Width, contentsRect.Height,
				imageSize.Width, imageSize.Height,
				align,
				iGIndent.Zero,
				rightToLeft);
			if (hot) {
				// The ImageAttributes object lives in fields shared across calls and is rebuilt
				// only when the requested degree differs from the cached one.
				if (fHighlightIconImageAttributes == null || fHighlightIconDegreeCached != hotDegree) {
					DisposeHighlightIconImageAttributes();
					fHighlightIconDegreeCached = hotDegree;
					fHighlightIconImageAttributes = new ImageAttributes();
					var cm = new ColorMatrix {
						Matrix00 = 1.0f,
						Matrix11 = 1.0f,
						Matrix22 = 1.0f,
						Matrix33 = 1.0f,
						Matrix44 = 1.0f
					};
					// Row 4 of a GDI+ ColorMatrix is the translation row, so hotDegree / 100 is
					// added to red, green and blue. For example, 30 adds 0.3 to each channel. The
					// identity diagonal keeps alpha unchanged.
					var hotAdd = (cm.Matrix41 = cm.Matrix42 = hotDegree / 100.0f);
					cm.Matrix40 = hotAdd;
					fHighlightIconImageAttributes.SetColorMatrix(cm);
				}
				// The whole image is drawn even if it is larger than contentsRect; only the clip
				// set by the caller limits it.
				g.DrawImage(imageList.Images[imageIndex], new Rectangle(new Point(imageX, imageY), imageSize),
					0, 0, imageSize.Width, imageSize.Height, GraphicsUnit.Pixel, fHighlightIconImageAttributes);
			} else {
				if (fAdjustDrawingForPrinter || !iGNativeMethods.IsAvailable) {
					g.DrawImage(imageList.Images[imageIndex], new Rectangle(imageX, imageY, imageSize.Width, imageSize.Height));
				} else {
					var imldp = new iGNativeMethods.IMAGELISTDRAWPARAMS();
					var hdc = g.GetHdc();
					imldp.himl = imageList.Handle;
					imldp.hdcDst = hdc;
					imldp.cbSize = System.Runtime.InteropServices.Marshal.SizeOf(imldp.GetType());
					imldp.i = imageIndex;
					// If the aligned image starts left of or above the contents, the destination
					// is clamped and xBitmap/yBitmap skip the hidden part of the source. Example:
					// imageX = contentsRect.X - 4 gives x = contentsRect.X and xBitmap = 4.
					imldp.x = Math.Max(imageX, contentsRect.X);
					imldp.y = Math.Max(imageY, contentsRect.Y);
					imldp.cx = Math.Min(imageSize.Width, contentsRect.Width);
					imldp.cy = Math.Min(imageSize.Height, contentsRect.Height);
					if (imageX < contentsRect.X) {
						imldp.xBitmap = contentsRect.X - imageX;
					}
					if (imageY < contentsRect.Y) {
						imldp.yBitmap = contentsRect.Y - imageY;
					}
					imldp.rgbBk = -1;
					imldp.rgbFg = -1;
					imldp.fStyle = iGNativeMethods.ILD_TRANSPARENT; // MUST be used for transparecy
					// The finally block releases the HDC so the Graphics stays usable even if the
					// native call throws.
					try {
						iGNativeMethods.ImageList_DrawIndirect(ref imldp);
					} finally {
						g.ReleaseHdc(hdc);
					}
				}
			}
		}

		/// <summary>
		/// Works on a clone so the caller's StringFormat is untouched. reversedDirectionFlag and
		/// noRightToLeftFlag are custom bits carried in FormatFlags. DirectionVertical alone
		/// rotates the text 90 degrees, together with reversedDirectionFlag it rotates 270 degrees,
		/// and reversedDirectionFlag alone rotates 180 degrees.
		/// </summary>
		private void DrawText(Graphics g, string text, Font font, Brush brush, StringFormat stringFormat, Rectangle rect, bool rightToLeft) {
			const StringFormatFlags reversedDirectionFlag = (StringFormatFlags)0x10000;
			const StringFormatFlags noRightToLeftFlag = (StringFormatFlags)0x20000;
			if (rect.Height <= 0 || rect.Width <= 0) return;
			var sf = (StringFormat)stringFormat.Clone();
			var sfFormatFlagsOriginal = sf.FormatFlags;
			var isVertical = (sfFormatFlagsOriginal & StringFormatFlags.DirectionVertical) != 0;
			var isVerticalOrientation = (sfFormatFlagsOriginal & reversedDirectionFlag) != 0;
			// DirectionVertical is known to be set here, so the XOR clears it; the rotation
			// transform takes its place.
			if (isVertical) sf.FormatFlags ^= StringFormatFlags.DirectionVertical;
			// noRightToLeftFlag forces left-to-right text even in a right-to-left grid; otherwise
			// the grid's direction is added.
			if ((sfFormatFlagsOriginal & noRightToLeftFlag) != 0) {
				sf.FormatFlags &= ~StringFormatFlags.DirectionRightToLeft;
			} else if (rightToLeft) {
				sf.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
			}
			g.TextRenderingHint = fTextRenderingHint;
			try {
				if (!isVertical && !isVerticalOrientation) {
					g.DrawString(text, font, brush, rect, sf);
				} else {
					// use different alignment for rotated text
					var newRect = RectangleF.Empty;
					if (isVertical && !isVerticalOrientation) {
						// rotate 90 degrees
						g.TranslateTransform(rect.X + rect.Width, rect.Y);
						g.RotateTransform(90);

						// swap direction of alignment
						switch (stringFormat.Alignment) {
							case StringAlignment.Near:
								sf.LineAlignment = StringAlignment.Far;
								break;
							case StringAlignment.Center:
								sf.LineAlignment = StringAlignment.Center;
								break;
							case StringAlignment.Far:
								sf.LineAlignment = StringAlignment.Near;
								break;
						}
						switch (stringFormat.LineAlignment) {
							case StringAlignment.Near:
								sf.Alignment = StringAlignment.Near;
								break;
							case StringAlignment.Center:
								sf.Alignment = StringAlignment.Center;
								break;
							case StringAlignment.Far:
								sf.Alignment = StringAlignment.Far;
								break;
						}
						newRect = new RectangleF(0, 0, rect.Height, rect.Width);
					} else if (isVertical && isVerticalOrientation) {
						// rotate 270 degrees
						g.TranslateTransform(rect.X, rect.Y + rect.Height);
						// Here layout x runs up from the cell bottom and layout y runs right from
						// its left edge. Horizontal Near stays line Near, and vertical Near
						// becomes Alignment Far.
						g.RotateTransform(-90);

						// swap direction of alignment
						switch (stringFormat.Alignment) {
							case StringAlignment.Near:
								sf.LineAlignment = StringAlignment.Near;
								break;
							case StringAlignment.Center:
								sf.LineAlignment = StringAlignment.Center;
								break;
							case StringAlignment.Far:
								sf.LineAlignment = StringAlignment.Far;
								break;
						}
						switch (stringFormat.LineAlignment) {
							case StringAlignment.Near:
								sf.Alignment = StringAlignment.Far;
								break;
							case StringAlignment.Center:
								sf.Alignment = StringAlignment.Center;
								break;
							case StringAlignment.Far:
								sf.Alignment = StringAlignment.Near;
								break;
						}
						newRect = new RectangleF(0, 0, rect.Height, rect.Width);
					} else if (isVerticalOrientation) {
						// The origin moves to the cell center and the layout rect is offset by
						// half its size. After turning 180 degrees, Near and Far swap on both
						// axes.
						var dx = (int)Math.Floor(rect.Width / 2f);
						var dy = (int)Math.Floor(rect.Height / 2f);

						// rotate 180 degrees
						g.TranslateTransform(rect.X + rect.Width / 2f, rect.Y + rect.Height / 2f);
						g.RotateTransform(180);

						// swap alignment direction
						if (sf.Alignment == StringAlignment.Near) {
							sf.Alignment = StringAlignment.Far;
						} else if (sf.Alignment == StringAlignment.Far) {
							sf.Alignment = StringAlignment.Near;
						}
						if (sf.LineAlignment == StringAlignment.Near) {
							sf.LineAlignment = StringAlignment.Far;
						} else if (sf.LineAlignment == StringAlignment.Far) {
							sf.LineAlignment = StringAlignment.Near;
						}

						newRect = new RectangleF(-dx, -dy, rect.Width, rect.Height);
					}
					g.DrawString(text, font, brush, newRect, sf);
					// This resets the Graphics transform to identity.
					g.ResetTransform();
				}
			} catch (Exception) {
				var sm = g.SmoothingMode;
				g.SmoothingMode = SmoothingMode.HighQuality;
				g.FillRectangle(Brushes.White, rect);
				g.DrawLine(Pens.Red, rect.X, rect.Y, rect.Right - 1, rect.Bottom - 1);
				g.DrawLine(Pens.Red, rect.X, rect.Bottom - 1, rect.Right - 1, rect.Y);
				g.SmoothingMode = sm;
			}
			sf.Dispose();
		}

		/// <summary>
		/// Fills parts of the background rectangle at full height. The "controls" parts are the
		/// strips left and right of [withoutControlsX, withoutControlsX + withoutControlsWidth],
		/// and the "contents" part is that span itself. Example: fill X 0 width 100 with span X 20
		/// width 60 gives strips 0–20 and 80–100.
		/// </summary>
		private void FillCellPartsWithSemitransparentSelColor(Graphics g, Color color, int fillX, int fillY,
			int fillWidth, int fillHeight,
			int withoutControlsX, int withoutControlsWidth,
			bool highlightControlsArea, bool highlightContentsArea,
			bool makeOpaqueColorSemitransparent) {
			// Only opaque colors are replaced, and only when requested; colors that are already
			// translucent are used unchanged.
			if (makeOpaqueColorSemitransparent && color.A == 255) {
				// 0.35f alpha is less readable on white BackColor, but more readable on non-white BackColor:
				color = Color.FromArgb(90, color);
			}
			using (Brush brush = new SolidBrush(color)) {
				if (highlightControlsArea) {
					if (fillX < withoutControlsX) {
						g.FillRectangle(brush, fillX, fillY, withoutControlsX - fillX, fillHeight);
					}
					if (fillX + fillWidth > withoutControlsX + withoutControlsWidth) {
						g.FillRectangle(brush, withoutControlsX + withoutControlsWidth, fillY, fillX + fillWidth - (withoutControlsX + withoutControlsWidth), fillHeight);
					}
				}
				// The contents strip is skipped when the span has zero or negative width.
				if (highlightContentsArea && withoutControlsWidth > 0) {
					g.FillRectangle(brush, withoutControlsX, fillY, withoutControlsWidth, fillHeight);
				}
			}
		}

		#endregion Internal Helpers

		#endregion Grid Cell Contents

		#endregion Drawing methods
	}
}
