/*
 * Lists icon status values, each tagged with a display text resource key made of the enum name, an
 * underscore and the member name.
 */
using System.Resources;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum IconStatus
    {
        /// <summary>
        /// Unspecified is first, so it is value 0 and also default(IconStatus).
        /// </summary>
        [DisplayTextResourceAttribute("IconStatus_Unspecified")]
        Unspecified,

        [DisplayTextResourceAttribute("IconStatus_None")]
        None,

        [DisplayTextResourceAttribute("IconStatus_PurityPass")]
        PurityPass,

        [DisplayTextResourceAttribute("IconStatus_PurityFail")]
        PurityFail,

        [DisplayTextResourceAttribute("IconStatus_PurityCannotMeasure")]
        PurityCannotMeasure
    }
}
