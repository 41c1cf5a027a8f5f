// Stands in for the BaseDataAccess raw-data reader type IBDAPeak (shared BaseCommon assembly): a chromatogram
// peak as the reader takes it for a peak spectrum (the light-weight peak). No caller reads a member of it.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IBDAPeak : ILwChromPeak
    {
    }
}
