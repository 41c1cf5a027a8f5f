/*
 * Computes the summaries and titles shown in automatic group rows, raises the grid's grouping,
 * sorting and summary events, and measures cell contents for auto-sizing.
 * UpdateGroupSummariesInternal walks the rows from the bottom up. Each visible normal row is added
 * into per-level accumulators (fGroupTotalValues, fGroupTotalValueCounts, fGroupTotalCounts)
 * shared with GroupSummaries__Flush. When the walk reaches a group row, the flush writes that
 * level's totals into the row and zeroes them. The sizing methods combine button, sort-indicator,
 * check box or image-and-text sizes with the style indents. GetTextSize does the GDI+ text
 * measuring, and GetPreferredRowHeight feeds synthetic "A" lines through the same height path.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace EvteRio.Windows.iGridLib
{
	public partial class iGrid : System.Windows.Forms.Control, System.ComponentModel.ISupportInitialize, System.ComponentModel.ICustomTypeDescriptor
	{
		#region --- Summaries ---

		/// <summary>
		/// The Windows Forms designer finds this ShouldSerialize/Reset pair by name.
		/// GroupTitleOptions is written to designer code only when the infrastructure helper
		/// reports that one of its sub-properties differs from its default.
		/// </summary>
		private bool ShouldSerializeGroupTitleOptions()
		{
			return iGInternalInfrastructure.IsComplexPropertyModified(GroupTitleOptions);
		}
		/// <summary>
		/// Called by the designer's Reset command to put every sub-property of GroupTitleOptions
		/// back to its default value.
		/// </summary>
		private void ResetGroupTitleOptions()
		{
			iGInternalInfrastructure.ResetComplexProperty(GroupTitleOptions);
		}

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="CustomGroupTitle"]/*' />
		[Category("Sorting and Grouping")]
		[Description("Occurs before iGrid sets the group title in an automatic group row and allows you to customize it.")]
		public event iGCustomGroupTitleEventHandler CustomGroupTitle;

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="IncludeCellInGroupSummary"]/*' />
		[Category("Summaries")]
		[Description("Determines whether a cell is included in the calculation of group summaries.")]
		public event iGIncludeCellInGroupSummaryEventHandler IncludeCellInGroupSummary;

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="CustomGroupSummary"]/*' />
		[Category("Summaries")]
		[Description("Occurs when the grid needs to know a custom group summary value.")]
		public event iGCustomGroupSummaryEventHandler CustomGroupSummary;

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="GroupSummariesNeedUpdate"]/*' />
		[Category("Summaries")]
		[Description("Occurs when group summaries should be recalculated.")]
		public event EventHandler GroupSummariesNeedUpdate;

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="GroupSummariesUpdated"]/*' />
		[Category("Summaries")]
		[Description("Occurs after the automatic summaries in group rows have been updated.")]
		public event EventHandler GroupSummariesUpdated;

		#region --- GroupSummaries ---

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="UpdateGroupSummaries"]/*' />
		public void UpdateGroupSummaries()
		{
			// Recomputes over every row. With no rows, endRowIndex is -1, so the loop body never
			// runs, but the updated event and repaint still happen when grouping is active.
			UpdateGroupSummariesInternal(0, fRowCount - 1);
		}
		private void UpdateGroupSummariesInternal(int startRowIndex, int endRowIndex)
		{
			// Without a last group object there are no group rows. The method returns before
			// raising GroupSummariesUpdated or invalidating the grid.
			if (fLastGroupObject == null)
				return;

			int levelCount = fLastGroupObject.Count;
			if (levelCount == 0)
				return;
			// Receives the number of grouping levels, which is also the number of level rows in
			// the accumulator arrays indexed by rowLevel in the flush.
			GroupSummaries_Init(levelCount);

			// The walk runs bottom-up so that a group row's detail rows are accumulated before the
			// group row itself is reached. For example, with rows G, A, B, G2, C at one level, C
			// is added, G2 flushes and clears C's total, then B and A are added, and G flushes
			// A+B.
			for (int rowIndex = endRowIndex; rowIndex >= startRowIndex; rowIndex--)
			{
				// fRowsMap turns a grid row index into a page and a row position inside that page.
				// Row data and cell writes use the in-page index, while events use the grid index.
				iGRowNavigator rowMap = fRowsMap[rowIndex];
				iGPage page = fPages[rowMap.PageIndex];
				iGRowData rowData = page.GetRowData(rowMap.RowIndex);

				switch (rowData.Type)
				{
					case iGRowType.Normal:
						// Hidden rows and filtered-out rows are skipped, so they never count
						// toward any summary or average.
						if (!IsRowDisplayable(rowData.Visible, rowData.VisibleFiltered))
							continue;

						GroupSummaries__Accumulate(rowIndex, levelCount);
						break;

					case iGRowType.AutoGroupRow:
						// A group row's Level is used as the sort index into the group object,
						// which gives the column that this level is grouped by.
						int colIndex = fLastGroupObject.GetColIndexFromSortIndex(rowData.Level);
						iGColHdrData colHdr = fColHdrs[colIndex];
						iGColData col = fColDatas[colIndex];

						// The totals gathered since the previous group row of the same level
						// belong to this group. They are written here and cleared, ready for the
						// next group further up.
						GroupSummaries__Flush(page, rowMap.RowIndex, rowIndex, rowData.Level, rowData.GroupInfo);

						// The title text comes from the grouped column's header cell (header
						// section, row 0), resolved through the same path used to draw that
						// header.
						string titleText = GetUniCellTextInternal(iGGridSection.Header, 0, colIndex, colHdr.Value, colHdr.AuxValue, colHdr.ImageIndex, colHdr.Style, null, col.ColHdrStyle);

						iGSortType sortType = fLastGroupObject.fParams[colIndex].SortType;
						// Columns grouped by image index or by back color pass drawText = false,
						// so their group title is not drawn as text.
						bool drawText = !(sortType == iGSortType.ByImageIndex || sortType == iGSortType.ByBackColor);

						SetGroupTitle(page, rowMap.RowIndex, rowIndex, colIndex, titleText, drawText, rowData.GroupInfo);
						break;
				}
			}
			// Raised once, after every row in the range has been processed, and before the repaint
			// is requested.
			OnGroupSummariesUpdated(EventArgs.Empty);

			InvalidateGridAndAdjustScrollBarsIfRedraw(false);
		}

		/// <summary>
		/// Turns the accumulators for one level into summary values for one group row, then zeroes
		/// that level. The index i of each descriptor is also its column in the two-dimensional
		/// accumulator arrays, so the descriptor order must match the order used when accumulating.
		/// </summary>
		private void GroupSummaries__Flush(iGPage page, int pageRowIndex, int rowIndex, int rowLevel, iGGroupInfo groupInfo)
		{
			// The dictionary is created only when the first non-cell summary is stored. Assigning
			// by key overwrites an entry with the same Key, and OrderedDictionary keeps
			// first-insertion order.
			void setSummaryValue(string key, object value)
			{
				if (groupInfo.fSummaryValues == null)
					groupInfo.fSummaryValues = new OrderedDictionary();
				groupInfo.fSummaryValues[key] = value;
			}

			// The level's row count is cleared even when there are no descriptors, so counting for
			// the next group of this level starts at zero.
			fGroupTotalCounts[rowLevel] = 0;

			// Without descriptors there is nothing to flush. The value accumulators are left
			// untouched.
			if (fGroupSummaryDescs.Count == 0)
				return;

			// Loop summary descriptors
			var customSummaryDescs = new List<iGGroupSummaryDesc>();
			for (int i = 0; i < fGroupSummaryDescs.Count; i++)
			{
				iGGroupSummaryDesc summaryDesc = fGroupSummaryDescs[i];

				int cellIndex = summaryDesc.ColIndex;
				iGSummaryType summaryType = summaryDesc.SummaryType;

				object summaryValue = null;
				switch (summaryType)
				{
					case iGSummaryType.Count:
						// Count reports how many values were accumulated for this descriptor at
						// this level, not the running total.
						summaryValue = fGroupTotalValueCounts[rowLevel, i];
						break;

					case iGSummaryType.Sum:
					case iGSummaryType.Min:
					case iGSummaryType.Max:
						summaryValue = fGroupTotalValues[rowLevel, i];
						break;

					case iGSummaryType.Average:
						// Average is total divided by count, for example 10, 20 and 30 give 60 / 3
						// = 20. With no accumulated values the result stays null, so the division
						// never runs with a zero count.
						if (fGroupTotalValueCounts[rowLevel, i] > 0)
							summaryValue = fGroupTotalValues[rowLevel, i] / fGroupTotalValueCounts[rowLevel, i];
						break;

					case iGSummaryType.Custom:
						// Custom summaries are collected and computed in a second pass. In this
						// first pass their target receives null, which the second loop overwrites.
						customSummaryDescs.Add(summaryDesc);
						break;
				}

				// A group-cell summary is written straight into the group row's cell at the
				// descriptor's column. Any other summary is kept in the group info under the
				// descriptor's Key.
				if (summaryDesc.IsGroupCell)
					page.SetCellValue(pageRowIndex, cellIndex, summaryValue);
				else
					setSummaryValue(summaryDesc.Key, summaryValue);

				// Reset values
				fGroupTotalValues[rowLevel, i] = 0;
				// Zeroing both accumulators here means the next group row of the same level,
				// higher up, sees only its own rows.
				fGroupTotalValueCounts[rowLevel, i] = 0;
			}

			// Custom summary columns (must be flushed after the standard ones so as to be able to reference them)
			foreach (iGGroupSummaryDesc summaryDesc in customSummaryDescs)
			{
				// The handler receives the grid row index and a column index one lower than the
				// internal one, the same shift the other public events in this file use. It can
				// read the standard summaries already stored above.
				iGCustomGroupSummaryEventArgs e = new iGCustomGroupSummaryEventArgs(rowIndex, summaryDesc.ColIndex - 1, summaryDesc.Key);
				OnCustomGroupSummary(e);

				// If no handler sets e.Value, whatever the event args start with is stored.
				if (summaryDesc.IsGroupCell)
					page.SetCellValue(pageRowIndex, summaryDesc.ColIndex, e.Value);
				else
					setSummaryValue(summaryDesc.Key, e.Value);
			}
		}
		#endregion --- GroupSummaries ---

		#endregion --- Summaries ---

		#region OnGetGroupValueText

		/// <summary>
		/// Asks handlers for a custom group value. The column index is shifted down by one for the
		/// public event, and the returned value is whatever the handlers left in e.Value.
		/// </summary>
		private object DoCustomGroupValue(int rowIndex, int colIndex)
		{
			iGCustomGroupValueEventArgs e = new iGCustomGroupValueEventArgs(rowIndex, colIndex - 1);
			OnCustomGroupValue(e);
			return e.Value;
		}

		#endregion OnGetGroupValueText

		#region OnBeforeRowStateChanged and OnAfterRowStateChanged
		/// <summary>
		/// Raises the before-state-change event and returns the DoDefault flag as handlers left it,
		/// so the caller can see whether default processing is still wanted.
		/// </summary>
		private bool DoBeforeRowStateChanged(int rowIndex, bool expanded)
		{
			iGBeforeRowStateChangedEventArgs e = new iGBeforeRowStateChangedEventArgs(rowIndex, expanded);
			OnBeforeRowStateChanged(e);
			return e.DoDefault;
		}

		/// <summary>
		/// The after-state-change notification carries the same row index and expanded flag as the
		/// before event.
		/// </summary>
		private void DoAfterRowStateChanged(int rowIndex, bool expanded)
		{
			OnAfterRowStateChanged(new iGAfterRowStateChangedEventArgs(rowIndex, expanded));
		}
		#endregion OnBeforeRowStateChanged and OnAfterRowStateChanged

		#region OnAfterAutoGroupRowCreated
		/// <summary>
		/// Only the grouped column index is shifted down by one. Both row indexes and the group
		/// info are passed through unchanged.
		/// </summary>
		private void DoAfterAutoGroupRowCreated(int autoGroupRowIndex, int groupedRowIndex, int groupedColIndex, iGGroupInfo groupInfo)
		{
			iGAfterAutoGroupRowCreatedEventArgs e = new iGAfterAutoGroupRowCreatedEventArgs(autoGroupRowIndex, groupedRowIndex, groupedColIndex - 1, groupInfo);
			OnAfterAutoGroupRowCreated(e);
		}
		#endregion OnAfterAutoGroupRowCreated

		#region Event Raising Methods

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="OnCustomGroupTitle"]/*' />
		protected virtual void OnCustomGroupTitle(iGCustomGroupTitleEventArgs e)
		{
			// Every On... method in this region uses the standard .NET raise pattern: handlers are
			// invoked only when at least one is attached. Derived classes can override to act
			// before or after calling the base method.
			if (this.CustomGroupTitle != null)
				this.CustomGroupTitle(this, e);
		}

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="OnIncludeCellInGroupSummary"]/*' />
		protected virtual void OnIncludeCellInGroupSummary(iGIncludeCellInGroupSummaryEventArgs e)
		{
			if (this.IncludeCellInGroupSummary != null)
				this.IncludeCellInGroupSummary(this, e);
		}

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="OnGroupSummariesNeedUpdate"]/*' />
		protected virtual void OnGroupSummariesNeedUpdate(EventArgs e)
		{
			if (this.GroupSummariesNeedUpdate != null)
				this.GroupSummariesNeedUpdate(this, e);
		}

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="OnGroupSummariesUpdated"]/*' />
		protected virtual void OnGroupSummariesUpdated(EventArgs e)
		{
			if (this.GroupSummariesUpdated != null)
				this.GroupSummariesUpdated(this, e);
		}

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="OnCustomSort"]/*' />
		protected internal virtual void OnCustomSort(iGCustomSortEventArgs e)
		{
			// Marked protected internal, unlike the others, so code elsewhere in this assembly can
			// raise the custom sort comparison directly.
			if (this.CustomSort != null)
				this.CustomSort(this, e);
		}

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="OnCustomGroupValue"]/*' />
		protected virtual void OnCustomGroupValue(iGCustomGroupValueEventArgs e)
		{
			if (this.CustomGroupValue != null)
				this.CustomGroupValue(this, e);
		}

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="OnCustomGroupValueText"]/*' />
		protected virtual void OnCustomGroupValueText(iGCustomGroupValueTextEventArgs e)
		{
			if (this.CustomGroupValueText != null)
				this.CustomGroupValueText(this, e);
		}

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="OnCustomGroupSummary"]/*' />
		protected virtual void OnCustomGroupSummary(iGCustomGroupSummaryEventArgs e)
		{
			if (this.CustomGroupSummary != null)
				this.CustomGroupSummary(this, e);
		}

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="OnBeforeContentsGrouped"]/*' />
		protected virtual void OnBeforeContentsGrouped(EventArgs e)
		{
			if (this.BeforeContentsGrouped != null)
				this.BeforeContentsGrouped(this, e);
		}

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="OnBeforeContentsSorted"]/*' />
		protected virtual void OnBeforeContentsSorted(EventArgs e)
		{
			if (this.BeforeContentsSorted != null)
				this.BeforeContentsSorted(this, e);
		}

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="OnAfterContentsGrouped"]/*' />
		protected virtual void OnAfterContentsGrouped(EventArgs e)
		{
			if (this.AfterContentsGrouped != null)
				this.AfterContentsGrouped(this, e);
		}

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="OnAfterContentsSorted"]/*' />
		protected virtual void OnAfterContentsSorted(EventArgs e)
		{
			if (this.AfterContentsSorted != null)
				this.AfterContentsSorted(this, e);
		}

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="OnBeforeRowStateChanged"]/*' />
		protected virtual void OnBeforeRowStateChanged(iGBeforeRowStateChangedEventArgs e)
		{
			if (this.BeforeRowStateChanged != null)
				this.BeforeRowStateChanged(this, e);
		}

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="OnAfterRowStateChanged"]/*' />
		protected virtual void OnAfterRowStateChanged(iGAfterRowStateChangedEventArgs e)
		{
			if (this.AfterRowStateChanged != null)
				this.AfterRowStateChanged(this, e);
		}

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="OnAfterAutoGroupRowCreated"]/*' />
		protected virtual void OnAfterAutoGroupRowCreated(iGAfterAutoGroupRowCreatedEventArgs e)
		{
			if (this.AfterAutoGroupRowCreated != null)
				this.AfterAutoGroupRowCreated(this, e);
		}

		#endregion Event Raising Methods

		#region Custom Sorting / Grouping Member Functions

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="CustomSort"]/*' />
		[Category("Sorting and Grouping")]
		[Description("Occurs when the grid requires to compare cells while sorting by custom criterion.")]
		public event iGCustomSortEventHandler CustomSort;

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="CustomGroupValue"]/*' />
		[Category("Sorting and Grouping")]
		[Description("Occurs when the grid requests the custom group value of a cell in a column with custom grouping.")]
		public event iGCustomGroupValueEventHandler CustomGroupValue;

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="CustomGroupValueText"]/*' />
		[Category("Sorting and Grouping")]
		[Description("Occurs when the grid generates the text representation of a custom group value and allows you to customize it.")]
		public event iGCustomGroupValueTextEventHandler CustomGroupValueText;

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="BeforeContentsGrouped"]/*' />
		[Category("Sorting and Grouping")]
		[Description("Occurs before the rows are grouped by a column.")]
		public event EventHandler BeforeContentsGrouped;

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="BeforeContentsSorted"]/*' />
		[Category("Sorting and Grouping")]
		[Description("Occurs before the rows are sorted by a column.")]
		public event EventHandler BeforeContentsSorted;

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="AfterContentsGrouped"]/*' />
		[Category("Sorting and Grouping")]
		[Description("Occurs after the rows have been grouped by a column.")]
		public event EventHandler AfterContentsGrouped;

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="AfterContentsSorted"]/*' />
		[Category("Sorting and Grouping")]
		[Description("Occurs after the rows have been sorted by a column.")]
		public event EventHandler AfterContentsSorted;

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="BeforeRowStateChanged"]/*' />
		[Category("Sorting and Grouping")]
		[Description("Occurs before the user collapse/expand a group of rows.")]
		public event iGBeforeRowStateChangedEventHandler BeforeRowStateChanged;

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="AfterRowStateChanged"]/*' />
		[Category("Sorting and Grouping")]
		[Description("Occurs after the user has collapsed or expanded a group of rows.")]
		public event iGAfterRowStateChangedEventHandler AfterRowStateChanged;

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="AfterAutoGroupRowCreated"]/*' />
		[Category("Sorting and Grouping")]
		[Description("Occurs after a group row has been automatically created while grouping.")]
		public event iGAfterAutoGroupRowCreatedEventHandler AfterAutoGroupRowCreated;

		#endregion Custom Sorting / Grouping Member Functions

		#region GetUniCellContentsWithIndentsWidth & Height

		/// <summary>
		/// Reports the space taken by the cell's drop-down, ellipsis and X buttons. The buttons sit
		/// side by side: the height is that of one button, and each button adds its width plus a
		/// 1-pixel gap. For example, 16x16 buttons with combo and ellipsis give 34 x 16.
		/// </summary>
		private void MeasureCellButtons(
			iGGridSection gridSection, iGCellDrawType cellDrawType, iGCellDrawTypeFlags cellDrawTypeFlags,
			IiGDropDownControl dropDownControl, bool colHdrInGroupBox,
			ref int buttonsHeight, ref int buttonsWidth
		)
		{
			// Both outputs are reset first, so a cell with no buttons reports zero width and zero
			// height.
			buttonsHeight = 0;
			buttonsWidth = 0;

			int buttonCount = 0;
			if (ShouldDrawComboButton(cellDrawType, cellDrawTypeFlags, dropDownControl))
				buttonCount++;
			if (ShouldDrawEllipsisButton(cellDrawTypeFlags))
				buttonCount++;
			if (ShouldDrawXButton(gridSection, colHdrInGroupBox))
				buttonCount++;

			if (buttonCount > 0)
			{
				Size buttonSize = GetCellButtonSize();
				buttonsHeight = buttonSize.Height; // It's possible that the buttons' height is > text height
				// buttonsWidth is zero at this point, so the result is simply buttonCount * (width
				// + 1).
				buttonsWidth = buttonsWidth + buttonCount * (buttonSize.Width + 1);
			}
		}

		/// <summary>
		/// The row header raises the row height only when it is visible and the auto-height mode
		/// includes the RowHdr flag. It can only increase maxHeight, never lower it.
		/// </summary>
		private void IncludeRowHdrHeightInAutoHeightRowResult(int rowIndex, ref int maxHeight, Graphics graphics)
		{
			if (fRowHeader.Visible && ((fAutoHeightRowMode & iGAutoHeightRowMode.RowHdr) != 0))
			{
				int height = fRowHeader.GetPreferredHeight(graphics, rowIndex, RightToLeft == RightToLeft.Yes);
				if (height > maxHeight) // RowHdr height may be greater than all cells height
					maxHeight = height;
			}
		}

		// called only for text & image & text+image cases
		private int GetImageAndTextHeight(
			iGGridSection gridSection, Graphics g, iGrid.iGCellContents cellContents,
			int rowIndex, int colIndex, Font font,
			iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle,
			int availableWidth
		)
		{
			// Height of the image, the text, or both. Horizontal and Over layouts wrap the text in
			// the width left after the image and a 2-pixel gap, then take the taller part.
			// Vertical layout stacks them with a 2-pixel gap, so a 13-pixel text and a 16-pixel
			// image give 31. Any other layout value yields 0.
			int ret = 0;

			bool drawImage = IsCellImageReallyDrawn(cellContents);
			bool drawText = IsCellTextReallyDrawn(cellContents);

			Size imageSize = Size.Empty;
			if (drawImage)
				imageSize = cellContents.ImageList.ImageSize;

			if (drawImage && drawText)
			{
				iGTextPosToImage textPosToImage = GetPropFromStyles_TextPosToImage(cellStyle, rowStyle, colStyle);
				using (StringFormat sf = GetUniCellStringFormat(gridSection, rowIndex, colIndex, cellStyle, rowStyle, colStyle))
					switch (textPosToImage)
					{
						case iGTextPosToImage.Horizontally:
						case iGTextPosToImage.Over:
							// An unlimited height is passed so that only the width limits wrapping
							// and the text's full height is measured.
							Size textSize = GetTextSize(cellContents.Text, g, font, sf, availableWidth - 2 - imageSize.Width, int.MaxValue);
							ret = Math.Max(textSize.Height, imageSize.Height);
							break;
						case iGTextPosToImage.Vertically:
							textSize = GetTextSize(cellContents.Text, g, font, sf, availableWidth, int.MaxValue);
							ret = textSize.Height + 2 + imageSize.Height;
							break;
					}
			}
			else if (drawText)
			{
				using (StringFormat sf = GetUniCellStringFormat(gridSection, rowIndex, colIndex, cellStyle, rowStyle, colStyle))
					ret = GetTextSize(cellContents.Text, g, font, sf, availableWidth, int.MaxValue).Height;
			}
			else if (drawImage)
				ret = imageSize.Height;

			return ret;
		}

		// called only for text & image & text+image cases
		private int GetImageAndTextWidth(
			iGGridSection gridSection, Graphics g, iGrid.iGCellContents cellContents,
			int rowIndex, int colIndex, Font font,
			iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle,
			int availableHeight
		)
		{
			// Mirror of the height calculation. Horizontal layout adds text width, a 2-pixel gap
			// and image width, so 40 + 2 + 16 = 58. Vertical and Over layouts take the wider of
			// the text and the image, with the text measured in the height left after the image
			// and the gap.
			int ret = 0;

			bool drawImage = IsCellImageReallyDrawn(cellContents);
			bool drawText = IsCellTextReallyDrawn(cellContents);

			Size imageSize = Size.Empty;
			if (drawImage)
				imageSize = cellContents.ImageList.ImageSize;

			if (drawImage && drawText)
			{
				iGTextPosToImage textPosToImage = GetPropFromStyles_TextPosToImage(cellStyle, rowStyle, colStyle);
				using (StringFormat sf = GetUniCellStringFormat(gridSection, rowIndex, colIndex, cellStyle, rowStyle, colStyle))
					switch (textPosToImage)
					{
						case iGTextPosToImage.Horizontally:
							// An unlimited width is passed here, so text is measured on its
							// natural line lengths and only explicit line breaks split it.
							Size textSize = GetTextSize(cellContents.Text, g, font, sf, int.MaxValue, availableHeight);
							ret = textSize.Width + 2 + imageSize.Width;
							break;
						case iGTextPosToImage.Vertically:
						case iGTextPosToImage.Over:
							textSize = GetTextSize(cellContents.Text, g, font, sf, int.MaxValue, availableHeight - 2 - imageSize.Height);
							ret = Math.Max(textSize.Width, imageSize.Width);
							break;
					}
			}
			else if (drawText)
			{
				using (StringFormat sf = GetUniCellStringFormat(gridSection, rowIndex, colIndex, cellStyle, rowStyle, colStyle))
					ret = GetTextSize(cellContents.Text, g, font, sf, int.MaxValue, availableHeight).Width;
			}
			else if (drawImage)
				ret = imageSize.Width;

			return ret;
		}

		private Size GetTextSize(string text, Graphics g, Font font, StringFormat stringFormat, int availableWidth, int availableHeight)
		{
			// The text rendering hint affects MeasureString, so the grid's hint is applied first
			// to match how the text will be drawn.
			g.TextRenderingHint = fTextRenderingHint;

			StringFormat sf;
			bool hasDirectionVertical = (stringFormat.FormatFlags & StringFormatFlags.DirectionVertical) != 0;
			// Vertical text is measured as if it were horizontal. The flag is toggled off on a
			// clone, so the caller's StringFormat stays unchanged, and width and height are
			// swapped back afterwards.
			if (hasDirectionVertical)
			{
				sf = (StringFormat)stringFormat.Clone();
				sf.FormatFlags ^= StringFormatFlags.DirectionVertical;
			}
			else
				sf = stringFormat;

			int width = int.MaxValue;
			// A wrap limit is applied only when wrapping is allowed. For vertical text the limit
			// is the available height, because lines run downward. Otherwise the width stays
			// int.MaxValue.
			if ((sf.FormatFlags & StringFormatFlags.NoWrap) == 0)
				width = hasDirectionVertical ? availableHeight : availableWidth;

			SizeF sizeF = g.MeasureString(text, font, width, sf);
			// Fractional GDI+ sizes are rounded up, for example 12.3 becomes 13, so the measured
			// text is never cut off by a pixel.
			Size size = new Size((int)Math.Ceiling(sizeF.Width), (int)Math.Ceiling(sizeF.Height)); // round up to the nearest integer

			// Swap width and height back
			if (hasDirectionVertical)
			{
				int tmp = size.Width;
				size.Width = size.Height;
				size.Height = tmp;
			}

			return size;
		}

		/// <summary>
		/// The header section uses the header paint style. The cells and footer sections share the
		/// cell paint style, and any other section gets null.
		/// </summary>
		private IiGControlPaint GetGridSectionControlPaint(iGGridSection gridSection)
		{
			IiGControlPaint headerControlPaint = null;
			switch (gridSection)
			{
				case iGGridSection.Header:
					headerControlPaint = fHeaderControlPaintStyle.ControlPaint;
					break;

				case iGGridSection.Cells:
				case iGGridSection.Footer:
					headerControlPaint = fCellControlPaintStyle.ControlPaint;
					break;
			}

			return headerControlPaint;
		}

		/// <summary>
		/// Full width of a header, cell or footer. The content width comes from custom-draw
		/// handlers when Foreground custom drawing is set, from the check box for Check cells, and
		/// from image-and-text measuring otherwise. Buttons (when requested), the header sort
		/// indicator and the left and right indents are then added, and the result never goes below
		/// 0.
		/// </summary>
		private int GetUniCellContentsWithIndentsWidth(
			iGGridSection gridSection, Graphics g, Font font, int availableHeight,
			object cellDataValue, object cellDataAuxValue, int cellDataImageIndex,
			int rowIndex, int colIndex, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle,
			IiGControlPaint headerControlPaint, int sortIndex, bool isColHdrInGroupBox, bool includeCellButtons
		)
		{
			int ret = 0;

			// Get options
			iGCellDrawType cellDrawType = GetPropFromStyles_DrawType(cellStyle, rowStyle, colStyle);
			iGCellDrawTypeFlags cellDrawTypeFlags = GetPropFromStyles_DrawTypeFlags(cellStyle, rowStyle, colStyle);
			iGCellDrawFlags cellDrawFlags = GetPropFromStyles_DrawFlags(cellStyle, rowStyle, colStyle);
			IiGDropDownControl dropDownControl = GetPropFromStyles_DropDownControl(cellStyle, rowStyle, colStyle);
			IiGControlPaint cellControlPaint = GetGridSectionControlPaint(gridSection);

			iGIndent indent = GetPropFromStyles_ContentIndent(cellStyle, rowStyle, colStyle);

			bool customDrawFlags = (GetPropFromStyles_CustomDrawFlags(cellStyle, rowStyle, colStyle) & iGCustomDrawFlags.Foreground) != 0;

			// Buttons
			int buttonHeight = 0;
			int buttonsWidth = 0;
			if (includeCellButtons)
				MeasureCellButtons(gridSection, cellDrawType, cellDrawTypeFlags, dropDownControl, isColHdrInGroupBox, ref buttonHeight, ref buttonsWidth);

			// Get sortInfoPar
			SortInfoParams sortInfoPar = new SortInfoParams();
			// Only header cells can have a sort indicator. The styles are cast to iGColHdrStyle
			// here, so the header section must be given column-header styles.
			if (gridSection == iGGridSection.Header)
				sortInfoPar = GetSortInfoParams(g, sortIndex, headerControlPaint, font, (iGColHdrStyle)cellStyle, (iGColHdrStyle)colStyle, isColHdrInGroupBox, false);

			// The height handed to the content measurers excludes the top and bottom indents.
			int availHeight = availableHeight - indent.fTop - indent.fBottom;

			if (customDrawFlags)
			{
				// Custom-draw handlers receive the column index shifted down by one, like the
				// other public events.
				int jColIndex = colIndex - 1;
				switch (gridSection)
				{
					case iGGridSection.Header:
						iGCustomDrawColHdrGetWidthEventArgs e = new iGCustomDrawColHdrGetWidthEventArgs(rowIndex, jColIndex, availHeight);
						OnCustomDrawColHdrGetWidth(e);
						ret = e.Width;
						break;

					case iGGridSection.Cells:
						iGCustomDrawCellGetWidthEventArgs ev = new iGCustomDrawCellGetWidthEventArgs(rowIndex, jColIndex, availHeight);
						OnCustomDrawCellGetWidth(ev);
						ret = ev.Width;
						break;

					case iGGridSection.Footer:
						iGCustomDrawFooterCellGetWidthEventArgs evc = new iGCustomDrawFooterCellGetWidthEventArgs(rowIndex, jColIndex, availHeight);
						OnCustomDrawFooterCellGetWidth(evc);
						ret = evc.Width;
						break;
				}
			}
			else if (cellDrawType == iGCellDrawType.Check)
			{
				ret = GetCheckBoxFullSize(cellControlPaint).Width;
			}
			else
			{
				// The simplified contents are used only to measure width. The real text, image
				// list and flags are resolved from the styles through the same call used
				// elsewhere.
				iGrid.iGCellContents theCellContents_Simplified = GetUniCellContentsInternal(
					gridSection, rowIndex, colIndex, cellDataValue, cellDataAuxValue, cellDataImageIndex,
					cellStyle, rowStyle, colStyle,
					cellDrawType, cellDrawTypeFlags, cellDrawFlags,
					dropDownControl
				);

				ret = GetImageAndTextWidth(gridSection,
					g, theCellContents_Simplified,
					rowIndex, colIndex, font,
					cellStyle, rowStyle, colStyle,
					availHeight
				);
			}

			ret += buttonsWidth + sortInfoPar.WholeSize.Width + indent.fLeft + indent.fRight;

			// Handlers can report a negative width, so the total is clamped to zero.
			if (ret <= 0)
				ret = 0;

			return ret;
		}

		/// <summary>
		/// Full height of a header, cell or footer. ret starts as the tallest of the buttons, an
		/// optional virtual X button and the sort indicator. The content height is then merged with
		/// Math.Max, and the top and bottom indents are added once at the end.
		/// </summary>
		private int GetUniCellContentsWithIndentsHeight(
			iGGridSection gridSection, Graphics g, int rowIndex, int colOrder, Font font, int availableWidth,
			object cellDataValue, object cellDataAuxValue, int cellDataImageIndex,
			iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle,
			IiGControlPaint headerControlPaint, int sortIndex,
			bool virtualXButton, bool atLeastOneTextRow
		)
		{
			int ret = 0; // this variable includes buttons height!

			// Get options
			int colIndex = -1;
			// For the synthetic measurement used by the preferred-row-height path (rowIndex -1),
			// no real column is looked up and colIndex stays -1.
			if (rowIndex != -1)
				colIndex = fColIdxFromOrd[colOrder];

			iGCellDrawType cellDrawType = GetPropFromStyles_DrawType(cellStyle, rowStyle, colStyle);
			iGCellDrawTypeFlags cellDrawTypeFlags = GetPropFromStyles_DrawTypeFlags(cellStyle, rowStyle, colStyle);
			iGCellDrawFlags cellDrawFlags = GetPropFromStyles_DrawFlags(cellStyle, rowStyle, colStyle);
			IiGControlPaint cellControlPaint = GetGridSectionControlPaint(gridSection);
			IiGDropDownControl dropDownControl = GetPropFromStyles_DropDownControl(cellStyle, rowStyle, colStyle);
			iGIndent indent = GetPropFromStyles_ContentIndent(cellStyle, rowStyle, colStyle);

			bool customDrawFlags = (GetPropFromStyles_CustomDrawFlags(cellStyle, rowStyle, colStyle) & iGCustomDrawFlags.Foreground) != 0;

			// Buttons
			int buttonsHeight = 0, buttonsWidth = 0;
			// The group-box flag is false here. The X button that only appears in the group box is
			// handled separately through virtualXButton.
			MeasureCellButtons(gridSection, cellDrawType, cellDrawTypeFlags, dropDownControl, false, ref buttonsHeight, ref buttonsWidth);
			if (buttonsHeight > ret)
				ret = buttonsHeight;

			if (virtualXButton && ShouldDrawXButton(gridSection, true))
			{
				Size buttonSize = GetCellButtonSize();
				if (buttonSize.Height > ret)
					ret = buttonSize.Height;
			}

			// Get sortInfoPar
			SortInfoParams sortInfoPar = new SortInfoParams();
			if (gridSection == iGGridSection.Header)
				sortInfoPar = GetSortInfoParams(g, sortIndex, headerControlPaint, font, (iGColHdrStyle)cellStyle, (iGColHdrStyle)colStyle, false, false);
			if (sortInfoPar.WholeSize.Height > ret)
				ret = sortInfoPar.WholeSize.Height;

			// The content wraps in what remains after the sort indicator, the buttons and the
			// horizontal indents.
			availableWidth = availableWidth - sortInfoPar.WholeSize.Width - buttonsWidth - indent.fLeft - indent.fRight;

			if (customDrawFlags)
			{
				int jColIndex = colIndex - 1;
				switch (gridSection)
				{
					case iGGridSection.Header:
						iGCustomDrawColHdrGetHeightEventArgs e = new iGCustomDrawColHdrGetHeightEventArgs(rowIndex, jColIndex, availableWidth);
						OnCustomDrawColHdrGetHeight(e);
						ret = Math.Max(e.Height, ret);
						break;

					case iGGridSection.Cells:
						iGCustomDrawCellGetHeightEventArgs ev = new iGCustomDrawCellGetHeightEventArgs(rowIndex, jColIndex, availableWidth);
						OnCustomDrawCellGetHeight(ev);
						ret = Math.Max(ev.Height, ret);
						break;

					case iGGridSection.Footer:
						iGCustomDrawFooterCellGetHeightEventArgs evc = new iGCustomDrawFooterCellGetHeightEventArgs(rowIndex, jColIndex, availableWidth);
						OnCustomDrawFooterCellGetHeight(evc);
						ret = Math.Max(evc.Height, ret);
						break;
				}
			}
			else if (cellDrawType == iGCellDrawType.Check)
			{
				Size checkbox = GetCheckBoxFullSize(cellControlPaint);
				if (checkbox.Height > ret)
					ret = checkbox.Height;
			}
			else
			{
				// Get all possible cell contents
				iGrid.iGCellContents theCellContents_Real;
				// With no real row, the contents are built from the supplied value and image
				// index. Text and image are both marked as drawn, and the check state is
				// indeterminate, so they take part in measuring regardless of row data.
				if (rowIndex == -1) // fake cell contents
				{
					if (cellDataValue != null)
						theCellContents_Real.Text = cellDataValue.ToString();
					else
						theCellContents_Real.Text = null;

					theCellContents_Real.DrawText = true;

					theCellContents_Real.ImageIndex = cellDataImageIndex;
					theCellContents_Real.ImageList = GetUniCellImageList(gridSection, cellStyle, rowStyle, colStyle, cellDrawType, dropDownControl);
					theCellContents_Real.DrawImage = true;

					theCellContents_Real.CheckState = CheckState.Indeterminate;
				}
				else
				{
					theCellContents_Real = GetUniCellContentsInternal(gridSection, rowIndex, colIndex, cellDataValue, cellDataAuxValue, cellDataImageIndex, cellStyle, rowStyle, colStyle, cellDrawType, cellDrawTypeFlags, cellDrawFlags, dropDownControl);

					// At least one text line is taken into account for text cells.
					if (atLeastOneTextRow && string.IsNullOrEmpty(theCellContents_Real.Text) && (GetPropFromStyles_DrawFlags(cellStyle, rowStyle, colStyle) & iGCellDrawFlags.DisplayText) != 0)
						theCellContents_Real.Text = "A";
				}

				int upperHeight = GetImageAndTextHeight(gridSection,
					g, theCellContents_Real,
					rowIndex, colIndex, font,
					cellStyle, rowStyle, colStyle,
					availableWidth
				);
				ret = Math.Max(upperHeight, ret);
			}

			ret += indent.fTop + indent.fBottom;

			return ret;
		}

		/// <summary>
		/// Convenience wrapper for the cells section. It resolves the normal-state font for the
		/// column and passes no header paint and sort index -1, because cells have no sort
		/// indicator.
		/// </summary>
		private int GetCellContentsWithIndentsHeight(
			Graphics g, int rowIndex, int colOrder, int availableWidth,
			object cellDataValue, object cellDataAuxValue, int cellDataImageIndex,
			iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle,
			bool atLeastOneTextRow
		)
		{
			Font colFont = GetUniCellFont(iGGridSection.Cells, rowIndex, GetColIndex(colOrder), cellStyle, rowStyle, colStyle, iGControlState.Normal, false, false, false, false);
			return GetUniCellContentsWithIndentsHeight(iGGridSection.Cells,
				g, rowIndex, colOrder, colFont, availableWidth,
				cellDataValue, cellDataAuxValue, cellDataImageIndex,
				cellStyle, rowStyle, colStyle,
				null, -1,
				false, atLeastOneTextRow
			);
		}

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="GetPreferredRowHeight"]/*' />
		public int GetPreferredRowHeight(bool hasText, bool hasImage)
			=> GetPreferredRowHeight(hasText ? 1 : 0, hasImage);

		/// <include file='CodeDoc/iGrid.xml' path='//CodeDoc/Class[@name="iGrid"]/Members[@name="GetPreferredRowHeight"]/*' />
		public int GetPreferredRowHeight(int textLineCount, bool hasImage)
		{
			// A negative count throws. 0 gives null text (no text height), 1 gives "A", and larger
			// counts give that many "A" lines joined by the environment newline, for example 3
			// produces three lines.
			if (textLineCount < 0)
				throw new ArgumentOutOfRangeException(nameof(textLineCount), textLineCount, "Number of text lines cannot be negative.");
			string cellDataValue;
			switch (textLineCount)
			{
				case 0:
					cellDataValue = null;
					break;
				case 1:
					cellDataValue = "A";
					break;
				default:
					var sbText = new System.Text.StringBuilder();
					for (int i = 0; i < textLineCount - 1; i++)
						sbText.AppendLine("A");
					sbText.Append("A");
					cellDataValue = sbText.ToString();
					break;
			}
			// Image index 0 only asks for image-list space to be included in the height. -1 means
			// no image.
			int cellDataImageIndex = hasImage ? 0 : -1;

			// A temporary Graphics is created for measuring and disposed when the calculation
			// ends.
			using (Graphics grfx = this.CreateGraphics())
			{
				int maxHeight = 0;
				// With a single column, the default column pattern's cell style is measured. The
				// loop below starts at order 1, so it would skip that column.
				if (fColCount == 1)
				{
					var colPattern = fDefaultCol;
					var colCellStyle = colPattern.CellStyle;
					maxHeight = GetPreferredContentsWithIndentsHeight(grfx, colCellStyle, cellDataValue, cellDataImageIndex);
				}
				else
				{
					// Scrollable columns
					for (int colOrder = 1; colOrder < fColCount; colOrder++)
					{
						int colIndex = fColIdxFromOrd[colOrder];
						iGColData col = fColDatas[colIndex];

						// Hidden columns do not affect the preferred height. With no columns at
						// all, maxHeight stays 0 before the grid line and row header are added.
						if (IsColVisible(col.Visible, col.ShowWhenGrouped, colIndex)) // filter out hidden columns
						{
							int zoneMaxCellHeight = GetPreferredContentsWithIndentsHeight(grfx, col.CellStyle, cellDataValue, cellDataImageIndex);
							if (zoneMaxCellHeight > maxHeight)
								maxHeight = zoneMaxCellHeight;
						}
					}
				}

				// The height of a horizontal grid line is added once, so the result is a full row
				// pitch rather than just the content height.
				maxHeight += fHGridLinesStyle.Width; // add the horizontal grid lines
				// Row -1 is passed because no actual row is being sized, only the row header's
				// preferred height in general.
				IncludeRowHdrHeightInAutoHeightRowResult(-1, ref maxHeight, grfx);

				return maxHeight;
			}
		}

		/// <summary>
		/// Measures a synthetic cell: no cell-level style, the default row's cell style and the
		/// given column cell style. rowIndex -1 selects the synthetic-contents path, and an
		/// unlimited width means only explicit newlines create extra lines. atLeastOneTextRow is
		/// false, so null text adds no text height.
		/// </summary>
		private int GetPreferredContentsWithIndentsHeight(Graphics grfx, iGCellStyle colCellStyle, string cellDataValue, int cellDataImageIndex)
		{
			iGCellStyle rowCellStyle = fDefaultRow.CellStyle;
			iGCellStyle cellStyle = null; // always null
			Font font = GetUniCellFont(iGGridSection.Cells, -1, int.MinValue, cellStyle, rowCellStyle, colCellStyle, iGControlState.Normal, false, false, false, false);
			int cellMaxHeight = GetUniCellContentsWithIndentsHeight(iGGridSection.Cells,
				grfx, -1, int.MinValue, font, int.MaxValue,
				cellDataValue, null, cellDataImageIndex,
				cellStyle, rowCellStyle, colCellStyle,
				null, -1,
				false, false
			);

			return cellMaxHeight;
		}

		/// <summary>
		/// Header rows are auto-sized one by one, from the last row back to the first.
		/// </summary>
		internal void AutoHeightHeader(bool adjustScrollBarsIfRedraw)
		{
			for (int i = fHeaderRowCount - 1; i >= 0; i--)
				AutoHeightHeaderRow(i, adjustScrollBarsIfRedraw);
		}

		#endregion GetUniCellContentsWithIndentsWidth & Height
	}
}
