/*
 * Names 13 integrator algorithms, each with a display text resource key that matches the member
 * name. Values run from 0 to 12 in declaration order, so add new members at the end to keep
 * existing integers stable.
 */
using System.Resources;

namespace Agilent.MassSpectrometry.DataAnalysis
{

    /// <summary>
    /// IntegratorAlgorithm enumeration 
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum IntegratorAlgorithm
    {
        /// <summary>
        /// Unspecified is 0, so it is also the value of default(IntegratorAlgorithm) and of
        /// uninitialized fields of this type.
        /// </summary>
        [DisplayTextResourceAttribute("IntegratorAlgorithm_Unspecified")]
        Unspecified,

        [DisplayTextResourceAttribute("IntegratorAlgorithm_Rte")]
        Rte,

        [DisplayTextResourceAttribute("IntegratorAlgorithm_Genie")]
        Genie,

        [DisplayTextResourceAttribute("IntegratorAlgorithm_ChemStation")]
        ChemStation,

        [DisplayTextResourceAttribute("IntegratorAlgorithm_Claire")]
        Claire,

        [DisplayTextResourceAttribute("IntegratorAlgorithm_OriginalMsMs")]
        OriginalMsMs,

        [DisplayTextResourceAttribute("IntegratorAlgorithm_FlatLcMsMs")]
        FlatLcMsMs,

        [DisplayTextResourceAttribute("IntegratorAlgorithm_LcMsMs")]
        LcMsMs,

        [DisplayTextResourceAttribute("IntegratorAlgorithm_FlatGcMs")]
        FlatGcMs,

        [DisplayTextResourceAttribute("IntegratorAlgorithm_GcMs")]
        GcMs,

        [DisplayTextResourceAttribute("IntegratorAlgorithm_PlaygroundMsMs")]
        PlaygroundMsMs,

        [DisplayTextResourceAttribute("IntegratorAlgorithm_Agile")]
        Agile,

        /// <summary>
        /// Agile2 is the last member, at 12. Agile is 11.
        /// </summary>
        [DisplayTextResourceAttribute("IntegratorAlgorithm_Agile2")]
        Agile2
    }
}
