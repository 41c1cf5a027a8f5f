/*
 * Applies a manual drop-baseline integration to a list of peaks in one batch, given as parallel
 * arrays in which a null qualifier id selects the compound's quantifier peak and a value selects
 * that qualifier. Do walks the entries in order. For each one it first records the peak's prior
 * response, integration times and baseline values through SavePreviousResult, then calls
 * DropBaseline with that entry's y value, and marks the entry done only after that succeeds.
 * GetActionString later reads those records and done flags to describe each finished entry before
 * and after, so it is meaningful only after Do has run.
 */
using System;
using System.Data;
using CommandType = Agilent.MassSpectrometry.CommandModel.Model.CommandType;
using System.Globalization;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.CommandRuntime;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	[CommandClass("QuantManuallyIntegrateDropBaseline")]
	public class CmdManuallyIntegrateDropBaseline : AppCommandBase
	{
		/// <summary>
		/// The four input arrays are read by the same index, so compoundIds, qualifierIds and y
		/// must each be at least as long as sampleIds.
		/// </summary>
		private short m_batchId;
		private short[] m_sampleIds;
		private short[] m_compoundIds;
		private short?[] m_qualifierIds;
		private double[] m_y;
		
		/// <summary>
		/// Per-entry records, one slot per sample id; the previous* values are filled only when the
		/// peak already had a peak row.
		/// </summary>
		private bool[] previousResponseExists;
		/// <summary>
		/// True only for entries whose DropBaseline call finished without throwing.
		/// </summary>
		private bool[] commandDone;
		private double?[] previousResponse;
		private double?[] previousXStart;
		private double?[] previousXEnd;
		private double?[] previousYStart;
		private double?[] previousYEnd;

        [CommandEntryAttribute]
        public CmdManuallyIntegrateDropBaseline(AppCommandContext context, short batchId, short[] sampleIds, short[] compoundIds, short?[] qualifierIds, double[] y)
			: base(context)
		{
			m_batchId = batchId;
			m_sampleIds = sampleIds;
			m_compoundIds = compoundIds;
			m_qualifierIds = qualifierIds;
			m_y = y;

			// All record arrays are sized from sampleIds, the array that also sets the loop count
			// in Do and GetActionString.
			this.commandDone = new bool[sampleIds.Length];
			this.previousResponseExists = new bool[sampleIds.Length];
			this.previousResponse = new double?[sampleIds.Length];
			this.previousXStart = new double?[sampleIds.Length];
			this.previousXEnd = new double?[sampleIds.Length];
            this.previousYStart = new double?[sampleIds.Length];
            this.previousYEnd = new double?[sampleIds.Length];
        }

		public override CommandType Type
		{
			get
			{
				return CommandType.Application;
			}
		}

		public override object Do()
		{
            Compound compound = null;
            QualifierIon qualifier = null;
            // The batch is marked dirty before any entry is touched, so it stays dirty even if the
            // first entry fails.
            Context.SetBatchDirty(m_batchId, true);

			int count = m_sampleIds.Length;

			// Entries run in order and the first failure ends the loop by throwing, so earlier
			// entries keep their new baseline and later ones are never attempted.
			for (int i = 0; i < count; i++)
			{
				short sampleId = m_sampleIds[i];
				short compoundId = m_compoundIds[i];
				string sampleName = null;
                string compoundName = null;
                string qualifierName = null;

				if (! m_qualifierIds[i].HasValue) // compound integration
				{
					try
					{
                        TargetCompoundRowId compoundRowId = new TargetCompoundRowId(m_batchId, sampleId, compoundId);

                        // The old peak values must be captured before DropBaseline replaces them;
                        // GetActionStringForCompound reports them as the old values.
                        this.SavePreviousResult(i, compoundRowId);

                        BatchAnalysisContext.GetActiveBatch().CheckSampleTypeForAnalysis(sampleId);

                        compound = BatchAnalysisContext.GetCompound(compoundRowId);
                        sampleName = compound.Sample.SampleRow.IsSampleNameNull() ? string.Empty : compound.Sample.SampleRow.SampleName;
                        compoundName = compound.CompoundRow.CompoundName;

                        compound.Quantifier.DropBaseline(m_y[i]);
					}
					catch (System.Exception ex)
					{
						try
						{
							// If the failed integration left the compound with no peak rows,
							// quantitating again restores a peak. Errors here are ignored so that
							// the original exception is the one reported.
							if (compound != null && compound.CompoundRow.GetPeakRowsByFK_TargetCompound_Peak().Length == 0)
							{
								compound.Quantitate();
							}
						}
						catch (Exception)
						{
						}

						// The names are still null if the failure came before they were read, for
						// example in SavePreviousResult; the message then has empty slots for
						// them.
						string msg = string.Format(ExceptionMessages.QuantifierManualIntegrationFailed, compoundName, sampleName);
						throw new ApplicationCommandException(msg, ex);
					}
				}
				else // qualifier integration
				{
					short qualifierId = m_qualifierIds[i].Value;
					// Reset for each entry so that the catch below never re-quantitates a
					// qualifier left over from an earlier entry.
					qualifier = null;

					try
					{
                        TargetQualifierRowId qualifierRowId = new TargetQualifierRowId(m_batchId, sampleId, compoundId, qualifierId);

                        this.SavePreviousResult(i, qualifierRowId);

                        BatchAnalysisContext.GetActiveBatch().CheckSampleTypeForAnalysis(sampleId);

                        qualifier = BatchAnalysisContext.GetQualifier(qualifierRowId);
                        sampleName = qualifier.Compound.Sample.SampleRow.IsSampleNameNull() ? string.Empty : qualifier.Compound.Sample.SampleRow.SampleName;
                        compoundName = qualifier.Compound.CompoundRow.CompoundName;
                        qualifierName = qualifier.TargetQualifierRow.IsTransitionNull() ? string.Empty : qualifier.TargetQualifierRow.Transition.ToString();

                        qualifier.DropBaseline(m_y[i]);
					}
					catch (System.Exception ex)
					{
						try
						{
							if (qualifier != null)
							{
								// A failed qualifier integration is recovered by quantitating the
								// whole owning compound again.
								qualifier.Compound.Quantitate();
							}
						}
						catch (Exception)
						{
						}

						string msg = string.Format(ExceptionMessages.QualifierManualIntegrationFailed, qualifierName, compoundName, sampleName);
                        throw new ApplicationCommandException(msg, ex);
					}
				}
				
				// Reached only after a successful integration; GetActionString skips entries left
				// false.
				this.commandDone[i] = true;
			}

			return null; // success
		}

		public override object[] GetParameters()
		{
			return new object[] { m_batchId, m_sampleIds, m_compoundIds, m_qualifierIds, m_y };
		}

		/// <summary>
		/// Builds one concatenated text from the per-entry strings. Appending null leaves the text
		/// unchanged, so unfinished entries add nothing. For example, with three entries where the
		/// third failed, only the first two are described, and if none finished the result is null.
		/// </summary>
		public override string GetActionString()
		{
			string actionString = null;
			int count = m_sampleIds.Length;

			for (int i = 0; i < count; i++)
			{
				short sampleId = m_sampleIds[i];
				short compoundId = m_compoundIds[i];

				if (!m_qualifierIds[i].HasValue)
				{
					TargetCompoundRowId compoundRowId = new TargetCompoundRowId(m_batchId, sampleId, compoundId);

					actionString += this.GetActionStringForCompound(i, compoundRowId);
				}
				else
				{
					short qualifierId = m_qualifierIds[i].Value;
					TargetQualifierRowId qualifierRowId = new TargetQualifierRowId(m_batchId, sampleId, compoundId, qualifierId);

					actionString += this.GetActionStringForQualifier(i, qualifierRowId);
				}
			}

			return actionString;
		}

		/// <summary>
		/// Describes one compound entry by comparing its current peak with the values saved before
		/// Do changed it.
		/// </summary>
		private string GetActionStringForCompound(int i, TargetCompoundRowId compoundRowId)
		{
			string actionString = null;

            Compound compound = BatchAnalysisContext.GetCompound(compoundRowId);
            string compoundName = compound.CompoundRow.CompoundName;
            string sampleName = compound.Sample.SampleRow.DataFileName;
            INumericCustomFormat rtFormat = Context.NumberFormat.GetFormat("RetentionTime");
            INumericCustomFormat resultFormat = Context.NumberFormat.GetFormat("Height");
            // The new baseline and all responses use the Height format, while integration times
            // use the RetentionTime format.
            string newBaseline = StringUtil.FormatValue(m_y[i], resultFormat);

            // Entries that never finished have no meaningful before and after values, so they give
            // null text.
            if (!this.commandDone[i])
			{
				return null;
			}
			
			try
			{
                // The current response and integration start and end times are read after
                // DropBaseline, so they show the new integration.
                string response = NumericFormatUtils.ToString(compound.Quantifier.Response, resultFormat, System.Globalization.CultureInfo.CurrentUICulture);
                string requestRT = StringUtil.FormatValue(compound.Quantifier.PeakRow.IntegrationStartTime, rtFormat);
                string peakRT = StringUtil.FormatValue(compound.Quantifier.PeakRow.IntegrationEndTime, rtFormat);

                string oldResponse = null;
                string originalRequestRT = null;
                string originalPeakRT = null;
                string oldBaselineStart = null;
                string oldBaselineEnd = null;

                // The old values exist only if SavePreviousResult found a peak row; otherwise they
                // stay null and fill their format slots as empty text.
                if (this.previousResponse[i] != null)
                {
                    oldResponse = NumericFormatUtils.ToString(this.previousResponse[i].Value, resultFormat, System.Globalization.CultureInfo.CurrentUICulture);

                    originalRequestRT = StringUtil.FormatValue(this.previousXStart[i].Value, rtFormat);
                    originalPeakRT = StringUtil.FormatValue(this.previousXEnd[i].Value, rtFormat);

                    oldBaselineStart = StringUtil.FormatValue(this.previousYStart[i].Value, resultFormat);
                    oldBaselineEnd = StringUtil.FormatValue(this.previousYEnd[i].Value, resultFormat);
                }

                // The new baseline is passed three times, once for each place the format string
                // shows it.
                actionString = string.Format(CultureInfo.CurrentUICulture,
                    ActionStrings.CmdManualIntegrateDropBaselineOnePeak, compoundName, sampleName, newBaseline, requestRT,
                    newBaseline, peakRT, newBaseline, response, originalRequestRT, oldBaselineStart, originalPeakRT,
                    oldBaselineEnd, oldResponse);
            }
            catch (System.Exception)
			{
                // If reading or formatting the current peak throws, a simpler text falls back to
                // the raw compound and sample ids plus the new baseline.
                actionString = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdManualIntegrateDropBaselineUnknown,
            compoundRowId.CompoundId, compoundRowId.SampleId, newBaseline);
            }

			return actionString;
		}

		/// <summary>
		/// Same steps as GetActionStringForCompound, but reads the qualifier's peak row and adds
		/// the transition as the qualifier name.
		/// </summary>
		private string GetActionStringForQualifier(int i, TargetQualifierRowId qualifierRowId)
		{
			string actionString = null;

            QualifierIon qualifier = BatchAnalysisContext.GetQualifier(qualifierRowId);
            // A null transition becomes empty text here. Do applies the same
            // check.
            string qualifierName = qualifier.TargetQualifierRow.IsTransitionNull() ? string.Empty : qualifier.TargetQualifierRow.Transition;
            string compoundName = qualifier.Compound.CompoundRow.CompoundName;
            string sampleName = qualifier.Compound.Sample.SampleRow.DataFileName;
            INumericCustomFormat response_rtFormat = Context.NumberFormat.GetFormat("RetentionTime");
            INumericCustomFormat response_resultFormat = Context.NumberFormat.GetFormat("Height");
            string newBaseline = StringUtil.FormatValue(m_y[i], response_resultFormat);

            // As for compounds, an unfinished entry gives null and is left out of the combined
            // text.
            if (!this.commandDone[i])
			{
				return null;
			}
			
			try
			{
                string response = NumericFormatUtils.ToString(qualifier.Response, response_resultFormat, System.Globalization.CultureInfo.CurrentUICulture);

                string requestRT = StringUtil.FormatValue(qualifier.PeakQualifierRow.IntegrationStartTime, response_rtFormat);
                string peakRT = StringUtil.FormatValue(qualifier.PeakQualifierRow.IntegrationEndTime, response_rtFormat);

                string oldResponse = null;
                string originalRequestRT = null;
                string originalPeakRT = null;
                string oldBaselineStart = null;
                string oldBaselineEnd = null;

                if (this.previousResponse[i] != null)
                {
                    oldResponse = NumericFormatUtils.ToString(this.previousResponse[i].Value, response_resultFormat, System.Globalization.CultureInfo.CurrentUICulture);
                    originalRequestRT = StringUtil.FormatValue(this.previousXStart[i].Value, response_rtFormat);
                    originalPeakRT =StringUtil.FormatValue( this.previousXEnd[i].Value, response_rtFormat);
                    oldBaselineStart = StringUtil.FormatValue(this.previousYStart[i].Value, response_resultFormat);
                    oldBaselineEnd =StringUtil.FormatValue( this.previousYEnd[i].Value, response_resultFormat);
                }

                actionString = string.Format(CultureInfo.CurrentUICulture,
                    ActionStrings.CmdManualIntegrateDropBaselineQualifierOnePeak, qualifierName, compoundName, sampleName, newBaseline,
                    requestRT, newBaseline, peakRT, newBaseline, response, originalRequestRT, oldBaselineStart, 
                    originalPeakRT, oldBaselineEnd, oldResponse);
            }
            catch (System.Exception)
			{
                // The fallback text names the qualifier, compound and sample by id, because the
                // names could not be formatted.
                actionString = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdManualIntegrateDropBaselineQualifierUnknown,
            qualifierRowId.QualifierId, qualifierRowId.CompoundId, qualifierRowId.SampleId, newBaseline);
            }

			return actionString;
		}

        /// <summary>
        /// Records the compound's quantifier peak as it was before integration, at the entry's
        /// index.
        /// </summary>
        private void SavePreviousResult(int index, TargetCompoundRowId compoundRowId)
        {
            Compound compound = BatchAnalysisContext.GetCompound(compoundRowId);
	
			// A missing peak row leaves every previous* slot at null, which is the case the action
			// text checks for.
			previousResponseExists[index] = compound.Quantifier.PeakRow != null;

			if (previousResponseExists[index])
			{
                // The response recorded follows the compound's quantitation mode. For example,
                // with QuantitateByHeight true, Height 1200 and Area 5400, 1200 is saved.
                this.previousResponse[index] = compound.CompoundRow.QuantitateByHeight ? compound.Quantifier.PeakRow.Height : compound.Quantifier.PeakRow.Area;
			    this.previousXStart[index] = compound.Quantifier.PeakRow.IntegrationStartTime;
                this.previousXEnd[index] = compound.Quantifier.PeakRow.IntegrationEndTime;
                this.previousYStart[index] = compound.Quantifier.PeakRow.BaselineStart;
                this.previousYEnd[index] = compound.Quantifier.PeakRow.BaselineEnd;
            }
        }

        /// <summary>
        /// Qualifier overload: reads the qualifier's peak row, but still takes height or area from
        /// the owning compound's setting.
        /// </summary>
        private void SavePreviousResult(int index, TargetQualifierRowId qualifierRowId)
        {
            QualifierIon qualifier = BatchAnalysisContext.GetQualifier(qualifierRowId);
	
			previousResponseExists[index] = qualifier.PeakQualifierRow != null;

			if (previousResponseExists[index])
			{
                this.previousResponse[index] = qualifier.Compound.CompoundRow.QuantitateByHeight ? qualifier.PeakQualifierRow.Height : qualifier.PeakQualifierRow.Area;
                this.previousXStart[index] = qualifier.PeakQualifierRow.IntegrationStartTime;
                this.previousXEnd[index] = qualifier.PeakQualifierRow.IntegrationEndTime;
                this.previousYStart[index] = qualifier.PeakQualifierRow.BaselineStart;
                this.previousYEnd[index] = qualifier.PeakQualifierRow.BaselineEnd;
			}
        }

    }
}
