/*
 * Declares a parameter set with one ReportTemplateEngine choice, plus a typed Clone and a typed
 * Equals.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {

    public interface
    IPSetReportingType : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
        ReportTemplateEngine Engine { get; set; }

        new IPSetReportingType Clone();

        new bool Equals(IPSetReportingType other);
    }  // end IPSetReportingType

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
