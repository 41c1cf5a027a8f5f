// Stand-in for the CyvaVik framework plug-in loader contract.
using System.Collections.Generic;

namespace Agilent.CyvaVik.Framework.DataAccess.PluginInfrastructure.Interfaces
{
	public interface IPluginLoader<out T> where T : class
	{
		/// <summary>The plug-in registered for <paramref name="identifier"/> (e.g. a file extension), or null when there is none.</summary>
		T Load(string identifier);

		IEnumerable<T> LoadAll();
	}
}
