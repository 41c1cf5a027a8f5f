namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    #region Using Directives

    using System;

    using Agilent.MassSpectrometry.CommandModel;
    using Agilent.MassSpectrometry.CommandModel.Model;
    using System.Globalization;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;

    #endregion Using Directives

    /// <summary>
    /// This class implements the command that imports a quantitation method.
    /// </summary>
    [CommandClass("QuantImportMethodFromFile")]
    public sealed class CmdImportMethodFromFile : AppCommandBase
    {
        private string pathName;
        private string m_revisionNumber;
        private string m_appVersion;
        /// <summary>
        /// Both batch and sample ids must be set for the batch sample step to run; one alone is
        /// ignored.
        /// </summary>
        private Int16? mBatchId;
        private Int16? mSampleId;

        #region Constructor

        /// <summary>
        /// Create an instance of command CmdImportMethodFromFile.
        /// </summary>
        /// <param name="context">This is context that this command is issued from.</param>
        /// <param name="methodFilePath">The method file path.</param>
        public CmdImportMethodFromFile(AppCommandContext context, string methodFilePath)
            :this(context, methodFilePath, null, null)
        {
        }

        /// <summary>
        /// Create an instance of command CmdImportMethodFromFile.
        /// </summary>
        /// <param name="context">This is context that this command is issued from</param>
        /// <param name="methodFilePath">The method file path</param>
        /// <param name="batchId">Id of Batch data from which to save method to.</param>
        /// <param name="sampleId">Id of Sample data from which to save method to.</param>
        public CmdImportMethodFromFile(
            AppCommandContext context, string methodFilePath, Int16? batchId, Int16? sampleId)
            :this(context, methodFilePath, null, batchId, sampleId)
        {
        }

        /// <summary>
        /// Create an instance of command CmdImportMethodFromFile.
        /// </summary>
        /// <param name="context">This is context that this command is issued from.</param>
        /// <param name="methodFilePath">The method file path.</param>
        /// <param name="revisionNumber">The revision number.</param>
        /// <param name="batchId">Id of Batch data from which to save method to.</param>
        /// <param name="sampleId">Id of Sample data from which to save method to.</param>
        [CommandEntry]
        public CmdImportMethodFromFile(
            AppCommandContext context, string methodFilePath, string revisionNumber, Int16? batchId, Int16? sampleId)
            : base(context)
        {
            this.pathName = methodFilePath;
            this.m_revisionNumber = revisionNumber;
            this.mBatchId = batchId;
            this.mSampleId = sampleId;
        }

        #endregion Constructor

        #region Methods

        #region AppCommandBase Members

        /// <summary>
        /// Gets the command type.
        /// </summary>
        /// <value>The command type.</value>
        public override CommandType Type
        {
            get { return CommandType.Normal; }
        }

        /// <summary>
        /// Executes this command.
        /// </summary>
        /// <returns>null</returns>
        public override object Do()
        {
            try
            {
                // The version is taken at execution time, so each run records a new value.
                this.m_appVersion = Utils.GetNewAppVersion();
                MethodSetupSession methodSetup = MethodSetupSession.GetInstance(Context);
                // Prepares the setup session before the data set is replaced from the file.
                methodSetup.PrepareToImportMethodFromFile();
                Context.MethodDataSet.ImportFromFile(pathName, m_revisionNumber, m_appVersion);

                if (mBatchId.HasValue && mSampleId.HasValue)
                {
                    // Runs only after the file import has succeeded, and applies batch sample data
                    // on top of the imported method.
                    MethodSetupSession.GetInstance(Context).ImportMethodFromBatchSample(Context.BatchDataSet, mBatchId.Value, mSampleId.Value);
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged, keeping the stack trace; failures reach LogActivity through
                // the caller.
                throw;
            }

            return null;
        }

        /// <summary>
        /// Retrieves the parameters used in constructing the command.
        /// This method is used to assist in persistence.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters()
        {
            // The order (path, revision, batch, sample) matches the five-argument entry
            // constructor.
            return new object[] { this.pathName, this.m_revisionNumber, this.mBatchId, this.mSampleId };
        }

        /// <summary>
        /// Gets the action string describing what this command does.
        /// </summary>
        /// <returns>The action string.</returns>
        public override string GetActionString()
        {
            return String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdImportMethodFromFile, this.pathName);
        }

        public override void LogActivity(Exception ex)
        {
            // A null exception means success and is logged as an open; otherwise the failure is
            // logged with the exception message.
            if (ex == null)
            {
                ActivityLogUtils.LogOpenFile(Context.Compliance, this.pathName, null);
            }
            else
            {
                ActivityLogUtils.LogFailedToOpenFile(Context.Compliance, this.pathName, ex.Message);
            }
        }

        public override string MethodEntityAppVersion
        {
            get { return this.m_appVersion; }
        }

        #endregion AppCommandBase Members

        #endregion Methods
    }
}
