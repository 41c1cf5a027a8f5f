/*
 * Declares a parameter set of boolean message preferences: suppress flags for Delete, Results and
 * Method, and save-as-needed flags for Results and Method.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {

    public interface
    IPSetMessagePreferences : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
    bool DeleteSuppressMessage { get; set; }
    bool ResultsSuppressMessage { get; set; }
    bool ResultsSaveAsNeeded { get; set; }
    bool MethodSuppressMessage { get; set; }
    bool MethodSaveAsNeeded { get; set; }
    
    new IPSetMessagePreferences Clone();
    new bool Equals(IPSetMessagePreferences other);
    }  // end IPSetMessagePreferences

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
