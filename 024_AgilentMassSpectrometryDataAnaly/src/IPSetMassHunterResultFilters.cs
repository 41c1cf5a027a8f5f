/*
 * Declares a cloneable, enumerable parameter set of result filters. Several filters pair an on/off
 * flag with its value: LimitedAcqTimeRange with AcqTimeRanges, LimitedMassRange with MassRange,
 * and LimitedChargeStates with ChargeStates. Abundance, count, neutral loss and score limits sit
 * beside them.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {

    public interface
    IPSetMassHunterResultFilters : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
    bool LimitedAcqTimeRange { get; set; }
    RangeCollection AcqTimeRanges { get; set; }
    bool LimitedMassRange { get; set; }
    RangeCollection MassRange { get; set; }
    MassHunterMassFilterOptions FilterOptions { get; set; }
    double MassTolerance { get; set; }
    bool MassSourceIsDatabase { get; set; }
    bool LimitedChargeStates { get; set; }
    IRange ChargeStates { get; set; }
    PeakFilterType AbundanceFilterType { get; set; }
    double PeakHeightAbsThreshold { get; set; }
    double PeakHeightPctThreshold { get; set; }
    long MaximumCount { get; set; }
    bool FindNeutralLosses { get; set; }
    ICoreList<double> NeutralLossMasses { get; set; }
    InclusionType NoIsotopeCpds { get; set; }
    InclusionType NoMassCpds { get; set; }
    double QualityScore { get; set; }
    /// <summary>
    /// Redeclared with new so callers get a typed copy instead of the object that ICloneable.Clone
    /// returns.
    /// </summary>
    new IPSetMassHunterResultFilters Clone();
    /// <summary>
    /// Typed comparison against another result filter set.
    /// </summary>
    new bool Equals(IPSetMassHunterResultFilters other);
    }  // end IPSetMassHunterResultFilters

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
