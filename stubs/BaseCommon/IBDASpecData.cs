// Stands in for the BaseDataAccess raw-data reader type IBDASpecData (shared BaseCommon assembly); members are those the callers use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IBDASpecData
    {
        double AbundanceLimit { get; }
        string DeviceName { get; }
        DeviceType DeviceType { get; }
        IRange MeasuredMassRange { get; }
        int OrdinalNumber { get; }
        IBDASpecFilter SpecFilter { get; }
        Agilent.MassSpectrometry.ITofCal TofCalibration { get; }
        int TotalDataPoints { get; }
        double[] XArray { get; }
        float[] YArray { get; }
        /// <summary>The acquisition time span(s) the spectrum was taken over, in minutes.</summary>
        IRange[] AcquiredTimeRange { get; }
    }
}
