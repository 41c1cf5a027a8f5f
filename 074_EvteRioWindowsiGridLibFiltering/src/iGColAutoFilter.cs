using System.Collections.Generic;
using System.Windows.Forms;
using System;

namespace EvteRio.Windows.iGridLib.Filtering
{
  /// <summary>
  /// Provides access to the autofilter of a single column.
  /// </summary>
  /// <seealso cref="iGAutoFilterManager.Cols" />
  /// <remarks>
  /// Use the GetFilterCriteria and SetFilterCriteria methods to get or set the column filter.
  /// </remarks>
  public sealed class iGColAutoFilter
  {
    #region Fields

    /// <summary>
    /// A lightweight handle: all state lives in the manager, addressed by the column index.
    /// </summary>
    private readonly iGAutoFilterManager fAFM;
    private readonly int fColIndex;

    #endregion

    /// <summary>
    /// The index is not checked here; it is passed on to the manager on every call.
    /// </summary>
    internal iGColAutoFilter(iGAutoFilterManager afm, int colIndex)
    {
      fAFM = afm;
      fColIndex = colIndex;
    }

    #region Props

    /// <summary>
    /// Gets a value indicating whether the autofilter already exist in the column.
    /// </summary>
    /// <seealso cref="iGAutoFilterManager.CreateColAutoFilter(int)" />
    public bool IsCreated
    {
      get { return fAFM.IsColAutoFilterCreated(fColIndex); }
    }

    /// <summary>
    /// Gets a value indicating whether some filter is applied to the column.
    /// </summary>
    public bool IsFilterApplied
    {
      get { return fAFM.IsColFilterApplied(fColIndex); }
    }

    /// <summary>
    /// Gets or sets the filter criteria in the XML format represented as the String object.
    /// </summary>
    public string FilterAsXmlString
    {
      get { return fAFM.GetColFilterAsXmlString(fColIndex); }
      set { fAFM.SetColFilterAsXmlString(fColIndex, value); }
    }
    #endregion

    #region Methods

    /// <summary>
    /// Shows the filter box for the column.
    /// </summary>
    public void ShowFilterBox()
    {
      fAFM.ShowFilterBox(fColIndex);
    }

    /// <summary>
    /// Removes the filter from the filter button associated with the column.
    /// </summary>
    public void Clear()
    {
      // Clearing replaces the criteria with an empty set and then refilters the grid at once.
      fAFM.SetColFilterCriteriaInternal(fColIndex, new iGAutoFilterManager.iGFilterCriteriaInternal());
      fAFM.ReapplyFilter();
    }

    /// <summary>
    /// Returns a string that represents the current filter criteria.
    /// </summary>
    public override string ToString()
    {
      // A column without criteria gives an empty string rather than null.
      iGAutoFilterManager.iGFilterCriteriaInternal filterCriteria = fAFM.GetColFilterCriteriaInternal(fColIndex);
      return filterCriteria == null ? string.Empty : filterCriteria.GetToolTipText(fAFM);
    }

