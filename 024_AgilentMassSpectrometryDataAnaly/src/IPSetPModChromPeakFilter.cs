/*
 * Declares a chromatogram peak filter set in which three filters each carry an Allow switch next
 * to their value: absolute intensity, percent intensity and maximum peak count.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {

    public interface
    IPSetPModChromPeakFilter : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
    PeakWidthOption PModPeakWidthOption { get; set; }
    bool AllowHeight { get; set; }
    bool AllowAbsoluteIntensity { get; set; }
    double PeakIntensityAbsThreshold { get; set; }
    bool AllowPctIntensity { get; set; }
    double PeakIntensityPctThreshold { get; set; }
    bool AllowPeakCount { get; set; }
    long MaximumPeakCount { get; set; }
    /// <summary>
    /// PeakSignificance and UncertaintyMultiplier have no Allow switch of their own.
    /// </summary>
    double PeakSignificance { get; set; }
    double UncertaintyMultiplier { get; set; }

    new IPSetPModChromPeakFilter Clone();
    new bool Equals(IPSetPModChromPeakFilter other);
    }  // end IPSetPModChromPeakFilter

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
