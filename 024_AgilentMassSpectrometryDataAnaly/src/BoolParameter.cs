/*
 * Holds a yes/no value and its default for the parameter framework. Changes made through Value
 * raise the base class's change event, while copying and XML reading write the fields directly and
 * raise none. The base class is expected to call the two XML hooks.
 */
using System;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// A parameter holding a yes/no value and its default.
    /// </summary>
    [Serializable]
    public class BoolParameter : Parameter, IBoolParameter
    {
        private bool m_value;
        private bool m_defaultValue;

        public BoolParameter()
        {
        }

        public BoolParameter(bool value)
        {
            m_value = value;
            // Both start equal, so SetToDefault right after construction changes nothing.
            m_defaultValue = value;
        }

        public BoolParameter(BoolParameter source)
        {
            CopyFrom(source);
        }

        public bool Value
        {
            get { return m_value; }
            set
            {
                // Assigning the current value returns early, so no change event fires.
                if (m_value == value)
                    return;
                m_value = value;
                RaiseValueChangeEvent();
            }
        }

        public bool DefaultValue
        {
            get { return m_defaultValue; }
            set { m_defaultValue = value; }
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
            // Takes the value from any IBoolParameter, not only this class, and bypasses the
            // setter, so no event is raised.
            IBoolParameter other = source as IBoolParameter;
            if (other != null)
            {
                m_value = other.Value;
                m_defaultValue = other.DefaultValue;
            }
        }

        public override void SetToDefault()
        {
            // Goes through the setter, so an event fires only if the value actually changes.
            Value = m_defaultValue;
        }

        public bool Equals(IBoolParameter other)
        {
            return Equals((IParameter)other);
        }

        IBoolParameter IBoolParameter.Clone()
        {
            return new BoolParameter(this);
        }

        protected override void WriteSubClassXml(XmlWriter writer)
        {
            writer.WriteElementString("Value", XmlConvert.ToString(m_value));
            writer.WriteElementString("DefaultValue", XmlConvert.ToString(m_defaultValue));
        }

        protected override void ReadSubClassXml(XmlReader reader)
        {
            // Handles one element per call, chosen by its local name; other names are ignored.
            if (reader.LocalName == "Value")
                m_value = XmlConvert.ToBoolean(reader.ReadString());
            else if (reader.LocalName == "DefaultValue")
                m_defaultValue = XmlConvert.ToBoolean(reader.ReadString());
        }
    }
}
