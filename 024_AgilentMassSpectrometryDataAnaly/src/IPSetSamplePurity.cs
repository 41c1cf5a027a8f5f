/*
 * Declares sample purity settings: whether to compute purity, and the algorithms used for
 * computing and for qualification. It also covers peak area use, an RT window, min, average or
 * largest result choices, and a minimum accepted purity.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {

    public interface
    IPSetSamplePurity : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
    bool ComputeSamplePurity { get; set; }
    SamplePurityAlgorithms AlgorithmToUse { get; set; }
    bool UsePeakArea { get; set; }
    double RTWindow { get; set; }
    bool UseSingleAlgorithm { get; set; }
    SamplePurityAlgorithms AlgorithmForQualification { get; set; }
    bool UseMinResults { get; set; }
    bool UseAvgResults { get; set; }
    bool UseLargestResult { get; set; }
    /// <summary>
    /// MinimumAcceaptedPurity is a long, so it holds whole values only.
    /// </summary>
    long MinimumAcceaptedPurity { get; set; }
    
	new IPSetSamplePurity Clone();
    new bool Equals(IPSetSamplePurity other);
    }  // end IPSetSamplePurity

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
