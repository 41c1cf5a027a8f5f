// Stands in for the data-system parameter RangeParameter (a search range with the range reported for it), as
// the deconvolution parameter sets of 013 fill a PSetTimeRangeCollection with it. The deconvolution engine is not
// here and nothing reads the ranges, so they are not kept.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class RangeParameter
    {
        public RangeParameter(MinMaxRange searchRange, MinMaxRange reportRange)
        {
        }
    }
}
