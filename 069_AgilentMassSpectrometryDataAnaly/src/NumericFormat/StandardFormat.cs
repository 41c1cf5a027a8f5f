/*
 * Wraps a standard .NET format string, such as "F2", and a provider. Each Format overload passes
 * the stored format string to the value's own ToString, using the caller's provider, or the
 * current culture when that is null. The stored provider is exposed through FormatProvider and
 * takes part in equality, but the Format overloads do not use it.
 */
#region Namespaces
using System;
using System.Globalization;
#endregion
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.NumericFormat
{
    internal class StandardFormat : CustomFormatBase, INumericCustomFormat
    {
        private string          m_format;
        private IFormatProvider m_provider;

        #region internal methods

        internal StandardFormat(string format)
            : this(format, CultureInfo.CurrentCulture)
        {
        }

        internal StandardFormat(string format, IFormatProvider provider)
        {
            m_format = format;
            m_provider = provider;
        }

        #endregion

        #region INumericFormat interface

        public string FormatString
        {
            get { return m_format; }
        }

        public IFormatProvider FormatProvider
        {
            get { return m_provider; }
        }

        #region CustomFormatBase

        internal override string Format(double dval, IFormatProvider provider)
        {
            // The call's provider takes priority; m_provider is not consulted here.
            if (provider == null)
                provider = CultureInfo.CurrentCulture;
            return dval.ToString(m_format, provider);
        }

        internal override string Format(DateTimeOffset dto, IFormatProvider provider)
        {
            if (provider == null)
                provider = CultureInfo.CurrentCulture;
            return dto.ToString(m_format, provider);
        }

        internal override string Format(DateTime dt, IFormatProvider provider)
        {
            if (provider == null)
                provider = CultureInfo.CurrentCulture;
            return dt.ToString(m_format, provider);
        }

        #endregion

        public override int GetHashCode()
        {
            // Equal instances share the same format text and the same provider object, so
            // combining the two hashes with OR gives equal hashes for equal instances.
            int hash = (String.IsNullOrEmpty(m_format) ? 0 : m_format.GetHashCode());
            if (m_provider != null)
                hash |= m_provider.GetHashCode();
            return hash;
        }

        public override bool Equals(Object obj)
        {
            StandardFormat other = obj as StandardFormat;
            if (other == null) return false;

            // The ordinal comparison is case-sensitive, and a null format does not equal an empty
            // one.
            if (String.Compare(m_format, other.m_format, StringComparison.Ordinal) != 0)
                return false;
            // Compares provider references, so two separate CultureInfo objects for the same
            // culture make the formats unequal.
            if (!Object.ReferenceEquals(m_provider, other.m_provider))
                return false;

            return true;
        }

        public override string ToString()
        {
            // A format of "F2" prints as "[F2]".
            return '[' + m_format + ']';
        }

        #endregion
    }
}
