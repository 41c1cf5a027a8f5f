/*
 * Sets the response percent above which RI is ignored in the library search; it defaults to 100.
 */
using System.ComponentModel;

namespace BrilaTro.Data
{
    public class LibrarySearchParameters
    {
        [Browsable(true), Category("RI")]
        [DisplayName("Ignore RI for overloaded peaks (Response%)")]
        [Description(
            "Peaks with high response % might be overloaded and shifted. RI should be ignored during library search.")]
        public double IgnoreRiAboveResponsePercent { get; set; } = 100;
    }
}
