using Agilent.MassSpectrometry.DataAnalysis;


namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// The rule used to generate possible formulas that match a measured molecular mass.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum FormulaGenerationRules
    {
        /// <summary>
        /// Set to Unspecified by default.
        /// </summary>
        [DisplayTextResourceAttribute("FormulaGenerationRules_Unspecified")]
        Unspecified=0,
        /// <summary>
        /// B0201
        /// </summary>

        [DisplayTextResourceAttribute("FormulaGenerationRules_B0201")]
        B0201,
        /// <summary>
        /// Permissive
        /// </summary>
        [DisplayTextResourceAttribute("FormulaGenerationRules_Permissive")]
        Permissive,       

    }


}
