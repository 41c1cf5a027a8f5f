/*
 * Registers this plug-in's two commands with the command processor and opens 7890 GC signal files
 * for them. CP_OP_CONNECT wraps a new instance in a client and registers GC7890FILE and TIC.
 * GC7890FILE finds a channel digit in the file name, creates the file object, applies any scale
 * override, and sets the display name. It then publishes the header values and standard file
 * variables so that later commands such as TIC can use them. GetIChromatographicDataFile probes a
 * path the same way but reports failure as null instead of an error.
 */
using System;
using System.IO;
using System.Resources;

using CommandProcessorEx;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;

using Gcf7890;

namespace DORMEREX
{
    /// <summary>
    /// Command processor plug-in that opens 7890 GC signal files and registers
    /// the commands that work on them.
    /// </summary>
    public class Gcf7890
    {
        /// <summary>
        /// Creates the client around a fresh instance and registers every command before handing
        /// the client back, so the commands exist as soon as the connection is returned.
        /// </summary>
        public static CCpClient CP_OP_CONNECT(CommandProcessor cp)
        {
            CCpClient cpClient = new CCpClient(cp, new Gcf7890());
            RegisterCPCommands(cpClient);
            return cpClient;
        }


        private static void RegisterCPCommands(CCpClient cpClient)
        {
            CommandProcessor cp = cpClient.CP;

            // GC7890FILE takes one string parameter, the path of the signal file to open.
            cp.AddCommand(
                "GC7890FILE",
                new CP_COMMANDHANDLER(gcf7890_command_gc7890file),
                CommandProcessor.PARAMS(typeof(OBJ_STRING), null, null, null),
                cpClient, CPCommandStyle.Gears);

            // TIC is given three parameter types: a range, a variable name and an open 7890 file
            // object. The work itself is passed to the shared TIC handler.
            cp.AddCommandEx("TIC", // 3 character command name
                new CP_COMMANDHANDLER(gcf7890_command_tic),
                3, 3,
                new Type[] { typeof(OBJ_RANGE), typeof(OBJ_VARNAMECLASS), typeof(global::Gcf7890.OBJ_GC7890FILE) },
                "_",
                cpClient);
        }

        public static void CP_OP_DISCONNECT(CCpClient cpClient)
        {
        }
        #region Cp_command_open
        public static void gcf7890_command_gc7890file(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            CommandProcessor cp = cpClient.CP;

            // A missing first argument is reported as an error before any file access is tried.
            if (OBJ_BASECLASS.CP_PARAM(args, 1) == null)
            {
                throw new CommandProcessorException("ERR_CP_NULL_PARAM", string.Format(global::Gcf7890.Properties.Resources.ERR_CP_NULL_PARAM, 1));
            }

            string fileName = OBJ_STRING.CP_STRINGPARAM(args, 1);
            string notUsed = string.Empty;
            // The file must carry a channel digit from 1 to 4 in its name, or the command fails.
            // For example, "C:\runs\FID1A.ch" gives 1, while "C:\run2\signal.ch" gives 0, because
            // digits in directory names are not looked at.
            int channelId = GetChannelId(fileName, notUsed);
            if(0 == channelId)
            {
                throw new CommandProcessorException("ERR_SIGNAL_ID", string.Format(global::Gcf7890.Properties.Resources.ERR_SIGNAL_ID, 1));
            }
            OBJ_GC7890FILE gc7890File;
            // Opening can throw when the file's leading type code does not match, and in that case
            // no variables are changed.
            NewDescriptor(cpClient, fileName, out gc7890File);
            // Header values are pushed into command processor variables before the standard file
            // variables are set and the status message is sent.
            gc7890File.EchoHeaderInfoToCPvars(cp);  // Sets up VARIABLES with which cp methods,
                                                    // (TIC and such) may monkey around
            DataFileUtilities.SetStandardFileCmdVars(cp, gc7890File, fileName);

            cp.PutMsg(CPMessageType.Status, string.Format(global::Gcf7890.Properties.Resources.IDS_7890_NEW_FILE, fileName));
        }

        private static void NewDescriptor(CCpClient cpClient, string strDataName, out OBJ_GC7890FILE gc7890FD)
        {
            CommandProcessor cp = cpClient.CP;
            // OBJOP_CREATE checks the file type code first, so a mismatching file throws here and
            // never reaches the scale override or name setup.
            OBJ_GC7890FILE.OBJOP_CREATE(strDataName, out gc7890FD);

            gc7890FD.CheckForScaleOverride(cp);
            if (null == gc7890FD)
            {
                return;
            }
            gc7890FD.m_fullFileName = Path.GetFullPath(strDataName);

            // Set up display name
            string dispName = string.Empty;
            SetDisplayFileName(strDataName, out dispName); // Shows the parent directory and the file name
            gc7890FD.m_dispFileName = dispName;
        }

        /// <summary>
        /// Builds the display name from the parent directory name and the file name.
        /// </summary>
        private static void SetDisplayFileName(string fullPathName, out string newDispName)
        {
            string pathIn = fullPathName;
            string fileName = Path.GetFileName(pathIn);

            // The display name keeps only the last directory and the file name. For example,
            // "C:\runs\day1\FID1A.ch" becomes "day1\FID1A.ch".
            string dirName = Path.GetFileName(Path.GetDirectoryName(pathIn));

            newDispName = Path.Combine(dirName, fileName);
        }

        private static int GetChannelId(string fileName, string endPortionOfFileName)
        {
            // Walks backward to the last backslash or platform separator, so that only the file
            // name part after it is searched. With no separator, i ends at -1 and the whole string
            // is searched.
            int i = fileName.Length - 1;
            for (; i >= 0; i--)
            {
                if (fileName[i] == '\\' || fileName[i] == System.IO.Path.DirectorySeparatorChar)
                {
                    break;
                }
            }
            endPortionOfFileName = fileName.Substring(i + 1);
            // Returns the first of the characters 1, 2, 3 or 4 found scanning left to right, so
            // "F2D1.ch" gives 2. Other digits such as 5 are skipped.
            for (int j = i + 1; j < fileName.Length; j++)
            {
                if (fileName[j] == '1')
                {
                    return 1;
                }
                if (fileName[j] == '2')
                {
                    return 2;
                }
                if (fileName[j] == '3')
                {
                    return 3;
                }
                if (fileName[j] == '4')
                {
                    return 4;
                }
            }
            // There wasn't a match.
            return 0;
        }
        #endregion

        #region Cp_command_tic
        public static void gcf7890_command_tic(CCpClient cpClient, OBJ_BASECLASS[] args)
        {
            // Reads nothing itself. The range, the variable name and the file object are all
            // handled by the shared TIC routine.
            DataFileUtilities.GenericTICCommand(cpClient.CP, args);
        }

        #endregion Cp_command_tic

        public static Agilent.MassSpectrometry.MSDChem.IChromatographicDataFile
            GetIChromatographicDataFile(string pathFileName)
        {
            OBJ_GC7890FILE file;
            try
            {
                // Any exception, whether from a missing file or a wrong type code, makes this
                // return null. A returned object has already closed the reader it used for the
                // type check.
                OBJ_GC7890FILE.OBJOP_CREATE(pathFileName, out file);
            }
            catch
            {
                // Not a 7890 file; return no file and no message.
                return null;
            }
            return file;
        }
    } // End of Gcf7890 class
} // End theDORMEREX namespace
