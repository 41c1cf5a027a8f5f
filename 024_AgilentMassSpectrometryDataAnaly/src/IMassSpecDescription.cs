/*
 * A spectrum description for MS data that adds a drift-time range, a frame region shape, the MS
 * settings and the list of scan ids.
 */
using System;
using Agilent.CyvaVik.Framework.Common;
using Agilent.CyvaVik.Framework.Common.Util;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IMassSpecDescription : ISpecDescription, IDescription, IConsistency, ICloneable, IConvertibleValueContainer
    {
        IRange DriftTimeRange { get; set; }
        FrameRegionShape FrameRegionShape { get; set; }
        IMSDetails MSDetails { get; set; }
        ICoreList<int> ScanIDs { get; set; }
    }
}
