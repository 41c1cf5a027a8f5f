// Stands in for the BaseDataAccess raw-data reader's peak-spectrum filter (shared BaseCommon assembly): how a
// spectrum is taken over a chromatogram peak. Members are those the callers use.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class BDAPeakSpecFilter : IBDAPeakSpecFilter
    {
        public BDAPeakSpecFilter()
        {
            BackgroundSource = ApseBackgroundSource.None;
        }

        public bool AvoidReturningEmtpySpectrum { get; set; }
        public IRange BackgroundRtRange { get; set; }
        public ApseBackgroundSource BackgroundSource { get; set; }
        public bool GetSaturationMzRangesFromChromatogram { get; set; }
        public double PeakHeightThreshold { get; set; }
        public IRange[] TofSaturationMzRanges { get; set; }
        public double TofSaturationThreshold { get; set; }
        public bool UseApexScan { get; set; }
        public bool UseTofSaturationFilter { get; set; }
        public bool UseTofSaturationMzRange { get; set; }

        public IBDAPeakSpecFilter Clone()
        {
            return (IBDAPeakSpecFilter)MemberwiseClone();
        }
    }
}
