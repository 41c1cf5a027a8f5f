// Stands in for the data-system parameter-set plumbing of the integrator parameter sets: the
// IParameterSet members as plain properties; members the callers do not reach throw NotSupportedException.
using System;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public abstract class PSetStandIn : IParameterSet, ICloneable
    {
        public int Count { get; set; }
        public IParameter this[string key] { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public event ParameterChangedEventHandler ParameterChangedEvent;
        public bool ContainsKey(string key) { return false; }
        public IParameter GetParameter(string internalKey) { throw new NotSupportedException(); }
        public bool Equals(IParameterSet other) { return ReferenceEquals(this, other); }
        public bool ValueEquals(IParameter other) { return ReferenceEquals(this, other); }
        public bool ConvertUnits(IPSetUnits units, IUnitsConverter converter) { return false; }
        public bool UpdatePrecision() { return false; }
        public bool UpdateForAppFeatureConfigChanges() { return false; }
        public string UsageKey { get; set; }
        public string DisplayName { get; set; }
        public bool Applicable { get; set; } = true;
        public ConversionSupport ConversionSupport { get; set; }
        public event ValueChangeEventHandler ValueChangedEvent;
        public bool Validate() { return true; }
        public abstract void SetToDefault();
        public void CopyFrom(IParameter source) { throw new NotSupportedException(); }
        public bool Equals(IParameter other) { return ReferenceEquals(this, other); }
        IParameter IParameter.Clone() { return (IParameter)MemberwiseClone(); }
        public void ReadXml(XmlReader reader) { throw new NotSupportedException(); }
        public void WriteXml(XmlWriter writer) { throw new NotSupportedException(); }
        public bool IsCollectionElementValid() { return true; }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return new object[0].GetEnumerator(); }
        object ICloneable.Clone() { return MemberwiseClone(); }

        protected void Raise()
        {
            ParameterChangedEvent?.Invoke(this, null);
            ValueChangedEvent?.Invoke(this, null);
        }
    }
}
