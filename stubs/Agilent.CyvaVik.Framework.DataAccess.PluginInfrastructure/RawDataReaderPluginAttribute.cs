// Stand-in for the CyvaVik framework plug-in registration: marks an IRawDataReader with the file extensions it reads.
using System;

namespace Agilent.CyvaVik.Framework.DataAccess.PluginInfrastructure
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class RawDataReaderPluginAttribute : Attribute
	{
		public RawDataReaderPluginAttribute(int version, params string[] fileExtensions)
		{
			Version = version;
			FileExtensions = fileExtensions ?? new string[0];
		}

		/// <summary>The plug-in interface version the reader was built for (AcamlInfrastructure.Interfaces.Versions.RawDataReaderPluginVersion).</summary>
		public int Version { get; private set; }

		/// <summary>Extensions without the dot, e.g. "dx".</summary>
		public string[] FileExtensions { get; private set; }
	}
}
