// Stand-in for the CyvaVik framework AppInfo: version of the running application.
using System.Reflection;

namespace Agilent.CyvaVik.Framework.Common.Utilities
{
	public static class AppInfo
	{
		/// <summary>The full version of the entry assembly (e.g. "1.2.3.4"), else of this framework assembly.</summary>
		public static string FullVersion
		{
			get
			{
				var assembly = Assembly.GetEntryAssembly() ?? typeof(AppInfo).Assembly;
				return assembly.GetName().Version.ToString();
			}
		}
	}
}
