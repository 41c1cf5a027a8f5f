/*
 * Declares report output options: the content to include, and whether to print, with printer name
 * and preview. It also sets whether to save, as PDF, per data file, inside the data file or in a
 * specified directory, and whether to overwrite.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {

    public interface
    IPSetPrintQualReportOptions : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
	ContentToInclude ContentToInclude { get; set; }
        bool PrintReport { get; set; }
        string PrinterName { get; set; }
        bool PrintPreview { get; set; }
        bool SaveReport { get; set; }
        bool SaveReportToPDF { get; set; }
        bool SeparateReportPerDataFile { get; set; }
        bool SaveReportInsideDataFile { get; set; }
        string SpecifiedReportDirectory { get; set; }
        bool OverwriteExistingReport { get; set; }
        new IPSetPrintQualReportOptions Clone();
        new bool Equals(IPSetPrintQualReportOptions other);
        /// <summary>
        /// ReportType and WorklistSettings follow Clone and Equals but are ordinary properties of
        /// the same set.
        /// </summary>
        ReportStyleType ReportType { get; set; }
        bool WorklistSettings { get; set; }

    }  // end IPSetPrintQualReportOptions

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
