// Stand-in for the CyvaVik framework plug-in discovery: public classes with a default constructor that implement
// a contract, found in the assemblies of the "Plugins" folder beside the application.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Agilent.CyvaVik.Framework.Diagnostics;

namespace Agilent.CyvaVik.Framework.DataAccess.PluginInfrastructure
{
	internal static class PluginScanner
	{
		internal const string PluginFolderName = "Plugins";

		internal static IEnumerable<Type> FindTypes(Type contract)
		{
			var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PluginFolderName);
			if (!Directory.Exists(folder))
				return Enumerable.Empty<Type>();

			var types = new List<Type>();
			foreach (var file in Directory.GetFiles(folder, "*.dll").OrderBy(f => f, StringComparer.Ordinal))
			{
				try
				{
					types.AddRange(Assembly.LoadFrom(file).GetExportedTypes().Where(t =>
						t.IsClass && !t.IsAbstract && contract.IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null));
				}
				catch (Exception ex)
				{
					Trace.Log.Warning("Plug-in assembly '{0}' could not be loaded: {1}", file, ex.Message);
				}
			}
			return types;
		}
	}
}
