// Stands in for the data-system chromatogram peak filter parameter set: area/height thresholds and a maximum count.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class PSetChromPeakFilter : PSetStandIn, IPSetPeakFilter
    {
        public PSetChromPeakFilter() { SetToDefault(); }

        public PSetChromPeakFilter(PSetChromPeakFilter source)
        {
            PeakFilter = source.PeakFilter; FilterOnHeight = source.FilterOnHeight; MaximumPeakCount = source.MaximumPeakCount;
            DisplayThreshold = source.DisplayThreshold; SignalToNoiseThreshold = source.SignalToNoiseThreshold;
            PeakHeightAbsThreshold = source.PeakHeightAbsThreshold; PeakHeightPctThreshold = source.PeakHeightPctThreshold;
            PeakAreaAbsThreshold = source.PeakAreaAbsThreshold; PeakAreaPctThreshold = source.PeakAreaPctThreshold;
            InterimSumObjectCount = source.InterimSumObjectCount; AllowHeightFilters = source.AllowHeightFilters; AllowAreaFilters = source.AllowAreaFilters;
        }

        public PeakFilterType PeakFilter { get; set; }
        public bool FilterOnHeight { get; set; }
        public long MaximumPeakCount { get; set; }
        public double DisplayThreshold { get; set; }
        public double SignalToNoiseThreshold { get; set; }
        public double PeakHeightAbsThreshold { get; set; }
        public double PeakHeightPctThreshold { get; set; }
        public double PeakAreaAbsThreshold { get; set; }
        public double PeakAreaPctThreshold { get; set; }
        public long InterimSumObjectCount { get; set; }
        public bool AllowHeightFilters { get; set; }
        public bool AllowAreaFilters { get; set; }
        public bool UsedForFragmentFormulaAnnotation { get; set; }
        public bool PerformFragmentAnnotation { get; set; }
        public bool PerformFormulaAnnotationForNonFragments { get; set; }

        public bool FilterTypeIsEnabled(PeakFilterType filterType) { return (PeakFilter & filterType) != 0; }
        public IPSetPeakFilter Clone() { return new PSetChromPeakFilter(this); }
        public bool Equals(IPSetPeakFilter other) { return ReferenceEquals(this, other); }

        public override void SetToDefault()
        {
            PeakFilter = PeakFilterType.PeakAreaPctThreshold; MaximumPeakCount = 100; PeakAreaAbsThreshold = 0.0;
            PeakAreaPctThreshold = 1.0; AllowAreaFilters = true; AllowHeightFilters = false;
        }
    }
}
