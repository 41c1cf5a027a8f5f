/*
 * Property bag for an instrument trace: X and Y value arrays, an X unit type, Y units as text, a
 * slope factor, and an identifying trace ID and description.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.CyvaVik.RawData
{
    public class RawDataInstrumentTrace : IRawDataInstrumentTrace
    {
        public string TraceId { get; set; }

        public string Description { get; set; }

        public string YUnits { get; set; }

        public double Slope { get; set; }

        public double[] YValues { get; set; }

        public double[] XValues { get; set; }

        public XUnitType XUnits { get; set; }
    }
}
