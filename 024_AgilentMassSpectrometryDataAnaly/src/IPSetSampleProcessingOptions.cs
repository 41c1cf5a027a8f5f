/*
 * Declares two boolean processing switches, UseMethodSettings and UseSampleResultMethod. No typed
 * Clone or Equals is declared, so cloning goes through ICloneable and yields object.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {

    public interface
    IPSetSampleProcessingOptions : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
    bool UseMethodSettings { get; set; }
    bool UseSampleResultMethod { get; set; }
    
    }  // end IPSetSampleProcessingOptions

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
