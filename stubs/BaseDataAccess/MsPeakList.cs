// Stands in for the data-system data-access class MsPeakList<T> (BaseDataAccess): the peak list of a mass
// spectrum, holding peaks of type T. Members the callers do not reach throw NotSupportedException.
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class MsPeakList<T> : IMsPeakList, ICloneable where T : IMsPeak
    {
        private readonly List<IPeak> peaks = new List<IPeak>();

        public double MaxArea { get; set; }
        public void Add(IPeak peak) { peaks.Add((T)peak); }
        public void RemoveAt(int index) { peaks.RemoveAt(index); }
        public bool Contains(IPeak peak) { return peaks.Contains(peak); }
        public System.Collections.IEnumerator GetEnumerator() { return peaks.GetEnumerator(); }
        public List<int> RemoveOverlappingPeaks(IPeak peak) { throw new NotSupportedException(); }
        public int Count { get { return peaks.Count; } }
        public IPeak this[int index] { get { return peaks[index]; } }
        public int IDFromIndex(int index) { return peaks[index].ID; }
        public int IndexFromID(int id) { return peaks.FindIndex(p => p.ID == id); }
        public IPeakList Clone() { return (IPeakList)MemberwiseClone(); }
        public void Clear() { peaks.Clear(); }
        public int NearestPeak(ResultAttribute attribute, double value, ClosestType closest) { throw new NotSupportedException(); }
        object ICloneable.Clone() { return MemberwiseClone(); }
    }
}
