// Stands in for the data-system data-access class PSetPrecision (BaseDataAccess): implements IPSetPrecision; members the .d reader
// does not reach throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class PSetPrecision : IPSetPrecision, ICloneable
    {
        public void ParseKey(string usageKey, out DataValueType dvType, out DataUnit units) { throw new NotSupportedException(); }
        public IPrecisionInfo GetPrecisionInfo(DataValueType dvType, DataUnit unit) { throw new NotSupportedException(); }
        public void SetPrecisionInfo(DataValueType dvType, DataUnit unit, IPrecisionInfo info) { throw new NotSupportedException(); }
        public IPSetPrecision Clone() { return (IPSetPrecision)MemberwiseClone(); }
        public bool Equals(IPSetPrecision other) { throw new NotSupportedException(); }
        public DisplayPrecisionType XChromMinutesPrecisionType { get; set; }
        public long XChromMinutesPrecisionDigits { get; set; }
        public DisplayPrecisionType XChromSecondsPrecisionType { get; set; }
        public long XChromSecondsPrecisionDigits { get; set; }
        public DisplayPrecisionType XChromScanNumbersPrecisionType { get; set; }
        public long XChromScanNumbersPrecisionDigits { get; set; }
        public DisplayPrecisionType XMsMzPrecisionType { get; set; }
        public long XMsMzPrecisionDigits { get; set; }
        public DisplayPrecisionType XMsMassPrecisionType { get; set; }
        public long XMsMassPrecisionDigits { get; set; }
        public bool GetPrecision(DataValueType vType, DataUnit units, out DisplayPrecisionType pType, out int pDigits) { throw new NotSupportedException(); }
        public int Count { get; set; }
        public IParameter this[string key] { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public event ParameterChangedEventHandler ParameterChangedEvent;
        public bool ContainsKey(string key) { throw new NotSupportedException(); }
        public IParameter GetParameter(string internalKey) { throw new NotSupportedException(); }
        public bool Equals(IParameterSet other) { throw new NotSupportedException(); }
        public bool ValueEquals(IParameter other) { throw new NotSupportedException(); }
        public bool ConvertUnits(IPSetUnits units, IUnitsConverter converter) { throw new NotSupportedException(); }
        public bool UpdatePrecision() { throw new NotSupportedException(); }
        public bool UpdateForAppFeatureConfigChanges() { throw new NotSupportedException(); }
        public string UsageKey { get; set; }
        public string DisplayName { get; set; }
        public bool Applicable { get; set; }
        public ConversionSupport ConversionSupport { get; set; }
        public event ValueChangeEventHandler ValueChangedEvent;
        public bool Validate() { throw new NotSupportedException(); }
        public void SetToDefault() { throw new NotSupportedException(); }
        public void CopyFrom(IParameter source) { throw new NotSupportedException(); }
        public bool Equals(IParameter other) { throw new NotSupportedException(); }
        IParameter IParameter.Clone() { return Clone(); }
        public void ReadXml(XmlReader reader) { throw new NotSupportedException(); }
        public void WriteXml(XmlWriter writer) { throw new NotSupportedException(); }
        public bool IsCollectionElementValid() { throw new NotSupportedException(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return new object[0].GetEnumerator(); }
        object ICloneable.Clone() { return MemberwiseClone(); }
    }
}
