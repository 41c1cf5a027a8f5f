/*
 * Quantitation settings: the FID carbon factor for acetone and the largest RI difference allowed
 * when matching a peak to a compound.
 */
using System.ComponentModel;

namespace BrilaTro.Data
{
    public class QuantitationParameters
    {
        [Browsable(true), Category("Factors")]
        [DisplayName("Aceton carbon factor")]
        [Description("FID carbon factor for Aceton")]
        public double FidCarbonFactorAceton { get; set; } = 0.6204;

        [Browsable(true), Category("Find peaks")]
        [DisplayName("RI max delta")]
        [Description("RI maximum delta to match a peak with a compound")]
        public double FindPeakRiMaxDelta { get; set; } = 5.0;
    }
}
