using System.Resources;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// How the relative masses of different species/molecules.
    /// </summary>
    /// <remarks>
    /// Average - the average Isotopic Abundance of the atom/elemental weight as defined in the 
    /// Periodic Table of the Elements using the NIST 2000 atomic weights.
    /// Monoisotopic - the Isotopic weight of the atom/elemental weight as defined in the Periodic
    /// Table of the Elements using the NIST 2000 atomic weights.
    /// For most small molecules this is assumed to be the lightest isotope of each atom/element.
    /// </remarks>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum IsotopicMassAssignment
    {
        /// <summary>
        /// Mass of the lightest isotope of each element, so the default value of the enum is
        /// monoisotopic.
        /// </summary>
        [DisplayTextResourceAttribute("IsotopicMassAssignment_Monoisotopic")]
        Monoisotopic,

        /// <summary>
        /// Mass from the average isotopic abundance of each element.
        /// </summary>
        [DisplayTextResourceAttribute("IsotopicMassAssignment_Average")]
        Average
    }
}
