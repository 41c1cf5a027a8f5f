/*
 * Sets the m/z window around a nominal mass that is used to extract ion chromatograms.
 */
using System.ComponentModel;

namespace BrilaTro.Data
{
    public class MsExtractChromatogramParameters
    {
        /// <summary>
        /// The window spans from nominal minus this span to nominal plus the positive span; for
        /// nominal 91 the defaults give 90.7 to 91.7, a width of 1.0.
        /// </summary>
        [Browsable(true), Category("Extracted ion chromatogram")]
        [DisplayName("Negative span")]
        [Description("Negative span for nominal MZ value (typical 0.3 to accomodate Hydrogen mass defect)")]
        public double ExtractedIonNominalMassNegativeSpan { get; set; } = 0.3;

        [Browsable(true), Category("Extracted ion chromatogram")]
        [DisplayName("Positive span")]
        [Description("Positive span for nominal MZ value (typical 0.7 to accomodate Hydrogen mass defect)")]
        public double ExtractedIonNominalMassPositiveSpan { get; set; } = 0.7;
    }
}
