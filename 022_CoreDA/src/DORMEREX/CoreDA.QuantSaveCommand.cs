/*
 * Saves the in-memory quant database to a file whose name GetQuantDBName builds from two optional
 * strings, which are passed as null when absent. After the store, the command processor compound
 * state variables are refreshed and the sequence level id is recorded, in that order. A failed
 * store throws before either step runs.
 */
using System.Windows.Forms;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.CPQuantitation;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.QDB;
using Properties = CoreDA.Properties;

namespace DORMEREX
{
    public partial class CoreDA
    {
		public static void da_command_quantsave(CCpClient cpClient, OBJ_BASECLASS[] args)
		{
			CoreDA thisIn = cpClient.DORMEREXModule as CoreDA;

			CommandProcessor commandProcessor = cpClient.CP;

			string p1 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 1, null);

			string p2 = OBJ_STRING.CP_STRINGPARAMDEFAULT(args, 2, null);

			thisIn.da_command_quantsave(commandProcessor, p1, p2);
		}



		private void da_command_quantsave(CommandProcessor cp, string strContainerFolderName, string strDatabaseFileName)
		{
			StoreDB(cp, m_Qdb, strContainerFolderName, strDatabaseFileName);
			quant_SetCPStateVars(cp, QUANT_CMD_CLASS.QUANT_CMD_CPND);
			recal_SetSeqLevelId();     // save seq Id on save
		}

	    void StoreDB(CommandProcessor cp, QUANT_QDB_MEMHANDLE qdb, string strDatabaseContainer, string strDatabaseComponent)
        {

            // With no database loaded, nothing is written. The caller still goes on to refresh
            // state and record the sequence id.
            if (null == qdb) return;

            string strQuantDBFileName;
            GetQuantDBName(cp, out strQuantDBFileName, strDatabaseContainer, strDatabaseComponent);

            try
            {
                qdb.StoreQuantDatabase(strQuantDBFileName, string.Empty);
            }
            catch (System.IO.IOException)
            {
                // Only IO exceptions are turned into a command error that names the file; any
                // other exception propagates unchanged.
                throw new CommandProcessorException("SYSERR_FILE_IO_FAILED", string.Format(Properties.Resources.SYSERR_FILE_IO_FAILED, strQuantDBFileName));
            }
        }



    }
}
