/*
 * A cloneable result holding a noise type, multiplier, signal attribute, noise regions and noise
 * value, which writes itself to an XmlWriter.
 */
using System;
using Agilent.CyvaVik.Framework.Common;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface INoiseResult : ICloneable, IResult
    {
        NoiseType NoiseType { get; set; }
        double NoiseMultiplier { get; set; }
        ResultAttribute SignalType { get; set; }
        RangeCollection NoiseRegions { get; set; }
        double NoiseValue { get; set; }
        new INoiseResult Clone();
        void WriteXML(System.Xml.XmlWriter writer);
    }
}
