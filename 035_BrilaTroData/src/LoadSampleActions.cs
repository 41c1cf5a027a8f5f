/*
 * Settings applied when samples are added or saved. They cover how far the analysis actions go,
 * the TIC peak finder, whether FID is included, loading and saving results, and copying the RI
 * calibration file from the current method.
 */
using AppSettingsCore;
using System.ComponentModel;

namespace BrilaTro.Data
{
    public class LoadSampleActions
    {
        /// <summary>
        /// Holds a single stage, and the description says the earlier actions are included; the
        /// default stage is Lineup.
        /// </summary>
        [Browsable(true), Category("Actions")]
        [DisplayName("Post add-sample action")]
        [Description("Select how far the actions should go, including the previous actions")]
        public AnalysisAction AnalysisActions { get; set; } = AnalysisAction.Lineup;

        [Browsable(true), Category("Actions")]
        [DisplayName("TIC Peak finder")]
        [Description("Peak finder algorithm for TIC signal")]
        public TicPeakFinder PeakFinder { get; set; } = TicPeakFinder.Integration;

        [Browsable(true), Category("Actions")]
        [DisplayName("Include FID")]
        [Description("Include FID signal if present")]
        public bool IncludeFid { get; set; } = true;

        [Browsable(true), Category("Result")]
        [DisplayName("Load result")]
        [Description("Load previously saved result when adding sample(s)")]
        public bool LoadResult { get; set; } = true;

        [Browsable(true), Category("Result")]
        [DisplayName("Save result")]
        [Description("Save result when saving sample(s)")]
        public bool SaveResult { get; set; } = true;

        /// <summary>
        /// Defaults to true, so a missing RI calibration file is taken from the current method.
        /// </summary>
        [Browsable(true), Category("RI Calibration")]
        [DisplayName("Copy from method")]
        [Description("If the RI Cal file is missing, copy it from the current method")]
        public bool CopyRiCalFromCurrentMethod { get; set; } = true;
    }
}
