/*
 * Wraps a timed-event collection as a parameter, copies it deeply in CopyFrom and writes each
 * event as a TimedEvent child element. Reading appends each parsed event to the current collection
 * in document order, without sorting.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>The parameter that holds the Genie integrator timed events of a parameter set.</summary>
    [Serializable]
    public class GenieTimedEventCollectionParameter : Parameter, IGenieTimedEventCollectionParameter
    {
        private GenieTimedEventCollection m_collection = new GenieTimedEventCollection();

        public GenieTimedEventCollectionParameter()
        {
        }

        public GenieTimedEventCollectionParameter(GenieTimedEventCollectionParameter source)
        {
            CopyFrom(source);
        }

        public IGenieTimedEventCollection Collection
        {
            // Returns the live collection; changes made through it raise no ValueChangedEvent.
            get { return m_collection; }
        }

        protected override object ValueObject
        {
            get { return m_collection; }
        }

        protected override object DefaultValueObject
        {
            get { return null; }
        }

        public override void CopyFrom(IParameter source)
        {
            base.CopyFrom(source);
            var other = source as IGenieTimedEventCollectionParameter;
            if (other != null)
                m_collection = (GenieTimedEventCollection)other.Collection.Clone();
        }

        public override void SetToDefault()
        {
            // Clears the events in place and raises no change event.
            m_collection.Clear();
        }

        public override bool Equals(IParameter other)
        {
            var p = other as IGenieTimedEventCollectionParameter;
            // Compares the key and the events only; applicability and runtime type are not
            // checked, unlike in Parameter.Equals.
            return p != null && UsageKey == p.UsageKey && m_collection.Equals(p.Collection);
        }

        IGenieTimedEventCollectionParameter IGenieTimedEventCollectionParameter.Clone()
        {
            return new GenieTimedEventCollectionParameter(this);
        }

        protected override void WriteSubClassXml(XmlWriter writer)
        {
            foreach (var te in m_collection)
            {
                writer.WriteStartElement("TimedEvent");
                writer.WriteAttributeString("Code", te.Code.ToString());
                // XmlConvert writes numbers in a culture-independent form, and the code is written
                // by enum name so Enum.Parse can read it back.
                writer.WriteAttributeString("Time", XmlConvert.ToString(te.Time));
                writer.WriteAttributeString("Value", XmlConvert.ToString(te.Value));
                writer.WriteEndElement();
            }
        }

        protected override void ReadSubClassXml(XmlReader reader)
        {
            if (reader.LocalName != "TimedEvent")
                return;
            var code = (GenieTimedEventCode)Enum.Parse(typeof(GenieTimedEventCode), reader.GetAttribute("Code"));
            m_collection.Add(new GenieTimedEvent(code, XmlConvert.ToDouble(reader.GetAttribute("Time")),
                XmlConvert.ToDouble(reader.GetAttribute("Value"))));
        }
    }
}
