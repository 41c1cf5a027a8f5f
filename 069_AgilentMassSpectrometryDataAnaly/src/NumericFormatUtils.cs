using System;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Formats numbers with a column's custom format, or to a number of significant digits.
    /// </summary>
    public static class NumericFormatUtils
    {
        /// <summary>
        /// The value in the custom format (its format string and provider); with no format, the
        /// general format of the given culture.
        /// </summary>
        public static string ToString(double value, INumericCustomFormat format)
        {
            return ToString(value, format, System.Globalization.CultureInfo.CurrentCulture);
        }

        public static string ToString(double value, INumericCustomFormat format, IFormatProvider provider)
        {
            if (format == null)
            {
                return value.ToString(provider);
            }
            // A format that is its own ICustomFormatter (significant figures, "$s4") formats the value
            // itself; double.ToString would not ask it.
            ICustomFormatter formatter = format.FormatProvider == null ? null : format.FormatProvider.GetFormat(typeof(ICustomFormatter)) as ICustomFormatter;
            if (formatter != null)
            {
                return formatter.Format(format.FormatString, value, provider);
            }
            return value.ToString(format.FormatString, format.FormatProvider ?? provider);
        }

        /// <summary>
        /// A date/time in the custom format (e.g. a date column's "yyyy-MM-dd"); with no format, the
        /// general format of the current culture.
        /// </summary>
        public static string ToString(DateTime value, INumericCustomFormat format)
        {
            return ToString(value, format, CultureInfo.CurrentCulture);
        }

        public static string ToString(DateTime value, INumericCustomFormat format, IFormatProvider provider)
        {
            if (format == null)
            {
                return value.ToString(provider);
            }
            return value.ToString(format.FormatString, format.FormatProvider ?? provider);
        }

        /// <summary>
        /// The value rounded to the given number of significant digits, written without exponent:
        /// 1234.5 to 3 digits gives "1230", 0.012345 gives "0.0123".
        /// </summary>
        public static string ToSignificantDigits(double value, int digits, IFormatProvider provider)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return value.ToString(provider);
            }
            if (value == 0.0 || digits <= 0)
            {
                return (0.0).ToString("F0", provider);
            }
            int magnitude = (int)Math.Floor(Math.Log10(Math.Abs(value)));
            int decimals = digits - 1 - magnitude;
            if (decimals >= 0)
            {
                decimals = Math.Min(decimals, 15);
                return Math.Round(value, decimals, MidpointRounding.AwayFromZero).ToString("F" + decimals.ToString(CultureInfo.InvariantCulture), provider);
            }
            double scale = Math.Pow(10.0, -decimals);
            return (Math.Round(value / scale, MidpointRounding.AwayFromZero) * scale).ToString("F0", provider);
        }

        public static string ToSignificantDigits(float value, int digits, IFormatProvider provider)
        {
            return ToSignificantDigits((double)value, digits, provider);
        }

        /// <summary>A custom format of a .NET numeric or date-time format string in the current culture.</summary>
        public static INumericCustomFormat FromFormatString(string format)
        {
            return new NumericFormat.StandardFormat(format);
        }

        public static INumericCustomFormat CreateSignificantFiguresFormat(int digits)
        {
            return new NumericFormat.SignificantFiguresFormat(digits);
        }
    }
}
