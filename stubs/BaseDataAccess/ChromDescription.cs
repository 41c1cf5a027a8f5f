// Stands in for the data-system data-access class ChromDescription (BaseDataAccess): the description of a
// chromatogram (type, signal, source); MSChromDescription adds the MS ranges. Members the callers do not reach throw
// NotSupportedException.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class ChromDescription : IChromDescription, ICloneable
    {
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
