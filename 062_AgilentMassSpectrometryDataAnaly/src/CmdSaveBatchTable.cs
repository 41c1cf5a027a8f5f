using System;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Saves the batch table for one batch id and writes a compliance log entry for success or
    /// failure.
    /// </summary>
    [CommandClass("QuantSaveBatchTable")]
    public class CmdSaveBatchTable : AppCommandBase
    {
        private short batchId;
        private string m_appVersion;

        #region constructors
        [CommandEntry]
        public CmdSaveBatchTable(AppCommandContext context, short id)
            : base(context)
        {
            batchId = id;
            // The app version is captured at construction time, so a later change to the batch
            // file's version does not affect this save.
            m_appVersion = context.BatchFiles[id].CurrentAppVersion;
        }
        #endregion

        #region ICommand methods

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
        /// Saves the batch table.
        /// </summary>
        /// <returns>no data.</returns>
        public override Object Do()
        {
            try
            {
                // This command is passed to the save so the data set can read its entity version
                // and revision properties.
                Context.BatchDataSet.SaveBatchTable(batchId, this, m_appVersion);
            }
            catch (Exception)
            {

                throw;
            }
            finally
            {
            }

            return null;

        }


        /// <summary>
        /// Returns the parameters of the command.
        /// </summary>
        /// <returns>The array of objects passed to command constructor.</returns>
        public override Object[] GetParameters()
        {
            return new Object[] { batchId };
        }

        /// <summary>
        /// Builds a human readable command description.
        /// </summary>
        /// <returns>A string containing the command description.</returns>
        public override string GetActionString()
        {
            // Throws if the batch id is no longer in BatchFiles.
            string batchPath = Context.BatchFiles[batchId].BatchFilePath;
            return string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdSaveBatch, batchPath);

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
                // A batch with no revision yet is given the initial revision number; otherwise the
                // next one after the current revision.
                string revNumber = Context.GetEntityRevisionNumber();
                if (string.IsNullOrEmpty(revNumber))
                {
                    return Context.Compliance.DataStorage.InitialRevisionNumber;
                }
                else
                {
                    return Context.Compliance.DataStorage.GetNextRevisionNumber(revNumber);

                }
            }
        }

        /// <summary>
        /// CmdSaveBatchTable log.
        /// </summary>
        /// <param name="ex">The exception if the command failed.</param>
        public override void LogActivity(Exception ex)
        {

            if (ex == null)
            {
                // Log the Save info
                ActivityLogUtils.LogSaveFile(Context.Compliance, Context.BatchFiles[batchId].BatchFilePath);
            }
            else
            {
                // If the save failed after the batch was removed, the entry is logged with an
                // empty file name rather than throwing.
                string fileName = Context.BatchFiles.Contains(batchId) ? Context.BatchFiles[batchId].BatchFilePath : string.Empty;

                // Output the failed to save info
                ActivityLogUtils.LogFailedToSaveFile(Context.Compliance, fileName, ex.Message);

            }
        }
        #endregion
    }
}
