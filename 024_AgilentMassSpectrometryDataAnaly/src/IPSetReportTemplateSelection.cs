/*
 * Declares which report template each report kind uses, all as string properties. Several kinds
 * carry a plain, an XSL and an RptBld variant, and some have only the RptBld one.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {
    /// <summary>
    /// Classes implementing this interface represent Preference Sets
    /// </summary>
    public interface
    IPSetReportTemplateSelection : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
    /// <summary>
    /// Holds the nested set of available templates, kept apart from the string selections below.
    /// </summary>
    IPSetAvailableReportTemplates PSetAvailableReportTemplates { get; set; }

    string AnalysisReportTemplate { get; set; }

    /// <summary>
    /// The Analysis, DAMethod, Compound, IntactProtein, ProteinDigest, TargetScreening,
    /// CompoundDiscovery and SamplePurity templates each have an XSL and an RptBld variant.
    /// </summary>
    string AnalysisReportTemplateXSL { get; set; }
    string AnalysisReportTemplateRptBld { get; set; }
    string PlotWindowReportTemplate { get; set; }
    string PlotWindowSequenceCoverageReportTemplate { get; set; }

    /// <summary>
    /// The RawData, TableWindow, MSTune and AcqMethod templates, like both plot window templates,
    /// have a single property each.
    /// </summary>
    string RawDataReportTemplate { get; set; }
    
    string TableWindowReportTemplate { get; set; }
    
    string MSTuneReportTemplate { get; set; }
    
    string DAMethodReportTemplate { get; set; }
    
    string DAMethodReportTemplateXSL { get; set; }
    string DAMethodReportTemplateRptBld { get; set; }
    string AcqMethodReportTemplate { get; set; }
  
    string CompoundReportTemplate { get; set; }

    string CompoundReportTemplateXSL { get; set; }
    string CompoundReportTemplateRptBld { get; set; }
    string IntactProteinReportTemplate { get; set; }
    string IntactProteinReportTemplateXSL { get; set; }
    string IntactProteinReportTemplateRptBld { get; set; }
    string ProteinDigestReportTemplate { get; set; }
    string ProteinDigestReportTemplateXSL { get; set; }
    string ProteinDigestReportTemplateRptBld { get; set; }
    string TargetScreeningReportTemplate { get; set; }
    string TargetScreeningReportTemplateXSL { get; set; }
    string TargetScreeningReportTemplateRptBld { get; set; }
    string CompoundDiscoveryReportTemplate { get; set; }
    string CompoundDiscoveryReportTemplateXSL { get; set; }
    string CompoundDiscoveryReportTemplateRptBld { get; set; }
    string SamplePurityReportTemplate { get; set; }
    string SamplePurityReportTemplateXSL { get; set; }
    string SamplePurityReportTemplateRptBld { get; set; }
    /// <summary>
    /// These four kinds exist only in the RptBld form.
    /// </summary>
    string ReleasedGlycanReportTemplateRptBld { get; set; }
    string TargetPlusImpuritiesReportTemplateRptBld { get; set; }
    string SequenceConfirmationReportTemplateRptBld { get; set; }
    string CustomWorkflowReportTemplateRptBld { get; set; }
    /// <summary>
    /// ReportTemplateFolderPath is the only read-only member, so callers can read it but not change
    /// it through this interface.
    /// </summary>
    string ReportTemplateFolderPath { get; }
    
    /// <summary>
    /// Typed Clone hides ICloneable.Clone, which returns object.
    /// </summary>
    new IPSetReportTemplateSelection Clone();
    new bool Equals(IPSetReportTemplateSelection other);
    }  // end IPSetReportTemplateSelection

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
