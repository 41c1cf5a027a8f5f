using System.Resources;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Indicates a abundance metrics to be used in calculating the isotopologue abundance.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum IsotopologueAbundanceMetric
    {
        /// <summary>
        /// Value when no metric has been chosen.
        /// </summary>
        [DisplayTextResourceAttribute("IsotopologueAbundanceMetric_Unspecified")]
        Unspecified,

        /// <summary>
        /// Uses the mass spectroum for abundance calulations. .  
        /// </summary>
        [DisplayTextResourceAttribute("IsotopologueAbundanceMetric_MsHeight")]
        MsHeight,

        /// <summary>
        /// Uses the mass chromatogram for abundance calulations. 
        /// </summary>
        [DisplayTextResourceAttribute("IsotopologueAbundanceMetric_EicHeight")]
        EicHeight,

        /// <summary>
        /// Uses both the MS (UV for unit mass) peak heights and Total EIC (chromatogram) peak areas for abundance calulations.
        /// </summary>
        [DisplayTextResourceAttribute("IsotopologueAbundanceMetric_EicCoreArea")]
        EicCoreArea
    }
}
