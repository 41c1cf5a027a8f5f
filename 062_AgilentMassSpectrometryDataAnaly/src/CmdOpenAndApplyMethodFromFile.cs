/*
 * Imports a method from a file into the method data set and then reapplies it to every sample row
 * of the batch. DoImpl first turns off column events and outlier auto updates, closes the batch
 * analysis and signals the start of a large data set change. It then reuses or starts a method
 * setup session, imports the file and applies the method sample by sample. Its finally block
 * reverses each of those steps, whether or not the import succeeded. LogActivity writes a success
 * or failure entry to the compliance activity log in the server culture.
 */
using System;

using System.Globalization;
using System.Data;

using Agilent.CommonUtilities.Utilities;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using CommandModel.Model;

    [CommandClass("QuantOpenAndApplyMethodFromFile")]
    public sealed class CmdOpenAndApplyMethodFromFile : AppCommandBase
    {
        private string pathName;

        /// <summary>
        /// This value is passed on to ImportFromFile. The path-only constructor leaves it null
        /// through default(string).
        /// </summary>
        private String m_revisionNumber;

        public CmdOpenAndApplyMethodFromFile(
            AppCommandContext context,
            string methodFilePath)
            : this(context, methodFilePath, default(string))
        {
        }

        /// <summary>
        /// Always -1 in an instance. DoImpl receives it by value, so the batch chosen there is
        /// never stored back into this field.
        /// </summary>
        short batchId = -1;

        [CommandEntry]
        public CmdOpenAndApplyMethodFromFile(
            AppCommandContext context,
            string methodFilePath,
            String revisionNumber)
            : base(context)
        {
            pathName = methodFilePath;

            m_revisionNumber = revisionNumber;
        }

        public override CommandType Type
        {
            get { return CommandType.MethodUpdating; }
        }

        public override object Do()
        {
            DoImpl(Context, pathName, m_revisionNumber, batchId);
            return null;
        }

        /// <summary>
        /// Needs only the arguments passed in. With no batch data set it returns before any state
        /// is changed, so nothing has to be restored.
        /// </summary>
        internal static void DoImpl(AppCommandContext context, string methodFilePath, String revisionNumber, short batchId)
        {
            BatchDataSet batchDataSet = context.BatchDataSet;
            if (null == batchDataSet)
            {
                return;
            }

            // Column events stay off while every sample is reapplied and are restored in the
            // finally block. Outlier auto updates are re-enabled only after the batch has been
            // reopened.
            batchDataSet.ColumnEventsDisabled = true;

            OutlierDetector outlierDetector = OutlierDetector.GetInstance(batchDataSet);

            outlierDetector.DisableAutoUpdates();

            BatchAnalysisContext.CloseBatch();


            context.OnLargeDataSetChangeStart(EventArgs.Empty);

            try
            {
                // An active session is reused; otherwise one is started here. Either way, the
                // finally block ends it if it is still active.
                MethodSetupSession methodSession = MethodSetupSession.IsActive(context) ? MethodSetupSession.GetInstance(context) : MethodSetupSession.StartMethodSetup(context, true, false);
                methodSession.PrepareToImportMethodFromFile();

                context.MethodDataSet.ImportFromFile(methodFilePath, revisionNumber, context.GetEntityAppVersion());

                // Select() with no filter returns every batch row. When the caller passed -1, the
                // first row's BatchID becomes the batch that is reopened; for example, rows with
                // BatchID 3 give 3.
                foreach (DataRow batchRow in batchDataSet.Batch.Select())
                {
                    QuantitationDataSet.BatchRow typedBatchRow = (QuantitationDataSet.BatchRow)batchRow;
                    if (batchId == -1)
                    {
                        batchId = typedBatchRow.BatchID;
                    }

                    batchDataSet.ApplyMethodToSample(typedBatchRow.BatchID, typedBatchRow.SampleID);
                }

            }
            finally
            {
                // AcceptChanges also runs after a failed import or apply, so any rows changed
                // before the failure are committed.
                batchDataSet.AcceptChanges();
                batchDataSet.ColumnEventsDisabled = false;
                context.OnLargeDataSetChangeEnd(EventArgs.Empty);

                // EndMethodSetup(true) is reached for a reused session as well as for one started
                // here.
                if (MethodSetupSession.IsActive(context))
                    MethodSetupSession.GetInstance(context).EndMethodSetup(true);

                // The batch is reopened and outlier auto updates are turned back on whether or
                // not import or apply succeeded. An import that fails before the loop has chosen
                // no batch yet, so the first batch row's is taken as the loop would.
                if (batchId == -1 && batchDataSet.Batch.Count > 0)
                    batchId = ((QuantitationDataSet.BatchRow)batchDataSet.Batch.Select()[0]).BatchID;
                // The inner try makes sure outlier auto updates come back on even when reopening
                // the batch throws.
                try
                {
                    BatchAnalysisContext.OpenBatch(context, batchId);
                }
                finally
                {
                    outlierDetector.EnableAutoUpdates();
                }
            }
        }

        public override object[] GetParameters()
        {
            return new object[] { pathName, m_revisionNumber };
        }

        public override string GetActionString()
        {
            return String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdOpenAndApplyMethodFromFile, pathName);
        }

        /// <summary>
        /// ex is null on success. On failure, the details are the formatted failure text, a line
        /// break and the exception message. Resource lookups use the server culture for the
        /// duration of the using block.
        /// </summary>
        public override void LogActivity(Exception ex)
        {
            ICompliance compliance = Context.Compliance;

            using (SetResourceCulture serverResourceCulture = new SetResourceCulture(typeof(ActivityLogStrings), compliance.ServerCulture))
            {
                if (null == ex)
                {
                    ActivityLogUtils.LogOpenFile(compliance, pathName, String.Format(compliance.ServerCulture, ActivityLogStrings.Details_OpenApplyMethodFrom, pathName));
                }
                else
                {
                    System.Text.StringBuilder extraData = new System.Text.StringBuilder();
                    extraData.AppendFormat(compliance.ServerCulture, ActivityLogStrings.Details_FailedToOpenAndApplyMethodFrom, pathName);
                    extraData.AppendLine();
                    extraData.Append(ex.Message);
                    ActivityLogUtils.LogFailedToOpenFile(compliance, pathName, extraData.ToString());
                }
            }
        }
    }
}
