// Stand-in for the CyvaVik framework AcamlFixPluginLoader: the extra ACAML fixes found as plug-ins.
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.DataAccess.PluginInfrastructure.Interfaces;

namespace Agilent.CyvaVik.Framework.DataAccess.PluginInfrastructure
{
	public class AcamlFixPluginLoader : IPluginLoader<IAcamlFix>
	{
		/// <summary>The fix plug-in whose type name is <paramref name="identifier"/>, or null.</summary>
		public IAcamlFix Load(string identifier)
		{
			var type = PluginScanner.FindTypes(typeof(IAcamlFix)).FirstOrDefault(t => t.Name == identifier || t.FullName == identifier);
			return type == null ? null : (IAcamlFix)Activator.CreateInstance(type);
		}

		public IEnumerable<IAcamlFix> LoadAll()
		{
			return PluginScanner.FindTypes(typeof(IAcamlFix)).Select(t => (IAcamlFix)Activator.CreateInstance(t)).ToList();
		}
	}
}
