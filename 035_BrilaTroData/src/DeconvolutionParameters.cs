/*
 * Deconvolution settings covering the peak count limit, window and bin sizes, area and height
 * thresholds, signal noise, and the number of spectrum peaks kept. MaxPeaks is the only setting
 * that clamps its value when it is read.
 */
using System;
using System.ComponentModel;
using BrilaTro.PropertyGridEditors;

namespace BrilaTro.Data
{
    public class DeconvolutionParameters
    {
        [Browsable(true), Category("Deconvolution")]
        [Description("Maximum number of peaks")]
        [DisplayName("Max peaks")]
        [MinMax(1, 5000, 1)]
        public long MaxPeaks
        {
            // The getter clamps the stored value to the range 1 to 5000. A stored 10000 reads as
            // 5000, and 0 or a negative value reads as 1. The setter stores the raw value.
            get => Math.Min(Math.Max(1, _maxPeaks), 5000);
            set => _maxPeaks = value;
        }

        [Browsable(true), Category("Deconvolution")]
        [Description("Determine empirically. Extracted ion peaks with similar RT belong to the same correlate. The default value of 150 is good for wider peaks in 60 min runs.")]
        [DisplayName("Window size factor")]
        public double WindowSizeFactor { get; set; } = 150.0;

        [Browsable(true), Category("Deconvolution")]
        [Description("Determine empirically. The number points (in minutes) of extracted ion peak points that are bunched together. It is a kind of smoothing.")]
        [DisplayName("Retention time bin size")]
        public double RetentionTimeBinSize { get; set; } = 0.01;

        /// <summary>
        /// The area and height thresholds both default to 0.
        /// </summary>
        [Browsable(true), Category("Deconvolution")]
        [Description("Area threshold")]
        [DisplayName("Area threshold")]
        public double AreaThreshold { get; set; }

        [Browsable(true), Category("Deconvolution")]
        [Description("Height threshold")]
        [DisplayName("Height threshold")]
        public double HeightThreshold { get; set; }

        [Browsable(true), Category("Deconvolution")]
        [Description("This high sensitivity feature is not working.")]
        [DisplayName("High sensitivity")]
        public bool HighSensitivityMode { get; set; } = true;

        [Browsable(true), Category("Deconvolution")]
        [Description("Extracted ion peaks below the signal noise level are discarded")]
        [DisplayName("Signal noise")]
        public double SignalNoise { get; set; } = 5;

        [Browsable(true), Category("Spectrum")]
        [Description("Set to 30 for proper library search. Larger numbers will slow down searching and increase batch size.")]
        [DisplayName("Max spectrum peak count")]
        public int MaxSpectrumPeaks { get; set; } = 60;

        /// <summary>
        /// Starts above the upper clamp, so MaxPeaks reads 5000 until it is set to a lower value.
        /// </summary>
        private long _maxPeaks = 10000;
    }
}
