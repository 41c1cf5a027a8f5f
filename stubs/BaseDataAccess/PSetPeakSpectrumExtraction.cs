// Stands in for the data-system data-access parameter set PSetPeakSpectrumExtraction (BaseDataAccess): how the
// spectrum of a chromatogram peak is taken (apex scan or peak range, background source for MS, MS/MS and UV,
// flight-time saturation filter). Defaults: no background, no saturation filter.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class PSetPeakSpectrumExtraction : ParameterSet, IPSetPeakSpectrumExtraction
    {
        public bool TofOptionsApplicable { get; set; }
        public bool UseApexScan { get; set; }
        public double PeakHeightThreshold { get; set; }
        public bool UseTofSaturationFilter { get; set; }
        public bool UseTofSaturationMzRange { get; set; }
        public double TofSaturationThreshold { get; set; }
        public RangeCollection TofSaturationMzRanges { get; set; } = new RangeCollection();
        public MzOperatingRange TofSaturationMzRangeOption { get; set; }
        public BackgroundSourceType MsBackgroundSource { get; set; } = BackgroundSourceType.None;
        public BackgroundSourceType MsMsBackgroundSource { get; set; } = BackgroundSourceType.None;
        public BackgroundSourceType UVBackgroundSource { get; set; } = BackgroundSourceType.None;
        public IRange DesignatedMinMaxTimeRange { get; set; } = new MinMaxRange();
        public bool EvaluateNoBackground { get; set; }
        public bool NeverReturnEmptySpectrum { get; set; }
        protected override IParameter MakeClone() { return (IParameter)MemberwiseClone(); }
        public new IPSetPeakSpectrumExtraction Clone() { return (IPSetPeakSpectrumExtraction)MakeClone(); }
        public bool Equals(IPSetPeakSpectrumExtraction other) { throw new NotSupportedException(); }
    }
}
