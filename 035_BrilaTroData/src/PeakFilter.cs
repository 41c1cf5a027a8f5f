/*
 * Holds the rules for which detected peaks of one chromatogram are kept. They are an include
 * window in minutes, an exclude window inside it, a cap on the number of peaks, and minimum area
 * and height. The attributes label and group each property for display in a property grid.
 */
using System.ComponentModel;

namespace BrilaTro.Data
{
    public class PeakFilter
    {
        /// <summary>
        /// BeginTime and both exclude times default to 0, so the exclude window starts out empty.
        /// </summary>
        [Browsable(true)]
        [Category("Time range")]
        [Description("Peaks before this time are excluded")]
        [DisplayName("Include begin time [min]")]
        public double BeginTime { get; set; }


        [Browsable(true)]
        [Category("Time range")]
        [Description("Peaks after this time are excluded")]
        [DisplayName("Exclude begin time [min]")]
        public double ExcludeBeginTime { get; set; }


        [Browsable(true)]
        [Category("Time range")]
        [Description("Peaks before this time are excluded")]
        [DisplayName("Exclude end time [min]")]
        public double ExcludeEndTime { get; set; }


        /// <summary>
        /// The default end of 200 minutes is narrower than the integrator's default end time of
        /// 1000 minutes.
        /// </summary>
        [Browsable(true)]
        [Category("Time range")]
        [Description("Peaks after this time are excluded")]
        [DisplayName("Include end time [min]")]
        public double EndTime { get; set; } = 200;


        [Browsable(true)]
        [Category("Threshold")]
        [Description("Peaks with the largest area are kept")]
        [DisplayName("Maximum peak count")]
        public int MaxPeaks { get; set; } = 300;


        [Browsable(true)]
        [Category("Threshold")]
        [Description("Peaks with area larger than threshold are kept")]
        [DisplayName("Area threshold")]
        public double AreaThreshold { get; set; } = 500;


        [Browsable(true)]
        [Category("Threshold")]
        [Description("Peaks with height larger than threshold are kept")]
        [DisplayName("Height threshold")]
        public double HeightThreshold { get; set; } = 100;
    }
}
