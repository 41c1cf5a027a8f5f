using System;
using System.IO;
using System.Runtime.InteropServices;

using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;

using Gcf6890;

// ******************************************************************
// DORMEREX module that reads GC 6890 data files -
// ******************************************************************
namespace DORMEREX
{
	/// <summary>
	/// Entry class for the macro language: builds the client object and registers the GC6890FILE
	/// and TIC commands on its command processor.
	/// </summary>
	public class Gcf6890 {

		// A CP command to create a connection between the ChemCP server and the containerized client.
		// The first argument to all CP_OP_CONNECT commands has to be the "CommandProcessor cp" class so
		// that a CCpClient instance can be constructed in this function.
		public static CCpClient CP_OP_CONNECT(CommandProcessor cp)
		{
	   		// The client wraps the command processor together with a fresh instance of this class,
	   		// and every handler registered below receives that client.
	   		CCpClient cpClient = new CCpClient(cp, new DORMEREX.Gcf6890());

			// Register CP commands so the ChemStation macro language can see the DORMEREX commands
			RegisterCPCommands(cpClient);

			// This function returns a generic "object" back to ChemStation
			return cpClient;
		}

		// Register CommandProcessor commands so the DORMEREX object is accessible from the ChemStation macro language
		static void RegisterCPCommands(CCpClient cpClient)
		{
			CommandProcessor cp = cpClient.CP;

            // OP: GC6890FILE, (1)(STRING)datafile
            // Usage: GC6890FILE dataFileName
            cp.AddCommand("GC6890FILE", new CP_COMMANDHANDLER(gcf6890_command_gc6890file), CommandProcessor.PARAMS(typeof(OBJ_STRING), null, null, null), (CCpClient)cpClient, CPCommandStyle.BRACKET);

            // OVERLOADED COMMAND: TIC
			// 1> Command Processor base-class generic overload
			cp.AddCommandEx("TIC", new CP_COMMANDHANDLER(gcf6890_command_tic), 3, 3,
                new System.Type[] { typeof(global::CommandProcessorEx.OBJ_RANGE), typeof(OBJ_VARNAMECLASS), typeof(OBJ_GC6890FILE) }, "_", cpClient);

		}

		// deRegister (unmap) all CommandProcessor commands registered above.
		public static void CP_OP_DISCONNECT(CCpClient cpClient)
		{
		}

		// ******************************************************************************************************************
		// Start of CP function handlers
		// ******************************************************************************************************************
		#region COMMAND_HANDLERS

		// OP: GC6890FILE, (1)(STRING)datafile
		// Usage: GC6890FILE "../7890/ABC.L18.CH",1
		//
		// GC6890FILE Command Handler
		public static void gcf6890_command_gc6890file(CCpClient cpClient, OBJ_BASECLASS[] args)
		{
			CommandProcessor cp = cpClient.CP;

			// Parameter 1 is the data file name, and the command cannot go on without it.
			if (OBJ_BASECLASS.CP_PARAM(args, 1) == null) {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(global::Gcf6890.Properties.Resources.ERR_CP_NULL_PARAM, 1));
            }
			string strDataFileName = OBJ_STRING.CP_STRINGPARAM(args, 1);

			string strEndOfFileName = null;	//Unused: end of command from the file name
			int theChannelId;
			// A name with no '1' or '2' after its last backslash gives channel 0 and is reported
			// as a missing parameter 1.
			theChannelId = GetChannelId(strDataFileName, out strEndOfFileName);
			if (theChannelId == 0) {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", String.Format(global::Gcf6890.Properties.Resources.ERR_CP_NULL_PARAM, 1));
            }

			OBJ_GC6890FILE newFd;
			NewDescriptor(cpClient, strDataFileName, out newFd);
		
			// Store header info in CP macro variables (& _commands).
			newFd.EchoHeaderInfoToCPvars(cp);

			// Put standard file cp variables & commands
			DataFileUtilities.SetStandardFileCmdVars(cp, newFd, strDataFileName);

			cp.PutMsg(CPMessageType.CP_MESSAGE_NORMAL, global::Gcf6890.Properties.Resources.IDS_6890_NEW_FILE);

		}
			
		/// <summary>
		/// Opens and checks the file, then sets its full and display names; the file stays open
		/// after this returns.
		/// </summary>
		static void NewDescriptor(CCpClient cpClient, string strDataFileName, out OBJ_GC6890FILE gc6890FD)
		{
			CommandProcessor cp = cpClient.CP;

			// do not buffer the datafile, 6890 files are "big"
			OBJ_GC6890FILE.OBJOP_CREATE(strDataFileName, out gc6890FD);
			gc6890FD.CheckForScaleOverride(cp);

			if (gc6890FD == null) {
				return;
			}
			
			// Set the full & display file names
			gc6890FD.m_fullFileName = Path.GetFullPath(strDataFileName);
			SetDisplayFileName(strDataFileName, out gc6890FD.m_dispFileName);

		}

				
		/// <summary>
		/// Keeps only the last folder and the file name, e.g. "C:\data\run7\ABC.CH" gives
		/// "run7\ABC.CH".
		/// </summary>
		static void SetDisplayFileName(string fullPathName, out string newDispName)
		{
			string inputName = fullPathName;
			string fileOnly = System.IO.Path.GetFileName(inputName);
			string dirOnly = System.IO.Path.GetFileName(System.IO.Path.GetDirectoryName(inputName));
			newDispName = System.IO.Path.Combine(dirOnly, fileOnly);
		}

		// Check to see if requested file is .1 or .2
		// InputList - The dataFileString 
		// Return channel number 1 or 2  or 0 if not found
		
		static int GetChannelId(string strFileName, out string strEndOfFileName)
		{
			// '\\' and the system's separator count; with none, i ends at -1 and the whole string
			// is scanned.
			int nLen = strFileName.Length;
			int i;

			for (i = nLen - 1; i >= 0; i--) {
				if (strFileName[i] == '\\' || strFileName[i] == System.IO.Path.DirectorySeparatorChar) {
					break;
				}
			}

			strEndOfFileName = strFileName.Substring(i + 1);

			// look for the first '1' or '2' after the last path separator
			for (int j = i + 1; j < strFileName.Length; j++) {
				// The first '1' or '2' decides, e.g. "ABC.L18.CH" gives 1 because of the '1' in
				// "L18".
				if (strFileName[j] == 0x31)
					return 1;
				if (strFileName[j] == 0x32)
					return 2;
			}

			return 0;
		}

		// TIC command handler: the TIC command is directed to the generic TIC handling.
		public static void gcf6890_command_tic(CCpClient cpClient, OBJ_BASECLASS[] args)
		{
			DataFileUtilities.GenericTICCommand(cpClient.CP, args);
		}



		#endregion

		// ******************************************************************************************************************
		// End of CP function handlers
		// ******************************************************************************************************************

		// Factory method that creates a chromatographic data file object for the given path.
		public static IChromatographicDataFile GetIChromatographicDataFile(string pathFileName) {

			// Create the native MSDChem file descriptor object.
			global::Gcf6890.OBJ_GC6890FILE myMeth;

			// Try to create the object, ignoring exceptions otherwise.
			try {
				// Any failure while opening or checking the file type gives a null result rather
				// than an exception.
				global::Gcf6890.OBJ_GC6890FILE.OBJOP_CREATE(pathFileName, out myMeth);
			}
			catch {
				return null;
			}

			return myMeth;
		}
	}
}
