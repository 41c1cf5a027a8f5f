/*
 * Declares a minimal parameter set holding one Mass and one RT value, with a typed Clone and a
 * typed Equals.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {
    public interface
    IPSetMassRT : IParameterSet,
                  IParameter,
                  ICollectionElement,
                  System.ICloneable,
                  System.Collections.IEnumerable {
        double Mass { get; set; }

        double RT { get; set; }

        new IPSetMassRT Clone();

        new bool Equals(IPSetMassRT other);
    }  // end IPSetMassRT
}  // end namespace Agilent.MassSpectrometry.DataAnalysis
