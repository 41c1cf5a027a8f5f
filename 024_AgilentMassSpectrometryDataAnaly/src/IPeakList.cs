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
    }
}
