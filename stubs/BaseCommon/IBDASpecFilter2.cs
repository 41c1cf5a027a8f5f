// Stands in for the BaseDataAccess raw-data reader type IBDASpecFilter2 (shared BaseCommon assembly): the
// quadrupole settings of a spectrum filter. Members are those the callers use.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IBDASpecFilter2 : IBDASpecFilter
    {
        IRange QuadEMV { get; set; }
        IRange QuadDetectorGain { get; set; }
    }
}
