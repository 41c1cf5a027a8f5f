/*
 * Noise-finding settings for three scopes: the whole chromatogram, single peaks and deconvolution.
 * Each scope has an automation flag, which defaults to false. Each also has a minimum number of
 * noise points per segment and a minimum total summed over the best segments, together with a time
 * window in minutes. The chromatogram scope uses absolute start and end times, while the peak and
 * deconvolution scopes use distances to the left and right of the peak. In every scope the default
 * total is larger than the default segment minimum (30 and 100, 5 and 15, 10 and 30), but nothing
 * enforces this.
 */
using System.ComponentModel;
using BrilaTro.PropertyGridEditors;
using BrilaTro.Utils;

namespace BrilaTro.Data
{
    public class SignalNoiseParameters
    {
        [Browsable(true), Category("Chromatogram")]
        [DisplayName("Chromatogram automation")]
        [Description("Chromatogram automation enabled")]
        public bool ChromatogramAutomation { get; set; }

        /// <summary>
        /// With the defaults of 0 and 999 minutes, the chromatogram window covers any run shorter
        /// than 999 minutes.
        /// </summary>
        [Browsable(true), Category("Chromatogram")]
        [DisplayName("Chromatogram after [min]")]
        [Description("Chromatogram find best noise after minutes")]
        public double ChromatogramBegin { get; set; }

        [Browsable(true), Category("Chromatogram")]
        [DisplayName("Chromatogram before [min]")]
        [Description("Chromatogram find best noise befor minutes")]
        public double ChromatogramEnd { get; set; } = 999.0;

        [Browsable(true), Category("Chromatogram")]
        [DisplayName("Chromatogram minimum segment noise points")]
        [Description("Chromatogram minimum segment noise points")]
        public int ChromatogramMinimumSegmentNoisePoints { get; set; } = 30;

        [Browsable(true), Category("Chromatogram")]
        [DisplayName("Chromatogram minimum total noise points")]
        [Description("Chromatogram minimum total noise points, sum of points in best segments")]
        public int ChromatogramTotalSegmentNoisePoints { get; set; } = 100;

        [Browsable(true), Category("Peak")]
        [DisplayName("Peak automation")]
        [Description("Peak automation enabled")]
        public bool PeakAutomation { get; set; }

        [Browsable(true), Category("Peak")]
        [DisplayName("Peak minimum segment noise points")]
        [Description("Peak minimum segment noise points")]
        public int PeakMinimumSegmentNoisePoints { get; set; } = 5;

        [Browsable(true), Category("Peak")]
        [DisplayName("Peak minimum total noise points")]
        [Description("Peak minimum total noise points, sum of points in best segments")]
        public int PeakTotalSegmentNoisePoints { get; set; } = 15;

        /// <summary>
        /// For peaks the search reaches 5 minutes on each side by default, while deconvolution
        /// searches only 0.5 minutes on each side.
        /// </summary>
        [Browsable(true), Category("Peak")]
        [DisplayName("Peak before peak[min]")]
        [Description("Peak find best noise left of peak in minutes")]
        public double PeakBeforePeak { get; set; } = 5.0;

        [Browsable(true), Category("Peak")]
        [DisplayName("Peak after peak [min]")]
        [Description("Peak find best noise right of peak in minutes")]
        public double PeakAfterPeak { get; set; } = 5.0;

        [Browsable(true), Category("Deconvolute")]
        [DisplayName("Deconvolute automation")]
        [Description("Deconvolute automation enabled")]
        public bool DeconvoluteAutomation { get; set; }

        [Browsable(true), Category("Deconvolute")]
        [DisplayName("Deconvolute minimum segment noise points")]
        [Description("Deconvolute minimum segment noise points")]
        public int DeconvoluteMinimumSegmentNoisePoints { get; set; } = 10;

        [Browsable(true), Category("Deconvolute")]
        [DisplayName("Deconvolute minimum total noise points")]
        [Description("Deconvolute minimum total noise points, sum of points in best segments")]
        public int DeconvoluteTotalSegmentNoisePoints { get; set; } = 30;

        [Browsable(true), Category("Deconvolute")]
        [DisplayName("Deconvolute before peak [min]")]
        [Description("Deconvolute find best noise left of peak in minutes")]
        public double DeconvoluteBeforePeak { get; set; } = 0.5;

        [Browsable(true), Category("Deconvolute")]
        [DisplayName("Deconvolute after peak [min]")]
        [Description("Deconvolute find best noise right of peak in minutes")]
        public double DeconvoluteAfterPeak { get; set; } = 0.5;
    }
}
