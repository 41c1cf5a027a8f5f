using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// A peak found in a chromatogram or spectrum: its ID, center, height and the point indices it spans,
    /// with its values as result attributes.
    /// </summary>
    public interface IPeak : IResultAttributes, ICloneable
    {
        int ID { get; set; }

        double CenterX { get; set; }

        double Height { get; set; }

        /// <summary>The baseline's Y at the peak centre (Height is measured above it).</summary>
        double BaselineAtCenterX { get; }

        int StartIndex { get; set; }

        int EndIndex { get; set; }

        /// <summary>False when a peak filter hides the peak.</summary>
        bool Visible { get; set; }
    }
}
