// Stands in for the data-system data-access class MSChromDescription (BaseDataAccess): implements IMSChromDescription; members the .d reader
// does not reach throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class MSChromDescription : IMSChromDescription, ICloneable
    {
        public RangeCollection SignalRanges { get; set; }
        public IRange ReferenceRange { get; set; } = new MinMaxRange();
        public IRange DriftTimeRange { get; set; }
        public FrameRegionShape FrameRegionShape { get; set; }
        public IMSDetails MSDetails { get; set; } = new MSDetails();
        public bool MzRegionsWereExcluded { get; set; }
        public IRange ScanRange { get; set; }
        public IRange ScanSegmentNumber { get; set; }
        public IRange TimeSegmentNumber { get; set; }
        public ChromType ChromType { get; set; }
        public ChromSubType ChromSubType { get; set; }
        public ICoreList<int> CompoundNumbers { get; set; }
        public string SignalDescription { get; set; }
        public string SignalName { get; set; }
        public bool IsCycleSummed { get; set; }
        public CpdMiningAlgorithm CpdMiningAlgorithm { get; set; }
        public IDataSource DataSource { get; set; }
        public IDescription Clone() { return (IDescription)MemberwiseClone(); }
        public void WriteXml(System.Xml.XmlWriter writer) { throw new NotSupportedException(); }
        public double DelayTime { get; set; }
        public bool CheckingSuspended { get; set; }
        public bool HasChanged { get; set; }
        public void MakeConsistent() { throw new NotSupportedException(); }
        public bool ConvertUnits(IPSetUnits units, IUnitsConverter converter) { throw new NotSupportedException(); }
        public bool UpdatePrecision() { throw new NotSupportedException(); }
        object ICloneable.Clone() { return MemberwiseClone(); }
    }
}
