// Stands in for the Quant configuration assembly's instrument kinds (which column captions and formats apply).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public enum InstrumentType
    {
        LcMs,
        GC,
        ICP,
        SINGLE_INSTRUMENT,
    }
}
