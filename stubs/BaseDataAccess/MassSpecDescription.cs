// Stands in for the data-system data-access class MassSpecDescription (BaseDataAccess): implements IMassSpecDescription; members the .d reader
// does not reach throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class MassSpecDescription : IMassSpecDescription, ICloneable
    {
        public IRange DriftTimeRange { get; set; }
        public FrameRegionShape FrameRegionShape { get; set; }
        public IMSDetails MSDetails { get; set; } = new MSDetails();
        public ICoreList<int> ScanIDs { get; set; }
        public RangeCollection AcqTimeRanges { get; set; } = new RangeCollection();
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
        public SpecType SpecType { get; set; }
        public IRange OverallAcqTimeRange { get; set; } = new MinMaxRange();
        public RangeCollection BackgroundTimeRanges { get; set; }
        public int ScanMethodNumber { get; set; }
        public SpecSubType SpecSubType { get; set; }
        object ICloneable.Clone() { return MemberwiseClone(); }
    }
}
