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
        public void RemoveAt(int index) { peaks.RemoveAt(index); }
        public bool Contains(IPeak peak) { return peaks.Contains(peak); }
        public System.Collections.IEnumerator GetEnumerator() { return peaks.GetEnumerator(); }

        /// <summary>Removes the chromatogram peaks whose start-end span overlaps the peak's; returns their IDs.</summary>
        public List<int> RemoveOverlappingPeaks(IPeak peak)
        {
            List<int> removed = new List<int>();
            IChromPeak chromPeak = peak as IChromPeak;
            if (chromPeak == null)
                return removed;
            for (int i = peaks.Count - 1; i >= 0; i--)
            {
                IChromPeak other = peaks[i] as IChromPeak;
                if (other != null && other != peak && other.StartX < chromPeak.EndX && chromPeak.StartX < other.EndX)
                {
                    removed.Insert(0, other.ID);
                    peaks.RemoveAt(i);
                }
            }
            return removed;
        }
        public int Count { get { return peaks.Count; } }
        public IPeak this[int index] { get { return peaks[index]; } }
        public int IDFromIndex(int index) { return peaks[index].ID; }
        public int IndexFromID(int id) { return peaks.FindIndex(p => p.ID == id); }
        public IPeakList Clone() { return (IPeakList)MemberwiseClone(); }
        public void Clear() { peaks.Clear(); }

        /// <summary>
        /// The index of the peak whose center (the retention time) is nearest the value;
        /// ClosestNotGreater/NotLess take only peaks at or below/above it. -1 when none qualifies.
        /// </summary>
        public int NearestPeak(ResultAttribute attribute, double value, ClosestType closest)
        {
            int best = -1;
            double bestDistance = double.MaxValue;
            for (int i = 0; i < peaks.Count; i++)
            {
                double x = peaks[i].CenterX;
                if ((closest == ClosestType.ClosestNotGreater && x > value) || (closest == ClosestType.ClosestNotLess && x < value))
                {
                    continue;
                }
                double distance = Math.Abs(x - value);
                if (distance < bestDistance)
                {
                    bestDistance = distance;
                    best = i;
                }
            }
            return best;
        }
        object ICloneable.Clone() { return MemberwiseClone(); }
    }
}
