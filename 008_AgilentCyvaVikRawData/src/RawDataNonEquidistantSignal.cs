/*
 * Same shape as an instrument trace, with X and Y arrays, units and slope, plus an IsIntegrable
 * flag. The two arrays are stored independently, and nothing here relates their lengths.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.CyvaVik.RawData
{
    public class RawDataNonEquidistantSignal : IRawData2DNonEquidistantSignal
    {
        public string TraceId { get; set; }

        public string Description { get; set; }

        public string YUnits { get; set; }

        public double Slope { get; set; }

        public double[] YValues { get; set; }

        public double[] XValues { get; set; }

        public XUnitType XUnits { get; set; }

        public bool IsIntegrable { get; set; }
    }
}
