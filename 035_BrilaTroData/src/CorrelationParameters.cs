/*
 * Tolerances used to correlate peaks, either within one detector signal or between TIC and FID
 * peaks, by retention time or retention index.
 */
using System.ComponentModel;

namespace BrilaTro.Data
{
    public class CorrelationParameters
    {
        [Browsable(true), Category("Delta")]
        [Description("Delta RT to match peaks on the same detector")]
        [DisplayName("RT Delta")]
        public double RtDeltaIntraSignalCorrelation { get; set; } = 0.01;

        /// <summary>
        /// Widens the FID peak window on both sides; for example, an FID peak from 10.00 to 10.20
        /// with a margin of 0.05 accepts a TIC peak at any RT from 9.95 to 10.25.
        /// </summary>
        [Browsable(true), Category("Margin")]
        [Description("Extra margin to match a TIC peak (rt) within an FID peak (start-end)")]
        [DisplayName("FID-MS RT Margin")]
        public double RtMarginMsFidCorrelation { get; set; } = 0.05;

        [Browsable(true), Category("Margin")]
        [Description("Extra margin to match a TIC peak (ri) within an FID peak (start-end)")]
        [DisplayName("FID-MS RI Margin")]
        public double RiMarginMsFidCorrelation { get; set; } = 1.0;
    }
}
