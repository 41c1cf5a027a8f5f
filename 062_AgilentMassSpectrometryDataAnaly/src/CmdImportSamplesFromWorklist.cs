using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Command to import samples from a worklist
	/// </summary>
	[CommandClass("QuantImportSamplesFromWorklist")]
	public sealed class CmdImportSamplesFromWorklist : AppCommandBase
	{
		/// <summary>
		/// The directories to generate samples from
		/// </summary>
		private string[] sampleDirectories;
		/// <summary>
		/// Used both to index Context.BatchFiles and as the batch to reopen when Do finishes.
		/// </summary>
		private short batchId;

		/// <summary>
		/// Constructor for CmdImportSamplesFromWorklist.
		/// </summary>
		/// <param name="context">Application context.</param>
		/// <param name="sampleDirPath">File path for the imported sample</param>
		/// <param name="batchId">The ID of the batch to import the samples into</param>
		public CmdImportSamplesFromWorklist(AppCommandContext context, string sampleDirPath, short batchId)
			: base(context)
		{
			// A single path is wrapped in a one-element array so Do only ever works with the array
			// form.
			this.sampleDirectories = new string[] { sampleDirPath };
			this.batchId = batchId;
		}

		/// <summary>
		/// Constructor for CmdImportSamplesFromWorklist.
		/// </summary>
		/// <param name="context">Application context.</param>
		/// <param name="sampleDirPaths">File paths for the imported samples</param>
		/// <param name="batchId">The ID of the batch to import the samples into</param>
		[CommandEntry]
		public CmdImportSamplesFromWorklist(AppCommandContext context, string[] sampleDirPaths, short batchId)
			: base(context)
		{
			this.sampleDirectories = sampleDirPaths;
			this.batchId = batchId;
		}

		public override CommandType Type { get { return CommandType.Action; } }

		public override object Do()
		{
			BatchFile batchFile = Context.BatchFiles[batchId];

			BatchDataSet dataSet = Context.BatchDataSet;
			// Column events stay off for the whole bulk import and are turned back on in the
			// finally block.
			dataSet.ColumnEventsDisabled = true;
			OutlierDetector outlierDetector = OutlierDetector.GetInstance(dataSet);
			// Automatic outlier updates are paused and the batch is closed only when a batch is
			// open; the batch is reopened in the finally block either way.
			if (null != BatchAnalysisContext.CurrentBatch)
			{
				outlierDetector.DisableAutoUpdates();
				BatchAnalysisContext.CloseBatch();
			}

			// BeginLoadData is paired with EndLoadData in the finally block so load mode is left
			// even when the import fails.
			dataSet.Batch.BeginLoadData();
			List<short> sampleIds = new List<short>();
			try
			{
				Context.OnLargeDataSetChangeStart(EventArgs.Empty);
				QuantitationDataSet.BatchRow[] importedSampleRows = dataSet.ImportSamplesUsingWorklistData(sampleDirectories, batchId);

				// New samples are added in acquisition date order rather than in the order of the
				// worklist.
				dataSet.AddSamplesSortByAcqDate(importedSampleRows);

				foreach (QuantitationDataSet.BatchRow row in importedSampleRows)
				{
					sampleIds.Add(row.SampleID);
				}

				// Once the samples are imported, retrieve the method sample calib reference 
				QuantitationDataSet.BatchRow methodSampleRow = dataSet.GetMethodSample(batchId);

				// With no method sample in the batch, samples are imported but no method is
				// applied to them.
				if (null != methodSampleRow)
				{
					// Solicit a method setup session.
					MethodSetupSession.StartMethodSetup(Context, true, false);

					// Generate a new appVersion string to use when creating new compounds.
					string appVersionStr = Utils.GetNewAppVersion();
					// The method is read from the batch file revision that is open, so the
					// imported samples get the same method as the batch.
					MethodSetupSession.GetInstance(Context).ImportMethodFromBatchFile(batchFile.DataPath, batchFile.FileName, batchFile.RevisionNumberOpened, appVersionStr);

					// Now that we've the CM method, get the samples that were imported.
					foreach (QuantitationDataSet.BatchRow sampleRow in importedSampleRows)
					{
						// For each sample, depending on the sample type and corresponding files,
						// this will do everything that's needed to populate the SM with
						// renewed peak info - using the CM and the BA files.
						dataSet.ApplyMethodToSample(batchId, sampleRow.SampleID);
					}
				}
			}
			finally
			{
				// Changes are accepted even when the import fails, so samples added before the
				// failure stay committed.
				dataSet.AcceptChanges();
				dataSet.ColumnEventsDisabled = false;
				dataSet.Batch.EndLoadData();
				Context.OnLargeDataSetChangeEnd(EventArgs.Empty);
				// Ends a method setup session still active here, including one that was active
				// before this command started.
				if (MethodSetupSession.IsActive(Context))
				{
					MethodSetupSession.GetInstance(Context).EndMethodSetup(true);
				}
				BatchAnalysisContext.OpenBatch(Context, batchId);
				outlierDetector.EnableAutoUpdates();
			}

			outlierDetector.AutoUpdateCCTime();

			// Returns the ids of the samples added, in the order of the imported rows.
			return sampleIds.ToArray();
		}

		public override object[] GetParameters()
		{
			return new object[] { sampleDirectories, batchId };
		}

		public override string GetActionString()
		{
			string separator = ActionStrings.ValueListSeparator;
			string pathsString = StringUtil.Concat(sampleDirectories, separator);
			// The paths are appended straight after the action text with no culture formatting.
			return ActionStrings.CmdImportSamplesFromWorklist + pathsString;
		}
	}
}
