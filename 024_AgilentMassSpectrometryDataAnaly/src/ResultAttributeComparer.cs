/*
 * Compares result-attribute objects by one attribute for sorting. Missing values go last, and a
 * descending sort reverses only the order of present values.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Orders objects by the value of one result attribute in the given direction. Objects without a value
    /// (or null) come after those with one, in either direction.
    /// </summary>
    public class ResultAttributeComparer : IComparer<IResultAttributes>
    {
        private readonly ResultAttribute m_attribute;
        private readonly SortDirection m_direction;

        public ResultAttributeComparer(ResultAttribute attribute, SortDirection direction)
        {
            m_attribute = attribute;
            m_direction = direction;
        }

        int IComparer<IResultAttributes>.Compare(IResultAttributes x, IResultAttributes y)
        {
            bool xHas = x != null && x.HasValue(m_attribute);
            bool yHas = y != null && y.HasValue(m_attribute);
            // This returns before the direction is applied. If x has a value and y has none, the
            // result is -1, so y sorts after x in both directions.
            if (!xHas || !yHas)
                return xHas == yHas ? 0 : (xHas ? -1 : 1);

            object xValue = x.Value(m_attribute);
            object yValue = y.Value(m_attribute);
            int result;
            IComparable comparable = xValue as IComparable;
            // Values compare directly only when x's value is IComparable and both have the same
            // runtime type. Otherwise their value strings compare in the current culture, so "10"
            // sorts before "9".
            if (comparable != null && yValue != null && xValue.GetType() == yValue.GetType())
                result = comparable.CompareTo(yValue);
            else
                result = string.Compare(x.ValueString(m_attribute), y.ValueString(m_attribute), StringComparison.CurrentCulture);

            // Three members of SortDirection count as descending; any other value sorts ascending.
            bool descending = m_direction == SortDirection.Descending || m_direction == SortDirection.DESCENDING ||
                m_direction == SortDirection.Descend;
            return descending ? -result : result;
        }
    }
}
