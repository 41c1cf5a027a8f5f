using System.Collections.Generic;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib.Filtering
{
	/// <summary>
	/// Represents an object used to automatically filter a column by using column filter buttons.
	/// </summary>
	public sealed class iGColAutoFilter
	{
		/// <summary>
		/// Gets a value indicating whether the filter object has been automatically created for a column.
		/// Filter objects are automatically created only for filterable columns when the <see cref="iGAutoFilterManager"/>
		/// is attached to a grid with the <see cref="iGAutoFilterManager.AttachToGrid"/> method.
		/// </summary>
		public bool IsCreated
		{
			get
			{
				// Each call goes through the manager using the stored column index, so this object
				// holds no filter state of its own.
				return fAFM.IsColAutoFilterCreated(fColIndex);
			}
		}

		/// <summary>
		/// Gets or sets a filter criteria for a column in the form of an XML string.
		/// </summary>
		public string FilterAsXmlString
		{
			get
			{
				return fAFM.GetColFilterAsXmlString(fColIndex);
			}
			set
			{
				fAFM.SetColFilterAsXmlString(fColIndex, value);
			}
		}

		internal iGColAutoFilter(iGAutoFilterManager afm, int colIndex)
		{
			fAFM = afm;
			fColIndex = colIndex;
		}

		/// <summary>
		/// Opens a filter box displaying items of a column it references.
		/// </summary>
		public void ShowFilterBox()
		{
			fAFM.ShowFilterBox(fColIndex);
		}

		/// <summary>
		/// Clears all criterion of a filter for a column it references.
		/// Also reapplies the filter to update the target grid.
		/// </summary>
		public void Clear()
		{
			// An empty internal criteria replaces the old one, and then the filter is reapplied at
			// once so the grid shows the change.
			fAFM.SetColFilterCriteriaInternal(fColIndex, new iGAutoFilterManager.iGFilterCriteriaInternal());
			fAFM.ReapplyFilter();
		}

		/// <summary>
		/// Returns a string representation of the criteria of a filter for a column it references.
		/// </summary>
		/// <returns>A string representation of a filter for a column.</returns>
		public override string ToString()
		{
			iGAutoFilterManager.iGFilterCriteriaInternal critInt = fAFM.GetColFilterCriteriaInternal(fColIndex);
			// An empty string is returned when the column has no criteria.
			return critInt != null ? critInt.GetToolTipText(fAFM) : string.Empty;
		}

		/// <summary>
		/// Sets a filter criteria for a column that this filter references.
		/// </summary>
		/// <param name="filterCriteria">An <see cref="iGFilterCriteria"/> object to assign a filter for a column with.</param>
		public void SetFilterCriteria(iGFilterCriteria filterCriteria)
		{
			iGAutoFilterManager.iGFilterCriteriaInternal critInt = new iGAutoFilterManager.iGFilterCriteriaInternal();
			critInt.SelectAllItems = filterCriteria.SelectAllItems;

			// When all items are selected, the chosen values and check states are ignored and only
			// custom conditions are copied.
			if (!filterCriteria.SelectAllItems)
			{
				foreach (iGFilterItem item in filterCriteria.SelectedValues)
				{
					// Null items are skipped rather than rejected.
					if (item != null)
					{
						object itemValue = item.Value;
						string itemText = item.Text;
						iGAutoFilterManager.iGFilterValueType itemValueType = iGAutoFilterManager.FilterValueTypeForValue(itemValue);

						// Items are grouped by value type in separate sorted subsets keyed by item
						// text, so two items with equal text share one entry only within the same
						// type.
						SortedDictionary<string, object> itemsSubset = critInt.SelectedItems[(int) itemValueType];

						if (!itemsSubset.ContainsKey(itemText))
						{
							// Text-typed values are stored as their string form, so a value
							// entered as another type is compared as text.
							object realItemValue = itemValueType == iGAutoFilterManager.iGFilterValueType.Text ? itemValue.ToString() : itemValue;
							itemsSubset.Add(itemText, realItemValue);
						}
					}
				}

				// Subset 0 holds the check-state items, which is why GetFilterCriteria reads
				// subset 0 back as check states.
				SortedDictionary<string, object> checkStateItemsSubset = critInt.SelectedItems[0];
				foreach (CheckState checkState in filterCriteria.SelectedCheckStates)
				{
					string key = iGAutoFilterManager.CheckStateToCollectionKey(checkState);
					if (!checkStateItemsSubset.ContainsKey(key))
						checkStateItemsSubset.Add(key, checkState);
				}
			}

			critInt.CustomConditionsCombineMode = filterCriteria.CustomConditionsCombineMode;
			foreach (iGFilterCondition filterCondition in filterCriteria.CustomConditions)
			{
				// Conditions that the manager does not consider defined are dropped without an
				// error.
				if (iGAutoFilterManager.IsFilterConditionDefined(filterCondition.Operator, filterCondition.Parameter))
				{
					critInt.CustomConditions.Add(new iGAutoFilterManager.iGFilterConditionInternal(filterCondition.Operator, filterCondition.Parameter));
				}
			}

			// Unlike Clear, this does not reapply the filter, so the grid is not updated until a
			// reapply happens elsewhere.
			fAFM.SetColFilterCriteriaInternal(fColIndex, critInt);
		}

		/// <summary>
		/// Gets an <see cref="iGFilterCriteria"/> object representing a filter for a column it references.
		/// </summary>
		/// <returns>An <see cref="iGFilterCriteria"/> object representing a filter for a column.</returns>
		public iGFilterCriteria GetFilterCriteria()
		{
			// The returned object is a new copy; changing it does not affect the column filter
			// until it is passed to SetFilterCriteria.
			iGFilterCriteria retCrit = new iGFilterCriteria();

			iGAutoFilterManager.iGFilterCriteriaInternal critInt = fAFM.GetColFilterCriteriaInternal(fColIndex);
			retCrit.SelectAllItems = critInt.SelectAllItems;

			// The upper bound is inclusive, so every subset from 0 to cFilterValueTypesMax is
			// visited.
			for (int subsetNo = 0; subsetNo <= iGAutoFilterManager.cFilterValueTypesMax; subsetNo++)
			{
				SortedDictionary<string, object> subset = critInt.SelectedItems[subsetNo];
				if (subsetNo == 0)
				{
					foreach (KeyValuePair<string, object> item in subset)
					{
						retCrit.SelectedCheckStates.Add((CheckState) item.Value);
					}
				}
				else
				{
					foreach (KeyValuePair<string, object> item in subset)
					{
						// Items come back ordered by text within each type, and the stored value
						// is returned, so Text-typed values come back as strings.
						retCrit.SelectedValues.Add(new iGFilterItem(item.Value, item.Key));
					}
				}
			}

			retCrit.CustomConditionsCombineMode = critInt.CustomConditionsCombineMode;
			foreach (iGAutoFilterManager.iGFilterConditionInternal criteria in critInt.CustomConditions)
			{
				retCrit.CustomConditions.Add(new iGFilterCondition(criteria.Operator, criteria.Parameter));
			}

			return retCrit;
		}

		private readonly iGAutoFilterManager fAFM;
		private readonly int fColIndex;
	}
}
