/*
 * Declares one switch, PerformUnitMassLibrarySearch, as a parameter set with a typed Clone and
 * Equals.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {

    public interface
    IPSetSearchLibraryOptions : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
    bool PerformUnitMassLibrarySearch { get; set; }
    /// <summary>
    /// Typed Clone returns this interface instead of object.
    /// </summary>
    new IPSetSearchLibraryOptions Clone();
    new bool Equals(IPSetSearchLibraryOptions other);
    }  // end IPSetSearchLibraryOptions

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
