// Stands in for the data-system parameter RangeParameter (a search range with the range reported for it), as
// the deconvolution parameter sets of 013 fill a PSetTimeRangeCollection with it.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class RangeParameter
    {
        public RangeParameter(MinMaxRange searchRange, MinMaxRange reportRange)
        {
            SearchRange = searchRange;
            ReportRange = reportRange;
        }

        public MinMaxRange SearchRange { get; }
        public MinMaxRange ReportRange { get; }
    }
}
