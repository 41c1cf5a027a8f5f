/*
 * Splits a peak in two for a list of compound or qualifier results in one batch, keeping either
 * the left or the right part, and builds a log text describing each change. Do walks the parallel
 * id arrays. For each entry it stores the current peak in the previous* arrays through
 * SavePreviousResult, checks the sample, then calls SplitPeak on the quantifier or qualifier.
 * commandDone records which entries succeeded. GetActionString uses those flags and stored values
 * to write before/after text only for completed entries. The first failure triggers a best-effort
 * requantitation and ends the loop with an ApplicationCommandException.
 */
using System;
using System.Globalization;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis.Quantifier;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis.DataModel;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis.DataModel.Peak;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis.DataModel.Qualifier;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis.IntegratorEvents;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// The command model finds this command by the name in the attribute. GetParameters returns the
    /// matching constructor arguments after the context.
    /// </summary>
    [CommandClassAttribute("QuantManuallyIntegrateSplit")]
    public class CmdManuallyIntegrateSplit : AppCommandBase
    {
        private short m_batchId;
        /// <summary>
        /// The three id arrays are parallel: index i of each describes one entry, so compound and
        /// qualifier arrays shorter than m_sampleIds make Do fail at the first missing index.
        /// </summary>
        private short[] m_sampleIds;
        private short[] m_compoundIds;
        /// <summary>
        /// A null entry splits the compound's quantifier peak, and a value splits that qualifier's
        /// peak.
        /// </summary>
        private short?[] m_qualifierIds;
        /// <summary>
        /// Selects which side of the split is kept; it is written as "left" or "right" in the log
        /// text.
        /// </summary>
        private bool m_keepLeft;
        private bool m_snap;
        private bool[] previousResponseExists;
        /// <summary>
        /// Marks index i as split successfully; the action-string helpers skip entries still false.
        /// </summary>
        private bool[] commandDone;

        /// <summary>
        /// The five previous* arrays hold each entry's response, integration times and baseline
        /// from before the split, and stay null where there was no peak.
        /// </summary>
        private double?[] previousResponse;
        private double?[] previousXStart;
        private double?[] previousXEnd;
        private double?[] previousYStart;
        private double?[] previousYEnd;

        /// <summary>
        /// the constructor used to create the command
        /// each item in the compound/qualifier id array corresponds to the same index item in the sampleid array
        /// </summary>
        [CommandEntry()]
        public CmdManuallyIntegrateSplit(AppCommandContext context, short batchId, short[] sampleIds, short[] compoundIds, short?[] qualifierIds, bool keepLeft, bool snap)
            : base(context)
        {
            // The caller's arrays are kept by reference, not copied.
            m_batchId = batchId;
            m_sampleIds = sampleIds;
            m_compoundIds = compoundIds;
            m_qualifierIds = qualifierIds;
            m_keepLeft = keepLeft;
            m_snap = snap;

            //initialize the preivous flags and arrays just allocate the max size
            commandDone = new bool[sampleIds.Length];
            // All per-index arrays take their length from sampleIds, so an empty sampleIds gives a
            // command whose Do only marks the batch dirty.
            previousResponseExists = new bool[sampleIds.Length];

            previousResponse = new double?[sampleIds.Length];
            previousXStart = new double?[sampleIds.Length];
            previousXEnd = new double?[sampleIds.Length];
            previousYStart = new double?[sampleIds.Length];
            previousYEnd = new double?[sampleIds.Length];
        }

        /// <summary>
        /// The type of the command
        /// </summary>
        public override CommandType Type
        {
            // Reported to the command model as a calculation command.
            get { return Agilent.MassSpectrometry.CommandModel.Model.CommandType.Calculation; }
        }

        /// <summary>
        /// executes now
        /// </summary>
        public override object Do()
        {
            Compound curCompoundResult = null;
            QualifierIon curQualifierResult = null;
            // The batch is flagged dirty up front, before any entry succeeds or fails.
            this.Context.SetBatchDirty(m_batchId, true);

            // Entries run in index order and the first exception ends the loop. Earlier entries
            // stay split and later ones keep commandDone false.
            for (int i = 0; i < m_sampleIds.Length; i++)
            {
                short sampleId = m_sampleIds[i];
                short compoundId = m_compoundIds[i];
                string sampleName = null;
                string compoundName = null;
                string transition = null;

                if (!m_qualifierIds[i].HasValue)
                {
                    try
                    {
                        TargetCompoundRowId compoundResultId = new TargetCompoundRowId(m_batchId, sampleId, compoundId);
                        // The before values are captured first, so they reflect the peak as it was
                        // before this command.
                        SavePreviousResult(i, compoundResultId);

                        // If this check throws, the catch below reports the entry with whatever
                        // names have been read so far, which may still be null.
                        BatchAnalysisContext.GetActiveBatch().CheckSampleTypeForAnalysis(sampleId);

                        curCompoundResult = BatchAnalysisContext.GetCompound(compoundResultId);
                        sampleName = curCompoundResult.Sample.SampleRow.IsSampleNameNull() ? string.Empty : curCompoundResult.Sample.SampleRow.SampleName;
                        compoundName = curCompoundResult.CompoundRow.CompoundName;

                        // commandDone[i] is set only if this returns normally.
                        curCompoundResult.Quantifier.SplitPeak(m_keepLeft, m_snap);
                    }
                    catch (Exception ex)
                    {
                        // Ensure the peak is restored after a failure
                        try
                        {
                            // After a failure the compound is requantitated only if it was loaded
                            // and now has no peak rows; errors from that attempt are ignored.
                            if (curCompoundResult != null && curCompoundResult.CompoundRow.GetPeakRowsByFK_TargetCompound_Peak().Length == 0)
                            {
                                curCompoundResult.Quantitate();
                            }
                        }
                        catch (Exception)
                        { }
                        // Names not yet read are null, and String.Format prints them as empty in
                        // the message.
                        throw new ApplicationCommandException(String.Format(ExceptionMessages.QuantifierManualIntegrationFailed, compoundName, sampleName), ex);
                    }
                }
                else
                {
                    short qualifierId = m_qualifierIds[i].Value;
                    // Cleared for each qualifier entry so that the recovery below cannot act on a
                    // qualifier from an earlier index.
                    curQualifierResult = null;

                    try
                    {
                        TargetQualifierRowId uniqueKey = new TargetQualifierRowId(m_batchId, sampleId, compoundId, qualifierId);
                        SavePreviousResult(i, uniqueKey);

                        BatchAnalysisContext.GetActiveBatch().CheckSampleTypeForAnalysis(sampleId);

                        curQualifierResult = BatchAnalysisContext.GetQualifier(uniqueKey);
                        sampleName = curQualifierResult.Compound.Sample.SampleRow.IsSampleNameNull() ? string.Empty : curQualifierResult.Compound.Sample.SampleRow.SampleName;
                        compoundName = curQualifierResult.Compound.CompoundRow.CompoundName;
                        // A null transition becomes an empty string; otherwise its ToString() text
                        // is used in the error message.
                        transition = curQualifierResult.TargetQualifierRow.IsTransitionNull() ? string.Empty : curQualifierResult.TargetQualifierRow.Transition.ToString();

                        curQualifierResult.SplitPeak(m_keepLeft, m_snap);
                    }
                    catch (Exception ex)
                    {
                        // Ensure the compound has current result after a failure
                        try
                        {
                            if (curQualifierResult != null)
                            {
                                // A qualifier failure always requantitates the owning compound,
                                // without checking for remaining peak rows.
                                curQualifierResult.Compound.Quantitate();
                            }
                        }
                        catch (Exception)
                        { }

                        throw new ApplicationCommandException(String.Format(ExceptionMessages.QualifierManualIntegrationFailed, transition, compoundName, sampleName), ex);
                    }
                }

                // Reached only after this entry's split succeeded.
                commandDone[i] = true;
            }

            return null;
        }

        /// <summary>
        /// gets the parameters
        /// </summary>
        public override object[] GetParameters()
        {
            // The values follow the constructor's parameter order without the context, so an
            // identical command can be built from them.
            return new object[] { m_batchId, m_sampleIds, m_compoundIds, m_qualifierIds, m_keepLeft, m_snap }; ;
        }

        /// <summary>
        /// gets the action string
        /// </summary>
        public override string GetActionString()
        {
            // Starts as null, and each entry's text is appended with +=. Because concatenating
            // null strings gives an empty string, the result is null only for an empty id list.
            string actionString = null;
            for (int i = 0; i < m_sampleIds.Length; i++)
            {
                short sampleId = m_sampleIds[i];
                short compoundId = m_compoundIds[i];

                if (!m_qualifierIds[i].HasValue)
                {
                    TargetCompoundRowId compoundResultId = new TargetCompoundRowId(m_batchId, sampleId, compoundId);
                    // The helper returns null for an entry whose split did not complete, adding
                    // nothing.
                    actionString += GetActrionStringForCompound(i, compoundResultId);
                }
                else
                {
                    short qualifierId = m_qualifierIds[i].Value;
                    TargetQualifierRowId qualifierResultId = new TargetQualifierRowId(m_batchId, sampleId, compoundId, qualifierId);
                    actionString += GetActrionStringForQualifier(i, qualifierResultId);
                }
            }

            return actionString;
        }

        private string GetActrionStringForCompound(int i, TargetCompoundRowId compoundRowId)
        {
            string actionString = null;
            // The lookup and the name reads happen before the commandDone check and outside the
            // try, so an exception here reaches the caller.
            Compound compoundResults = BatchAnalysisContext.GetCompound(compoundRowId);

            string compoundName = compoundResults.CompoundRow.CompoundName;
            // The sample is named by its data file name here, whereas Do's error message uses
            // SampleName.
            string sampleName = compoundResults.Sample.SampleRow.DataFileName;
            INumericCustomFormat timeFormatter = Context.NumberFormat.GetFormat("RetentionTime");
            INumericCustomFormat heightFormatter = Context.NumberFormat.GetFormat("Height");

            // The kept side is passed to the message as the word "left" or "right".
            string splitMethod = m_keepLeft ? "left" : "right";

            //skip if the command didn't do anything.
            if (!commandDone[i])
            {
                return null;
            }

            try
            {
                // The response after the split is formatted with the "Height" number format in the
                // current UI culture.
                string response = NumericFormatUtils.ToString(compoundResults.Quantifier.Response, heightFormatter, CultureInfo.CurrentUICulture);

                string xStart = StringUtil.FormatValue(compoundResults.Quantifier.PeakRow.IntegrationStartTime, timeFormatter);
                string xEnd = StringUtil.FormatValue(compoundResults.Quantifier.PeakRow.IntegrationEndTime, timeFormatter);
                // The current baseline values are converted with plain ToString(), while the
                // previous baseline values below go through the Height formatter.
                string yStart = compoundResults.Quantifier.PeakRow.BaselineStart.ToString();
                string yEnd = compoundResults.Quantifier.PeakRow.BaselineEnd.ToString();

                string previousResponseString = null;
                string previousXStartString = null;
                string previousXEndString = null;
                string previousYStartString = null;
                string previousYEndString = null;

                // Only when a response was stored are the before strings filled; otherwise they
                // stay null and print as empty.
                if (previousResponse[i].HasValue)
                {
                    previousResponseString = NumericFormatUtils.ToString(previousResponse[i].Value, heightFormatter, CultureInfo.CurrentUICulture);

                    previousXStartString = StringUtil.FormatValue(previousXStart[i].Value, timeFormatter);
                    previousXEndString = StringUtil.FormatValue(previousXEnd[i].Value, timeFormatter);
                    previousYStartString = StringUtil.FormatValue(previousYStart[i].Value, heightFormatter);
                    previousYEndString = StringUtil.FormatValue(previousYEnd[i].Value, heightFormatter);
                }

                // The argument order differs from the merge command's message: compound, sample
                // and kept side come first, then the new times and baselines, the new response and
                // the five before values, filling placeholders 0–12.
                actionString = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdManualIntegrateSplitOnePeak, compoundName, sampleName, splitMethod, xStart,
                    yStart, xEnd, yEnd, response, previousXStartString, previousYStartString, previousXEndString, previousYEndString, previousResponseString);
            }
            catch (Exception)
            {
                // If reading or formatting the peak throws, the message falls back to the compound
                // and sample ids plus the kept side, in that order.
                actionString = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdManualIntegrateSplitUnknown, compoundRowId.CompoundId, compoundRowId.SampleId, splitMethod);
            }

            return actionString;
        }

        private string GetActrionStringForQualifier(int i, TargetQualifierRowId qualifierRowId)
        {
            string actionString = null;
            // This lookup is outside the try, so an exception here propagates out of
            // GetActionString.
            QualifierIon qualifierResult = BatchAnalysisContext.GetQualifier(qualifierRowId);
            // The transition is read with a null check here, as it is in Do.
            string qualifierTransition = qualifierResult.TargetQualifierRow.IsTransitionNull() ? string.Empty : qualifierResult.TargetQualifierRow.Transition;
            string compoundName = qualifierResult.Compound.CompoundRow.CompoundName;
            string sampleName = qualifierResult.Compound.Sample.SampleRow.DataFileName;
            INumericCustomFormat timeFormatter = Context.NumberFormat.GetFormat("RetentionTime");
            INumericCustomFormat heightFormatter = Context.NumberFormat.GetFormat("Height");

            string splitMethod = m_keepLeft ? "left" : "right";

            //skip if the command didn't do anything.
            if (!commandDone[i])
            {
                return null;
            }

            try
            {
                // After-split values come from the qualifier's own Response and PeakQualifierRow.
                string response = NumericFormatUtils.ToString(qualifierResult.Response, heightFormatter, CultureInfo.CurrentUICulture);

                string xStart = StringUtil.FormatValue(qualifierResult.PeakQualifierRow.IntegrationStartTime, timeFormatter);
                string xEnd = StringUtil.FormatValue(qualifierResult.PeakQualifierRow.IntegrationEndTime, timeFormatter);
                // As in the compound helper, the current baselines use ToString() rather than the
                // Height formatter.
                string yStart = qualifierResult.PeakQualifierRow.BaselineStart.ToString();
                string yEnd = qualifierResult.PeakQualifierRow.BaselineEnd.ToString();

                string previousResponseString = null;
                string previousXStartString = null;
                string previousXEndString = null;
                string previousYStartString = null;
                string previousYEndString = null;

                // The before strings are built only when a previous response was stored.
                if (previousResponse[i].HasValue)
                {
                    previousResponseString = NumericFormatUtils.ToString(previousResponse[i].Value, heightFormatter, CultureInfo.CurrentUICulture);
                    previousXStartString = StringUtil.FormatValue(previousXStart[i].Value, timeFormatter);
                    previousXEndString = StringUtil.FormatValue(previousXEnd[i].Value, timeFormatter);
                    previousYStartString = StringUtil.FormatValue(previousYStart[i].Value, heightFormatter);
                    previousYEndString = StringUtil.FormatValue(previousYEnd[i].Value, heightFormatter);
                }

                // The transition comes first, so the qualifier message takes fourteen arguments,
                // each one place later than in the compound message.
                actionString = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdManualIntegrateSplitQualfierOnePeak, qualifierTransition, compoundName, sampleName, 
                    splitMethod, xStart, yStart, xEnd, yEnd, response, previousXStartString, previousYStartString, previousXEndString, previousYEndString, previousResponseString);
            }
            catch (Exception)
            {
                // The fallback message lists the qualifier, compound and sample ids, then the kept
                // side.
                actionString = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdManualIntegrateSplitQualifierUnknown, qualifierRowId.QualifierId, qualifierRowId.CompoundId, qualifierRowId.SampleId, splitMethod);
            }

            return actionString;
        }

        /// <summary>
        /// Called by Do before the split. It writes slot index of the previous* arrays from the
        /// compound's current quantifier peak row.
        /// </summary>
        private void SavePreviousResult(int index, TargetCompoundRowId compoundRowId)
        {
            Compound compoundResults = BatchAnalysisContext.GetCompound(compoundRowId);

            // With no peak row the value slots are not written, so for a newly built command they
            // remain null and no before values are logged.
            previousResponseExists[index] = (compoundResults.Quantifier.PeakRow != null);
            // Only save before result iff the original has height or area value.
            if (previousResponseExists[index])
            {
                // Height or area is stored according to the compound's mode; for example, a peak
                // with height 800 and area 3100 stores 3100 when QuantitateByHeight is false.
                previousResponse[index] = compoundResults.CompoundRow.QuantitateByHeight ? compoundResults.Quantifier.PeakRow.Height : compoundResults.Quantifier.PeakRow.Area;
                previousXStart[index] = compoundResults.Quantifier.PeakRow.IntegrationStartTime;
                previousXEnd[index] = compoundResults.Quantifier.PeakRow.IntegrationEndTime;
                previousYStart[index] = compoundResults.Quantifier.PeakRow.BaselineStart;
                previousYEnd[index] = compoundResults.Quantifier.PeakRow.BaselineEnd;
            }
        }

        /// <summary>
        /// The qualifier overload reads PeakQualifierRow and otherwise stores the same five values.
        /// </summary>
        private void SavePreviousResult(int index, TargetQualifierRowId qualifierRowId)
        {
            QualifierIon qualifierResult = BatchAnalysisContext.GetQualifier(qualifierRowId);

            previousResponseExists[index] = (qualifierResult.PeakQualifierRow != null);
            // Only save before result iff the original has height or area value.
            if (previousResponseExists[index])
            {
                // The qualifier uses its compound's QuantitateByHeight flag to choose between
                // height and area.
                previousResponse[index] = qualifierResult.Compound.CompoundRow.QuantitateByHeight ? qualifierResult.PeakQualifierRow.Height : qualifierResult.PeakQualifierRow.Area;
                previousXStart[index] = qualifierResult.PeakQualifierRow.IntegrationStartTime;
                previousXEnd[index] = qualifierResult.PeakQualifierRow.IntegrationEndTime;
                previousYStart[index] = qualifierResult.PeakQualifierRow.BaselineStart;
                previousYEnd[index] = qualifierResult.PeakQualifierRow.BaselineEnd;
            }
        }
    }
}
