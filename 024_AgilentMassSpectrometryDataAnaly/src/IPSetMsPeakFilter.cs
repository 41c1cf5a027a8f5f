/*
 * Extends the peak filter set with two switches, EnableAdvancedFilters and EnableHtCorrections.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {

    public interface
    IPSetMsPeakFilter :
        IPSetPeakFilter, IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
    bool EnableAdvancedFilters { get; set; }
    bool EnableHtCorrections { get; set; }

    /// <summary>
    /// No Clone is redeclared here, so Clone resolves to IPSetPeakFilter's and returns that type.
    /// </summary>
    bool Equals(IPSetMsPeakFilter other);
    }  // end IPSetMsPeakFilter

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
