// Stands in for the data-system data-access class SpecDescription (BaseDataAccess): the description of a
// spectrum (type, acquired and background time ranges, scan method, source). The time ranges start empty.
// Members the callers do not reach throw NotSupportedException.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class SpecDescription : ISpecDescription, ICloneable
    {
        public RangeCollection AcqTimeRanges { get; set; } = new RangeCollection();
        public RangeCollection BackgroundTimeRanges { get; set; }
        public IRange OverallAcqTimeRange { get; set; } = new MinMaxRange();
        public int ScanMethodNumber { get; set; }
        public SpecType SpecType { get; set; }
        public SpecSubType SpecSubType { get; set; }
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
