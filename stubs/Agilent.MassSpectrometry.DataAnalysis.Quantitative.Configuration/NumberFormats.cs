// Stands in for the Quant UI configuration's column number formats: one format per column name, with the usual Quant
// column formats as defaults; StoreFormats keeps them as user values (UIConfiguration) for the session.
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration
{
    public class NumberFormats : INumericFormat
    {
        private const string Group = "Quant";
        private const string Section = "NumberFormats";

        private static readonly Dictionary<string, string> s_defaults = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "MZ", "F4" }, { "RetentionTime", "F3" }, { "FinalConcentration", "F4" }, { "CalculatedConcentration", "F4" },
            { "Area", "F0" }, { "Height", "F0" }, { "Response", "F4" }, { "AcqDateTime", "g" },
        };

        private readonly bool m_defaults;
        private readonly Dictionary<string, INumericCustomFormat> m_formats = new Dictionary<string, INumericCustomFormat>(StringComparer.OrdinalIgnoreCase);

        /// <param name="defaults">True for the default formats only, false for the user's stored formats over them.</param>
        public NumberFormats(bool defaults)
        {
            m_defaults = defaults;
        }

        public event EventHandler FormatChanged;

        public bool Contains(string columnName)
        {
            return GetFormat(columnName) != null;
        }

        public INumericCustomFormat GetFormat(string columnName)
        {
            INumericCustomFormat format;
            if (m_formats.TryGetValue(columnName, out format))
            {
                return format;
            }
            string text = m_defaults ? null : UIConfiguration.GetUserValue<string>(Group, Section, columnName, null);
            if (text == null)
            {
                s_defaults.TryGetValue(columnName, out text);
            }
            return text == null ? null : NumericFormatUtils.FromFormatString(text);
        }

        /// <summary>The column's format; a column without one is shown in the general format ("G").</summary>
        public INumericCustomFormat GetColumnNumberFormat(InstrumentType instrumentType, string columnName)
        {
            return GetFormat(columnName) ?? NumericFormatUtils.FromFormatString("G");
        }

        /// <summary>True when the column has a number format (the Quant UI's NumericFormat asks this before GetColumnNumberFormat).</summary>
        public bool Exists(InstrumentType instrumentType, string columnName)
        {
            return GetFormat(columnName) != null;
        }

        public void SetFormat(string columnName, INumericCustomFormat format)
        {
            m_formats[columnName] = format;
        }

        public void NotifyFormatChange()
        {
            FormatChanged?.Invoke(this, EventArgs.Empty);
        }

        public void StoreFormats()
        {
            foreach (KeyValuePair<string, INumericCustomFormat> format in m_formats)
            {
                UIConfiguration.SetUserValue(Group, Section, format.Key, format.Value.FormatString);
            }
        }
    }
}
