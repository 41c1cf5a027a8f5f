/*
 * Lists four inclusion types, each tagged with a display text resource key named after the member.
 */
using System.Resources;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// This enumeration defines the various inclusion types. 
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum InclusionType
    {
        /// <summary>
        /// Include is value 0, which also makes it the default; Exclude is 1 and AllButThese is 3.
        /// </summary>
        [DisplayTextResourceAttribute("InclusionType_Include")]
        Include,

        [DisplayTextResourceAttribute("InclusionType_Exclude")]
        Exclude,

        [DisplayTextResourceAttribute("InclusionType_OnlyThese")]
        OnlyThese,

        [DisplayTextResourceAttribute("InclusionType_AllButThese")]
        AllButThese
    }
}