    /// <summary>
    /// Sets the new filter criteria for the column.
    /// </summary>
    /// <param name="filterCriteria">The iGFilterCriteria object containing filter criteria.</param>
    /// <seealso cref="iGFilterCriteria"/>
    /// <seealso cref="GetFilterCriteria"/>
    public void SetFilterCriteria(iGFilterCriteria filterCriteria)
    {
      // Null criteria throw; use Clear to remove a filter.
      if (filterCriteria == null)
        throw new ArgumentNullException("filterCriteria");

      iGAutoFilterManager.iGFilterCriteriaInternal internalCriteria =
        new iGAutoFilterManager.iGFilterCriteriaInternal();

      // Select-all means the selected values and check states are ignored and not copied.
      internalCriteria.SelectAllItems = filterCriteria.SelectAllItems;

      if (!filterCriteria.SelectAllItems)
      {
        // first, set the custom list selection
        foreach (iGFilterItem item in filterCriteria.SelectedValues)
        {
          if (item == null)
            continue;

          object value = item.Value;
          string text = item.Text;

          // Items are grouped by value type, each group keyed by display text.
          iGAutoFilterManager.iGFilterValueType valueType = iGAutoFilterManager.FilterValueTypeForValue(value);
          SortedDictionary<string, object> selectedItemsForType = internalCriteria.SelectedItems[(int)valueType];
          // Duplicate texts within one type keep the first item; later ones are skipped.
          if (selectedItemsForType.ContainsKey(text))
            continue; // already there

          // Text-type values are stored as strings, so other objects of that type are compared by
          // their text.
          object itemToStore = (valueType == iGAutoFilterManager.iGFilterValueType.Text) ? value.ToString() : value;

          selectedItemsForType.Add(text, itemToStore);
        }

        // then, the non-custom items
        SortedDictionary<string, object> selectedCheckStates = internalCriteria.SelectedItems[0];
        // Check states go into slot 0, keyed by their collection key; duplicates are dropped.
        foreach (CheckState state in filterCriteria.SelectedCheckStates)
        {
          string key = iGAutoFilterManager.CheckStateToCollectionKey(state);
          if (!selectedCheckStates.ContainsKey(key))
            selectedCheckStates.Add(key, state);
        }
      }

      // conditions
      internalCriteria.CustomConditionsCombineMode = filterCriteria.CustomConditionsCombineMode;

      foreach (iGFilterCondition condition in filterCriteria.CustomConditions)
      {
        // Conditions with no defined operator or parameter are dropped, so they are never stored.
        if (iGAutoFilterManager.IsFilterConditionDefined(condition.Operator, condition.Parameter))
          internalCriteria.CustomConditions.Add(new iGAutoFilterManager.iGFilterConditionInternal(condition.Operator,
                                                                           condition.Parameter));
      }

      // The criteria are only stored; unlike Clear, the filter is not reapplied here.
      fAFM.SetColFilterCriteriaInternal(fColIndex, internalCriteria);
    }

    /// <summary>
    /// Gets current filter criteria for the column.
    /// </summary>
    /// <returns><b>Null</b> when the filter is empty (all items are selected), otherwise the configured iGFilterCriteria instance.</returns>
    /// <seealso cref="iGFilterCriteria"/>
    /// <seealso cref="SetFilterCriteria"/>
    public iGFilterCriteria GetFilterCriteria()
    {
      // Null means the column has no criteria set.
      iGAutoFilterManager.iGFilterCriteriaInternal internalCriteria = fAFM.GetColFilterCriteriaInternal(fColIndex);
      if (internalCriteria == null)
        return null;

      iGFilterCriteria publicCriteria = new iGFilterCriteria();
      publicCriteria.SelectAllItems = internalCriteria.SelectAllItems;

      // The bound is inclusive: slot 0 holds check states, slots 1 and above hold typed values.
      for (int i = 0; i <= iGAutoFilterManager.cFilterValueTypesMax; i++)
      {
        SortedDictionary<string, object> itemsForType = internalCriteria.SelectedItems[i];
        if (i == 0)
        {
          foreach (KeyValuePair<string, object> pair in itemsForType)
            publicCriteria.SelectedCheckStates.Add((CheckState)pair.Value);
        }
        else
        {
          // Items come back in key order within each type, not in the order they were added.
          foreach (KeyValuePair<string, object> pair in itemsForType)
            publicCriteria.SelectedValues.Add(new iGFilterItem(pair.Value, pair.Key));
        }
      }

      publicCriteria.CustomConditionsCombineMode = internalCriteria.CustomConditionsCombineMode;

      foreach (iGAutoFilterManager.iGFilterConditionInternal condition in internalCriteria.CustomConditions)
      {
        publicCriteria.CustomConditions.Add(new iGFilterCondition(condition.Operator, condition.Parameter));
      }

      return publicCriteria;
    }
    #endregion
  }
}
