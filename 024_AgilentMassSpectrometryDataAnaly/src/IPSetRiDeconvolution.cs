/*
 * Declares two string charge carrier names, one for positive and one for negative, with a typed
 * Clone and Equals.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {

    public interface
    IPSetRiDeconvolution : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
    string PositiveChargeCarrier { get; set; }
    string NegativeChargeCarrier { get; set; }    
    new IPSetRiDeconvolution Clone();
    new bool Equals(IPSetRiDeconvolution other);
    }  // end IPSetRiDeconvolution

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
