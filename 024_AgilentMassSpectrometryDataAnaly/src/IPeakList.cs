using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// The peaks found in one data object, addressed by position or by peak ID.
    /// </summary>
    public interface IPeakList : System.Collections.IEnumerable
    {
        int Count { get; }

        void RemoveAt(int index);

        bool Contains(IPeak peak);

        /// <summary>Removes the peaks that overlap the peak; returns their IDs.</summary>
        System.Collections.Generic.List<int> RemoveOverlappingPeaks(IPeak peak);

        IPeak this[int index] { get; }

        int IDFromIndex(int index);

        int IndexFromID(int id);

        IPeakList Clone();

        void Add(IPeak peak);

        void Clear();

        /// <summary>The index of the peak whose attribute value is nearest the value, or -1.</summary>
        int NearestPeak(ResultAttribute attribute, double value, ClosestType closest);
    }
}
