// Stands in for the data-system base compliance-service contract (shared BaseCommon assembly): the signed-in user and
// the root of the compliant storage.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IBaseCompliance
    {
        string RootPath { get; }

        void CurrentUser(out string userName, out string domain, out string fullName, out string location);
    }
}
