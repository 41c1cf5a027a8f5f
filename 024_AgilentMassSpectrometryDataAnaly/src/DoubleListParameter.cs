/*
 * Holds a list of doubles, its default list, the values' kind and unit, and optional limits. The
 * Value setter and Validate check every entry against the limits, and NaN is always rejected.
 * ConvertUnits rewrites the entries when the unit settings pick a different unit. The list is
 * written to XML and read back one Value element at a time.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// A parameter holding a list of doubles (for example time segments); each entry must lie within the limits.
    /// </summary>
    [Serializable]
    public class DoubleListParameter : Parameter, IDoubleListParameter
    {
        private ICoreList<double> m_value;
        private ICoreList<double> m_defaultValue;
        private DataValueType m_valueType;
        private DataUnit m_dataUnit;
        private DisplayPrecisionType m_precisionType;
        private long m_precisionDigits;
        private DoubleParameterLimit m_limits;
        /// <summary>
        /// Declared with new, so it hides the base member: callers going through Parameter or
        /// IParameter get the base property, not this field.
        /// </summary>
        private ConversionSupport m_conversionSupport = ConversionSupport.UnitsAndPrecision;

        /// <summary>
        /// The unit is Unknown, so ConvertUnits returns false until a real unit is set.
        /// </summary>
        public DoubleListParameter()
            : this(new CoreList<double>(), new CoreList<double>(), DataValueType.None, DataUnit.Unknown, DisplayPrecisionType.Decimal, 2)
        {
        }

        public DoubleListParameter(ICoreList<double> value, ICoreList<double> defaultValue, DataValueType valueType,
            DataUnit dataUnit, DisplayPrecisionType precisionType, long precisionDigits)
        {
            // The lists are stored as given, not cloned. Limits stay null, so any number that is
            // not NaN is valid.
            m_value = value;
            m_defaultValue = defaultValue;
            m_valueType = valueType;
            m_dataUnit = dataUnit;
            m_precisionType = precisionType;
            m_precisionDigits = precisionDigits;
        }

        public DoubleListParameter(DoubleListParameter source)
        {
            // CopyFrom clones both lists, so the new parameter shares no list with the source.
            CopyFrom(source);
        }

        public ICoreList<double> Value
        {
            get { return m_value; }
            set
            {
                // The whole list is checked before anything is stored. With limits [0, 10], {1,
                // 12} throws and the old list stays. Null is accepted, and the event fires even
                // when the same list is assigned again.
                if (value != null && !value.All(IsValueValid))
                    throw new ArgumentOutOfRangeException("value", UsageKey);
                m_value = value;
                RaiseValueChangeEvent();
            }
        }

        public ICoreList<double> DefaultValue
        {
            get { return m_defaultValue; }
            set { m_defaultValue = value; }
        }

        public DoubleParameterLimit Limits
        {
            get { return m_limits; }
        }

        public void SetLimits(DoubleParameterLimit limits)
        {
            m_limits = limits;
        }

        public bool IsValueValid(double value)
        {
            // Without limits, any number that is not NaN passes, including infinities.
            return !double.IsNaN(value) && (m_limits == null || m_limits.IsWithin(value));
        }

        public bool IsValueValid(ICoreList<double> value)
        {
            // A null list is valid, and so is an empty one, because All over no entries is true.
            return value == null || value.All(IsValueValid);
        }

        public override bool Validate()
        {
            return IsValueValid(m_value);
        }

        public new ConversionSupport ConversionSupport
        {
            get { return m_conversionSupport; }
            set { m_conversionSupport = value; }
        }

        protected override object ValueObject
        {
            // Joins the entries with ";" in round-trip form, so {1.5, 2} gives "1.5;2", and null
            // gives null.
            get { return m_value == null ? null : string.Join(";", m_value.Select(v => v.ToString("R", CultureInfo.InvariantCulture))); }
        }

        protected override object DefaultValueObject
        {
            get { return m_defaultValue; }
        }

        public override void CopyFrom(IParameter source)
        {
            base.CopyFrom(source);
            DoubleListParameter other = source as DoubleListParameter;
            if (other != null)
            {
                m_value = other.m_value == null ? null : other.m_value.Clone();
                m_defaultValue = other.m_defaultValue == null ? null : other.m_defaultValue.Clone();
                m_valueType = other.m_valueType;
                m_dataUnit = other.m_dataUnit;
                m_precisionType = other.m_precisionType;
                m_precisionDigits = other.m_precisionDigits;
                // The limits object is shared by reference, not cloned.
                m_limits = other.m_limits;
                m_conversionSupport = other.m_conversionSupport;
            }
        }

        public override void SetToDefault()
        {
            // A clone keeps later edits of Value from changing the default. A null default yields
            // an empty list. The setter validates the result and raises the event.
            Value = m_defaultValue == null ? new CoreList<double>() : m_defaultValue.Clone();
        }

        public bool Equals(IDoubleListParameter other)
        {
            return Equals((IParameter)other);
        }

        IDoubleListParameter IDoubleListParameter.Clone()
        {
            return new DoubleListParameter(this);
        }

        public bool ConvertUnits(IPSetUnits units, IUnitsConverter converter)
        {
            if (units == null || converter == null || m_conversionSupport != ConversionSupport.UnitsAndPrecision || m_dataUnit == DataUnit.Unknown)
                return false;
            DataUnit newUnit = units.GetUnits(m_valueType);
            if (newUnit == m_dataUnit || newUnit == DataUnit.NotSpecified)
                return false;
            // The converted list replaces the old one directly, bypassing the setter, so there is
            // no limit check and no event. Only the value list is rewritten.
            m_value = new CoreList<double>(m_value.Select(v => converter.Convert(m_dataUnit, newUnit, v)));
            m_dataUnit = newUnit;
            return true;
        }

        public bool UpdatePrecision()
        {
            // Leaves the precision fields unchanged and always reports no change.
            return false;
        }

        protected override void WriteSubClassXml(XmlWriter writer)
        {
            // Writes one Value element per entry. A null list writes none.
            foreach (double v in m_value ?? new CoreList<double>())
                writer.WriteElementString("Value", XmlConvert.ToString(v));
        }

        protected override void ReadSubClassXml(XmlReader reader)
        {
            // Each Value element is appended to the current list, so the entries build up in
            // document order.
            if (reader.LocalName == "Value")
                m_value.Add(XmlConvert.ToDouble(reader.ReadString()));
        }
    }
}
