/*
 * Gives callers a per-column handle that holds only the manager and a column index, and forwards
 * each call to the manager. SetFilterCriteria and GetFilterCriteria convert between the public
 * iGFilterCriteria shape and the manager's internal criteria. In the internal form, SelectedItems
 * is an array of dictionaries indexed by value type. Slot 0 holds check states keyed by a
 * collection key, and the higher slots hold values keyed by their display text. SetFilterCriteria
 * only stores the criteria, while Clear stores empty criteria and then reapplies the filter.
 */
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib.Filtering {
    public sealed class iGColAutoFilter {
        private readonly iGAutoFilterManager fAFM;
        private readonly int fColIndex;

        internal iGColAutoFilter(iGAutoFilterManager afm, int colIndex) {
            fAFM = afm;
            fColIndex = colIndex;
        }

        public bool IsCreated {
            get { return fAFM.IsColAutoFilterCreated(fColIndex); }
        }

        public bool IsFilterApplied {
            get { return fAFM.IsColFilterApplied(fColIndex); }
        }

        public string FilterAsXmlString {
            get { return fAFM.GetColFilterAsXmlString(fColIndex); }
            set { fAFM.SetColFilterAsXmlString(fColIndex, value); }
        }

        public void ShowFilterBox() {
            fAFM.ShowFilterBox(fColIndex);
        }

        /// <summary>
        /// Empty criteria are stored first so that ReapplyFilter runs against the cleared state.
        /// </summary>
        public void Clear() {
            fAFM.SetColFilterCriteriaInternal(fColIndex, new iGAutoFilterManager.iGFilterCriteriaInternal());
            fAFM.ReapplyFilter();
        }

        /// <summary>
        /// A column with no criteria yields an empty string rather than null.
        /// </summary>
        public override string ToString() {
            var filter = fAFM.GetColFilterCriteriaInternal(fColIndex);
            if (filter == null) {
                return string.Empty;
            }
            return filter.GetToolTipText(fAFM);
        }

        /// <summary>
        /// Selected values and check states are copied only when SelectAllItems is false, but
        /// custom conditions are copied either way.
        /// </summary>
        public void SetFilterCriteria(iGFilterCriteria filterCriteria) {
            if (filterCriteria == null) {
                throw new System.ArgumentNullException("filterCriteria");
            }

            var filter = new iGAutoFilterManager.iGFilterCriteriaInternal();
            filter.SelectAllItems = filterCriteria.SelectAllItems;
            if (!filterCriteria.SelectAllItems) {
                foreach (var item in filterCriteria.SelectedValues) {
                    // Null entries in SelectedValues are skipped rather than rejected.
                    if (item == null) {
                        continue;
                    }
                    var value = item.Value;
                    var valueText = item.Text;
                    var valueType = iGAutoFilterManager.FilterValueTypeForValue(value);
                    // regular items
                    var selectedOfType = filter.SelectedItems[(int) valueType];
                    if (!selectedOfType.ContainsKey(valueText)) {
                        // Text-typed values are stored as their string form, and other types keep
                        // the original object.
                        var normValue = valueType == iGAutoFilterManager.iGFilterValueType.Text
                                                ? value.ToString()
                                                : value;
                        selectedOfType.Add(valueText, normValue);
                    }
                }
                // check-state
                var csStateOfType = filter.SelectedItems[0];
                foreach (var checkState in filterCriteria.SelectedCheckStates) {
                    var key = iGAutoFilterManager.CheckStateToCollectionKey(checkState);
                    if (!csStateOfType.ContainsKey(key)) {
                        csStateOfType.Add(key, checkState);
                    }
                }
            }
            // custom conditions
            filter.CustomConditionsCombineMode = filterCriteria.CustomConditionsCombineMode;
            foreach (var cond in filterCriteria.CustomConditions) {
                // Conditions that the manager does not consider defined for their operator and
                // parameter are dropped silently.
                if (iGAutoFilterManager.IsFilterConditionDefined(cond.Operator, cond.Parameter)) {
                    filter.CustomConditions.Add(
                        new iGAutoFilterManager.iGFilterConditionInternal(cond.Operator,
                                                                          cond.Parameter));
                }
            }

            // The criteria are stored without reapplying the filter, unlike in Clear.
            fAFM.SetColFilterCriteriaInternal(fColIndex, filter);
        }

        /// <summary>
        /// Returns null when the column has no criteria. The loop bound is inclusive, so
        /// cFilterValueTypesMax is the last index read from SelectedItems.
        /// </summary>
        public iGFilterCriteria GetFilterCriteria() {
            var filter = fAFM.GetColFilterCriteriaInternal(fColIndex);
            if (filter == null) {
                return null;
            }

            var result = new iGFilterCriteria();
            result.SelectAllItems = filter.SelectAllItems;
            for (var t = 0; t <= iGAutoFilterManager.cFilterValueTypesMax; ++t) {
                var dict = filter.SelectedItems[t];
                // Slot 0 values are cast back to CheckState. Entries in the other slots become
                // items built from the stored value, which may be the stringified form, and the
                // key text.
                if (t == 0) {
                    foreach (var kv in dict) {
                        result.SelectedCheckStates.Add((CheckState) kv.Value);
                    }
                }
                else {
                    foreach (var kv in dict) {
                        result.SelectedValues.Add(new iGFilterItem(kv.Value, kv.Key));
                    }
                }
            }
            // custom conditions
            result.CustomConditionsCombineMode = filter.CustomConditionsCombineMode;
            foreach (var cond in filter.CustomConditions) {
                result.CustomConditions.Add(
                    new iGFilterCondition(cond.Operator, cond.Parameter));
            }
            return result;
        }
    }
}
