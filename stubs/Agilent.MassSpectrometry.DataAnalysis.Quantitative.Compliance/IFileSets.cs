// Stands in for the quantitative compliance assembly: the file-set upload service a server provider offers (GetService);
// the local provider has none.
using System.Threading;
using System.Threading.Tasks;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public interface IFileSets
    {
        Task[] UploadFileSet(string fileSetPath, string[] files, bool checkIn, string appVersion, CancellationToken cancellationToken);
    }
}
