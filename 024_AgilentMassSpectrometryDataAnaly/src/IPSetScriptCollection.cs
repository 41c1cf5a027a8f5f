/*
 * Declares a parameter set holding one list of script strings, with a typed Clone and a typed
 * Equals.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {

    public interface
    IPSetScriptCollection : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
    ICoreList<string> Scripts { get; set; }

    new IPSetScriptCollection Clone();
    new bool Equals(IPSetScriptCollection other);
    }  // end IPSetScriptCollection

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
