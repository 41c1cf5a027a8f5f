/*
 * Holds one double with its default, its kind and unit, its display precision and optional limits.
 * The Value setter validates against the limits before storing and raises a change event only on a
 * real change. ConvertUnits moves both numbers to the unit the settings name for the kind, then
 * asks PrecisionLibrary for that unit's precision through UpdatePrecision. The XML hooks write and
 * read the numbers together with the kind and unit names.
 */
using System;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// A parameter holding a double value and its default, with the kind and unit of the value, its display
    /// precision and optional limits. Units follow the unit settings; the precision follows the precision library.
    /// </summary>
    [Serializable]
    public class DoubleParameter : Parameter, IDoubleParameter
    {
        private double m_value;
        private double m_defaultValue;
        private DataValueType m_valueType;
        private DataUnit m_dataUnit;
        private DisplayPrecisionType m_precisionType;
        /// <summary>
        /// Stays 2 unless CopyFrom or UpdatePrecision changes it, because the five-argument
        /// constructor does not set it.
        /// </summary>
        private long m_precisionDigits = 2;
        private DoubleParameterLimit m_limits;

        public DoubleParameter()
        {
        }

        /// <param name="deltaValue">The default value.</param>
        /// <param name="startValue">The value the parameter starts with.</param>
        public DoubleParameter(double deltaValue, double startValue, DataValueType valueType, DataUnit dataUnit,
            DisplayPrecisionType displayPrecisionType)
        {
            // The fields are set directly with no limits yet, so the start value is not checked
            // here.
            m_defaultValue = deltaValue;
            m_value = startValue;
            m_valueType = valueType;
            m_dataUnit = dataUnit;
            m_precisionType = displayPrecisionType;
        }

        public DoubleParameter(DoubleParameter source)
        {
            CopyFrom(source);
        }

        public double Value
        {
            get { return m_value; }
            set
            {
                // Validation comes before the equality test, so an invalid value throws even if it
                // equals the current one. With exclusive max 10, setting 10 throws and carries
                // UsageKey.
                if (!IsValueValid(value))
                    throw new ArgumentOutOfRangeException("value", value, UsageKey);
                if (m_value == value)
                    return;
                m_value = value;
                RaiseValueChangeEvent();
            }
        }

        public double DefaultValue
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
            // The current value is not rechecked; call Validate to learn whether it still fits.
            m_limits = limits;
        }

        public bool IsValueValid(double value)
        {
            return !double.IsNaN(value) && (m_limits == null || m_limits.IsWithin(value));
        }

        public override bool Validate()
        {
            return IsValueValid(m_value);
        }

        public override ConversionSupport ConversionSupport
        {
            // Computed from the value's kind, not stored. NotSpecified or Double gives
            // PrecisionOnly, and every other kind gives UnitsAndPrecision.
            get { return m_valueType == DataValueType.NotSpecified || m_valueType == DataValueType.Double ? ConversionSupport.PrecisionOnly : ConversionSupport.UnitsAndPrecision; }
        }

        protected override object ValueObject
        {
            get { return m_value; }
        }

        protected override object DefaultValueObject
        {
            get { return m_defaultValue; }
        }

        public override void CopyFrom(IParameter source)
        {
            base.CopyFrom(source);
            DoubleParameter other = source as DoubleParameter;
            if (other != null)
            {
                m_value = other.m_value;
                m_defaultValue = other.m_defaultValue;
                m_valueType = other.m_valueType;
                m_dataUnit = other.m_dataUnit;
                m_precisionType = other.m_precisionType;
                m_precisionDigits = other.m_precisionDigits;
                // The limits object is shared by reference between the copies.
                m_limits = other.m_limits;
            }
        }

        public override void SetToDefault()
        {
            // Passes through the setter, so a default outside the current limits throws.
            Value = m_defaultValue;
        }

        public bool Equals(IDoubleParameter other)
        {
            return Equals((IParameter)other);
        }

        IDoubleParameter IDoubleParameter.Clone()
        {
            return new DoubleParameter(this);
        }

        /// <summary>Converts value and default to the unit the settings give for the value's kind.</summary>
        public bool ConvertUnits(IPSetUnits units, IUnitsConverter converter)
        {
            // A missing settings object, a missing converter or an unspecified unit leaves
            // everything unchanged and returns false.
            if (units == null || converter == null || m_dataUnit == DataUnit.NotSpecified)
                return false;
            DataUnit newUnit = units.GetUnits(m_valueType);
            if (newUnit == m_dataUnit || newUnit == DataUnit.NotSpecified)
                return false;
            // The fields are written directly, so converted numbers skip the limit check and raise
            // no event.
            m_value = converter.Convert(m_dataUnit, newUnit, m_value);
            m_defaultValue = converter.Convert(m_dataUnit, newUnit, m_defaultValue);
            m_dataUnit = newUnit;
            // The precision is refreshed for the new unit. Its result is ignored, because the unit
            // change alone makes the method return true.
            UpdatePrecision();
            return true;
        }

        /// <summary>Takes the precision the library holds for the value's kind and unit.</summary>
        public bool UpdatePrecision()
        {
            IPrecisionInfo info = PrecisionLibrary.GetPrecision(m_valueType, m_dataUnit);
            // Returns false when the library has no entry for the kind and unit, or when its type
            // and digits already match.
            if (info == null || (info.PrecisionType == m_precisionType && info.Digits == m_precisionDigits))
                return false;
            m_precisionType = info.PrecisionType;
            m_precisionDigits = info.Digits;
            return true;
        }

        protected override void WriteSubClassXml(XmlWriter writer)
        {
            writer.WriteElementString("Value", XmlConvert.ToString(m_value));
            writer.WriteElementString("DefaultValue", XmlConvert.ToString(m_defaultValue));
            // The kind and unit are stored as enum names. Precision and limits are not written.
            writer.WriteElementString("DataValueType", m_valueType.ToString());
            writer.WriteElementString("DataUnit", m_dataUnit.ToString());
        }

        protected override void ReadSubClassXml(XmlReader reader)
        {
            switch (reader.LocalName)
            {
                case "Value":
                    m_value = XmlConvert.ToDouble(reader.ReadString());
                    break;
                case "DefaultValue":
                    m_defaultValue = XmlConvert.ToDouble(reader.ReadString());
                    break;
                case "DataValueType":
                    // Enum.Parse throws on a name the enum does not define.
                    m_valueType = (DataValueType)Enum.Parse(typeof(DataValueType), reader.ReadString());
                    break;
                case "DataUnit":
                    m_dataUnit = (DataUnit)Enum.Parse(typeof(DataUnit), reader.ReadString());
                    break;
            }
        }
    }
}
