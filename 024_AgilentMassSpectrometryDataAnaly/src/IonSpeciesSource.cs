/*
 * Names five sources of an ion species, each tagged with a display text resource key named after
 * the member.
 */
using System.Resources;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Summary description for IonSpeciesSource.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum IonSpeciesSource
    {
        /// <summary>
        /// Unspecified is 0 and the default; the other members follow as TargetSpecies 1 to
        /// UserInput 4.
        /// </summary>
        [DisplayTextResourceAttribute("IonSpeciesSource_Unspecified")]
        Unspecified,

        [DisplayTextResourceAttribute("IonSpeciesSource_TargetSpecies")]
        TargetSpecies,

        [DisplayTextResourceAttribute("IonSpeciesSource_MolecularFeatureAnalysis")]
        MolecularFeatureAnalysis,

        [DisplayTextResourceAttribute("IonSpeciesSource_CpdDatabaseSearch")]
        CpdDatabaseSearch,

        [DisplayTextResourceAttribute("IonSpeciesSource_UserInput")]
        UserInput
    }
}
