// Stand-in for the CyvaVik framework storage contract IStorageFileSetAccess: sets of files that share versions.
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces
{
	public interface IStorageFileSetAccess
	{
		void CreateFileSet(string fileSetPath);
		Task AddFileAsync(string fileSetPath, string fileNameOrPath, VersionInfo version);
		Task RemoveFileAsync(string fileSetPath, string fileNameOrPath);
		Task SetVersionAsync(string fileSetPath, string fileNameOrPath, VersionInfo version);
		Task SetVersionAsync(string fileSetPath, IEnumerable<string> fileNamesOrPaths, VersionInfo version);
		Task SetVersionAsync(string fileSetPath, IReadOnlyDictionary<string, VersionInfo> versionMap);
		VersionInfo GetFileVersion(string fileSetPath, string fileNameOrPath);
		IReadOnlyDictionary<string, VersionInfo> GetFileVersions(string fileSetPath);
		Task UploadFileSetAsync(string fileSetPath, VersionInfo version, CancellationToken cancellationToken);
		Task BufferedUploadFileSetAsync(string fileSetPath, VersionInfo version);
	}
}
