// Stands in for the BaseDataAccess raw-data reader type IBDAChromData (shared BaseCommon assembly); members are those the callers use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>A chromatogram read from a data file: its points, what it is and which device gave it.</summary>
    public interface IBDAChromData
    {
        double[] XArray { get; }

        float[] YArray { get; }

        ChromType ChromatogramType { get; }

        DeviceType DeviceType { get; }

        string DeviceName { get; }

        int OrdinalNumber { get; }

        string SignalName { get; }

        string SignalDescription { get; }

        bool IsCycleSummed { get; }

        bool MzRegionsWereExcluded { get; }

        bool IsICPData { get; }

        IRange[] MeasuredMassRange { get; }

        IBDAChromFilter ChromFilter { get; }

        MSOverallScanRecordInfo MSOverallScanRecordInformation { get; }
    }
}
