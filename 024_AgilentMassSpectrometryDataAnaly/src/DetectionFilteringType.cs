using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Type of filtering method to use for feature detection.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum DetectionFilteringType
    {
        /// <summary>
        /// DetectionFilteringType_FivePoint
        /// </summary>
        [DisplayTextResource("DetectionFilteringType_FivePoint")]
        FivePoint = 0,
        /// <summary>
        /// DetectionFilteringType_SevenPoint
        /// </summary>
        [DisplayTextResource("DetectionFilteringType_SevenPoint")]
        SevenPoint = 1,
        /// <summary>
        /// DetectionFilteringType_NinePoint
        /// </summary>
        [DisplayTextResource("DetectionFilteringType_NinePoint")] 
        NinePoint = 2,
        // Names the data-analysis module uses: the moving-average widths of its RTE dialog and its INI codes.
        NoMoving = FivePoint, SevenPointMoving = SevenPoint, NinePointMoving = NinePoint,
        MSD_NONE = FivePoint, MSD_ALL_SLOPE = SevenPoint, MSD_SIGNAL_SLOPE = NinePoint,
    }
}
