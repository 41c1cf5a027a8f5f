using System;
using System.IO;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry;
using CommandProcessorEx;
using Gcfpaws;

namespace DORMEREX
{
    public class Gcfpaws
    {
        private const string OLD_CS_SIGNAL_NAME = "\\Data.GC";

        #region  gcf5890_gc5890file_command  (formerly gcf5890_command_gc5890file)
        public static void gcf5890_command_gc5890file(CCpClient cpClient,
                                               OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;

            if (null == OBJ_BASECLASS.CP_PARAM(args, 1))
            {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(global::Gcfpaws.Properties.Resources.ERR_CP_NULL_PARAM, 1)); //lint !e534
            }

            // The path is used both for the channel check and as the file to open.
            string hgname = OBJ_STRING.CP_STRINGPARAM(args, 1)!;
            string pszChannelId;
            // Only paths whose file name part contains a 1 or 2, or the legacy Data.GC name, are
            // accepted.
            var channelId = GetChannelId(hgname, out pszChannelId);
            if (channelId == 0)
            {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(global::Gcfpaws.Properties.Resources.ERR_CP_NULL_PARAM, 1)); //lint !e534
            }

            OBJ_GC5890FILE gcFD;

            // Validates the file type and reads signal info, throwing on an invalid file before
            // any header variables are set.
            NewDescriptor(cpClient, hgname, out gcFD);

            gcFD.EchoHeaderInfoToCPvars(cp);
            
            DataFileUtilities.SetStandardFileCmdVars(cp, gcFD, hgname);

            cp.PutMsg(CPMessageType.MT_FILE, global::Gcfpaws.Properties.Resources.IDS_GCFHG_NEW_FILE);
        }

        // Don't try to rename variables just to make the StyleCop rules pass. It does not recoginze acroynms in code so
        // it will insist "gcFD" be "GcFD", which is wrong, and also an inconsistent with all of our other code.

        private static void NewDescriptor(CCpClient cpClient,
											string strDataFileName,
											out OBJ_GC5890FILE gc6890FD)
		{
			CommandProcessor cp = cpClient.CP;
			object moduleClient = cpClient.DORMEREXModule;

			OBJ_GC5890FILE.OBJOP_CREATE(strDataFileName, out gc6890FD);
            gc6890FD.GetSignalInfo();

			if (null == gc6890FD)
			{
				return;
			}

			// Overwrites the full path that the constructor already resolved from the same name.
			gc6890FD.m_fullFileName = Path.GetFullPath(strDataFileName);


			SetDisplayFileName(strDataFileName, out gc6890FD.m_dispFileName);
		}
		
		private static void SetDisplayFileName(string fullPathName, out string newDispName)
		{
			string file = fullPathName;

			var filename = Path.GetFileName(file);
			// The display name keeps only the parent folder and file name, e.g.
			// C:\runs\a.d\sig1.ch becomes a.d\sig1.ch.
			var parentName = Path.GetFileName(Path.GetDirectoryName(file));

			newDispName = Path.Combine(parentName, filename);
		}

		// strEndOfDataFileName is going to be used as hgname or in another completely different code path as an out parameter containing "Data"
		private static int GetChannelId(string strDataFileName, out string strEndOfDataFileName)
		{
			// Scans back to the last backslash (or system separator); i is -1 when there is none,
			// and Substring(-1) then throws.
			int i = strDataFileName.Length - 1; // From right

			for (; i >= 0; i--)
			{
				if (strDataFileName[i] == '\\' || strDataFileName[i] == System.IO.Path.DirectorySeparatorChar)
				{
					break;
				}
			}

			strEndOfDataFileName = strDataFileName.Substring(i);


			int startVal = i;
			// The first 1 or 2 after the last separator decides the channel, so a name like run12
			// gives channel 1.
			for (i = startVal; i < strDataFileName.Length; i++)
			{
				if (strDataFileName[i] == '1')
				{
					return 1;
				}
				else if (strDataFileName[i] == '2')
				{
					return 2;
				}

			}
			
			// The old signal name is matched on the file name, with the backslash the constant carries.
			if (0 == string.Compare("\\" + Path.GetFileName(strDataFileName), OLD_CS_SIGNAL_NAME, true))
			{
				strEndOfDataFileName = OLD_CS_SIGNAL_NAME;
				return 1;
			}

			return 0;
		}
		#endregion

        #region  gcf5890_tic_command  (formerly gcf5890_command_tic)
        public static void gcf5890_command_tic(CCpClient cpClient,OBJ_BASECLASS[] args)
		{
			DataFileUtilities.GenericTICCommand(cpClient.CP, args);
		}
		#endregion

        #region Register Commands and related
        /*** CP_OP_CONNECT (formerly CP_READ) ***
		 
		 Designed to register DORMEREX data file readers and other data file
		 readers or writers.
		 
		 Arguments
		 cp	a connection to the Command Processor */
		public static CCpClient CP_OP_CONNECT(CommandProcessor cp)
		{
			CCpClient cpClient = new CCpClient(cp, new Gcfpaws());
			
			/* tell the Command Processor CCpClient what functions you have */
			RegisterCPCommands(cpClient);

			return cpClient;
		}

		private static void RegisterCPCommands(CCpClient cpClient)
		{
			CommandProcessor cp = cpClient.CP;

			cp.AddCommand("GC5890FILE",
				new CP_COMMANDHANDLER(gcf5890_command_gc5890file),
				CommandProcessor.PARAMS(typeof(OBJ_STRING), null, null, null) ,
				cpClient,
				CPCommandStyle.CP_HIDDEN);

			cp.AddCommandEx("TIC",
				new CP_COMMANDHANDLER(gcf5890_command_tic),
				(ushort)CPCommandType.OP_RANGESTEP,
				(ushort)CPCommandType.TIC_EXTENDED_VER_SUBCMDS,
				new Type[]
				{
					typeof(global::CommandProcessorEx.OBJ_RANGE),
					typeof(OBJ_VARNAMECLASS),
					typeof(global::Gcfpaws.OBJ_GC5890FILE)
				},
				"_",
				cpClient);
		} 

		public static void CP_OP_DISCONNECT(CCpClient cpClient)
		{
		}
        #endregion
        
        //test to see if our DORMEREX can suceed on a file
		public static IChromatographicDataFile? GetIChromatographicDataFile(string pathFileName)
		{
			OBJ_GC5890FILE GcFD;

			try
			{
				// Only the magic value is checked here; any exception means the file is not
				// handled and null is returned.
				OBJ_GC5890FILE.OBJOP_CREATE(pathFileName, out GcFD);
			}
			catch
			{
				return null;
			}

			return GcFD;
		}
	}//class
}//namespace
