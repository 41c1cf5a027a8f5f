/*
 * An MS chromatogram that also exposes a read-only Element string.
 */
using Agilent.CyvaVik.Framework.Common.Base;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IIcpMsChromatogram : IMSChromatogram
    {
        string Element { get; }
    }
}
