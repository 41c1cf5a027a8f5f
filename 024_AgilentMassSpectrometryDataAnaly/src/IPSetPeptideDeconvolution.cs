/*
 * Declares peptide deconvolution settings: whether MS1-only features are kept, the MS/MS isolation
 * width, and absolute and relative abundance filters.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {
    public interface
    IPSetPeptideDeconvolution : IParameterSet,
                                IParameter,
                                ICollectionElement,
                                System.ICloneable,
                                System.Collections.IEnumerable {
        /// <summary>
        /// Declared with new, so any same-named inherited member is hidden when accessed through
        /// this interface.
        /// </summary>
        new bool IncludeMS1OnlyFeatures { get; set; }

        DataIsolationWidth MSMSDataIsolationWidth { get; set; }

        bool UseAbsoluteAbundanceFilter { get; set; }

        double AbsoluteAbundanceFilter { get; set; }

        double RelativeAbundanceFilter { get; set; }

        new IPSetPeptideDeconvolution Clone();
        new bool Equals(IPSetPeptideDeconvolution other);
    }  // end IPSetPeptideDeconvolution
}  // end namespace Agilent.MassSpectrometry.DataAnalysis
