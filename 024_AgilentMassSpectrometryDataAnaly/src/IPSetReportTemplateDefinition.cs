namespace Agilent.MassSpectrometry.DataAnalysis {

    /// <summary>
    /// Classes implementing this interface represent Preference Sets
    /// </summary>
    public interface IPSetReportTemplateDefinition : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
        /// <summary>
        /// Pairs a template name with a report style.
        /// </summary>
        string TemplateName { get; set; }
        ReportStyleType ReportTemplate { get; set; }
        /// <summary>
        /// Typed copy that hides ICloneable.Clone.
        /// </summary>
        new IPSetReportTemplateDefinition Clone();
        new bool Equals(IPSetReportTemplateDefinition other);
    }  // end IPSetReportTemplateDefinition

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
