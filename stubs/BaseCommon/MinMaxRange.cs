// Stands in for the data-system base range given by minimum and maximum (shared BaseCommon assembly): a real
// value range with its type, unit and display precision, written from what its callers use.
using System;
using System.Globalization;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class MinMaxRange : IMinMaxRange
    {
        private double m_min;
        private double m_max;
        private bool m_empty;
        private bool m_hasChanged;
        private DataValueType m_dataValueType = DataValueType.NotSpecified;
        private DataUnit m_dataUnit = DataUnit.NotSpecified;
        private DisplayPrecisionType m_precisionType = DisplayPrecisionType.Fixed;
        private long m_precisionDigits = 2;

        public MinMaxRange()
        {
            m_empty = true;
        }

        public MinMaxRange(double min, double max)
        {
            m_min = Math.Min(min, max);
            m_max = Math.Max(min, max);
        }

        public MinMaxRange(IRange source)
        {
            CopyFrom(source);
            m_min = source.Start;
            m_max = source.End;
            m_empty = source.IsEmpty();
        }

        public double Min
        {
            get { return m_min; }
            set { m_min = value; m_empty = false; m_hasChanged = true; }
        }

        public double Max
        {
            get { return m_max; }
            set { m_max = value; m_empty = false; m_hasChanged = true; }
        }

        public double Start
        {
            get { return Min; }
            set { Min = value; }
        }

        public double End
        {
            get { return Max; }
            set { Max = value; }
        }

        public double Length
        {
            get { return m_empty ? 0.0 : m_max - m_min; }
        }

        public bool IsEmpty()
        {
            return m_empty;
        }

        public bool Contains(double value)
        {
            return !m_empty && value >= m_min && value <= m_max;
        }

        public DataValueType DataValueType
        {
            get { return m_dataValueType; }
            set { m_dataValueType = value; }
        }

        public DataUnit DataUnit
        {
            get { return m_dataUnit; }
            set { m_dataUnit = value; }
        }

        public DisplayPrecisionType PrecisionType
        {
            get { return m_precisionType; }
            set { m_precisionType = value; }
        }

        public long PrecisionDigits
        {
            get { return m_precisionDigits; }
            set { m_precisionDigits = value; }
        }

        public void CopyFrom(IUnitsAndPrecision source)
        {
            m_dataValueType = source.DataValueType;
            m_dataUnit = source.DataUnit;
            m_precisionType = source.PrecisionType;
            m_precisionDigits = source.PrecisionDigits;
        }

        public bool Equals(IUnitsAndPrecision other)
        {
            return other != null && other.DataValueType == m_dataValueType && other.DataUnit == m_dataUnit &&
                other.PrecisionType == m_precisionType && other.PrecisionDigits == m_precisionDigits;
        }

        public bool Equals(IRange other)
        {
            if (other == null || other.IsEmpty() != m_empty)
                return false;
            return Equals((IUnitsAndPrecision)other) && (m_empty || (other.Start == m_min && other.End == m_max));
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IRange);
        }

        public override int GetHashCode()
        {
            return m_min.GetHashCode() ^ m_max.GetHashCode();
        }

        public bool CheckingSuspended
        {
            get { return false; }
            set { }
        }

        public bool HasChanged
        {
            get { return m_hasChanged; }
        }

        public void MakeConsistent()
        {
            m_hasChanged = false;
        }

        public IRange Clone()
        {
            return (IRange)MemberwiseClone();
        }

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// The range as text in its display precision: one value when start and end are equal, else "start-end".
        /// valueCount receives the number of values written.
        /// </summary>
        public string ValueString(bool withUnits, ref int valueCount)
        {
            return Format(m_precisionDigits, withUnits, ref valueCount);
        }

        /// <summary>
        /// As ValueString, with two more digits than the display precision.
        /// </summary>
        public string ExtendedValueString(bool withUnits, ref int valueCount)
        {
            return Format(m_precisionDigits + 2, withUnits, ref valueCount);
        }

        private string Format(long digits, bool withUnits, ref int valueCount)
        {
            if (m_empty)
            {
                valueCount = 0;
                return string.Empty;
            }
            string format;
            switch (m_precisionType)
            {
                case DisplayPrecisionType.Scientific:
                case DisplayPrecisionType.Exponential:
                    format = "E" + digits.ToString(CultureInfo.InvariantCulture);
                    break;
                case DisplayPrecisionType.SignificantDigits:
                    format = "G" + Math.Max(1, digits).ToString(CultureInfo.InvariantCulture);
                    break;
                default:
                    format = "F" + Math.Max(0, digits).ToString(CultureInfo.InvariantCulture);
                    break;
            }
            string text = m_min.ToString(format, CultureInfo.CurrentCulture);
            valueCount = 1;
            if (m_max != m_min)
            {
                text += "-" + m_max.ToString(format, CultureInfo.CurrentCulture);
                valueCount = 2;
            }
            if (withUnits && m_dataUnit != DataUnit.NotSpecified && m_dataUnit != DataUnit.Unspecified)
                text += " " + m_dataUnit.ToString();
            return text;
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("MinMaxRange");
            writer.WriteElementString("Min", XmlConvert.ToString(m_min));
            writer.WriteElementString("Max", XmlConvert.ToString(m_max));
            writer.WriteElementString("DataValueType", m_dataValueType.ToString());
            writer.WriteElementString("DataUnit", m_dataUnit.ToString());
            writer.WriteEndElement();
        }

        public override string ToString()
        {
            int count = 0;
            return ValueString(false, ref count);
        }
    }
}
