// Stand-in for the LC/MS acquisition shared constants: trace levels and the LC signal data types
// (stored as the signal type of a signal directory entry, read back as a ChromType).
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.LCMSAcquisition
{
    public static class LCMSAcqConstants
    {
        public enum SHARED_TRACE_LEVEL
        {
            LCDW_L_FUNCTIONS = 1,
        }

        public enum LC_DATA_TYPE
        {
            /// <summary>A detector chromatogram.</summary>
            LC_SIGNAL_CHROMATOGRAM = ChromType.Signal,
            /// <summary>Any other device signal (pressure, temperature...).</summary>
            LC_SIGNAL_NORMAL = ChromType.InstrumentParameter,
        }
    }
}
