// Stand-in for the CyvaVik framework RawDataReaderPluginLoader: picks the raw data reader plug-in by file extension.
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.DataAccess.PluginInfrastructure.Interfaces;

namespace Agilent.CyvaVik.Framework.DataAccess.PluginInfrastructure
{
	public class RawDataReaderPluginLoader : IPluginLoader<IRawDataReader>
	{
		private readonly Lazy<List<KeyValuePair<RawDataReaderPluginAttribute, Type>>> plugins =
			new Lazy<List<KeyValuePair<RawDataReaderPluginAttribute, Type>>>(() => PluginScanner.FindTypes(typeof(IRawDataReader))
				.Select(t => new KeyValuePair<RawDataReaderPluginAttribute, Type>(
					(RawDataReaderPluginAttribute)Attribute.GetCustomAttribute(t, typeof(RawDataReaderPluginAttribute)), t))
				.Where(p => p.Key != null && p.Key.Version == Versions.RawDataReaderPluginVersion)
				.ToList());

		/// <summary>A new reader for files with the extension <paramref name="identifier"/> (with or without the dot), or null.</summary>
		public IRawDataReader Load(string identifier)
		{
			if (string.IsNullOrEmpty(identifier))
				return null;
			var extension = identifier.TrimStart('.');
			var plugin = plugins.Value.FirstOrDefault(p => p.Key.FileExtensions.Any(e => string.Equals(e.TrimStart('.'), extension, StringComparison.OrdinalIgnoreCase)));
			return plugin.Value == null ? null : (IRawDataReader)Activator.CreateInstance(plugin.Value);
		}

		public IEnumerable<IRawDataReader> LoadAll()
		{
			return plugins.Value.Select(p => (IRawDataReader)Activator.CreateInstance(p.Value)).ToList();
		}
	}
}
