// Stands in for the Quant utilities' StringUtil: values for the audit-trail texts, in a column's number format.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System.Collections.Generic;
    using System.Globalization;

    public static class StringUtil
    {
        public static string FormatValue(double value, INumericCustomFormat format)
        {
            return NumericFormatUtils.ToString(value, format, CultureInfo.CurrentUICulture);
        }

        public static string Concat(IEnumerable<string> values, string separator)
        {
            return values == null ? string.Empty : string.Join(separator, values);
        }
    }
}
