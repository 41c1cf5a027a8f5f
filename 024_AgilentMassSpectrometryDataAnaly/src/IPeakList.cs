using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// The peaks found in one data object, addressed by position or by peak ID.
    /// </summary>
    public interface IPeakList
    {
        int Count { get; }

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
