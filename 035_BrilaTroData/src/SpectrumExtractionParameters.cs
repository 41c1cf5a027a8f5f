/*
 * Settings for spectrum extraction: the dominant peak count and threshold, the peak spectrum
 * selection method, the maximum number of spectrum peaks, and whether library search and lineup
 * run automatically.
 */
using System.ComponentModel;

namespace BrilaTro.Data
{
    // Spectrum extraction parameters
    public class SpectrumExtractionParameters
    {
        [Browsable(true), Category("Dominant")]
        [DisplayName("Count")]
        [Description("Maximum number of dominant spectrum peaks")]
        public int DominantCount
        {
            get => SpectrumPoints.DominantCount;
            set => SpectrumPoints.DominantCount = value;
        }

        [Browsable(true), Category("Dominant")]
        [DisplayName("Threshold")]
        [Description("Minimum height percent")]
        public int DominantThresholdPercent
        {
            get => SpectrumPoints.DominantThresholdPercent;
            set => SpectrumPoints.DominantThresholdPercent = value;
        }

        [Browsable(true), Category("Peak")]
        [DisplayName("Peak spectrum")]
        [Description("Peak spectrum selection method")]
        public PeakSpectrum PeakSpectrum { get; set; } = PeakSpectrum.PeakTop;

        [Browsable(true), Category("Peak")]
        [DisplayName("Max spectrum peak count")]
        [Description("Max number of spectrum peaks")]
        public int MaxSpectrumPeakCount { get; set; } = 100;

        [Browsable(true), Category("Action")]
        [DisplayName("Automatic library search")]
        [Description("Automatic library search")]
        public bool AutomaticLibrarySearch { get; set; } = true;

        [Browsable(true), Category("Action")]
        [DisplayName("Automatic lineup")]
        [Description("Automatic lineup")]
        public bool AutomaticLineup { get; set; } = true;
 
    }
}
