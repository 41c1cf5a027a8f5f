/*
 * Holds one long value with a default and optional limits, on top of Parameter's key, change
 * event, copying and XML frame. The Value setter checks the limits, keeps only a changed value and
 * then raises the change event, and SetToDefault runs through that setter. CopyFrom, and so the
 * copy constructor and the interface Clone, copies fields directly with no checks and no event.
 * Only the value and the default are written to XML.
 */
using System;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>A whole-number parameter with optional limits.</summary>
    [Serializable]
    public class LongParameter : Parameter, ILongParameter
    {
        private long m_value;
        private long m_defaultValue;
        private DataValueType m_valueType;
        private DataUnit m_dataUnit;
        private DisplayPrecisionType m_precisionType;
        private long m_precisionDigits;
        /// <summary>
        /// Null means no limits, and IsValueValid then accepts every long.
        /// </summary>
        private LongParameterLimit m_limits;
        private ConversionSupport m_conversionSupport = ConversionSupport.None;

        public LongParameter()
        {
        }

        public LongParameter(long value, long defaultValue, DataValueType valueType, DataUnit dataUnit,
            DisplayPrecisionType precisionType, long precisionDigits)
        {
            m_value = value;
            m_defaultValue = defaultValue;
            m_valueType = valueType;
            m_dataUnit = dataUnit;
            m_precisionType = precisionType;
            m_precisionDigits = precisionDigits;
        }

        public LongParameter(LongParameter source)
        {
            CopyFrom(source);
        }

        public long Value
        {
            get { return m_value; }
            set
            {
                // The limits are checked before the equality test. Assigning the current value
                // again therefore throws when limits set since then exclude it. The exception
                // message carries the usage key.
                if (!IsValueValid(value))
                    throw new ArgumentOutOfRangeException("value", value, UsageKey);
                // An unchanged value returns here, so listeners hear only real changes.
                if (m_value == value)
                    return;
                m_value = value;
                RaiseValueChangeEvent();
            }
        }

        public long DefaultValue
        {
            get { return m_defaultValue; }
            set { m_defaultValue = value; }
        }

        public LongParameterLimit Limits
        {
            get { return m_limits; }
        }

        public void SetLimits(LongParameterLimit limits)
        {
            // The current value is not checked against the new limits; Validate reports on it
            // afterwards.
            m_limits = limits;
        }

        public bool IsValueValid(long value)
        {
            return m_limits == null || m_limits.IsWithin(value);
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
            get { return m_value; }
        }

        protected override object DefaultValueObject
        {
            get { return m_defaultValue; }
        }

        /// <summary>
        /// Fields are copied only from another LongParameter; any other source gives just the
        /// base's key, name and applicability. The limits object is shared, not copied, and no
        /// event is raised.
        /// </summary>
        public override void CopyFrom(IParameter source)
        {
            base.CopyFrom(source);
            LongParameter other = source as LongParameter;
            if (other != null)
            {
                m_value = other.m_value;
                m_defaultValue = other.m_defaultValue;
                m_valueType = other.m_valueType;
                m_dataUnit = other.m_dataUnit;
                m_precisionType = other.m_precisionType;
                m_precisionDigits = other.m_precisionDigits;
                m_limits = other.m_limits;
                m_conversionSupport = other.m_conversionSupport;
            }
        }

        /// <summary>
        /// Goes through the Value setter, so a default outside the limits throws, and a change
        /// raises the event.
        /// </summary>
        public override void SetToDefault()
        {
            Value = m_defaultValue;
        }

        public bool Equals(ILongParameter other)
        {
            return Equals((IParameter)other);
        }

        ILongParameter ILongParameter.Clone()
        {
            return new LongParameter(this);
        }

        public bool ConvertUnits(IPSetUnits units, IUnitsConverter converter)
        {
            return false;
        }

        public bool UpdatePrecision()
        {
            return false;
        }

        protected override void WriteSubClassXml(XmlWriter writer)
        {
            writer.WriteElementString("Value", XmlConvert.ToString(m_value));
            writer.WriteElementString("DefaultValue", XmlConvert.ToString(m_defaultValue));
        }

        protected override void ReadSubClassXml(XmlReader reader)
        {
            // Parameter.ReadXml calls this for each start element; other element names leave the
            // fields as they were.
            if (reader.LocalName == "Value")
                m_value = XmlConvert.ToInt64(reader.ReadString());
            else if (reader.LocalName == "DefaultValue")
                m_defaultValue = XmlConvert.ToInt64(reader.ReadString());
        }
    }
}
