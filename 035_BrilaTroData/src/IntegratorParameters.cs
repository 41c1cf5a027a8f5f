/*
 * Holds the integrator and baseline settings for one chromatogram, and every property starts with
 * a default value. The System.ComponentModel attributes let a property grid show each property
 * with a readable label and description. The grid groups them under peak detection, time range and
 * baseline detection. MethodSettings keeps one instance for FID and one for TIC chromatograms.
 */
using System.ComponentModel;

namespace BrilaTro.Data
{
    public class IntegratorParameters
    {
        [Browsable(true)]
        [Category("Peak detection")]
        [Description("Integrator sensitivity, higher threshold expects higher peak slope")]
        [DisplayName("Integrator threshold")]
        public int Threshold { get; set; } = 8;

        [Browsable(true)]
        [Category("Peak detection")]
        [Description("Integrator verges to peaks of this width")]
        [DisplayName("Integrator peak width")]
        public double PeakWidth { get; set; } = 0.07;

        [Browsable(true)]
        [Category("Peak detection")]
        [Description("Peaks with smaller areas are rejected")]
        [DisplayName("Area reject")]
        public double AreaReject { get; set; } = 10000;

        /// <summary>
        /// BeginTime and EndTime are in minutes and default to 0 and 1000, so the default window
        /// starts at zero.
        /// </summary>
        [Browsable(true)]
        [Category("Time range")]
        [Description("Peaks before this time are excluded")]
        [DisplayName("Include begin time [min]")]
        public double BeginTime { get; set; } = 0;

        [Browsable(true)]
        [Category("Time range")]
        [Description("Peaks after this time are excluded")]
        [DisplayName("Include end time [min]")]
        public double EndTime { get; set; } = 1000;

        [Browsable(true)]
        [Category("Baseline detection")]
        [Description("Signals below the baseline will pull the base line down")]
        [DisplayName("Negative weight")]
        public double NegativeWeight { get; set; } = 2;


        [Browsable(true)]
        [Category("Baseline detection")]
        [Description("Signals without peaks will pull the base line")]
        [DisplayName("Noise weight")]
        public double NoiseWeight { get; set; } = 2;

        /// <summary>
        /// Only the two ends of this scale are described, 1 for sharp and 4 for broad, and the
        /// default of 2 sits toward the sharp end.
        /// </summary>
        [Browsable(true)]
        [Category("Baseline detection")]
        [Description("Sharp:1, broad:4")]
        [DisplayName("Gaussian shape")]
        public int GaussianShape { get; set; } = 2;

        /// <summary>
        /// FilterWidth counts data points rather than minutes, unlike the time range settings
        /// above.
        /// </summary>
        [Browsable(true)]
        [Category("Baseline detection")]
        [Description("Number points used to smooth the baseline")]
        [DisplayName("Filter width")]
        public int FilterWidth { get; set; } = 50;

        [Browsable(true)]
        [Category("Baseline detection")]
        [Description("Number cycles to smooth the baseline")]
        [DisplayName("Filter cycles")]
        public int FilterCycles { get; set; } = 8;
    }
}
