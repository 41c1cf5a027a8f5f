/*
 * Holds the URL template for a CAS number. The CAS number replaces the {0} placeholder.
 */
using System.ComponentModel;

namespace BrilaTro.Data
{
    public class UrlTemplateSettings
    {
        [Browsable(true), Category("URL templates")]
        [DisplayName("CAS")]
        [Description("Url template. {0} will be replaced with the CAS numnber.")]
        public string Cas { get; set; } = "http://webbook.nist.gov/cgi/cbook.cgi?ID={0}&Units=SI";
    }
}
