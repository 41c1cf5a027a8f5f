/*
 * Declares plot window report options: whether a header and footer are included and which
 * ReportOrientationType applies, with a typed Clone and Equals.
 */
using System.Collections;

namespace Agilent.MassSpectrometry.DataAnalysis {

    public interface
    IPSetPlotWindowReportOptions : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
        bool IncludeHeader { get; set; }
        bool IncludeFooter { get; set; }
        ReportOrientationType ReportOrientation { get; set; }
        /// <summary>
        /// Typed Clone hides ICloneable.Clone.
        /// </summary>
        new IPSetPlotWindowReportOptions Clone();

        new bool Equals(IPSetPlotWindowReportOptions other);
         
    }  // end IPSetPlotWindowReportOptions

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
