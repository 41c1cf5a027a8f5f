// Stands in for the data-system data-access class PSetUnits (BaseDataAccess): implements IPSetUnits; members the .d reader
// does not reach throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class PSetUnits : IPSetUnits, ICloneable
    {
        /// <summary>The unit the settings give values of the kind: times in the chromatogram X unit,
        /// abundances in the ion abundance unit; no unit is set for other kinds.</summary>
        public DataUnit GetUnits(DataValueType valueType)
        {
            switch (valueType)
            {
                case DataValueType.Time:
                case DataValueType.Actual:
                case DataValueType.AcqTime:
                case DataValueType.TimeInMinutes:
                    return ChromXValueUnitType;
                case DataValueType.Abundance:
                    return IonAbundanceUnitType;
                default:
                    return DataUnit.NotSpecified;
            }
        }
        /// <summary>Defaults: times in minutes, abundances in counts.</summary>
        public DataUnit ChromXValueUnitType { get; set; } = DataUnit.Minutes;
        public DataUnit IonAbundanceUnitType { get; set; } = DataUnit.Counts;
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
        public IPSetUnits Clone() { return (IPSetUnits)MemberwiseClone(); }
        IParameter IParameter.Clone() { return Clone(); }
        public void ReadXml(XmlReader reader) { throw new NotSupportedException(); }
        public void WriteXml(XmlWriter writer) { throw new NotSupportedException(); }
        public bool IsCollectionElementValid() { throw new NotSupportedException(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return new object[0].GetEnumerator(); }
        object ICloneable.Clone() { return MemberwiseClone(); }
    }
}
