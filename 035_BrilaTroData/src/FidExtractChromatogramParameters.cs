/*
 * Controls whether FID chromatogram points are averaged down, and the target data rate for doing
 * so.
 */
using System.ComponentModel;

namespace BrilaTro.Data
{
    public class FidExtractChromatogramParameters
    {
        [Browsable(true), Category("Reduce data points")]
        [DisplayName("Enabled")]
        [Description("Average data to reduce data point count")]
        public bool ReducePointsEnabled { get; set; } = true;

        /// <summary>
        /// The target rate is in hertz; the default is 5 points per second.
        /// </summary>
        [Browsable(true), Category("Reduce data points")]
        [DisplayName("Desired data rate [Hz]")]
        [Description("Use data buncing to reducde points")]
        public int DesiredDataRate { get; set; } = 5;
    }
}
