/*
 * Formats numbers to a set count of significant digits in two ways. As a .NET format provider,
 * GetFormat returns itself, and Format reads the digit count from a "$sN" format string. Through
 * CustomFormatBase, Format(double) uses the stored digit count. FormatString builds "$s" plus that
 * count, so passing FormatString and FormatProvider together gives the same digits. The rounding
 * itself is done by NumericFormatUtils.ToSignificantDigits.
 */
#region Namespaces
using System;
using System.Globalization;
#endregion
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.NumericFormat
{
    public class SignificantFiguresFormat : CustomFormatBase, IFormatProvider, ICustomFormatter, INumericCustomFormat
    {
        int             m_digits;
        IFormatProvider m_provider;

        public SignificantFiguresFormat(int digits)
            : this(digits, CultureInfo.CurrentCulture)
        {
        }

        public SignificantFiguresFormat(int digits, IFormatProvider provider)
        {
            m_digits = digits;
            m_provider = provider;
        }

        #region ICustomFormat interface

        public object GetFormat(Type formatType)
        {
            if (formatType == typeof(ICustomFormatter))
                return this;
            return null;
        }

        /// <summary>
        /// The digit count comes from the format string, not from m_digits: "{0:$S3}" with 12345.6
        /// formats to 3 digits. The stored m_provider is used in that case rather than the
        /// formatProvider argument.
        /// </summary>
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            int digits = 0;
            if (!String.IsNullOrEmpty(format) &&
                format.StartsWith("$s", StringComparison.OrdinalIgnoreCase) && 
                Int32.TryParse(format.Substring(2, format.Length - 2),
                               NumberStyles.Any, CultureInfo.InvariantCulture, out digits))
            {
                if (arg is double)
                    return NumericFormatUtils.ToSignificantDigits((double)arg, digits, m_provider);
                
                if (arg is float)
                    return NumericFormatUtils.ToSignificantDigits((float) arg, digits, m_provider);

                // A valid "$sN" applied to anything other than double or float gives null.
                return null;
            }

            // With no format, values fall back to their default ToString, using the formatProvider
            // argument for double and float.
            if (String.IsNullOrEmpty(format)) 
            {
                if (arg is double)
                    return ((double)arg).ToString(formatProvider);
            
                if (arg is float)
                    return ((float)arg).ToString(formatProvider);
             
                return arg.ToString();
            }

            // Any other format ends here, for example "F2", or "$s" with no number, because an
            // empty digit string fails TryParse.
            throw new ArgumentException("Invalid format: " + format);
        }

        #endregion

        #region INumericFormat interface

        public string FormatString
        {
            get { return "$s" + m_digits.ToString(CultureInfo.InvariantCulture); }
        }

        public IFormatProvider FormatProvider
        {
            get { return this; }
        }

        #endregion

        #region properties

        public int Digits
        {
            // A new count changes FormatString and Format(double) from then on; "$sN" strings
            // built earlier keep their own count.
            set { m_digits = value; }
            get { return m_digits; }
        }

        #endregion

        #region CustomFormatBase

        internal override string Format(double dval, IFormatProvider provider)
        {
            return NumericFormatUtils.ToSignificantDigits(dval, m_digits, provider);
        }

        /// <summary>
        /// Date values are not supported, including when reached through the base object dispatch.
        /// </summary>
        internal override string Format(DateTime dt, IFormatProvider provider)
        {
            throw new NotSupportedException();
        }

        internal override string Format(DateTimeOffset dto, IFormatProvider provider)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
