// Stand-in for the CyvaVik framework storage contract IPathHelper: path arithmetic of a storage.
using System.Collections.Generic;

namespace Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces
{
	public interface IPathHelper
	{
		string Combine(string path1, string path2);

		string GetDirectoryName(string path);

		string GetFileName(string path);

		string GetFileExtension(string path);

		bool IsPathRooted(string path);

		/// <summary>Path of <paramref name="path"/> relative to the folder <paramref name="basePath"/>.</summary>
		string GetRelativePath(string path, string basePath);

		/// <summary>True when <paramref name="subPath"/> lies below the folder <paramref name="parentPath"/>.</summary>
		bool IsSubpathOf(string parentPath, string subPath);

		IEqualityComparer<string> GetPathComparer();
	}
}
