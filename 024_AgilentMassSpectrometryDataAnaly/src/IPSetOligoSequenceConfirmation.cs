/*
 * Declares a parameter set for oligo sequence confirmation: tolerance and cutoffs, fragment and
 * grouping switches, scan selection and averaging, and score and abundance thresholds.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {

    public interface
    IPSetOligoSequenceConfirmation : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
    double Tolerance { get; set; }
    double TheoreticalProfileLowCutOff { get; set; }
    double ProblemPeakRatio { get; set; }
    bool SearchInternalFragments { get; set; }
    bool GroupByChargeState { get; set; }
    bool GroupByCollisionEnergy { get; set; }
    ScanSelectionBasis ScanSelectionBasis { get; set; }
    long NumberOfScansAveraged { get; set; }
    double FitScoreThreshold { get; set; }
    /// <summary>
    /// AbsoluteAbundanceFilter is a long here, while FitScoreThreshold and the other thresholds are
    /// doubles.
    /// </summary>
    long AbsoluteAbundanceFilter { get; set; }
       
    new IPSetOligoSequenceConfirmation Clone();
    new bool Equals(IPSetOligoSequenceConfirmation other);
    }  // end IPSetOligoSequenceConfirmation

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
