/*
 * Zoom settings for one chromatogram type that say whether, and over which time span, the solvent
 * peak is ignored when zooming out. ZoomSettingsExtensions.GetZoomRange selects the FID or TIC
 * instance.
 */
using System.ComponentModel;

namespace BrilaTro.Data
{
    public class ZoomRange
    {
        [Browsable(true), Category("Solvent")]
        [DisplayName("Ignore solvent peak")]
        [Description("Ignore solvent peak response when zooming out")]
        public bool IgnoreSolvent { get; set; }

        /// <summary>
        /// The solvent begin and end times are in minutes and both default to 0.
        /// </summary>
        [Browsable(true), Category("Solvent")]
        [DisplayName("Solvent begin time [min]")]
        [Description("Solvent begin time")]
        public double SolventBegin { get; set; }

        [Browsable(true), Category("Solvent")]
        [DisplayName("Solvent end time [min]")]
        [Description("Solvent end time")]
        public double SolventEnd { get; set; }
    }
}
