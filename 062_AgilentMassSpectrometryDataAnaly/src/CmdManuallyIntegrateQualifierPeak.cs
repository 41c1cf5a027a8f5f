/*
 * Applies a user-drawn baseline, given as start and end time and height, to one qualifier peak in
 * the active batch, and describes the change for the activity record. Do marks the batch dirty,
 * records the existing peak's bounds and response through SavePreviousResult, checks the sample
 * type and then runs the manual integration. GetActionString depends on that order: it returns
 * null until Do has finished, and it reports the recorded earlier values when a peak existed
 * before.
 */
using System;
using System.Globalization;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;
using System.Diagnostics.Contracts;
using Agilent.MassSpectrometry.Utilities;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Command to manually integrate a peak.
	/// </summary>
	[CommandClass("QuantManuallyIntegrateQualifierPeak")]
	public class CmdManuallyIntegrateQualifierPeak : AppCommandBase
	{
		private TargetQualifierRowId qualifierRowId;
		private double xStart;
		private double yStart;
		private double xEnd;
		private double yEnd;
		/// <summary>
		/// True when the qualifier had a peak row before integration; this decides which action
		/// string GetActionString uses.
		/// </summary>
		private bool previousResponseExists;
		private bool commandDone = false;

		/// <summary>
		/// Set in Do to the result before manually integrating
		/// </summary>
		private double? previousResponse;
		/// <summary>
		/// These hold the earlier peak's integration start and end times and its baseline start and
		/// end heights, filled only when previousResponseExists is true.
		/// </summary>
		private double? previousXStart, previousXEnd, previousYStart, previousYEnd;

		/// <summary>
		/// The constructor for CmdManuallyIntegrateQualifierPeak
		/// </summary>
		[CommandEntry]
		public CmdManuallyIntegrateQualifierPeak(AppCommandContext context, short batchId, short sampleId, short compoundId, short qualifierId, double xStart, double yStart, double xEnd, double yEnd)
			: base(context)
		{
			qualifierRowId = new TargetQualifierRowId(batchId, sampleId, compoundId, qualifierId);
			this.xStart = xStart;
			this.yStart = yStart;
			this.xEnd = xEnd;
			this.yEnd = yEnd;
		}

		public override CommandType Type { get { return CommandType.Action; } }

		public override object Do()
		{
			QualifierIon qualifier = null;

			try
			{
				// This runs before the snapshot and the integration, so the batch stays marked
				// dirty even when a later step throws.
				Context.SetBatchDirty(qualifierRowId.BatchId, true);
				SavePreviousResult();

				BatchAnalysisContext.GetActiveBatch().CheckSampleTypeForAnalysis(qualifierRowId.SampleId);

				qualifier = BatchAnalysisContext.GetQualifier(qualifierRowId);

				qualifier.ManualIntegrate(xStart, yStart, xEnd, yEnd);

				return null;
			}
			catch (Exception ex)
			{
				// After a failed integration the compound is re-quantitated; any error from that
				// attempt is ignored, so the original exception is the one that gets wrapped and
				// reported.
				try
				{
					if (null != qualifier) qualifier.Compound.Quantitate();
				}
				catch (Exception)
				{
				}

				string sampleName = string.Empty;
				string compoundName = string.Empty;
				string transition = string.Empty;
				// If the qualifier could not be resolved, the message is built with empty names.
				if (null != qualifier)
				{
					sampleName = qualifier.Compound.Sample.SampleRow.IsSampleNameNull() ? string.Empty : qualifier.Compound.Sample.SampleRow.SampleName;
					compoundName = qualifier.Compound.CompoundRow.CompoundName;
					transition = qualifier.TargetQualifierRow.IsTransitionNull() ? string.Empty : qualifier.TargetQualifierRow.Transition;
				}

				throw new ApplicationCommandException(String.Format(ExceptionMessages.QualifierManualIntegrationFailed, transition, compoundName, sampleName), ex);
			}
			finally
			{
				// This is set on success and on failure alike, so GetActionString produces text
				// after any run of Do.
				commandDone = true;
			}
		}

		public override object[] GetParameters()
		{
			return new object[] { qualifierRowId.BatchId, qualifierRowId.SampleId, qualifierRowId.CompoundId, qualifierRowId.QualifierId, xStart, yStart, xEnd, yEnd };
		}

		public override string GetActionString()
		{
			string actionStr = null;
			QualifierIon qual = BatchAnalysisContext.GetQualifier(qualifierRowId);
			Compound comp = qual.Compound;
			string compoundName = comp.CompoundRow.CompoundName;
			string curSampleDataFileName = comp.Sample.SampleRow.DataFileName;
			string transition = qual.TargetQualifierRow.IsTransitionNull() ? string.Empty : qual.TargetQualifierRow.Transition;
			// Before Do completes there is nothing to describe, so null is returned.
			if (!commandDone)
			{
				return actionStr;
			}
			// Times use the RetentionTime format, while baseline heights and responses use the
			// Height format, for both the current and the previous values.
			INumericCustomFormat xFormat = Context.NumberFormat.GetFormat("RetentionTime");
			INumericCustomFormat yFormat = Context.NumberFormat.GetFormat("Height");
			string fmtXStart = StringUtil.FormatValue(xStart, xFormat);
			string fmtYStart = StringUtil.FormatValue(yStart, yFormat);
			string fmtXEnd = StringUtil.FormatValue(xEnd, xFormat);
			string fmtYEnd = StringUtil.FormatValue(yEnd, yFormat);

			try
			{
				string currentResponseStr = NumericFormatUtils.ToString(qual.Response, yFormat, CultureInfo.CurrentUICulture);

				if (!previousResponseExists)
				{
					actionStr = String.Format(
								   CultureInfo.CurrentUICulture,
								   ActionStrings.CmdManualIntegrateQualifierNoPeaks,
								   transition,
								   compoundName,
								   curSampleDataFileName,
								   fmtXStart,
								   fmtYStart,
								   fmtXEnd,
								   fmtYEnd,
								   currentResponseStr);
				}
				else
				{
					string prevResponseStr = null;
					string fmtPreviousXStart = StringUtil.FormatValue(previousXStart.Value, xFormat);
					string fmtPreviousXEnd = StringUtil.FormatValue(previousXEnd.Value, xFormat);
					string fmtPreviousYStart = StringUtil.FormatValue(previousYStart.Value, yFormat);
					string fmtPreviousYEnd = StringUtil.FormatValue(previousYEnd.Value, yFormat);
					// prevResponseStr stays null when no previous response was stored.
					if (previousResponse.HasValue)
					{
						prevResponseStr = NumericFormatUtils.ToString(previousResponse.Value, yFormat, CultureInfo.CurrentUICulture);
					}

					actionStr = String.Format(
								   CultureInfo.CurrentUICulture,
								   ActionStrings.CmdManualIntegrateQualifierOnePeak,
								   transition,
								   compoundName,
								   curSampleDataFileName,
								   fmtXStart,
								   fmtYStart,
								   fmtXEnd,
								   fmtYEnd,
								   currentResponseStr,
								   fmtPreviousXStart,
								   fmtPreviousYStart,
								   fmtPreviousXEnd,
								   fmtPreviousYEnd,
								   prevResponseStr);
				}
			}
			catch (Exception)
			{
				// Any failure while building the text, including reading the new response, falls
				// back to a message built from the raw IDs and the requested coordinates.
				actionStr = String.Format(
							   CultureInfo.CurrentUICulture,
							   ActionStrings.CmdManualIntegrateQualifierUnknown,
							   qualifierRowId.QualifierId,
							   qualifierRowId.CompoundId,
							   qualifierRowId.SampleId,
							   fmtXStart,
							   fmtYStart,
							   fmtXEnd,
							   fmtYEnd);
			}
			return actionStr;
		}

		private void SavePreviousResult()
		{
			var qualifier = BatchAnalysisContext.GetQualifier(qualifierRowId);
			previousResponseExists = (null != qualifier.PeakQualifierRow);
			if (previousResponseExists)
			{
				// The previous response is the peak height when the compound quantitates by
				// height, otherwise its area. For example, a peak of height 500 and area 12000 on
				// a height-quantitated compound stores 500.
				previousResponse = qualifier.Compound.CompoundRow.QuantitateByHeight ? qualifier.PeakQualifierRow.Height : qualifier.PeakQualifierRow.Area;
				previousXStart = qualifier.PeakQualifierRow.IntegrationStartTime;
				previousXEnd = qualifier.PeakQualifierRow.IntegrationEndTime;
				previousYStart = qualifier.PeakQualifierRow.BaselineStart;
				previousYEnd = qualifier.PeakQualifierRow.BaselineEnd;
			}
		}
	}
}
