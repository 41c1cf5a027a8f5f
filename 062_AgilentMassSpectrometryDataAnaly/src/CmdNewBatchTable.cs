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
    /// This class implements the command that instantiates a new batch table.
    /// </summary>
    [CommandClass("QuantNewBatchTable")]
    public sealed class CmdNewBatchTable : AppCommandBase
    {
        #region Fields

        /// <summary>
        /// The path to the batch data.
        /// </summary>
        private String dataPath;

        /// <summary>
        /// The name of the batch file.
        /// </summary>
        private String fileName;
        /// <summary>
        /// Stamped once at construction, so every Do of this instance uses the same version.
        /// </summary>
        private string m_appVersion;
        /// <summary>
        /// Captures if should automatically create audit trail.
        /// </summary>
        private bool auditTrail;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Create an instance of command CmdNewBatchTable.
        /// </summary>
        /// <param name="context">The context to use when executing this command.</param>
        /// <param name="batchDataPath">The path to the batch data.</param>
        /// <param name="batchFileName">The name of the batch file.</param>
        public CmdNewBatchTable(AppCommandContext context, String batchDataPath, String batchFileName)
            : base(context)
        {
            this.dataPath = batchDataPath;
            this.fileName = batchFileName;
            this.m_appVersion = Utils.GetNewAppVersion();
            // The three-argument form always disables the audit trail.
            this.auditTrail = false;
        }

        /// <summary>
        /// Create an instance of command CmdNewBatchTable.
        /// </summary>
        /// <param name="context">The context to use when executing this command.</param>
        /// <param name="batchDataPath">The path to the batch data.</param>
        /// <param name="batchFileName">The name of the batch file.</param>
        /// <param name="auditTrail">The flag of enabling audit trail</param>
        [CommandEntry]
        public CmdNewBatchTable(AppCommandContext context, String batchDataPath, String batchFileName, bool auditTrail)
            : base(context)
        {
            this.dataPath = batchDataPath;
            this.fileName = batchFileName;
            this.m_appVersion = Utils.GetNewAppVersion();
            this.auditTrail = auditTrail;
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
        /// Gets a value indicating whether command is reversible.
        /// </summary>
        /// <value><c>true</c> if reversible; otherwise <c>false</c>.</value>
        public override bool Reversible
        {
            get
            {
                // Creating a batch cannot be undone through the command model.
                return false;
            }
        }

        /// <summary>
        /// Executes this command.
        /// </summary>
        /// <returns>The batch identifier.</returns>
        public override object Do()
        {
            // Returns the new batch id from the data set.
            return Context.BatchDataSet.NewBatchTable(dataPath, fileName, m_appVersion, auditTrail);
        }

        /// <summary>
        /// Retrieves the parameters used in constructing the command.
        /// This method is used to assist in persistence.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters()
        {
            // The version is not persisted, so a rebuilt command gets a new one from its
            // constructor.
            return new object[] { dataPath, fileName, auditTrail };
        }

        /// <summary>
        /// Gets the action string describing what this command does.
        /// </summary>
        /// <returns>The action string.</returns>
        public override string GetActionString()
        {
            // The description and EntityName use the compliance full path, while LogActivity uses
            // the batch file service path.
            string batchPath = BatchFile.GetFullBatchPath(Context.Compliance, dataPath, fileName);

            return String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdNewBatch, batchPath);
        }

        public override string EntityName
        {
            get { return BatchFile.GetFullBatchPath(Context.Compliance, dataPath, fileName); }
        }

        public override string EntityRevisionNumber
        {
            // A new batch has no revision to report.
            get { return null; }
        }

        public override void LogActivity(Exception ex)
        {
            ICompliance compliance = Context.Compliance;
            String batchPath = compliance.BatchFileService.GetBatchFilePath(dataPath, fileName);
            
            // A null exception means creation succeeded; otherwise the failure is logged with the
            // exception message.
            if (ex == null)
            {
                ActivityLogUtils.LogCreateFile(compliance, batchPath, (string) null);
            }
            else
            {
                ActivityLogUtils.LogFailedToCreateFile(compliance, batchPath, ex.Message);
            }
        }

        #endregion AppCommandBase Members

        #endregion Methods
    }
}
