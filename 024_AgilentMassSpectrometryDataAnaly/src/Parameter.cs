/*
 * Supplies what every parameter shares: key, display name, applicability, a change event, copying,
 * cloning, equality and an XML frame. Derived classes expose their value through ValueObject and
 * read or write their own child elements. WriteXml and ReadXml wrap those in a Parameter element
 * whose id and displayName attributes carry the key and name. Derived setters call
 * RaiseValueChangeEvent after a change.
 */
using System;
using System.Reflection;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// The base class of parameters and parameter sets: usage key, display name, applicability, change
    /// event, copy, clone, equality and the XML frame that derived classes fill in.
    /// </summary>
    [Serializable]
    public abstract class Parameter : IParameter
    {
        protected string m_usageKey;
        protected string m_displayName;
        private bool m_applicable = true;

        /// <summary>
        /// Not serialized, so a deserialized parameter starts with no listeners.
        /// </summary>
        [field: NonSerialized]
        public event ValueChangeEventHandler ValueChangedEvent;

        protected Parameter()
        {
            m_usageKey = string.Empty;
            m_displayName = string.Empty;
        }

        public string UsageKey
        {
            get { return m_usageKey; }
            set { m_usageKey = value; }
        }

        public string DisplayName
        {
            get { return m_displayName; }
            set { m_displayName = value; }
        }

        public bool Applicable
        {
            get { return m_applicable; }
            set { m_applicable = value; }
        }

        /// <summary>Whether reports show the parameter.</summary>
        public bool IsReportable { get; set; }

        public virtual ConversionSupport ConversionSupport
        {
            get { return ConversionSupport.None; }
        }

        /// <summary>The value the parameter holds, compared by Equals.</summary>
        protected abstract object ValueObject { get; }

        /// <summary>The value SetToDefault restores.</summary>
        protected abstract object DefaultValueObject { get; }

        /// <summary>
        /// Throws for null. Copies key, display name and applicability only; IsReportable and the
        /// value are left to derived classes.
        /// </summary>
        public virtual void CopyFrom(IParameter source)
        {
            if (source == null)
                throw new ArgumentNullException("source");
            m_usageKey = source.UsageKey;
            m_displayName = source.DisplayName;
            m_applicable = source.Applicable;
        }

        public virtual bool Validate()
        {
            return true;
        }

        public virtual void SetToDefault()
        {
        }

        public virtual bool Equals(IParameter other)
        {
            // A different runtime type is never equal, even when the usage key matches.
            if (other == null || other.GetType() != GetType())
                return false;
            if (ReferenceEquals(this, other))
                return true;
            Parameter p = other as Parameter;
            // The display name takes no part in equality.
            return m_usageKey == other.UsageKey && m_applicable == other.Applicable &&
                (p == null || ReferenceEquals(ValueObject, this) || Equals(ValueObject, p.ValueObject));
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IParameter);
        }

        public override int GetHashCode()
        {
            // Hashes only the usage key, which equal parameters share; a null key set through
            // UsageKey hashes as empty.
            return (m_usageKey ?? string.Empty).GetHashCode();
        }

        public virtual void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("Parameter");
            writer.WriteAttributeString("id", m_usageKey);
            writer.WriteAttributeString("displayName", m_displayName);
            WriteSubClassXml(writer);
            writer.WriteEndElement();
        }

        public virtual void ReadXml(XmlReader reader)
        {
            // A reader that has not started yet is moved onto its first node, so the attributes
            // below come from the Parameter element.
            if (reader.ReadState == ReadState.Initial)
                reader.Read();
            string key = reader.GetAttribute("id");
            // A missing or empty id keeps the current key, and a missing displayName keeps the
            // current name.
            if (!string.IsNullOrEmpty(key))
                m_usageKey = key;
            m_displayName = reader.GetAttribute("displayName") ?? m_displayName;
            // Reads to the end of the input and hands every start element, nested ones included,
            // to the derived class.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.IsStartElement())
                    ReadSubClassXml(reader);
            }
            // The reader is closed here, so the caller cannot read any further from it.
            reader.Close();
        }

        protected abstract void WriteSubClassXml(XmlWriter writer);

        protected abstract void ReadSubClassXml(XmlReader reader);

        public bool IsCollectionElementValid()
        {
            return Validate();
        }

        /// <summary>
        /// A copy made by the derived class's copy constructor when it has one, else by a new instance that
        /// copies from this one.
        /// </summary>
        protected virtual IParameter MakeClone()
        {
            Type type = GetType();
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            // Looks for a constructor of any visibility that takes exactly the runtime type, such
            // as LongParameter(LongParameter).
            ConstructorInfo copyCtor = type.GetConstructor(flags, null, new Type[] { type }, null);
            if (copyCtor != null)
                return (IParameter)copyCtor.Invoke(new object[] { this });
            // Without such a constructor the type needs a parameterless one, public or not, and
            // CopyFrom then fills it.
            IParameter copy = (IParameter)Activator.CreateInstance(type, true);
            copy.CopyFrom(this);
            return copy;
        }

        public IParameter Clone()
        {
            return MakeClone();
        }

        object ICloneable.Clone()
        {
            return MakeClone();
        }

        protected void RaiseValueChangeEvent()
        {
            // Copied to a local first, so a handler removed between the check and the call cannot
            // leave a null delegate.
            ValueChangeEventHandler handler = ValueChangedEvent;
            if (handler != null)
                handler(this, new ValueChangeEventArgs(m_usageKey));
        }
    }
}
