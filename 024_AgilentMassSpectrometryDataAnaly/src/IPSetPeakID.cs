/*
 * Declares a parameter set wrapping a single long PeakID, with a typed Clone and a typed Equals.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {

    public interface
    IPSetPeakID : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
    long PeakID { get; set; }
    new IPSetPeakID Clone();
    new bool Equals(IPSetPeakID other);
    }  // end IPSetPeakID

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
