using System.Resources;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Contains descriptive information about the isotope model to be used.
    /// </summary>
    /// <remarks>
    /// To choose features by their isotope model, see IsotopeModelClassType in FeatureConstraintType.
    /// </remarks>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum IsotopeModelType
    {
        /// <summary>
        /// Unspecified.
        /// </summary>
        [DisplayTextResourceAttribute("IsotopeModelType_Unspecified")]
        Unspecified,

        /// <summary>
        /// For peptides (calculates assuming the input sample was a protonated peptide of the given mass).
        /// </summary>
        [DisplayTextResourceAttribute("IsotopeModelType_Peptides")]
        Peptides,

        /// <summary>
        /// For specific classes of small molecule (calculates assuming its a common organic neutral small molecule).
        /// </summary>
        [DisplayTextResourceAttribute("IsotopeModelType_CommonOrganicMolecules")]
        CommonOrganicMolecules,

        /// <summary>
        /// Unbiased model (calculates assuming average elemental composition of the system).
        /// </summary>
        [DisplayTextResourceAttribute("IsotopeModelType_Unbaised")]
        Unbaised,

        /// <summary>
        /// Glycans.
        /// </summary>
        [DisplayTextResourceAttribute("IsotopeModelType_Glycan")]
        Glycan,

        /// <summary>
        /// biologic-specific isotope models (nucleotides, lipids)
        /// </summary>
        [DisplayTextResourceAttribute("IsotopeModelType_Biological")]
        Biological
    }
}
