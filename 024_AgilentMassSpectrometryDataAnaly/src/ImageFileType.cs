/*
 * Lists two image file types, each with a display text resource key; the keys use Jpeg and Mol
 * casing.
 */
using System.Resources;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum ImageFileType
    {
        [DisplayTextResourceAttribute("ImageFileType_Jpeg")]
        JPEG,

        [DisplayTextResourceAttribute("ImageFileType_Mol")]
        MOL
    }
}
