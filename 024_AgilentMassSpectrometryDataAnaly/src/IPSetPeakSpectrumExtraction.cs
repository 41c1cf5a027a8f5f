/*
 * Declares how spectra are taken from peaks. It covers apex scan use and a height threshold, and a
 * TOF saturation filter with its own m/z ranges. It also holds a background source chosen
 * separately for MS, MS/MS and UV data.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {

    public interface
    IPSetPeakSpectrumExtraction : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {

    bool TofOptionsApplicable { get; set; }
    bool UseApexScan { get; set; }
    double PeakHeightThreshold { get; set; }

    bool UseTofSaturationFilter { get; set; }
    /// <summary>
    /// UseTofSaturationMzRange, TofSaturationMzRanges and TofSaturationMzRangeOption together
    /// describe the m/z scope of the saturation filter.
    /// </summary>
    bool UseTofSaturationMzRange { get; set; }
    double TofSaturationThreshold { get; set; }
    RangeCollection TofSaturationMzRanges { get; set; }
    MzOperatingRange TofSaturationMzRangeOption { get; set; }

    BackgroundSourceType MsBackgroundSource { get; set; }
    BackgroundSourceType MsMsBackgroundSource { get; set; }
    BackgroundSourceType UVBackgroundSource { get; set; }
    IRange DesignatedMinMaxTimeRange { get; set; }
    bool EvaluateNoBackground { get; set; }
    bool NeverReturnEmptySpectrum { get; set; }

    new IPSetPeakSpectrumExtraction Clone();
    new bool Equals(IPSetPeakSpectrumExtraction other);
    }  // end IPSetPeakSpectrumExtraction

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
