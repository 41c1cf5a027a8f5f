/*
 * Find-peaks parameters with typed access to a peak filter, time range restrictions and agile
 * integrator settings.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ICoreAgileFindPeaksParameters : IFindPeaksParameters
    {
        IPSetPeakFilter Filter { get; set; }
        IPSetRangeCollection TimeRangeRestrictions { get; set; }
        IPSetCoreAgile AgileIntegratorSettings { get; set; }
    }
}
