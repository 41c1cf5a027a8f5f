// Stand-in for the CyvaVik framework storage contract IStorageProvider: the storage the data access reads and writes through.
using System.Threading;
using System.IO;
using System.Threading.Tasks;

namespace Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces
{
	public interface IStorageProvider : IStorageFileAccess
	{
		IStorageWorkAreaAccess GetWorkArea(string workAreaName);

		/// <summary>Metadata the storage keeps beside a file, or null when it keeps none.</summary>
		string GetFileMetaData(string path);

		string GetFileMetaData(string path, VersionInfo versionInfo);

		Task<Stream> OpenFileAsync(string path, VersionInfo versionInfo, CancellationToken cancellationToken);

		GenericFileInfo GetFileInfo(string path);

		/// <summary>The folder at <paramref name="path"/>; an empty path gives the storage root.</summary>
		GenericFolderInfo GetFolderInfo(string path);
	}
}
