/*
 * Declares a parameter set pairing a UseRanges switch with the RangeCollection it governs, plus a
 * typed Clone and Equals.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {

    public interface
    IPSetRangeCollection : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
        bool UseRanges { get; set; }

        RangeCollection Ranges { get; set; }

        new IPSetRangeCollection Clone();

        new bool Equals(IPSetRangeCollection other);
    }  // end IPSetRangeCollection
}  // end namespace Agilent.MassSpectrometry.DataAnalysis
