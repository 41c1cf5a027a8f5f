/*
 * Handles two header drags: resizing columns and moving them, either to a new column order or into
 * and out of the group box. Resizing ends in DoStopHeaderActionColResize, which clamps the mouse
 * delta with AdjustDelta and spreads it over the columns through a SetColWidths overload. Moving
 * begins once StartColMove sees enough pointer motion; it stores an iGColMoveData with header
 * snapshots in fMouseData.Tag. On each later mouse move DrawColMoveHdr paints from that data and
 * records the drop target, and DoStopHeaderActionColMove applies the target and disposes the
 * snapshots. The shared fMouseData carries the pressed state, the dragged range and the Tag
 * between these calls, and the mouse-leave helpers dispatch on its Area.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	public partial class iGrid : Control, ISupportInitialize, ICustomTypeDescriptor
	{
		#region ' Methods '

		#region ' Private methods '

		/// <summary>
		/// Applies delta to the visible, sizable columns from order colOrder onward, starting from
		/// the widths in oldWidths (indexed relative to colOrder), and returns the width change
		/// actually applied. When shrinking, columns inside the prohibitDecrease range are skipped.
		/// Returns 0 at once when no column is eligible.
		/// </summary>
		private int SetColWidths(int colOrder, int[] oldWidths, int prohibitDecreaseColOrder, int prohibitDecreaseColCount, int visibleAllowResizeCount, int visibleAllowDecreaseCount, int delta) {
			int p;
			// Shrinking uses the count that leaves out the prohibited columns; growing uses the
			// count of all visible sizable columns.
			if (delta < 0) {
				p = visibleAllowDecreaseCount;
			} else {
				p = visibleAllowResizeCount;
			}
			if (p == 0) {
				return 0;
			}
			// The delta is split evenly over p columns and the rest goes to the first one. With
			// delta -7 and p 3, increment is -3 and remainder 2, so the first column gets -1 and
			// the others -3, which adds up to -7.
			int increment = (int) Math.Floor(((double) delta) / ((double) p));
			int remainder;
			// For a positive delta the split is plain: delta 7 and p 3 give increment 2 and
			// remainder 1, so the first column grows by 3 and the others by 2.
			if (delta > 0) {
				remainder = delta % p;
			} else {
				// Math.Floor rounds toward negative infinity, so for a negative delta this
				// remainder is zero or positive.
				remainder = -increment * p + delta;
			}

			int totalWidthDelta = 0;
			bool first = true;
			// A column that hits its min or max width passes the excess in remainder to the next
			// eligible column. Passes repeat until the excess is used up or a whole pass clamps
			// every column.
			while (remainder != 0 || first) {
				// resizableCount drops by one for each column that took its width without
				// clamping, so a value still equal to p after a pass means every column was
				// clamped.
				int resizableCount = p;
				// c counts only eligible columns, so hidden or fixed columns in between are passed
				// over without using up one of the p slots; the scan also stops at the last column
				// order.
				for (int i = colOrder, c = 0; c < p && i < fColCount; ++i) {
					int colIndex = fColIdxFromOrd[i];

					iGColData colData = fColDatas[colIndex];
					bool allowSizing = colData.AllowSizing;

					if (delta < 0)
						allowSizing &= !(i >= prohibitDecreaseColOrder && i < prohibitDecreaseColOrder + prohibitDecreaseColCount);

					if (allowSizing && IsColVisible(colData.Visible, colData.ShowWhenGrouped, colIndex)) {
						int oldWidth = colData.Width;
						int newWidth;
						// The first pass builds on the oldWidths snapshot, not on the current
						// Width, so the result doesn't depend on widths set by earlier calls;
						// later passes only add the carried excess to the width set in the
						// previous pass.
						if (first) {
							newWidth = oldWidths[i - colOrder] + increment + remainder;
						} else {
							newWidth = oldWidth + remainder;
						}
						int minWidth = colData.MinWidth;
						// A negative MinWidth is treated as 0.
						if (minWidth < 0) {
							minWidth = 0;
						}

						int maxWidth = colData.MaxWidth;
						// Example: a target width of 10 with MinWidth 20 sets the width to 20 and
						// carries -10 on to the next column. A width landing exactly on the limit
						// also counts as clamped, with a carry of 0.
						if (newWidth <= minWidth) {
							remainder = newWidth - minWidth;
							newWidth = minWidth;
						} else if (maxWidth > 0 && newWidth >= maxWidth) {
							remainder = newWidth - maxWidth;
							newWidth = maxWidth;
						} else {
							remainder = 0;
							resizableCount--;
						}

						// Measured against the width before this write, so the sum over all passes
						// is the net change.
						totalWidthDelta += newWidth - oldWidth;

						fColDatas[colIndex].Width = newWidth;
						c++;
					}
				}
				first = false;
				if (resizableCount == p)
					break;
			}
			UpdateDisplayCellValuesInGroupsVars();
			// Keeps the cached total of visible column widths in step with the new widths.
			if (totalWidthDelta != 0) {
				fVisibleColsWidth += totalWidthDelta;
			}
			return totalWidthDelta;
		}

		/// <summary>
		/// Sums the current widths of the visible columns in the range; hidden columns add nothing.
		/// </summary>
		private int GetWidthFromWidths(int colOrder, int colCount) {
			int v = 0;
			for (int i = colOrder + colCount - 1; i >= colOrder; --i) {
				int colIndex = fColIdxFromOrd[i];
				iGColData colData = fColDatas[colIndex];
				if (IsColVisible(colData.Visible, colData.ShowWhenGrouped, colIndex)) {
					v += colData.Width;
				}
			}
			return v;
		}

		/// <summary>
		/// Ends a resize drag in every case; apply false leaves the widths as they were. The mouse
		/// state is reset first, whatever happens below.
		/// </summary>
		private void DoStopHeaderActionColResize(bool apply) {
			fMouseData.State = iGControlState.Normal;
			fMouseData.MouseButton = MouseButtons.None;
			// In the non-immediate mode the widths change only here; the resize line kept at
			// LastRight during the drag is drawn once more before that.
			if (!fImmediateColResizing) {
				iGColResizeData resizeData = (iGColResizeData) fMouseData.Tag;
				DrawVResizeLine(resizeData.LastRight);
				if (apply) {
					int delta = resizeData.OldX - fMouseData.MousePos.X;
					// Mirrored layout flips the sign, so the same mouse motion gives the opposite
					// width change.
					if (this.RightToLeft == RightToLeft.Yes) {
						delta = -delta;
					}
					// Clamped so the range's total width stays within the range's MinWidth and
					// MaxWidth.
					delta = AdjustDelta(delta, resizeData);
					// Dependent layout work runs only when some width really changed.
					if (SetColWidths(fMouseData.ColOrder, resizeData.OldWidths, resizeData.VisibleAllowedCount, delta) != 0) {
						if (fAutoResizeCols) {
							DoAutoResizeCols(0, fMouseData.ColOrder + fMouseData.ColCount, false, false, false);
						}
						AutoHeightHeaderOnEvent(iGAutoHeightEvents.OnResizeCol, false);
						AutoHeightFooterOnEvent(iGAutoHeightEvents.OnResizeCol, false);
						InvalidateGridAndAdjustScrollBarsIfRedraw();
					}
				}
			}
			// Header bounds and the hot-tracking bounds are recomputed even when nothing was
			// applied.
			fMouseData.CellBounds = GetColHdrBounds(fMouseData.RowIndex, fMouseData.ColOrder);
			fColHdrDrawnHot.Bounds = fMouseData.CellBounds;
			// The end-change notification gets the summed visible width as it now is, not the
			// requested one.
			int realWidth = GetWidthFromWidths(fMouseData.ColOrder, fMouseData.ColCount);
			DoColWidthEndChange(realWidth);
			fIsColResizing = false;
			// The old-widths snapshot taken for this drag is released.
			NullOldColWidths();
		}

		/// <summary>
		/// Clamps delta against the range's total width. Example: ColsWidth 100, MinWidth 40 and
		/// delta -80 give 20, which is below 40, so -60 is returned. A negative MaxWidth means no
		/// upper limit, but a MaxWidth of 0 is a real limit here.
		/// </summary>
		private int AdjustDelta(int delta, iGColResizeData resizeData) {
			if (resizeData.ColsWidth + delta < resizeData.MinWidth) {
				return resizeData.MinWidth - resizeData.ColsWidth;
			}
			if (resizeData.MaxWidth >= 0 && resizeData.ColsWidth + delta > resizeData.MaxWidth) {
				return resizeData.MaxWidth - resizeData.ColsWidth;
			}
			return delta;
		}

		/// <summary>
		/// True when a visible column in the range allows sizing. With auto-resize on, the range
		/// must also have a minimum width below its maximum, as GetColsMinMaxWidth computes from
		/// its current screen span.
		/// </summary>
		private bool CanResizeAtLeastOneCol(int colOrder, int colCount) {
			bool can = false;

			int widthSum = 0;
			for (int i = colOrder + colCount - 1; i >= colOrder; --i) {
				int colIndex = fColIdxFromOrd[i];
				iGColData colData = fColDatas[colIndex];
				if (IsColVisible(colData.Visible, colData.ShowWhenGrouped, colIndex)) {
					if (colData.AllowSizing) {
						can = true;
					}
					widthSum += colData.Width;
				}
			}

			if (fAutoResizeCols & can)
			{ 
				can = false;
				int maxWidth;
				int minWidth;

				bool fromLeftToRight;

				// In mirrored layout the last column order of the range sits at its leftmost
				// screen position, so that column gives the start x.
				int firstColOrder = colOrder;
				if (this.RightToLeft == RightToLeft.Yes)
				{
					firstColOrder += colCount-1;
				}

				int x= ColToX(firstColOrder,false,out fromLeftToRight);
				GetColsMinMaxWidth(colOrder, colCount, x, x+widthSum, true, true, out minWidth, out maxWidth);
				if (minWidth < maxWidth)
				{
					can = true;
				}
			}

			return can;
		}

		/// <summary>
		/// Runs on each header mouse move while pressed; nothing is drawn until StartColMove has
		/// created the move data.
		/// </summary>
		private void ProcessHeaderMouseMoveColMove(int x, int y) {
		
			if (StartColMove(x, y)) {
				int moveColHdrDrawX;
				int moveColHdrDrawY;
				DrawColMoveHdr(x, y, out moveColHdrDrawX, out moveColHdrDrawY);
				iGColMoveData data = fMouseData.Tag as iGColMoveData;
				Rectangle cellsBounds = GetCellsAreaBoundsNoRowHdr();
				Rectangle groupBoxBounds = GetGroupBoxBounds(this.RightToLeft == RightToLeft.Yes);

				// When the dragged image is still above the group box bottom, no auto-scroll
				// starts even if the pointer is outside the cells area.
				bool canScrollByMoveColHdr = fGroupBoxVisible && (moveColHdrDrawY + data.ColHdrBitmap.Height < groupBoxBounds.Bottom);

				// Auto-scroll is horizontal only and starts one timer, guarded by the null check;
				// the tick handler reads AutoScrollDX from the move data.
				if (!cellsBounds.Contains(fMouseData.MousePos) && !canScrollByMoveColHdr) {
					int ignoreDY;
					iGAutoScrollMoveDirection autoScrollMoveDirection = GetAutoScrollMoveDirection(x, y, cellsBounds, GetAutoScrollDirections(), out data.AutoScrollDX, out ignoreDY);
					if ((autoScrollMoveDirection & (iGAutoScrollMoveDirection.Left | iGAutoScrollMoveDirection.Right)) != 0 && fAutoScrollTimer == null) {
						StartColMoveAutoScroll();
					}
				} else {
					// Zero leaves a running timer in place but stops it scrolling.
					data.AutoScrollDX = 0;
				}
			}
		}

		private void StartColMoveAutoScroll() {
			StartAutoScrollTimer(new EventHandler(AutoScrollTimerColMove_Tick));
		}

		/// <summary>
		/// Stops its own timer once the move has ended; otherwise each tick scrolls by the
		/// AutoScrollDX set on the latest mouse move.
		/// </summary>
		private void AutoScrollTimerColMove_Tick(object sender, EventArgs e) {
			if (!IsColMoving()) {
				StopAutoScrollTimer();
			} else {
				iGColMoveData data = fMouseData.Tag as iGColMoveData;
				AutoScrollScrollBars(data.AutoScrollDX, 0);
			}
		}

		/// <summary>
		/// Retakes both snapshots so the composed drag image matches the new scroll position.
		/// </summary>
		private void MouseColMoveOnScroll() {
			Bitmap headerBitmap;
			Bitmap colHdrBitmap;
			int colHdrBitmapYDelta;
			GetColMoveDataHeaderBitmaps(out headerBitmap, out colHdrBitmap, out colHdrBitmapYDelta);

			iGColMoveData data = (iGColMoveData) fMouseData.Tag;
			data.ColHdrBitmap = colHdrBitmap;
			data.HeaderBitmap = headerBitmap;
			data.ColHdrBitmapYDelta = colHdrBitmapYDelta;
		}

		/// <summary>
		/// Builds each frame off screen from the header snapshot, the dragged header drawn through
		/// fColMoveImageAttributes and a drop arrow, then copies it to the control in one step. It
		/// also stores the drop target, a group box index or a column order, and whether a drop is
		/// allowed, in the move data.
		/// </summary>
		private void DrawColMoveHdr(int x, int y, out int moveColHdrDrawX, out int moveColHdrDrawY) {
			bool rightToLeft = this.RightToLeft == RightToLeft.Yes;
			int colIdx;
			iGColData colData;

			iGColMoveData data = (iGColMoveData) fMouseData.Tag;
			using (Graphics g = CreateGraphics()) {
				using (Bitmap tempBitmap = new Bitmap(data.HeaderBitmap.Width, data.HeaderBitmap.Height, g)) {
					using (Graphics tg = Graphics.FromImage(tempBitmap)) {

						int borderWidth = GetEffectiveBorderWidth();
						// The clip keeps the frame out of the control border.
						g.SetClip(new Rectangle(borderWidth, borderWidth, Width - 2 * borderWidth, Height - 2 * borderWidth));
						tg.DrawImageUnscaled(data.HeaderBitmap, 0, 0);

						// The header image follows the pointer horizontally, keeping the offset at
						// which it was grabbed.
						moveColHdrDrawX = fMouseData.CellBounds.X + x - fMouseData.MousePos.X;
						// It may move vertically only when it can reach the group box. Example:
						// header area 60, border 1, image height 20 and a computed y of 50 give an
						// overshoot of 9, so y becomes 41; y is never less than the border width.
						if (fGroupBoxVisible && data.CanBeGrouped) {
							moveColHdrDrawY = fMouseData.CellBounds.Y + y - fMouseData.MousePos.Y;
							int headerAreaHeight = GetHeaderAreaHeight();
							int delta = moveColHdrDrawY + data.ColHdrBitmap.Height - headerAreaHeight - borderWidth;
							if (delta > 0) {
								moveColHdrDrawY = moveColHdrDrawY - delta;
							}
							if (moveColHdrDrawY < borderWidth) {
								moveColHdrDrawY = borderWidth;
							}
						} else {
							// Otherwise it stays on its header row, shifted by the snapshot's y
							// delta.
							moveColHdrDrawY = fMouseData.CellBounds.Y + data.ColHdrBitmapYDelta;
						}

						tg.DrawImage(data.ColHdrBitmap, new Rectangle(moveColHdrDrawX, moveColHdrDrawY, data.ColHdrBitmap.Width, data.ColHdrBitmap.Height), 0, 0, data.ColHdrBitmap.Width, data.ColHdrBitmap.Height, GraphicsUnit.Pixel, fColMoveImageAttributes);

						bool canPlaceTo = false;
						if (fGroupBoxVisible) {
							int groupBoxMinY = y;
							Rectangle groupBoxBounds = GetGroupBoxBounds(rightToLeft);
							// A pointer above the group box bottom targets the group box, and the
							// column-order logic below is skipped.
							if (groupBoxMinY < groupBoxBounds.Bottom) {
								// Determinate whether move to group box or not
								int groupBoxColHdrX;
								int groupBoxColHdrY;

								// Detect where is user have pointed
								int groupIndex = GetGroupIndexToInsert(g, x, rightToLeft, out groupBoxColHdrX);
								colIdx = fColIdxFromOrd[fMouseData.ColOrder];
								bool canSortByDragging;
								// A single column already grouped at SortIndex 2 gains nothing
								// from a drop at groupIndex 2 or 3, because its place in the
								// grouping would not change, so such drops are refused.
								if (!data.CanBeGrouped) {
									canSortByDragging = false;
								} else if (fMouseData.ColCount > 1) {
									canSortByDragging = true;
								} else if (fLastGroupObject != null && fLastGroupObject.fParams[colIdx].SortType != 0) {
									if (fLastGroupObject.fParams[colIdx].SortIndex == groupIndex - 1 || fLastGroupObject.fParams[colIdx].SortIndex == groupIndex) {
										canSortByDragging = false;
									} else {
										canSortByDragging = true;
									}
								} else {
										canSortByDragging = true;
								}

								if (canSortByDragging) {
									int cur;
									// A drop past the last group puts the arrow under the last
									// group header.
									if (fLastGroupObject != null && fLastGroupObject.Count != 0 && groupIndex == fLastGroupObject.Count) {
										cur = groupIndex - 1;
									} else {
										cur = groupIndex;
									}
									groupBoxColHdrY = GetGroupBoxColHdrY(cur, borderWidth) + GetGroupBoxColHdrHeight();
									// Taking the column out of its current group slot shifts later
									// slots down by one, so SortIndex 1 with groupIndex 3 gives 2.
									if (fLastGroupObject != null && fLastGroupObject.fParams[colIdx].SortType != 0 && groupIndex > fLastGroupObject.fParams[colIdx].SortIndex) {
										groupIndex--;
									}

									// The drag event is raised only when the target changes;
									// otherwise the cached answer is reused.
									if (data.MoveToGroupBox && data.MoveToOrderOrGroupIndex == groupIndex) {
										canPlaceTo = data.CanPlaceTo;
									} else {
										canPlaceTo = DoColHdrDragging(groupIndex, true);
										// A handler may end the mouse action; with fMouseData
										// emptied, nothing more is drawn.
										if (fMouseData.IsEmpty) {
											return;
										}
									}

									if (canPlaceTo) {
										// Both icons are loaded from resources on first use and
										// kept in fields.
										if (fArrowUpIcon == null) {
											fArrowUpIcon = new Icon(GetResourceStream("Runtime.ArrowUp.ico"));
										}
										tg.DrawIconUnstretched(fArrowUpIcon, new Rectangle(groupBoxColHdrX - fArrowUpIcon.Width / 2, groupBoxColHdrY, 0, 0));
									}
									data.MoveToOrderOrGroupIndex = groupIndex;
									data.MoveToGroupBox = true;
									data.CanPlaceTo = canPlaceTo;
								} else {
									data.CanPlaceTo = false;
									data.MoveToOrderOrGroupIndex = -1;
								}

								g.DrawImageUnscaled(tempBitmap, 0, 0);
								return;
							}
						}
						int realX;
						int realWidth;
						bool invalidPos;
						int endOrder;

						// Set to 1 when the drop goes after the last column; it is added to
						// endOrder below.
						int mouseDownOnRows = 0;
						// With no visible columns, the drop point is the row header edge and the
						// target is the columns' current order.
						if (fVisibleColsCount == 0) {
							invalidPos = true;
							endOrder = data.RealColOrder;
							if (rightToLeft) {
								realX = Width - borderWidth - fRowHeader.EffectiveWidth();
							} else {
								realX = borderWidth + fRowHeader.EffectiveWidth();
							}
							realWidth = 0;
						} else {
							bool ignoreCanPlaceTo;
							// When no column lies under x, invalidPos stays false and no target is
							// recorded.
							if (GetColFromXInternal(x, 0, true, out endOrder, out realX, out realWidth, 0x3fffffff, rightToLeft, out ignoreCanPlaceTo)) {
								invalidPos = true;
								if (rightToLeft) {
									// In mirrored layout the right half of a column means "before
									// it"; the loop steps back over hidden columns, but not into
									// the moved range, and moves realX with each step.
									if (x >= realX + realWidth / 2) {
										while (endOrder > data.RealColOrder + data.RealColCount) {
											int succOrder = fColIdxFromOrd[endOrder - 1];
											colData = fColDatas[succOrder];
											if (IsColVisible(colData.Visible, colData.ShowWhenGrouped, succOrder)) {
												break;
											}
											--endOrder;
											realX += realWidth;
											realWidth = 0;
										}
									} else if (endOrder == fColCount - 1) {
										mouseDownOnRows = 1;
									} else {
										int succOrder;
										do {
											endOrder++;
											succOrder = fColIdxFromOrd[endOrder];
											colData = fColDatas[succOrder];
											if (IsColVisible(colData.Visible, colData.ShowWhenGrouped, succOrder)) {
												realWidth = colData.Width;
												realX -= realWidth;
												break;
											} else {
												realWidth = 0;
											}
										} while (endOrder < data.RealColOrder);
									}
								} else {
									// The left half of a column means "before it"; the loop steps
									// back over hidden columns, but not into the moved range. The
									// right half moves to the next visible column, or to the end
									// if this is the last column.
									if (x <= realX + realWidth / 2) {
										while (endOrder > data.RealColOrder + data.RealColCount) {
											int succOrder = fColIdxFromOrd[endOrder - 1];
											colData = fColDatas[succOrder];
											if (IsColVisible(colData.Visible, colData.ShowWhenGrouped, succOrder)) {
												break;
											}
											--endOrder;
											realWidth = 0;
										}
									} else if (endOrder == fColCount - 1) {
										mouseDownOnRows = 1;
									} else {
										int succOrder;
										do {
											endOrder++;
											realX += realWidth;
											succOrder = fColIdxFromOrd[endOrder];
											colData = fColDatas[succOrder];
											if (IsColVisible(colData.Visible, colData.ShowWhenGrouped, succOrder)) {
												realWidth = colData.Width;
												break;
											} else {
												realWidth = 0;
											}
										} while (endOrder < data.RealColOrder);
									}
								}
								// After a rightward move, hidden columns that can't be separated
								// from their left neighbour push the target further right;
								// reaching the last column turns the drop into an append.
								if (endOrder > data.RealColOrder + data.RealColCount && mouseDownOnRows == 0) {
									while (true) {
										int succOrder = fColIdxFromOrd[endOrder];
										colData = fColDatas[succOrder];
										if (IsColVisible(colData.Visible, colData.ShowWhenGrouped, succOrder)) {
											break;
										}
										if (CanSeparateCols(fColIdxFromOrd[endOrder - 1], succOrder, data.Rows)) {
											break;
										}
										if (endOrder == fColCount - 1) {
											mouseDownOnRows = 1;
											break;
										}
										endOrder++;
									}
								} else if (endOrder < data.RealColOrder) {
									for (; endOrder > 1; endOrder--) {
										int succOrder = fColIdxFromOrd[endOrder - 1];
										colData = fColDatas[succOrder];
										if (IsColVisible(colData.Visible, colData.ShowWhenGrouped, succOrder)) {
											break;
										}
										if (CanSeparateCols(succOrder, fColIdxFromOrd[endOrder], data.Rows)) {
											break;
										}
									}
								}
							} else {
								invalidPos = false;
							}
						}
						// From the grid, a drop counts only if a visible column lies between the
						// moved range and the target; a drag from the group box is always allowed
						// to separate.
						if (invalidPos) {
							bool colsCanSeparate;
							if (fMouseData.HeaderGroupBox) {
								colsCanSeparate = true;
							} else if (endOrder < data.RealColOrder || endOrder + mouseDownOnRows > data.RealColOrder + data.RealColCount) {
								colsCanSeparate = AreThereVisibleColBetween(data.RealColOrder, data.RealColCount, endOrder + mouseDownOnRows);
							} else {
								colsCanSeparate = false;
							}
							// Targets after the moved range are converted to orders without it.
							// Example: RealColOrder 2, RealColCount 2, endOrder 6 and
							// mouseDownOnRows 0 give 4.
							if (endOrder >= data.RealColOrder + data.RealColCount) {
								endOrder += mouseDownOnRows - data.RealColCount;
							}

							// The target must also lie within the StartOrder to EndOrder range
							// that CanMoveCols returned.
							if (colsCanSeparate && data.StartOrder <= endOrder && data.EndOrder >= endOrder) {
								if (!data.MoveToGroupBox && data.MoveToOrderOrGroupIndex == endOrder) {
									canPlaceTo = data.CanPlaceTo;
								} else {
									String txt;
									// CanPlaceColsTo decides first, and only a permitted move is
									// offered to the drag event, which can refuse it.
									canPlaceTo = CanPlaceColsTo(data.RealColOrder, endOrder, data.RealColCount, data.Rows, out txt);
									if (canPlaceTo) {
										canPlaceTo = DoColHdrDragging(endOrder, false);
										if (fMouseData.IsEmpty) {
											return;
										}
									}
								}
								if (canPlaceTo) {
									if (fArrowsIcon == null) {
										fArrowsIcon = new Icon(GetResourceStream("Runtime.Arrows.ico"));
									}
									// The arrow goes on the column edge chosen by direction and by
									// whether this is an append, then 8 pixels to the left.
									if (rightToLeft) {
										realX += (1 - mouseDownOnRows) * realWidth + 1;
									} else {
										realX += mouseDownOnRows * realWidth;
									}
									realX -= 8;
									int realY;
									// Vertically the arrow sits mid-row: on the first header row
									// when dragging from the group box, otherwise on the dragged
									// header cell.
									if (fMouseData.HeaderGroupBox) {
										realY = data.HeaderBitmap.Height - fHeaderRows[0].Height/2 - 4;
									} else {
										realY = fMouseData.CellBounds.Y + fMouseData.CellBounds.Height/2 - 4;
									}
									tg.DrawIconUnstretched(fArrowsIcon, new Rectangle(realX, realY, 0, 0));
								}
							}
							data.CanPlaceTo = canPlaceTo;
							data.MoveToOrderOrGroupIndex = endOrder;
							data.MoveToGroupBox = false;
						} else {
							data.CanPlaceTo = false;
							data.MoveToOrderOrGroupIndex = -1;
						}
						g.DrawImageUnscaled(tempBitmap, 0, 0);
					}
				}
			}
		}

		/// <summary>
		/// Creates the move data on the first call that passes the checks, then returns true on
		/// every later call because Tag is set. The drag starts after 5 pixels of horizontal
		/// motion, or vertical motion too when the group box is shown.
		/// </summary>
		private bool StartColMove(int x, int y) {
			if (fMouseData.Tag == null) {
				if (!fMouseData.MouseDownOnAColHdr || (Math.Abs(x - fMouseData.MouseDownMousePos.X) < 5 && (!fGroupBoxVisible || Math.Abs(y - fMouseData.MouseDownMousePos.Y) < 5))) {
					return false;
				}

				int startIndex;
				int endIndex;
				bool[] rows;
				String ignoreTxt;
				// CanMoveCols also supplies the allowed target range and rows kept in the move
				// data.
				if (!CanMoveCols(fMouseData.ColOrder, fMouseData.ColCount, out startIndex, out endIndex, out rows, out ignoreTxt)) {
					return false;
				}
				// The start-drag event may cancel, or may end the mouse action, which empties
				// fMouseData.
				if (!DoColHdrStartDrag()) {
					return false;
				}
				if (fMouseData.IsEmpty) {
					return false;
				}

				// When the grabbed header belongs to a merged block whose only visible column is
				// this one (none, from the group box), the whole block moves so its hidden members
				// travel with it.
				int boundColOrder;
				int boundColCount;
				GetMergedColHdrLeftAndRightOrder(fMouseData.ColOrder, out boundColOrder, out boundColCount);
				if (boundColCount > 1) {
					int boundStartIndex;
					int boundEndIndex;
					bool[] boundRows;
					String ignoreBoundTxt;
					int visibleColCount = GetVisibleColCount(boundColOrder, boundColCount);
					if ((fMouseData.HeaderGroupBox && visibleColCount == 0) || (!fMouseData.HeaderGroupBox && visibleColCount == 1)) {
						if (CanMoveCols(boundColOrder, boundColCount, out boundStartIndex, out boundEndIndex, out boundRows, out ignoreBoundTxt)) {
							fMouseData.Tag = GetColMoveData(boundStartIndex, boundEndIndex, boundRows, boundColOrder, boundColCount);
							return true;
						}
					}
				}
				fMouseData.Tag = GetColMoveData(startIndex, endIndex, rows, fMouseData.ColOrder, fMouseData.ColCount);
			}
			return true;
		}

		/// <summary>
		/// Checks the gap between the range and colOrder2. Example: range order 3, count 2 and
		/// colOrder2 7 check orders 5 to 6; colOrder2 1 checks orders 1 to 2.
		/// </summary>
		private bool AreThereVisibleColBetween(int colOrder1, int colCount1, int colOrder2) {
			int beginIndex;
			int endIndex;
			if (colOrder2 > colOrder1) {
				beginIndex = colOrder1 + colCount1;
				endIndex = colOrder2 - 1;
			} else {
				beginIndex = colOrder2;
				endIndex = colOrder1 - 1;
			}
			for (int i = beginIndex; i <= endIndex; i++) {
				int colIdx = fColIdxFromOrd[i];
				if (IsColVisible(colIdx)) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The auto-scroll tick uses this to tell whether the drag it serves is still going.
		/// </summary>
		private bool IsColMoving() {
			return !fMouseData.IsEmpty && fMouseData.State == iGControlState.Pressed && fMouseData.MouseButton == MouseButtons.Left && fMouseData.Area == iGMouseArea.Header && fMouseData.Tag is iGColMoveData;
		}

		/// <summary>
		/// Applies the stored target only when it was marked placeable and the end-drag event
		/// agrees. Group box targets regroup; other targets move columns, and a drag from the group
		/// box also ungroups. The snapshots are disposed and the control repainted whether or not
		/// anything was applied.
		/// </summary>
		private void DoStopHeaderActionColMove(bool apply) {
			fMouseData.State = iGControlState.Normal;
			fMouseData.MouseButton = MouseButtons.None;

			if (apply) {
				iGColMoveData moveData = (iGColMoveData)fMouseData.Tag;
				if (moveData.CanPlaceTo) {
					bool wasGroupBoxHeader = fMouseData.HeaderGroupBox;
					int swapColOrder = fMouseData.ColOrder;
					int swapColCount = fMouseData.ColCount;
					if (DoColHdrEndDrag(moveData.MoveToOrderOrGroupIndex, moveData.MoveToGroupBox)) {
						if (moveData.MoveToGroupBox) {
							if (CheckUnmergeCellsSortGroup(iGUnmergeCellsRequiredReason.Grouping, fColIdxFromOrd[swapColOrder] - 1)) {
								if (wasGroupBoxHeader) {
									SetGroupObjPropsFromLastGroupObj();
									GroupObject.MoveGroupCol(fColIdxFromOrd[swapColOrder], moveData.MoveToOrderOrGroupIndex);
								} else {
									int visibleCount = 0;
									int visibleIndex = 0;
									for (int i = swapColOrder; i < swapColOrder + swapColCount; i++) {
										int colIndex = fColIdxFromOrd[i];
										if (IsColVisible(colIndex)) {
											if (visibleCount == 0) {
												visibleIndex = colIndex;
											}
											visibleCount++;
										}
									}
									SetGroupObjPropsFromLastGroupObj();
									// A single visible column that is already grouped is moved
									// within the grouping; otherwise all the range's visible
									// columns are inserted at the group index.
									if (visibleCount == 1 && fLastGroupObject != null && fLastGroupObject.fParams[visibleIndex].SortType != 0) {
										GroupObject.MoveGroupCol(visibleIndex, moveData.MoveToOrderOrGroupIndex);
									} else {
										GroupObject.InsertVisibleCols(moveData.MoveToOrderOrGroupIndex, swapColOrder, swapColCount);
									}
								}
								Group();
							}
						} else {
							if (wasGroupBoxHeader) {
								RemoveColFromGroupBox(swapColOrder, moveData.RealColOrder, moveData.MoveToOrderOrGroupIndex, moveData.RealColCount);
							} else {
								MoveColsInternal(moveData.RealColOrder, moveData.MoveToOrderOrGroupIndex, moveData.RealColCount);
							}
						}
					}
				}
			}

			iGColMoveData data = (iGColMoveData) fMouseData.Tag;
			data.ColHdrBitmap.Dispose();
			data.HeaderBitmap.Dispose();
			Invalidate();
		}

		/// <summary>
		/// Clears the sort of the column's grouping slot, moves the columns and regroups, all only
		/// when CheckUnmergeCellsSortGroup allows it.
		/// </summary>
		private void RemoveColFromGroupBox(int colOrder, int srcOrder, int dstOrder, int colCount) {
			if (CheckUnmergeCellsSortGroup(iGUnmergeCellsRequiredReason.Grouping, fColIdxFromOrd[colOrder] - 1)) {
				SetGroupObjPropsFromLastGroupObj();
				GroupObject.SetSortOrder(GroupObject.fParams[fColIdxFromOrd[colOrder]].SortIndex, iGSortOrder.None);
				MoveColsInternal(srcOrder, dstOrder, colCount);
				Group();
			}
		}

		/// <summary>
		/// Makes two snapshots: the whole header area with background, header and scroll bars, and
		/// the dragged header cell with a one-pixel border in fGroupBoxColHdrBorderColor.
		/// </summary>
		private void GetColMoveDataHeaderBitmaps(out Bitmap headerBitmap,  out Bitmap colHdrBitmap, out int colHdrBitmapYDelta) {
			colHdrBitmapYDelta = 0;
			using (Graphics g = CreateGraphics()) {
				int borderWidth = GetEffectiveBorderWidth();
				int headerHeight = GetHeaderAreaHeight();

				headerBitmap = new Bitmap(Width, headerHeight + borderWidth, g);

				IiGControlPaint drawPaint;
				IiGControlPaint drawTopLeftPaint;
				iGIndent drawIndent;
				bool hasCheckBox;
				bool featureToWrap;
				
				using (Graphics tg = Graphics.FromImage(headerBitmap)) {
					tg.Clear(this.BackColor);
					Rectangle clip = new Rectangle(0, 0, headerBitmap.Width, headerBitmap.Height);
					OnPaintBackground(new PaintEventArgs(tg, clip));
					this.DrawHeader(tg, borderWidth, borderWidth, headerBitmap.Width - 2 * borderWidth, clip);
					this.DrawScrollBars(tg);
				}

				// Draw col header
				GetHeaderDrawParams(true, out drawPaint, out drawTopLeftPaint, out drawIndent, out hasCheckBox, out featureToWrap);
				int imageWidth = fMouseData.CellBounds.Width;
				int imageHeight = fMouseData.CellBounds.Height;
				Rectangle colHdrBounds = new Rectangle(0, 0, fMouseData.CellBounds.Width, fMouseData.CellBounds.Height);
				// Without a check box, a grid header loses its grid-line widths and gains one
				// pixel to the left. Above the last row, or with the group box shown, the image
				// grows upward by the bottom line width and the negative y delta draws it that
				// much higher.
				if (!hasCheckBox) {
					if (fMouseData.HeaderGroupBox) {
						colHdrBounds.Inflate(-1, -1);
					} else {
						int bottomGridLineWidth = GetHeaderHGridLineWidth(fMouseData.RowIndex, hasCheckBox);
						colHdrBounds.Width -= GetHeaderVGridLineWidth(fMouseData.ColOrder + fMouseData.ColCount - 1, hasCheckBox);
						colHdrBounds.Height -= bottomGridLineWidth;
						imageWidth += 1;
						colHdrBounds.X += 1;
						if (fGroupBoxVisible || fMouseData.RowIndex < GetHeaderLastVisibleRowIndex()) {
							colHdrBitmapYDelta = -bottomGridLineWidth;
							imageHeight += bottomGridLineWidth;
							colHdrBounds.Y += bottomGridLineWidth;
						}
					}
				}

				colHdrBitmap = new Bitmap(imageWidth, imageHeight, g);
				using (Graphics tg = Graphics.FromImage(colHdrBitmap)) {
					int colIdx = fColIdxFromOrd[fMouseData.ColOrder];
					iGControlState colState = GetColHdrState(fMouseData.RowIndex, colIdx);
					// The span map is row-major, one entry per header row and column index.
					int colSpan = fHeaderSpanMap[fMouseData.RowIndex * fColCount + colIdx];

					DoDrawColHdr(tg, drawPaint, drawTopLeftPaint, colState, colSpan, fMouseData.RowIndex, colIdx, colHdrBounds.X, colHdrBounds.Y, colHdrBounds.Width, colHdrBounds.Height, iGSortOrder.None, -1, false, false, true, true, false, false, false);

					using (Pen pen = new Pen(fGroupBoxColHdrBorderColor, 1)) {
						tg.DrawRectangle(pen, 0, 0, imageWidth - 1, imageHeight - 1);
					}
				}
			}
		}

		/// <summary>
		/// Columns are groupable only if the grabbed range has no non-groupable column and
		/// fStaySorted is off.
		/// </summary>
		private iGColMoveData GetColMoveData(int startIndex, int endIndex, bool[] rows, int realColOrder , int realColCount) {
			Bitmap headerBitmap;
			Bitmap colHdrBitmap;
			int colHdrBitmapYDelta;
			// Get Hdr bitmaps
			GetColMoveDataHeaderBitmaps(out headerBitmap, out colHdrBitmap, out colHdrBitmapYDelta);

			bool canBeGrouped = !ColRangeContainsNonGroupableCols(fMouseData.ColOrder, fMouseData.ColCount) && !fStaySorted;

			return new iGColMoveData(headerBitmap, colHdrBitmap, colHdrBitmapYDelta, startIndex, endIndex, rows, canBeGrouped, realColOrder, realColCount, 0);
		}

		/// <summary>
		/// Widens the range both ways while CanSeparateCols says neighbours are joined; the left
		/// scan stops at order 1. Example: orders 3–4 and 4–5 joined, 5–6 separable, start 4, gives
		/// order 3 and count 3.
		/// </summary>
		private void GetMergedColHdrLeftAndRightOrder(int colOrder, out int boundColOrder, out int boundColCount) {
			boundColOrder = colOrder;
			while (boundColOrder > 1) {
				if (CanSeparateCols(fColIdxFromOrd[boundColOrder], fColIdxFromOrd[boundColOrder - 1], null)) {
					break;
				}
				boundColOrder--;
			}
			int d = colOrder;
			while (d < fColCount - 1) {
				if (CanSeparateCols(fColIdxFromOrd[d], fColIdxFromOrd[d + 1], null)) {
					break;
				}
				d++;
			}
			boundColCount = d - boundColOrder + 1;
		}

		private int GetVisibleColCount(int colOrder, int colCount) {
			int r = 0;
			for (int i = colOrder + colCount - 1; i >= colOrder; --i) {
				int colIdx = fColIdxFromOrd[i];
				if (IsColVisible(colIdx)) {
					r++;
				}
			}
			return r;
		}

		/// <summary>
		/// Areas not listed here raise no leave event.
		/// </summary>
		private void RaiseMouseLeaveEvent() {
			switch (fMouseData.Area) {
				case iGMouseArea.Cells:
					DoCellMouseLeaveWrapper();
					break;
				case iGMouseArea.Header:
					DoColHdrMouseLeaveWrapper();
					break;
				case iGMouseArea.RowHdr:
					DoRowHdrMouseLeave();
					break;
				case iGMouseArea.RowResize:
					DoRowResizeAreaMouseLeave();
					break;
				case iGMouseArea.Footer:
					DoFooterCellMouseLeaveWrapper();
					break;
			}
		}

		/// <summary>
		/// Returns false when the leave handler emptied fMouseData, so the caller should stop.
		/// </summary>
		private bool RaiseMouseLeaveEventForPreviousMouseArea(iGMouseArea currentMouseArea) {
			if (!fMouseData.IsEmpty) {
				if (currentMouseArea != fMouseData.Area) {
					RaiseMouseLeaveEvent();
				}
				if (fMouseData.IsEmpty) {
					return false;
				}
			}
			return true;
		}

		private void ProcessFooterMouseMovePressed(int x, int y, MouseButtons button) {
			fMouseData.MousePos = new Point(x, y);
			DoFooterCellMouseMove(button);
		}

		#endregion
		#endregion
	}
}
