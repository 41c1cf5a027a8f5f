using Agilent.CyvaVik.Framework.Common.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Extensions
{
	public static class ExtensionsIDataFileRefType
	{
		/// <summary>
		/// Uses the Path property and combines it with a given path
		/// </summary>
		/// <param name="dataFileRef">The data file reference. If path is null, null will be returned.</param>
		/// <param name="pathHelper">The path helper.</param>
		/// <param name="rootPath">Relative to the given root path the new path value will be calculated. The <see cref="IPathHelper"/> is used for combining both.</param>
		/// <returns>Combined path, if both paths can be combined, i.e. if both are relative paths. If Path property is rooted this value will be returned instead.</returns>
		public static string GetPath(this IDataFileRefType dataFileRef, IPathHelper pathHelper, string rootPath)
		{
			string path = null;
			// A null reference or null Path gives null, and pathHelper is then not checked at all.
			if (dataFileRef != null && dataFileRef.Path != null)
			{
				pathHelper = pathHelper.CheckNotNull("pathHelper");
				string newPath = dataFileRef.Path;
				// must be a relative path: make it a rooted path:
				path = pathHelper.IsPathRooted(newPath) ? newPath : pathHelper.Combine(rootPath, newPath);
			}
			return path;
		}
	}
}
