// Stand-in for the CyvaVik framework storage contract IStorageRepositoryTransfer: copies between a work area and the repository.
using System.Threading;
using System.Threading.Tasks;

namespace Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces
{
	public interface IStorageRepositoryTransfer
	{
		Task UploadFileAsync(string path, CancellationToken cancellationToken = default(CancellationToken));
		Task UploadFileAsync(string path, VersionInfo versionInfo, CancellationToken cancellationToken = default(CancellationToken));
		Task UploadFileBufferedAsync(string path);
		Task UploadFileBufferedAsync(string path, VersionInfo versionInfo);
		Task DownloadFileAsync(string path, CancellationToken cancellationToken = default(CancellationToken));
		Task DownloadFileAsync(string path, VersionInfo versionInfo, CancellationToken cancellationToken = default(CancellationToken));
		void DownloadFile(string path);
		void DownloadFile(string path, VersionInfo versionInfo);
		bool RequiresUpload(string path);
	}
}
