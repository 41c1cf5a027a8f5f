// Stand-in for the CyvaVik framework PathHelper: IPathHelper over the local file system paths (System.IO.Path).
// It stands in the namespace that encloses its users (the default services storage), which name it without a using.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.Infrastructure
{
	public class PathHelper : IPathHelper
	{
		private static readonly StringComparer Comparer = Path.DirectorySeparatorChar == '\\' ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal;

		public string Combine(string path1, string path2)
		{
			return Path.Combine(path1, path2);
		}

		public string Combine(params string[] paths)
		{
			return Path.Combine(paths.Where(p => p != null).ToArray());
		}

		/// <summary>The folder that holds <paramref name="path"/>.</summary>
		public string GetParentFolderPath(string path)
		{
			return Path.GetDirectoryName(path);
		}

		public string GetDirectoryName(string path)
		{
			return Path.GetDirectoryName(path);
		}

		public string GetFileName(string path)
		{
			return Path.GetFileName(path);
		}

		public string GetFileExtension(string path)
		{
			return Path.GetExtension(path);
		}

		public bool IsPathRooted(string path)
		{
			return !string.IsNullOrEmpty(path) && Path.IsPathRooted(path);
		}

		public string GetRelativePath(string path, string basePath)
		{
			var baseUri = new Uri(AppendSeparator(Path.GetFullPath(basePath)));
			var pathUri = new Uri(Path.GetFullPath(path));
			var relative = Uri.UnescapeDataString(baseUri.MakeRelativeUri(pathUri).ToString());
			return relative.Replace('/', Path.DirectorySeparatorChar);
		}

		public bool IsSubpathOf(string parentPath, string subPath)
		{
			if (string.IsNullOrEmpty(parentPath) || string.IsNullOrEmpty(subPath))
				return false;
			var parent = AppendSeparator(Path.GetFullPath(parentPath));
			var sub = Path.GetFullPath(subPath);
			return sub.StartsWith(parent, Comparer == StringComparer.Ordinal ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
		}

		public IEqualityComparer<string> GetPathComparer()
		{
			return Comparer;
		}

		private static string AppendSeparator(string path)
		{
			return path.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal) ? path : path + Path.DirectorySeparatorChar;
		}
	}
}
