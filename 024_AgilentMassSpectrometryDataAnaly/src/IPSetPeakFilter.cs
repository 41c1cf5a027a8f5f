/*
 * Declares the base peak filter set. It holds a filter type, height and area thresholds in
 * absolute and percent form, count and display limits, and annotation switches. The MS peak filter
 * set extends it.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {

    public interface
    IPSetPeakFilter : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
    /// <summary>
    /// Declared with new, so through this interface it hides any same-named PeakFilter member that
    /// is inherited.
    /// </summary>
    new PeakFilterType PeakFilter { get; set; }
    bool FilterOnHeight { get; set; }
    long MaximumPeakCount { get; set; }
    double DisplayThreshold { get; set; }
    double SignalToNoiseThreshold { get; set; }
    double PeakHeightAbsThreshold { get; set; }
    double PeakHeightPctThreshold { get; set; }
    double PeakAreaAbsThreshold { get; set; }
    double PeakAreaPctThreshold { get; set; }
    long InterimSumObjectCount { get; set; }

    bool FilterTypeIsEnabled(PeakFilterType filterType);
    bool AllowHeightFilters { get; set; }
    bool AllowAreaFilters { get; set; }

    bool UsedForFragmentFormulaAnnotation { get; set; }
    bool PerformFragmentAnnotation { get; set; }
    bool PerformFormulaAnnotationForNonFragments { get; set; }

    /// <summary>
    /// IPSetMsPeakFilter inherits this Clone rather than declaring its own.
    /// </summary>
    new IPSetPeakFilter Clone();

    new bool Equals(IPSetPeakFilter other);
    }  // end IPSetPeakFilter

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
