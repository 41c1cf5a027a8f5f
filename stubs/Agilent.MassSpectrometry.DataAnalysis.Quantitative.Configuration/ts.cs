// Stands in for the Quant configuration assembly's trace switch (read by the Quant UI dialogs as Configuration.ts).
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration
{
    /// <summary>Reads the levels of the "QuantConfiguration" trace switch, set in the application configuration.</summary>
    public static class ts
    {
        private static readonly TraceSwitch _ts = new TraceSwitch("QuantConfiguration", "QuantConfiguration trace switch");

        public static bool TraceError { get { return _ts.TraceError; } }
    }
}
