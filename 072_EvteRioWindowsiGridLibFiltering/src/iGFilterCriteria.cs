using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib.Filtering
{
	/// <summary>
	/// Represents a custom condition (operator and parameter) to be containing in <see cref="iGFilterCriteria"/>.
	/// </summary>
	public class iGFilterCondition
	{
		/// <summary>
		/// A filter condition operator.
		/// </summary>
		public iGFilterConditionOperator Operator;

		/// <summary>
		/// An operator parameter.
		/// </summary>
		public string Parameter;

		/// <summary>
		/// Initializes a new instance of the <see cref="iGFilterCondition"/> class.
		/// </summary>
		/// <param name="operator">An operator for the filter condition.</param>
		/// <param name="parameter">The operator parameter.</param>
		public iGFilterCondition(iGFilterConditionOperator @operator, string parameter)
		{
			Operator = @operator;
			Parameter = parameter;
		}
	}

	/// <summary>
	/// Represents a filter item consisting of value and text.
	/// </summary>
	public class iGFilterItem
	{
		/// <summary>
		/// A filter value. This value is used by the filter mechanism to check whether a cell text matches the filter.
		/// </summary>
		public object Value;

		/// <summary>
		/// A filter text. This text is displayed in the item list.
		/// </summary>
		public string Text;

		/// <summary>
		/// Initializes a new instance of the <see cref="iGFilterItem"/> class.
		/// </summary>
		/// <param name="value">An item value.</param>
		/// <param name="text">An item text.</param>
		public iGFilterItem(object value, string text)
		{
			Value = value;
			Text = text;
		}
	}

	/// <summary>
	/// Represents a filter criteria for one filtered column.
	/// </summary>
	public class iGFilterCriteria
	{
		/// <summary>
		/// The three lists are created once and are only exposed by reference, so callers fill them
		/// directly rather than replacing them.
		/// </summary>
		private readonly List<iGFilterItem> fSelectedValues = new List<iGFilterItem>();
		private readonly List<CheckState> fSelectedCheckStates = new List<CheckState>();
		private readonly List<iGFilterCondition> fCustomConditions = new List<iGFilterCondition>();
		private bool fSelectAllItems;
		private iGFilterConditionsCombineMode fCustomConditionsCombineMode;
		private string fAddSelectedValueFormatString;
		private IFormatProvider fAddSelectedValueFormatProvider;

		/// <summary>
		/// Indicates whether all items in the filter box are selected.
		/// </summary>
		public bool SelectAllItems
		{
			get
			{
				return fSelectAllItems;
			}
			set
			{
				fSelectAllItems = value;
			}
		}

		/// <summary>
		/// A collection of items that have been selected in the filter box (except the <see cref="CheckState"/>-based items).
		/// </summary>
		public List<iGFilterItem> SelectedValues
		{
			get
			{
				return fSelectedValues;
			}
		}

		/// <summary>
		/// A collection of <see cref="CheckState"/>-based items that have been selected in the filter box.
		/// </summary>
		public List<CheckState> SelectedCheckStates
		{
			get
			{
				return fSelectedCheckStates;
			}
		}

		/// <summary>
		/// A collection of custom conditions that have been selected in the filter box.
		/// </summary>
		public List<iGFilterCondition> CustomConditions
		{
			get
			{
				return fCustomConditions;
			}
		}

		/// <summary>
		/// Indicates the way custom conditions are combined.
		/// </summary>
		public iGFilterConditionsCombineMode CustomConditionsCombineMode
		{
			get
			{
				return fCustomConditionsCombineMode;
			}
			set
			{
				fCustomConditionsCombineMode = value;
			}
		}

		/// <summary>
		/// A format string used to construct item text by the <see cref="AddSelectedValue(object)"/> method.
		/// </summary>
		public string AddSelectedValueFormatString
		{
			get
			{
				return fAddSelectedValueFormatString;
			}
			set
			{
				fAddSelectedValueFormatString = value;
			}
		}

		/// <summary>
		/// Gets or sets an <see cref="IFormatProvider"/> used by the <see cref="AddSelectedValue(object)"/> method to
		/// produce a culture-specific representation of an item text.
		/// </summary>
		public IFormatProvider AddSelectedValueFormatProvider
		{
			get
			{
				return fAddSelectedValueFormatProvider;
			}
			set
			{
				fAddSelectedValueFormatProvider = value;
			}
		}

		/// <summary>
		/// Adds a new selected value to the <see cref="SelectedValues"/> collection with a text automatically produced
		/// according to the <see cref="AddSelectedValueFormatString"/> and <see cref="AddSelectedValueFormatProvider"/> properties.
		/// Use the <see cref="AddSelectedValue(object, string)"/> method if you wish to explicitly specify item text.
		/// </summary>
		/// <param name="value">An item value.</param>
		public void AddSelectedValue(object value)
		{
			// A null value is silently ignored, so it never produces an item; the two-argument
			// overload has no such check and stores null as given.
			if (value == null)
			{
				return;
			}

			string toStr;
			// With no format string the text is the value's own ToString. Otherwise string.Format
			// is used with the value as argument {0}, so a format string such as "{0:N2}" turns
			// 1234.5 into "1,234.50" under an invariant or English provider, and a null provider
			// means the current culture.
			if (string.IsNullOrEmpty(fAddSelectedValueFormatString))
			{
				toStr = value.ToString();
			}
			else
			{
				toStr = string.Format(fAddSelectedValueFormatProvider, fAddSelectedValueFormatString, value);
			}

			// Duplicates are not rejected here; SetFilterCriteria later keeps only the first item
			// for each text within a value type.
			fSelectedValues.Add(new iGFilterItem(value, toStr));
		}

		/// <summary>
		/// Adds a new selected value to the <see cref="SelectedValues"/> collection with a specified text.
		/// </summary>
		/// <param name="value">A item value.</param>
		/// <param name="text">A item text.</param>
		public void AddSelectedValue(object value, string text)
		{
			fSelectedValues.Add(new iGFilterItem(value, text));
		}

		/// <summary>
		/// Adds a custom condition to the <see cref="CustomConditions"/> collection.
		/// </summary>
		/// <param name="operator">An operator.</param>
		/// <param name="parameter">An operator parameter.</param>
		public void AddCustomCondition(iGFilterConditionOperator @operator, string parameter)
		{
			fCustomConditions.Add(new iGFilterCondition(@operator, parameter));
		}
	}
}
