using System;

using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;

using Gcf_aia;

namespace DORMEREX
{
	/// <summary>
	/// Entry class of the GC AIA module: DLLINSTALL builds its client and registers GCXLATE, which
	/// translates a GC 5890, 6890 or 7890 signal file into an AIA (netCDF) chromatogram.
	/// </summary>
	public class Gcf_aia
	{
		public static CCpClient CP_OP_CONNECT(CommandProcessor cp)
		{
			CCpClient cpClient = new CCpClient(cp, new DORMEREX.Gcf_aia());
			RegisterCPCommands(cpClient);
			return cpClient;
		}

		public static void CP_OP_DISCONNECT(CCpClient cpClient)
		{
		}

		static void RegisterCPCommands(CCpClient cpClient)
		{
			// Usage: GCXLATE "destination.cdf", "source.ch"
			cpClient.CP.AddCommand("GCXLATE", new CP_COMMANDHANDLER(gcfaia_command_xlate),
				CommandProcessor.PARAMS(typeof(OBJ_STRING), typeof(OBJ_STRING), null, null), cpClient, CPCommandStyle.CP_NEWSTYLEPARAMS);
		}

		public static void gcfaia_command_xlate(CCpClient cpClient, OBJ_BASECLASS[] args)
		{
			for (ushort i = 1; i <= 2; i++)
			{
				if (OBJ_BASECLASS.CP_PARAM(args, i) == null)
				{
					throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(global::Gcf_aia.Properties.Resources.ERR_CP_NULL_PARAM, i));
				}
			}
			OBJ_GCAIAFILE.gcfaia_PerformXlate(OBJ_STRING.CP_STRINGPARAM(args, 2), OBJ_STRING.CP_STRINGPARAM(args, 1), cpClient.CP);
		}
	}
}
