// Stand-in for the CyvaVik framework storage contract IStorageFileAccess: file and folder operations (members as WorkAreaAccess implements them).
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces
{
	public interface IStorageFileAccess : IPathHelper
	{
		bool Exists(string path);
		Task<bool> ExistsAsync(string path, CancellationToken cancellationToken);
		bool IsFile(string path);
		Task<bool> IsFileAsync(string path, CancellationToken cancellationToken);
		bool IsFolder(string path);
		Task<bool> IsFolderAsync(string path, CancellationToken cancellationToken);
		string GetHashValue(string filePath);
		IEnumerable<string> GetFiles(string folderPath);
		IEnumerable<string> GetFolders(string folderPath);
		Stream CreateFile(string path);
		void SaveFile(string path, Stream data);
		void SaveFile(string path, Stream data, VersionInfo versionInfo);
		Stream OpenFile(string path);
		Stream OpenFile(string path, VersionInfo versionInfo);
		Task<Stream> OpenFileAsync(string path, CancellationToken cancellationToken = default(CancellationToken));
		Stream OpenWrite(string path);
		void CopyFile(string sourcePath, string targetPath);
		void DeleteFile(string path);
		void MoveFile(string sourcePath, string targetPath);
		void ExportFile(string sourcePath, string targetPath);
		void ImportFile(string sourcePath, string targetPath);
	}
}
