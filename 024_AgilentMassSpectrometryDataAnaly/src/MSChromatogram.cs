/*
 * An MS chromatogram and its description: the description adds MS settings, drift-time, scan,
 * scan-segment and time-segment ranges and an excluded-m/z flag, and the chromatogram adds time
 * segments and a base-peak mass per point.
 */
using System;
using Agilent.CyvaVik.Framework.Common;
using Agilent.CyvaVik.Framework.Common.Util;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IMSChromDescription : ISpectralChromDescription, IChromDescription, IDescription, IConsistency, ICloneable, IConvertibleValueContainer
    {
        IRange DriftTimeRange { get; set; }
        FrameRegionShape FrameRegionShape { get; set; }
        IMSDetails MSDetails { get; set; }
        bool MzRegionsWereExcluded { get; set; }
        IRange ScanRange { get; set; }
        IRange ScanSegmentNumber { get; set; }
        IRange TimeSegmentNumber { get; set; }
    }

    public interface IMSChromatogram : ISpectralChromatogram, IChromatogram, IFXData, IXYData, IConsistency, ICloneable, IConvertibleValueContainer, IUnitsConverter
    {
        new IMSChromDescription Description { get; }
        new IMSChromatogram Clone();
        RangeCollection TimeSegments { get; set; }
        /// <summary>
        /// Takes a point index.
        /// </summary>
        double GetBasePeakMass(int indexPoint);
    }
}
