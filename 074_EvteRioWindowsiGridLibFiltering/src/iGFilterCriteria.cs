using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib.Filtering
{
  /// <summary>
  /// Defines a filter criteria that consists of a select list and a custom condition list.
  /// </summary>
  /// <remarks>
  /// The select list consists of a list of iGFilterItems where each one stores the typed value and
  /// the corresponding text, and a list of CheckState values for quickly checking/unchecking all items
  /// in the list box.
  /// <br/><br/>
  /// The custom condition list consists of a list of filter conditions built with
  /// iGFilterConditionOperator operator and user-entered parameter.
  /// <br/><br/>
  /// To get or set the filter criteria of a column, use the iGColAutoFilter's
  /// GetFilterCriteria and SetFilterCriteria methods:
  /// <code>
  /// iGFilterCriteria crit = new iGFilterCriteria();
  /// crit.AddSelectedValue(12.14);
  /// crit.AddSelectedValue(new DateTime(2009, 12, 1), "first day of December");
  /// crit.CustomConditionsCombineMode = iGFilterConditionsCombineMode.Or;
  /// crit.AddCustomCondition(iGFilterConditionOperator.GreaterOrEqual, "10");
  /// crit.AddCustomCondition(iGFilterConditionOperator.EndsWith, "major");
  /// colAutoFilter.SetFilterCriteria(crit);
  /// </code>
  /// </remarks>
  /// <seealso cref="iGColAutoFilter.GetFilterCriteria"/>
  /// <seealso cref="iGColAutoFilter.SetFilterCriteria"/>
  public class iGFilterCriteria
  {
    /// <summary>
    /// The three lists are readonly and exposed directly, so callers may add to or clear them but
    /// never replace them.
    /// </summary>
    private readonly List<iGFilterItem> fSelectedValues = new List<iGFilterItem>();
    /// <summary>
    /// Check states are kept apart from typed values so that whole-list selections can be stored
    /// without a typed value.
    /// </summary>
    private readonly List<CheckState> fSelectedCheckStates = new List<CheckState>();
    private readonly List<iGFilterCondition> fCustomConditions = new List<iGFilterCondition>();
    private bool fSelectAllItems;
    private iGFilterConditionsCombineMode fCustomConditionsCombineMode;
    private string fAddSelectedValueFormatString;
    private IFormatProvider fAddSelectedValueFormatProvider;

    #region Props

    /// <summary>
    /// Determines whether to select all items in a filter box.
    /// </summary>
    public bool SelectAllItems
    {
      get { return fSelectAllItems; }
      set { fSelectAllItems = value; }
    }

    /// <summary>
    /// Gets the list of typed values that correspond to selected items.
    /// </summary>
    /// <remarks>
    /// Use the AddSelectedValue method to add new items.
    /// </remarks>
    /// <seealso cref="AddSelectedValue(Object)" />
    /// <seealso cref="AddSelectedValue(object, string)" />
    public List<iGFilterItem> SelectedValues
    {
      get { return fSelectedValues; }
    }

    /// <summary>
    /// Gets the list of CheckState for quickly selecting/deselecting all items.
    /// </summary>
    public List<CheckState> SelectedCheckStates
    {
      get { return fSelectedCheckStates; }
    }

    /// <summary>
    /// Gets the list of custom conditions.
    /// </summary>
    /// <remarks>
    /// Use the AddCustomCondition method to add new conditions.
    /// </remarks>
    /// <seealso cref="AddCustomCondition" />
    public List<iGFilterCondition> CustomConditions
    {
      get { return fCustomConditions; }
    }

     /// <summary>
    /// Defines how to combine the filter conditions in the CustomConditions property.
    /// </summary>
    public iGFilterConditionsCombineMode CustomConditionsCombineMode
    {
      get { return fCustomConditionsCombineMode; }
      set { fCustomConditionsCombineMode = value; }
    }

    /// <summary>
    /// Gets or sets the format string used when converting the values added by AddSelectedValue
    /// method to strings.
    /// </summary>
    /// <remarks>
    /// The format string is passed to the [String].Format(IFormatProvider, String, Object[]) method as a second parameter.
    /// It is also used only when AddSelectedValue(object) method is called.
    ///  </remarks>
    /// <seealso cref="AddSelectedValue(object)"/>
    /// <seealso cref="AddSelectedValueFormatProvider"/>
    public string AddSelectedValueFormatString
    {
      get { return fAddSelectedValueFormatString; }
      set { fAddSelectedValueFormatString = value; }
    }

    /// <summary>
    /// Gets or sets the format provider used when converting the values added by
    /// AddSelectedValue method to strings.
    /// </summary>
    /// <remarks>
    /// The format provider is passed to the [String].Format(IFormatProvider, String, Object[]) method as the first parameter.
    /// It is also used only when AddSelectedValue(object) method is called.
    /// </remarks>
    /// <seealso cref="AddSelectedValue(object)"/>
    /// <seealso cref="AddSelectedValueFormatString"/>
    public IFormatProvider AddSelectedValueFormatProvider
    {
      get { return fAddSelectedValueFormatProvider; }
      set { fAddSelectedValueFormatProvider = value; }
    }
    #endregion

    #region Methods

    /// <summary>
    /// Adds the new item to the list of selected values.
    /// </summary>
    /// <param name="value">The typed value of the item. Its text is created using the
    /// AddSelectedValueFormatString and AddSelectedValueFormatProvider properties.</param>
    /// <seealso cref="SelectedValues" />
    /// <seealso cref="AddSelectedValueFormatString" />
    /// <seealso cref="AddSelectedValueFormatProvider" />
    public void AddSelectedValue(object value)
    {
      // A null value is silently ignored, so it never reaches the selected list; the two-argument
      // overload has no such check and stores null.
      if (value == null)
        return;

      string text;
      // Without a format string the text comes from ToString; the format provider only takes
      // effect when a format string is set.
      if (string.IsNullOrEmpty(fAddSelectedValueFormatString))
        text = value.ToString();
      else
        text = string.Format(fAddSelectedValueFormatProvider, fAddSelectedValueFormatString, value);

      fSelectedValues.Add(new iGFilterItem(value, text));
    }

    /// <summary>
    /// Adds the new item to the list of selected values.
    /// </summary>
    /// <param name="value">The typed value of the item.</param>
    /// <param name="text">The text of the item.</param>
    /// <seealso cref="SelectedValues" />
    public void AddSelectedValue(object value, string text)
    {
      // The text is stored as given and is not derived from the value, so the format properties
      // have no effect here.
      fSelectedValues.Add(new iGFilterItem(value, text));
    }

    /// <summary>
    /// Adds the new custom filter condition to the list of custom conditions.
    /// </summary>
    /// <param name="operator">The condition operator.</param>
    /// <param name="parameter">The condition parameter.</param>
    /// <seealso cref="CustomConditions" />
    public void AddCustomCondition(iGFilterConditionOperator @operator, string parameter)
    {
      // Conditions are stored unchecked; undefined ones are dropped only when the criteria are
      // applied to a column.
      fCustomConditions.Add(new iGFilterCondition(@operator, parameter));
    }
    #endregion

  }
}
