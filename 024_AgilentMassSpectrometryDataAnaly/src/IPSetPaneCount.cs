/*
 * Declares a preference set of plot counts, one long per results or preview pane kind, such as
 * chromatogram, spectrum, UV and compound panes.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {

    /// <summary>
    /// Classes implementing this interface represent Preference Sets
    /// </summary>
    public interface
    IPSetPaneCount : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
    /// <summary>
    /// All nine counts are long, and nothing in this interface bounds their range.
    /// </summary>
    long ChromResultsPlots { get; set; }
    long SpecResultsPlots { get; set; }
    long SpecPreviewPlots { get; set; }
    long DeconvolutedMsResultPlots { get; set; }
    long UVResultPlots { get; set; }
    long CpdMsSpectrumResultsPlots { get; set; }
    long CpdMsMsSpectrumResultsPlots { get; set; }
    long CpdChromResultsPlots { get; set; }
    long SampleChromResultsPlots { get; set; }

    new IPSetPaneCount Clone();
    new bool Equals(IPSetPaneCount other);
    }  // end IPSetPaneCount

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
