using System;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Saves a batch under a new data path and file name, describing and logging the move from the
    /// old path to the new one.
    /// </summary>
    [CommandClass("QuantSaveBatchTableAs")]
    public sealed class CmdSaveBatchTableAs : AppCommandBase
    {
        private const string CatVerbose = "[VERBOSE] CmdSaveBatchTableAs";

        private short m_batchId;
        private string m_dataPath;
        private string m_fileName;
        private string m_oldBatchPath;
        private string m_appVersion;

        [CommandEntry]
        public CmdSaveBatchTableAs(AppCommandContext context, short batchId, string dataPath, string fileName)
            : base(context)
        {
            m_batchId = batchId;
            m_dataPath = dataPath;
            m_fileName = fileName;
            // The old path and app version are captured at construction time, so the description
            // still shows the source path after the save has changed the batch's path.
            m_oldBatchPath = Context.BatchFiles[batchId].BatchFilePath;
            m_appVersion = Context.BatchFiles[batchId].CurrentAppVersion;
        }


        /// <summary>
        /// Return the type of the command
        /// </summary>
        /// <returns>Returns coomand excution=CommandType.Execute.</returns>
        public override Agilent.MassSpectrometry.CommandModel.Model.CommandType Type
        {
            get
            {
                return Agilent.MassSpectrometry.CommandModel.Model.CommandType.Execute;
            }
        }

        /// <summary>
        /// Saves the batch table under a new name.
        /// </summary>
        /// <returns>no data.</returns>
        public override Object Do()
        {

            // Verbose trace of the save-as arguments.
            Trace.WriteLine("Do - batchId=" + m_batchId + ", dataPath=" + m_dataPath + ", fileName=" + m_fileName, CatVerbose);

            try
            {
                Context.BatchDataSet.SaveBatchTableAs(m_batchId, m_dataPath, m_fileName, m_appVersion, this);

            }
            catch (Exception) { throw; }
            finally { }

            return null;

        }


        /// <summary>
        /// Returns the parameters of the command.
        /// </summary>
        /// <returns>The array of objects passed to command constructor.</returns>
        public override Object[] GetParameters()
        {
            return new Object[] { m_batchId, m_dataPath, m_fileName };

        }


        /// <summary>
        /// Builds a human readable command description.
        /// </summary>
        /// <returns>A string containing the command description.</returns>
        public override string GetActionString()
        {
            // The full target path is built by BatchFile for the description, while LogActivity
            // joins the same parts with DataStorage.Combine, so the two texts may differ.
            string batchPath = BatchFile.GetFullBatchPath(Context.Compliance, m_dataPath, m_fileName);
            return string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdSaveBatchAs, m_oldBatchPath, batchPath);

        }

        /// <summary>
        /// Gets the entity app version
        /// </summary>
        public override string EntityAppVersion
        {
            get
            {
                return m_appVersion;
            }
        }

        /// <summary>
        /// Gets the entity revision number
        /// </summary>
        public override string EntityRevisionNumber
        {
            get
            {
                // A batch saved under a new name always starts at the initial revision, whatever
                // the source batch's revision was.
                return Context.Compliance.DataStorage.InitialRevisionNumber;
            }
        }

        /// <summary>
        /// CmdSaveBatchTableAs log.
        /// </summary>
        /// <param name="ex">The exception if the command failed.</param>
        public override void LogActivity(Exception ex)
        {
            ICompliance compliance = Context.Compliance;

            if (ex == null)
            {
                // Log the SaveAs info
                ActivityLogUtils.LogSaveFileAs(compliance, compliance.DataStorage.Combine(m_dataPath, m_fileName));
            }
            else
            {
                // Log the failed SaveAs info
                ActivityLogUtils.LogFailedToSaveFileAs(compliance, compliance.DataStorage.Combine(m_dataPath, m_fileName), ex.Message);
            }
        }
    }
}
