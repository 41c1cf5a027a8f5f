using System;
using System.IO;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;

namespace Agilent.MassSpectrometry.MSDChemCmd
{
	/// <summary>
	/// Console start of the macro command processor: creates the CommandProcessor, installs the
	/// plug-in modules found beside this program, runs each command-line argument as one macro
	/// command (for example MACRO "file.mac") and prints the processor's messages.
	/// </summary>
	public static class Program
	{
		/// <summary>Plug-in modules installed at start when their DLL lies beside the program.</summary>
		public static readonly string[] PlugIns = { "CommandProcessorEx", "CoreDA", "Gcf6890", "Gcf7890", "Gcfpaws", "Gcf_aia", "Msf_aia" };

		public static int Main(string[] args)
		{
			CommandProcessor cp = CreateCommandProcessor(Console.Out);
			foreach (string cmd in args)
			{
				cp.PerformCmd(cmd);
			}
			OBJ_BASECLASS error;
			return cp.GetObject("_ERROR", out error) ? 1 : 0;
		}

		/// <summary>Creates the processor, hooks its messages to the writer and installs the plug-ins.</summary>
		public static CommandProcessor CreateCommandProcessor(TextWriter messages)
		{
			CommandProcessor cp = new CommandProcessor(null);
			cp.EnableErrorBeep(false);
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			foreach (string name in PlugIns)
			{
				string path = Path.Combine(dir, name + ".dll");
				if (File.Exists(path))
				{
					cp.PerformCmd("DLLINSTALL(\"" + path + "\")");
				}
			}
			cp.MessageChanging += (sender, e) => { if (!string.IsNullOrEmpty(e.m_strMessage)) messages.WriteLine(e.m_strMessage); };
			return cp;
		}
	}
}
