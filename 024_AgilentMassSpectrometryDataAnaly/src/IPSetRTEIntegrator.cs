/*
 * Declares integrator settings layered on the peak find set. They cover data point sampling,
 * smoothing, detection filtering, start and stop thresholds, peak location, and baseline reset,
 * valley and preference.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {

    /// <summary>
    /// Classes implementing this interface represent Preference Sets
    /// </summary>
    public interface
    IPSetRTEIntegrator :
        IPSetPeakFind, IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
    long DataPointSampling { get; set; }
    bool Smoothing { get; set; }
    DetectionFilteringType DetectionFiltering { get; set; }
    double StartThreshold { get; set; }
    double StopThreshold { get; set; }
    PeakLocationType PeakLocation { get; set; }
    /// <summary>
    /// BaselineReset is a long while BaselineValley is a double.
    /// </summary>
    long BaselineReset { get; set; }
    double BaselineValley { get; set; }
    BaselinePreferenceType BaselinePreference { get; set; }

    new IPSetRTEIntegrator Clone();

    new bool Equals(IPSetRTEIntegrator other);
    }  // end IPSetRTEIntegrator

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
