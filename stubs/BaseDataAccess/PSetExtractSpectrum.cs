// Stands in for the data-system data-access parameter set PSetExtractSpectrum (BaseDataAccess): implements IPSetExtractSpectrum with plain
// properties; members the callers do not reach throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class PSetExtractSpectrum : IPSetExtractSpectrum, ICloneable
    {
        public const string KeyCompensationField = "CompensationField";
        public const string KeyDispersionField = "DispersionField";
        /// <summary>Set once the request's ranges are in the standard units at zero delay.</summary>
        public bool ConvertedToStdUnits { get; set; }
        public bool AverageSpectrum { get; set; }
        public List<Int32> ScanIds { get; set; } = new List<Int32>();
        public bool ExtractByCycle { get; set; }
        public long ScanMethodNumber { get; set; }
        /// <summary>A new request asks for the m/z spectrum (027's full-spectrum request sets no type).</summary>
        public SpecType SpectrumType { get; set; } = SpecType.MZ_PROFILE;
        public RangeCollection ScanRange { get; set; } = new RangeCollection();
        public IRange MassRange { get; set; }
        public MSLevel MSLevelFilter { get; set; }
        public MSScanType MSScanTypeFilter { get; set; }
        public RangeCollection MzOfInterestFilter { get; set; } = new RangeCollection();
        public IonPolarity IonPolarityFilter { get; set; }
        public IRange FragmentorVoltage { get; set; }
        public IRange CollisionEnergy { get; set; }
        public IRange CompensationField { get; set; }
        public IRange DispersionField { get; set; }
        public IonizationMode IonizationMode { get; set; }
        public DesiredMSStorageType DesiredMSStorage { get; set; }
        public bool MassUnits { get; set; }
        public string UVDeviceName { get; set; }
        public long OrdinalNumber { get; set; }
        public IPSetExtractSpectrum Clone() { return (IPSetExtractSpectrum)MemberwiseClone(); }
        public bool Equals(IPSetExtractSpectrum other) { throw new NotSupportedException(); }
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
        /// <summary>The values carry no limits of their own: valid once a time range collection is there.</summary>
        public bool Validate() { return ScanRange != null; }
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
