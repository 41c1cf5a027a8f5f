// Stands in for the BaseDataAccess raw-data reader type IBDASpecData2 (shared BaseCommon assembly): a spectrum
// read that also knows the nominal mass resolution of its instrument.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IBDASpecData2 : IBDASpecData
    {
        int NominalMassResolution { get; }
    }
}
