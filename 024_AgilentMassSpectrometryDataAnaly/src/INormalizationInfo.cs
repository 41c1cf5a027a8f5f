/*
 * Describes a normalization: its mode, scale factor, an X range, and a Y offset and maximum; Clone
 * returns this type.
 */
using System;
using System.Xml.Serialization;
using Agilent.CyvaVik.Framework.Common;
using Agilent.CyvaVik.Framework.Common.Util;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface INormalizationInfo : ICloneable
    {
        double ScaleFactor { get; set; }
        NormalizationModes NormalizationMode { get; set; }
        IRange XNormalizationRange { get; set; }
        double YOffset { get; set; }
        double YMax { get; set; }
        new INormalizationInfo Clone();
    }
}
