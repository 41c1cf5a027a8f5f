using System;
using System.Globalization;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis.Integrators;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Command to integrate the peak.
	/// </summary>
	[CommandClass("QuantIntegrate")]
	public class CmdIntegrate : AppCommandBase
	{
		/// <summary>
		/// Holds the batch, sample and compound ids, where a negative sample or compound id widens
		/// the scope of the integration.
		/// </summary>
		private TargetCompoundRowId compoundRowId;

		/// <summary>
		/// The constructor for CmdIntegrate
		/// </summary>
		/// <param name="context">Application context</param>
		/// <param name="batchId">Batch id of the data to integrate.</param>
		public CmdIntegrate(AppCommandContext context,
			short batchId)
			: this(context, batchId, -1)
		{
		}

		/// <summary>
		/// The constructor for CmdIntegrate
		/// </summary>
		/// <param name="context">Application context</param>
		/// <param name="batchId">Batch id of the sample to integrate.</param>
		/// <param name="sampleId">Sample id of the data to integrate.</param>
		public CmdIntegrate(AppCommandContext context,
			short batchId,
			short sampleId)
			: this(context, batchId, sampleId, -1)
		{
		}

		/// <summary>
		/// The constructor for CmdIntegrate
		/// </summary>
		/// <param name="context">Application context.</param>
		/// <param name="batchId">Batch id of the compound to integrate.</param>
		/// <param name="sampleId">Sample id of the compound to integrate.</param>
		/// <param name="compoundId">The compound id of the compound to integrate.</param>
		[CommandEntry]
		public CmdIntegrate(AppCommandContext context,
			short batchId,
			short sampleId,
			short compoundId)
			: base(context)
		{
			this.compoundRowId = new TargetCompoundRowId(batchId, sampleId, compoundId);
		}

		public override CommandType Type { get { return CommandType.Action; } }

		public override object Do()
		{
			// Scope follows the ids: a compound id of zero or more integrates that compound,
			// otherwise a sample id of zero or more integrates that sample, otherwise the whole
			// batch.
			if (0 <= compoundRowId.CompoundId)
			{
				// Compound integration
				return IntegrateCompound(compoundRowId);
			}
			else
			{
				if (0 <= compoundRowId.SampleId)
				{
					// Sample integration
					return IntegrateSample(compoundRowId.BatchId, compoundRowId.SampleId);
				}
				else
				{
					// Batch integration
					return IntegrateBatch(compoundRowId.BatchId);
				}
			}
		}

		public override object[] GetParameters()
		{
			return new object[] { compoundRowId.BatchId, compoundRowId.SampleId, compoundRowId.CompoundId };
		}

		public override string GetActionString()
		{
			string fileName = null;
			// The description must not fail, so any lookup error gives the generic unknown text.
			try
			{
				if (0 <= compoundRowId.CompoundId)
				{
					Compound compound = BatchAnalysisContext.GetCompound(compoundRowId);
					string compoundName = compound.CompoundRow.GetCompoundName();
					string curSampleDataFileName = compound.Sample.SampleRow.IsDataFileNameNull() ? string.Empty : compound.Sample.SampleRow.DataFileName;
					fileName = String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdIntegrateCompound, compoundName, curSampleDataFileName);
				}
				else if (0 <= compoundRowId.SampleId)
				{
					Sample sample = BatchAnalysisContext.CurrentBatch.GetSample(compoundRowId.SampleId);
					string curSampleDataFileName = sample.SampleRow.IsDataFileNameNull() ? string.Empty : sample.SampleRow.DataFileName;
					fileName = String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdIntegrateSample, curSampleDataFileName);
				}
				else
				{
					fileName = ActionStrings.CmdIntegrateBatch;
				}
			}
			catch (Exception)
			{
				fileName = ActionStrings.CmdIntegrateUnknown;
			}
			return fileName;
		}

		/// <summary>
		/// Integrates the entire batch.
		/// </summary>
		/// <param name="batchId">The batch id.</param>
		private object IntegrateBatch(short batchId)
		{
			// Make sure outlier detection is enabled.
			OutlierDetector outlierDetector = OutlierDetector.GetInstance(Context.BatchDataSet);
			// Auto updates are turned on even when an earlier import left them disabled.
			outlierDetector.EnableAutoUpdates();


			// The batch is prepared and checked as the active batch before any integration runs.
			Context.PrepareForQuantitation(batchId);
			BatchAnalysisContext.ValidateActiveBatch(batchId);
			BatchAnalysisContext.GetActiveBatch().Integrate();
			return null;
		}

		/// <summary>
		/// Integrates the samples.
		/// </summary>
		/// <param name="sampleId">The sample id.</param>
		private object IntegrateSample(short batchId, short sampleId)
		{
			// Make sure outlier detection is enabled.
			OutlierDetector outlierDetector = OutlierDetector.GetInstance(Context.BatchDataSet);
			outlierDetector.EnableAutoUpdates();

			Context.PrepareForQuantitation(batchId);
			BatchAnalysisContext.ValidateActiveBatch(batchId);
			BatchAnalysisContext.GetActiveBatch().CheckSampleTypeForAnalysis(sampleId);
			// The sample is taken from CurrentBatch, which is taken to be the batch just validated
			// as active.
			BatchAnalysisContext.CurrentBatch.GetSample(sampleId).Integrate(true);
			return null;
		}

		/// <summary>
		/// Integrate the compound.
		/// </summary>
		/// <param name="compoundRowId">The compound row id.</param>
		private object IntegrateCompound(TargetCompoundRowId compoundRowId)
		{

			// Make sure outlier detection is enabled.
			OutlierDetector outlierDetector = OutlierDetector.GetInstance(Context.BatchDataSet);
			outlierDetector.EnableAutoUpdates();

			short batchid = compoundRowId.BatchId;
			Context.PrepareForQuantitation(batchid);
			BatchAnalysisContext.ValidateActiveBatch(batchid);

			// A sample id of -1 integrates the compound in every sample of the batch, for example
			// compound 5 in all samples.
			if (compoundRowId.SampleId >= 0)
			{
				BatchAnalysisContext.GetActiveBatch().CheckSampleTypeForAnalysis(compoundRowId.SampleId);
				BatchAnalysisContext.GetCompound(compoundRowId).Integrate(true);
			}
			else
			{
				foreach (var curSample in BatchAnalysisContext.GetActiveBatch().GetSamples())
				{
					// Each sample type is checked before its compound is integrated, so a rejected
					// sample stops the loop and earlier samples keep their new results.
					BatchAnalysisContext.GetActiveBatch().CheckSampleTypeForAnalysis(curSample.SampleID);
					curSample.GetCompound(compoundRowId.CompoundId).Integrate(true);
				}
			}
			return null;
		}
	}
}
