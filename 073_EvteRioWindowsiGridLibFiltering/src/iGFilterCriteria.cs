/*
 * Defines plain data carriers for describing a column filter from outside the manager: a condition
 * as an operator plus parameter text, an item as a value plus display text, and criteria that
 * group selected values, check states, custom conditions and their combine mode.
 * iGColAutoFilter.SetFilterCriteria reads these lists, and GetFilterCriteria fills a fresh
 * instance. The list properties cannot be replaced, but their contents can be changed freely.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib.Filtering {
    public class iGFilterCondition {
        public iGFilterConditionOperator Operator;
        public string Parameter;

        public iGFilterCondition(iGFilterConditionOperator @operator, string parameter) {
            Operator = @operator;
            Parameter = parameter;
        }
    }

    public class iGFilterItem {
        public object Value;
        public string Text;

        public iGFilterItem(object value, string text) {
            Value = value;
            Text = text;
        }
    }

    public class iGFilterCriteria {
        private bool fSelectAllItems;
        private readonly List<iGFilterItem> fSelectedValues = new List<iGFilterItem>();
        private readonly List<CheckState> fSelectedCheckStates = new List<CheckState>();
        private readonly List<iGFilterCondition> fCustomConditions = new List<iGFilterCondition>();
        private iGFilterConditionsCombineMode fCustomConditionsCombineMode;
        /// <summary>
        /// These two fields are used only by the one-argument AddSelectedValue to build display
        /// text.
        /// </summary>
        private string fAddSelectedValueFormatString;
        private IFormatProvider fAddSelectedValueFormatProvider;

        public bool SelectAllItems {
            get { return fSelectAllItems; }
            set { fSelectAllItems = value; }
        }

        public List<iGFilterItem> SelectedValues {
            get { return fSelectedValues; }
        }

        public List<CheckState> SelectedCheckStates {
            get { return fSelectedCheckStates; }
        }

        public List<iGFilterCondition> CustomConditions {
            get { return fCustomConditions; }
        }

        public iGFilterConditionsCombineMode CustomConditionsCombineMode {
            get { return fCustomConditionsCombineMode; }
            set { fCustomConditionsCombineMode = value; }
        }

        public string AddSelectedValueFormatString {
            get { return fAddSelectedValueFormatString; }
            set { fAddSelectedValueFormatString = value; }
        }

        public IFormatProvider AddSelectedValueFormatProvider {
            get { return fAddSelectedValueFormatProvider; }
            set { fAddSelectedValueFormatProvider = value; }
        }

        /// <summary>
        /// Null values are ignored. Without a format string, the text is value.ToString(). With
        /// one, string.Format applies it through the provider, so "{0:N2}" with 1234.5 under an
        /// en-US provider gives "1,234.50".
        /// </summary>
        public void AddSelectedValue(object value) {
            if (value == null) {
                return;
            }
            string text;
            if (string.IsNullOrEmpty(fAddSelectedValueFormatString)) {
                text = value.ToString();
            }
            else {
                text = string.Format(fAddSelectedValueFormatProvider,
                                     fAddSelectedValueFormatString, value);
            }
            fSelectedValues.Add(new iGFilterItem(value, text));
        }

        /// <summary>
        /// Unlike the one-argument overload, this stores the value and text exactly as given,
        /// including a null value.
        /// </summary>
        public void AddSelectedValue(object value, string text) {
            fSelectedValues.Add(new iGFilterItem(value, text));
        }

        /// <summary>
        /// Conditions are stored without checks. SetFilterCriteria later drops any that
        /// IsFilterConditionDefined rejects.
        /// </summary>
        public void AddCustomCondition(iGFilterConditionOperator @operator, string parameter) {
            fCustomConditions.Add(new iGFilterCondition(@operator, parameter));
        }
    }
}
