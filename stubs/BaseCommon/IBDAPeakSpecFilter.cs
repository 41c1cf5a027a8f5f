// Stands in for the BaseDataAccess raw-data reader type IBDAPeakSpecFilter (shared BaseCommon assembly); members are those the callers use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IBDAPeakSpecFilter
    {
        bool AvoidReturningEmtpySpectrum { get; set; }
        IRange BackgroundRtRange { get; set; }
        ApseBackgroundSource BackgroundSource { get; set; }
        bool GetSaturationMzRangesFromChromatogram { get; set; }
        double PeakHeightThreshold { get; set; }
        IRange[] TofSaturationMzRanges { get; set; }
        double TofSaturationThreshold { get; set; }
        bool UseApexScan { get; set; }
        bool UseTofSaturationFilter { get; set; }
        bool UseTofSaturationMzRange { get; set; }
        IBDAPeakSpecFilter Clone();
    }
}
