using System;
using System.Collections;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using DORMEREX.Remoting;

namespace Agilent.MassSpectrometry.MSDChemCmd
{
	/// <summary>
	/// Console start of the macro command processor: creates the CommandProcessor, installs the
	/// plug-in modules found beside this program, runs each command-line argument as one macro
	/// command (for example MACRO "file.mac") and prints the processor's messages.
	/// With /DDENAME=&lt;name&gt;&lt;port&gt; first, it also serves DDE requests of other processes
	/// (DDEINITIATE("&lt;name&gt;&lt;port&gt;")) on tcp://127.0.0.1:&lt;port&gt;/&lt;name&gt; until its input ends.
	/// </summary>
	public static class Program
	{
		/// <summary>Plug-in modules installed at start when their DLL lies beside the program.</summary>
		public static readonly string[] PlugIns = { "CommandProcessorEx", "CoreDA", "Gcf6890", "Gcf7890", "Gcfpaws", "Gcf_aia", "Msf_aia" };

		private const string DdeNameOption = "/DDENAME=";

		public static int Main(string[] args)
		{
			CommandProcessor cp = CreateCommandProcessor(Console.Out);
			string ddeName = null;
			foreach (string cmd in args)
			{
				if (ddeName == null && cmd.StartsWith(DdeNameOption, StringComparison.OrdinalIgnoreCase))
				{
					ddeName = cmd.Substring(DdeNameOption.Length);
					Serve(cp, ddeName);
					continue;
				}
				cp.PerformCmd(cmd);
			}
			if (ddeName != null)
			{
				Console.In.ReadToEnd();
			}
			OBJ_BASECLASS error;
			return cp.GetObject("_ERROR", out error) ? 1 : 0;
		}

		/// <summary>Creates the processor, installs the plug-ins and hooks its messages to the writer.</summary>
		public static CommandProcessor CreateCommandProcessor(TextWriter messages)
		{
			CommandProcessor cp = new CommandProcessor(null);
			cp.EnableErrorBeep(false);
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			cp.SetString("_EXEPATH$", dir);
			// The host's system variables that commands read without a fallback: the help folder and
			// its start page, the current (default) method, the library folder and a quantitation run type.
			cp.SetString("_HELPPATH$", Path.Combine(dir, "Help"));
			cp.SetString("_HELPFILE$", "index.htm");
			cp.SetString("_METHPATH$", Environment.CurrentDirectory + Path.DirectorySeparatorChar);
			cp.SetString("_METHFILE$", "DEFAULT.M");
			cp.SetString("_LIBPATH$", Environment.CurrentDirectory + Path.DirectorySeparatorChar);
			cp.SetScalar("_RUNTYPE", 0);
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

		/// <summary>
		/// Publishes the processor's remoting server under the DDE name (service name followed by
		/// the port number) on this machine and sets _DDENAME$.
		/// </summary>
		public static void Serve(CommandProcessor cp, string ddeName)
		{
			int digits = ddeName.Length;
			while (digits > 0 && char.IsDigit(ddeName[digits - 1]))
			{
				digits--;
			}
			string serviceName = ddeName.Substring(0, digits);
			int port = int.Parse(ddeName.Substring(digits));
			IDictionary properties = new Hashtable { { "port", port }, { "bindTo", "127.0.0.1" }, { "name", ddeName } };
			ChannelServices.RegisterChannel(new TcpChannel(properties, null, null), false);
			CPNetRemotingObject server = new CPNetRemotingObject();
			server.SetCommandProcessor(cp);
			RemotingServices.Marshal(server, serviceName, typeof(ICPDDE));
			cp.SetString("_DDENAME$", ddeName);
		}
	}
}
