// Stands in for the data-system data-access class ChromPeakList (BaseDataAccess): implements IChromPeakList; members the callers
// do not reach throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class ChromPeakList : IChromPeakList, ICloneable
    {
        public double AreaSum { get; set; }
        public double MaxArea { get; set; }
        private readonly List<IPeak> peaks = new List<IPeak>();

        public void Add(IPeak peak) { peaks.Add(peak); }
        public int Count { get { return peaks.Count; } }
        public IPeak this[int index] { get { return peaks[index]; } }
        public int IDFromIndex(int index) { return peaks[index].ID; }
        public int IndexFromID(int id) { return peaks.FindIndex(p => p.ID == id); }
        public IPeakList Clone() { return (IPeakList)MemberwiseClone(); }
        object ICloneable.Clone() { return MemberwiseClone(); }
    }
}
