/*
 * Adapts a NumberFormats table to INumericFormat by looking up columns under one instrument type
 * fixed at construction. When no table was given, as with the parameterless constructor, Contains
 * reports false and GetFormat returns null for every column, so every column keeps the default
 * format.
 */
using System;
using System.Linq;

using Agilent.MassHunter.Quantitative.Configuration;
using NumberFormats = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration.NumberFormats;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    public sealed class NumericFormat : INumericFormat
    {
        private InstrumentType m_instrumentType;
        private NumberFormats m_formats;

        /// <summary>By default all columns use default numeric format
        /// without rounding <see cref="CanonicalNumericFormat"/></summary>
        public NumericFormat()
        {
        }

        public NumericFormat(InstrumentType instrumentType, NumberFormats formats)
        {
            m_instrumentType = instrumentType;
            m_formats = formats;
        }

        #region INumericFormat members

        bool INumericFormat.Contains(string column)
        {
            if (null == m_formats)
            {
                return false;
            }

            // The column is looked up only under the instrument type stored at construction.
            return m_formats.Exists(m_instrumentType, column);
        }


        INumericCustomFormat INumericFormat.GetFormat(string column)
        {
            if (null == m_formats)
            {
                return null;
            }

            return m_formats.GetColumnNumberFormat(m_instrumentType, column);
        }

        #endregion
    }
}
