namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    #region Using Directives

    using System;
    using System.Text;

    using Agilent.MassSpectrometry.CommandModel;
    using Agilent.MassSpectrometry.CommandModel.Model;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
    using System.Globalization;

    #endregion Using Directives

    /// <summary>
    /// This class implements the command that opens a Batch table.
    /// </summary>
    [CommandClass("QuantOpenBatchTable")]
    public sealed class CmdOpenBatchTable : AppCommandBase
    {
        private const string CatVerbose = "[VERBOSE] CmdOpenBatchTable";
        #region Fields

        /// <summary>
        /// The data path to the batch table file.
        /// </summary>
        private String dataPath;

        /// <summary>
        /// The batch table file name.
        /// </summary>
        private String fileName;

        /// <summary>
        /// Flag indicating whether the batch table is to be opened a read-only.
        /// </summary>
        private Boolean readOnly;
        private string m_revisionNumber;
        private string m_appVersion;
        #endregion Fields

        #region Constructor

        /// <summary>
        /// Create an instance of command CmdOpenBatchTable.
        /// </summary>
        /// <param name="context">The context to use when executing this command.</param>
        /// <param name="batchDataPath">The EDB path to the batch data.</param>
        /// <param name="batchFileName">The batch table file.</param>
        /// <param name="isReadOnly">The flag indicating whether the batch table is to be opened a read-only.</param>
        /// <param name="revisionNumber">The revision number that the batch is to be opened with.</param>
        [CommandEntry]
        public CmdOpenBatchTable(AppCommandContext context, String batchDataPath, String batchFileName, 
            Boolean isReadOnly, string revisionNumber)
            : base(context)
        {
            this.dataPath = batchDataPath;
            this.fileName = batchFileName;
            this.readOnly = isReadOnly;
            this.m_revisionNumber = revisionNumber;
            // Fixed at construction, as with a new batch.
            this.m_appVersion = Utils.GetNewAppVersion();
        }

        /// <summary>
        /// Passing a null revision opens without a specific revision.
        /// </summary>
        public CmdOpenBatchTable(
            AppCommandContext context, String batchDataPath, String batchFileName, Boolean isReadOnly)
            :this(context, batchDataPath, batchFileName, isReadOnly, null)
        {
        }

        /// <summary>
        /// Defaults to read-write.
        /// </summary>
        public CmdOpenBatchTable(AppCommandContext context, String batchDataPath, String batchFileName)
            :this(context, batchDataPath, batchFileName, false)
        {
        }

        #endregion Constructor

        #region AppCommandBase members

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
                // Opening a batch cannot be undone through the command model.
                return false;
            }
        }

        /// <summary>
        /// Executes this command.
        /// </summary>
        /// <returns>The batch identifier.</returns>
        public override object Do()
        {
            // Traces the parameters before any work is done, so a failed open still shows what was
            // requested.
            System.Diagnostics.Trace.WriteLine("Do - dataPath=" + this.dataPath + ", fileName=" + this.fileName + ", readOnly=" + this.readOnly + ", revisionNumber=" + this.m_revisionNumber, CatVerbose);
            try
            {
                return _Do();
            }
            catch (Exception)
            {
                // Rethrows unchanged, keeping the stack trace.
                throw;
            }
        }
        #endregion AppCommandBase members

        #region Methods


        private object _Do()
        {
            // The batch must be loaded into the data set first, because OpenBatch and the outlier
            // detector both work from it.
            Int16 batchId = Context.BatchDataSet.OpenBatchTable(this.dataPath, this.fileName, this.readOnly, this.m_revisionNumber, this.m_appVersion);

            // Open the batch for analysis
            BatchAnalysisContext.OpenBatch(this.Context, batchId);

            // Reset the auto-outlier processing state in case this outlier detector had been previously
            // disabled following a bulk outlier update (i.e. CC Calibration call). Auto-update may have been
            // disabled if opening a batch table of the same ID (both in the case where the batch table is
            // preserved or recycled.
            OutlierDetector outlierDetector = OutlierDetector.GetInstance(this.Context.BatchDataSet);
            // Disabling and then re-enabling resets auto-updates even if they were already on, so
            // a suspended state left by an earlier batch with the same id is cleared.
            outlierDetector.DisableAutoUpdates();
            outlierDetector.EnableAutoUpdates();
            // The CC time refresh runs only after updates are back on.
            outlierDetector.AutoUpdateCCTime();

            return batchId;
        }

        /// <summary>
        /// Retrieves the parameters used in constructing the command.
        /// This method is used to assist in persistence.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters()
        {
            return new object[] { dataPath, fileName, readOnly, this.m_revisionNumber };
        }

        /// <summary>
        /// Gets the action string describing what this command does.
        /// </summary>
        /// <returns>The action string.</returns>
        public override string GetActionString()
        {
            string batchPath = BatchFile.GetFullBatchPath(Context.Compliance, dataPath, fileName);
            StringBuilder sb = new StringBuilder();
            
            if (readOnly)
            {
                // These format calls use CurrentCulture, while the other commands use
                // CurrentUICulture.
                sb.AppendFormat(CultureInfo.CurrentCulture, ActionStrings.CmdOpenBatchReadOnly, batchPath);
            }
            else
            {
                sb.AppendFormat(CultureInfo.CurrentCulture, ActionStrings.CmdOpenBatch, batchPath);
            }

            // The revision part is added only when one was requested. For example, "open text;
            // revision text".
            if (!string.IsNullOrEmpty(this.m_revisionNumber))
            {
                sb.Append("; ");
                sb.AppendFormat(CultureInfo.CurrentCulture, ActionStrings.Revision, this.m_revisionNumber);
            }

            return sb.ToString();
        }

        public override string EntityName
        {
            // Combined through compliance data storage, which differs from the path used in the
            // action string and in LogActivity.
            get { return Context.Compliance.DataStorage.Combine(this.dataPath, this.fileName); }
        }

        public override string EntityRevisionNumber
        {
            get 
            { 
                // An explicitly requested revision takes precedence. Otherwise the latest stored
                // revision is used, or null if the file does not exist.
                if (!string.IsNullOrEmpty(this.m_revisionNumber))
                {
                    return this.m_revisionNumber;
                }
                
                IBatchFileService batchFileService = this.Context.Compliance.BatchFileService;
                
                if (batchFileService.BatchFileExists(this.dataPath, this.fileName))
                {
                    return batchFileService.GetLatestBatchRevisionNumber(
                        this.dataPath, this.fileName);
                }
                
                return null;
            }
        }

        public override string EntityAppVersion
        {
            get { return this.m_appVersion; }
        }

        public override void LogActivity(Exception ex)
        {
            ICompliance compliance = Context.Compliance;
            String batchPath = compliance.BatchFileService.GetBatchFilePath(dataPath, fileName);
            
            // A null exception means the open succeeded; otherwise the failure is logged with the
            // exception message.
            if (ex == null)
            {
                ActivityLogUtils.LogOpenFile(compliance, batchPath, null);
            }
            else
            {
                ActivityLogUtils.LogFailedToOpenFile(compliance, batchPath, ex.Message);    
            }
        }

        #endregion Methods
    }
}
