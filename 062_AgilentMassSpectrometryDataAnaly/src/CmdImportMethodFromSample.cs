namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    #region Using Directives

    using System;

    using Agilent.MassSpectrometry.CommandModel;
    using Agilent.MassSpectrometry.CommandModel.Model;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;
    using System.Globalization;

    #endregion Using Directives

    /// <summary>
    /// This class implements the command that imports a quantitation method.
    /// </summary>
    [CommandClass("QuantImportMethodFromSample")]
    public sealed class CmdImportMethodFromSample : AppCommandBase
    {
        private Int16 mBatchId;
        private Int16 mSampleId;
        string m_appVersion;

        #region Constructor

        /// <summary>
        /// Create an instance of command CmdImportMethodFromSample.
        /// </summary>
        /// <param name="context">This is context that this command is issued from.</param>
        /// <param name="batchId">Id of Batch data from which to save method to.</param>
        /// <param name="sampleId">Id of Sample data from which to save method to.</param>
        [CommandEntry]
        public CmdImportMethodFromSample(AppCommandContext context, Int16 batchId, Int16 sampleId)
            : base(context)
        {
            this.mBatchId = batchId;
            this.mSampleId = sampleId;
            // Unlike the file and acquisition imports, the version is fixed at construction, so
            // repeated Do calls reuse the same value.
            m_appVersion = Compliance.Utils.GetNewAppVersion();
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
            // The current batch must be prepared for editing with this sample before the method
            // data is replaced.
            BatchAnalysisContext.CurrentBatch.PrepareToEditMethodWithSample(mSampleId);

            // Imports into the method data set first, then the setup session is synced from the
            // same batch sample.
            Context.MethodDataSet.ImportFromSample(mBatchId, mSampleId, m_appVersion);
            
            MethodSetupSession.GetInstance(Context).ImportMethodFromBatchSample(Context.BatchDataSet, mBatchId, mSampleId); 

            return null;
        }

        /// <summary>
        /// Retrieves the parameters used in constructing the command.
        /// This method is used to assist in persistence.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters()
        {
            return new object[] { this.mBatchId, this.mSampleId};
        }

        /// <summary>
        /// Gets the action string describing what this command does.
        /// </summary>
        /// <returns>The action string.</returns>
        public override string GetActionString()
        {
            String dataFileName = null;
            try
            {
                SampleRowId rowId = new SampleRowId(mBatchId, mSampleId);
                // The cast assumes the row found for the sample id is a batch row; a missing row
                // or failed cast falls to the catch below.
                QuantitationDataSet.BatchRow batchRow =
                    (QuantitationDataSet.BatchRow)rowId.FindRow(Context.BatchDataSet);
                // A null file name is shown as empty text rather than failing.
                dataFileName = batchRow.IsDataFileNameNull() ? 
                    String.Empty : batchRow.DataFileName;
                return String.Format(CultureInfo.CurrentUICulture,
                    ActionStrings.CmdImportMethodFromSample, dataFileName);
            }
            catch (Exception)
            {
                // The fallback shows the raw ids with the sample first and the batch second,
                // matching that format's argument order.
                return String.Format(CultureInfo.CurrentUICulture,
                    ActionStrings.CmdImportMethodFromSampleUnknown, this.mSampleId, this.mBatchId);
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
