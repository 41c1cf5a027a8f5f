// Stands in for the data-system data-access parameter set PSetExtractChrom (BaseDataAccess): implements IPSetExtractChrom with plain
// properties; members the callers do not reach throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class PSetExtractChrom : IPSetExtractChrom, ICloneable
    {
        public bool YValueInCounts { get; set; }
        public bool ExtractOneChromatogramPerScanSegment { get; set; }
        public IRange ScanSegmentNumber { get; set; } = new MinMaxRange();
        public bool DoCycleSum { get; set; }
        public string Description { get; set; }
        public ChromType ChromatogramType { get; set; }
        public MSLevel MSLevelFilter { get; set; }
        public MSScanType MSScanTypeFilter { get; set; }
        public IonPolarity IonPolarityFilter { get; set; }
        public RangeCollection MzOfInterestFilter { get; set; } = new RangeCollection();
        public double SingleMzWidth { get; set; }
        public double SinglePpmWidth { get; set; }
        public double AsymmetricMzWidthLow { get; set; }
        public double AsymmetricMzWidthHigh { get; set; }
        public SingleMzExpansionMode SingleMzExpansionMode { get; set; }
        public RangeCollection IncludeMassRanges { get; set; } = new RangeCollection();
        public IRange ScanRange { get; set; }
        public bool Integrate { get; set; }
        public IRange FragmentorVoltage { get; set; }
        public IRange CollisionEnergy { get; set; }
        public IRange CompensationField { get; set; }
        public IRange DispersionField { get; set; }
        public IonizationMode IonizationMode { get; set; }
        public bool SingleChromatogram { get; set; }
        public IRange ChargeStateLimits { get; set; }
        public DesiredMSStorageType DesiredMSStorage { get; set; }
        public bool MultipleDevicesPresent { get; set; }
        public int DeviceType { get; set; }
        public string DeviceName { get; set; }
        public long OrdinalNumber { get; set; }
        public string SignalName { get; set; }
        public IRange SignalWavelength { get; set; } = new MinMaxRange();
        public bool UseReference { get; set; }
        public IRange ReferenceWavelength { get; set; } = new MinMaxRange();
        public string SignalDescription { get; set; }
        public IBDAFileInformation FileInformation { get; set; }
        public IPSetExtractChrom Clone() { return (IPSetExtractChrom)MemberwiseClone(); }
        public bool Equals(IPSetExtractChrom other) { throw new NotSupportedException(); }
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
