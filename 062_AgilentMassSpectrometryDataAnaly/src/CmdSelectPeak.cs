/*
 * Manually picks a given peak for either a compound's quantifier or one of its qualifiers, and
 * describes the change. A qualifier id below zero means the quantifier. When a method-setup
 * session is active, Do works on that session's compound setup; otherwise it works on the batch
 * analysis objects after marking the batch dirty. Before the switch, one of two SavePreviousResult
 * overloads records the old retention time, area and height. Do sets commandDone when it ends.
 * GetActionString chooses one of four builders using the same two tests, and each builder gives
 * pre-run text until commandDone is set, then before/after text.
 */
using System;

using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// This command encapsulates the execution operation of selecting peak.
    /// </summary>
    [CommandClass("QuantSelectPeak")]
    public class CmdSelectPeak : AppCommandBase
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of a <see cref="CmdSelectPeak"/> class.
        /// </summary>
        /// <param name="context">Context in which this command works.</param>
        /// <param name="batchId">Batch that contains the compound.</param>
        /// <param name="sampleId">Sample that contains the compound.</param>
        /// <param name="compoundId">Compound to select the peak for.</param>
        /// <param name="qualifierId">Qualifier to select the peak for.</param>
        /// <param name="peakId">Peak to select.</param>
        [CommandEntry]
        public CmdSelectPeak(AppCommandContext context, short batchId,
            short sampleId, short compoundId, short qualifierId, short peakId)
            : base(context)
        {
            // All four ids are packed into one row id. The compound row id used in the batch path
            // is rebuilt from its first three parts.
            this.qualifierRowId = new TargetQualifierRowId(batchId, sampleId, compoundId, qualifierId);
            this.peakId = peakId;
        }
        #endregion

        #region ICommand Members
        /// <summary>
        /// Indicates command return type.
        /// </summary>
        public override CommandType Type
        {
            get { return CommandType.Execute; }
        }

        /// <summary>
        /// Executes the SelectPeak command.
        /// </summary>
        /// <returns>no return value.</returns>
        public override Object Do()
        {
            try
            {
                // The session test decides which data the peak is picked in. GetActionString
                // repeats the test, so its text follows whatever mode is active when it is called.
                if (MethodSetupSession.IsActive(Context))
                {
                    // SavePreviousResult must run before the selection below, or it would record
                    // the newly picked peak instead of the old one.
                    MethodSetupSession setupSession = MethodSetupSession.GetInstance(Context);
                    // Save the previous results so that we can undo it at Undo time.
                    // We do this before executing the command because
                    // command execution might be asynchornous and might
                    // take a while, so the previous results might be modified
                    // while waiting for command completion.
                    SavePreviousResult(setupSession);

                    // Now execute the command.
                    if (qualifierRowId.QualifierId < 0)
                    {
                        // Only the compound id, and the qualifier id in the other branch, reach
                        // the session. The batch and sample ids play no part in the method-setup
                        // path.
                        setupSession.CompoundSetup.SelectPrimaryPeak(qualifierRowId.CompoundId, peakId);
                    }
                    else
                    {
                        setupSession.CompoundSetup.SelectQualifierPeak(qualifierRowId.CompoundId, 
                            qualifierRowId.QualifierId, peakId);
                    }
                }
                else
                {
                    // The batch is marked dirty before anything else, so it stays dirty even if
                    // finding the compound or selecting the peak then throws.
                    Context.SetBatchDirty(qualifierRowId.BatchId, true);

                    // Save the previous results so that we can undo it at Undo time.
                    // We do this before executing the command because
                    // command execution might be asynchornous and might
                    // take a while, so the previous results might be modified
                    // while waiting for command completion.
                    SavePreviousResult();

                    // Now execute the command.
                    if (qualifierRowId.QualifierId < 0)
                    {
                        TargetCompoundRowId compoundRowId = new TargetCompoundRowId(
                            qualifierRowId.BatchId, qualifierRowId.SampleId, qualifierRowId.CompoundId);
                        // The compound comes from the batch analysis context by its batch, sample
                        // and compound ids. The peak id is handed straight to the quantifier's
                        // SelectPeak.
                        Compound compound = BatchAnalysisContext.GetCompound(compoundRowId);
                        compound.Quantifier.SelectPeak(peakId);
                    }
                    else
                    {
                        // Here the full four-part row id finds the qualifier ion, which then takes
                        // the peak id.
                        QualifierIon qualifier = BatchAnalysisContext.GetQualifier(qualifierRowId);
                        qualifier.SelectPeak(peakId);
                    }
                }
                return null;
            }
            catch (Exception e)
            {
                // Every failure, including a failed lookup, surfaces as an
                // ApplicationCommandException with the manual-peak-selection message, and the
                // original exception is kept as the inner exception.
                throw new ApplicationCommandException(ExceptionMessages.ManualPeakSelectionFailed, e);
            }
            finally
            {
                // Set in finally, so it also becomes true when Do throws. After that, the
                // description builders take their after-command branch and read the current peak.
                commandDone = true;
            }
        }

        /// <summary>
        /// Returns the parameters of the command.
        /// </summary>
        /// <returns>The array of objects passed to command constructor.</returns>
        public override Object[] GetParameters()
        {
            // Same order as the constructor's parameters after the context: batch, sample,
            // compound, qualifier, then peak.
            return new Object[]
            {
                qualifierRowId.BatchId,
                qualifierRowId.SampleId,
                qualifierRowId.CompoundId,
                qualifierRowId.QualifierId,
                peakId
            };
        }

        /// <summary>
        /// Builds a human readable command description.
        /// </summary>
        /// <returns>A string containing the command description.</returns>
        public override string GetActionString()
        {
            string results = null;
            try
            {
                // When a session is active, the text describes method compounds without a sample
                // name. Otherwise it names the sample's data file.
                if (MethodSetupSession.IsActive(Context))
                {
                    if (qualifierRowId.QualifierId < 0)
                    {
                        results = GetMethodCompoundActionString();
                    }
                    else
                    {
                        results = GetMethodQualifierActionString();
                    }
                }
                else
                {
                    if (qualifierRowId.QualifierId < 0)
                    {
                        results = GetCompoundActionString();
                    }
                    else
                    {
                        results = GetQualifierActionString();
                    }
                }
            }
            catch (Exception)
            {
                // A failure while building any description falls back to a generic text built only
                // from the stored ids, so GetActionString itself does not throw from these
                // builders.
                results = string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdSelectPeakUnknown, peakId, qualifierRowId.QualifierId, qualifierRowId.CompoundId);
            }
            return results;
        }
        #endregion

        #region Private methods

        private string GetMethodCompoundActionString()
        {
            string results = null;
            // The compound row is read from the method data set using -1 for the batch and sample
            // arguments, not the command's own batch and sample ids.
            QuantitationDataSet.TargetCompoundRow compoundRow = Context.MethodDataSet.GetCompoundRow(
                -1, -1, qualifierRowId.CompoundId);
            string compoundName = compoundRow.GetCompoundName();
            // Before Do has finished, only the compound name is shown, because the new peak is not
            // known yet.
            if (!commandDone)
            {
                results = string.Format(System.Globalization.CultureInfo.CurrentUICulture, 
                    ActionStrings.CmdMethodSelectPeak_BeforeCommand, compoundName);
            }
            else
            {
                INumericCustomFormat rtFormat = Context.NumberFormat.GetFormat("RetentionTime");
                INumericCustomFormat heightFormat = Context.NumberFormat.GetFormat("Height");
                // Area is used unless the compound says to quantitate by height. For example, a
                // null QuantitateByHeight gives true, which means area; QuantitateByHeight true
                // gives false, which means height. The same rule appears in all four builders.
                bool quantitateByArea = compoundRow.IsQuantitateByHeightNull() ||
                    !compoundRow.QuantitateByHeight;
                // The current selection is read back from the session after the command, and
                // SelectedPeak may be null when no peak ended up selected.
                CompoundData compoundData = MethodSetupSession.GetInstance(Context).CompoundSetup.GetCompoundData(qualifierRowId.CompoundId);
                if (compoundData.SelectedPeak != null)
                {
                    string rtString = NumericFormatUtils.ToString(compoundData.SelectedPeak.CenterX, rtFormat, System.Globalization.CultureInfo.CurrentUICulture);
                    // Session peaks give retention time as CenterX. The response, area or height,
                    // is formatted with the Height number format in either case.
                    string curResponseString = quantitateByArea ? NumericFormatUtils.ToString(compoundData.SelectedPeak.Area, heightFormat, System.Globalization.CultureInfo.CurrentUICulture) :
                      NumericFormatUtils.ToString(compoundData.SelectedPeak.Height, heightFormat, System.Globalization.CultureInfo.CurrentUICulture);
                    // Set by SavePreviousResult in Do. When true, the text shows the new and old
                    // retention time and response; otherwise it uses the "New" form with only the
                    // new values.
                    if (previousResponseExists)
                    {
                        string oldResponseString = quantitateByArea ? NumericFormatUtils.ToString(oldArea, heightFormat, System.Globalization.CultureInfo.CurrentUICulture) :
                          NumericFormatUtils.ToString(oldHeight, heightFormat, System.Globalization.CultureInfo.CurrentUICulture);
                        string oldRtString = NumericFormatUtils.ToString(oldRT, rtFormat, System.Globalization.CultureInfo.CurrentUICulture);
                        results = string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdMethodSelectPeak, compoundName, rtString, curResponseString, oldRtString, oldResponseString);
                    }
                    else
                    {
                        results = string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdMethodSelectPeakNew, compoundName, rtString, curResponseString);
                    }
                }
                else
                {
                    // No selected peak after the command gives the NoResult text, even if an old
                    // peak was recorded.
                    results = string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdMethodSelectPeakNoResult, compoundName);
                }
            }
            return results;
        }

        private string GetMethodQualifierActionString()
        {
            string results = null;
            // The four-part row id finds the qualifier row in the method data set. Its parent
            // compound row supplies both the name and the area-or-height choice.
            QuantitationDataSet.TargetQualifierRow qualifierRow = (QuantitationDataSet.TargetQualifierRow)
                qualifierRowId.FindRow(Context.MethodDataSet);
            QuantitationDataSet.TargetCompoundRow compoundRow = qualifierRow.TargetCompoundRowParent;
            string compoundName = compoundRow.GetCompoundName();
            // A qualifier without a transition is shown with an empty transition text instead of
            // failing on the null field.
            string transition = qualifierRow.IsTransitionNull() ?
                string.Empty : qualifierRow.Transition;
            if (!commandDone)
            {
                results = string.Format(System.Globalization.CultureInfo.CurrentUICulture, 
                    ActionStrings.CmdMethodSelectQualifierPeak_BeforeCommand, transition, 
                    compoundName);
            }
            else
            {
                INumericCustomFormat rtFormat = Context.NumberFormat.GetFormat("RetentionTime");
                INumericCustomFormat heightFormat = Context.NumberFormat.GetFormat("Height");
                bool quantitateByArea = compoundRow.IsQuantitateByHeightNull() ||
                    !compoundRow.QuantitateByHeight;
                // The current qualifier selection comes from the session, keyed by compound and
                // qualifier id.
                QualifierData qualifier = MethodSetupSession.GetInstance(Context).CompoundSetup.GetQualifierData(qualifierRowId.CompoundId, qualifierRowId.QualifierId);
                if (qualifier.SelectedPeak != null)
                {
                    string rtString = NumericFormatUtils.ToString(qualifier.SelectedPeak.CenterX, rtFormat, System.Globalization.CultureInfo.CurrentUICulture);
                    string curResponseString = quantitateByArea ? NumericFormatUtils.ToString(qualifier.SelectedPeak.Area, heightFormat, System.Globalization.CultureInfo.CurrentUICulture) :
                      NumericFormatUtils.ToString(qualifier.SelectedPeak.Height, heightFormat, System.Globalization.CultureInfo.CurrentUICulture);
                    if (previousResponseExists)
                    {
                        string oldResponseString = quantitateByArea ? NumericFormatUtils.ToString(oldArea, heightFormat, System.Globalization.CultureInfo.CurrentUICulture) :
                          NumericFormatUtils.ToString(oldHeight, heightFormat, System.Globalization.CultureInfo.CurrentUICulture);
                        string oldRtString = NumericFormatUtils.ToString(oldRT, rtFormat, System.Globalization.CultureInfo.CurrentUICulture);
                        results = string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdMethodSelectQualifierPeak, transition, compoundName, rtString, curResponseString, oldRtString, oldResponseString);
                    }
                    else
                    {
                        results = string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdMethodSelectQualifierPeakNew, transition, compoundName, rtString, curResponseString);
                    }
                }
                else
                {
                    results = string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdMethodSelectQualifierPeakNoResult, transition, compoundName);
                }
            }
            return results;
        }

        private string GetCompoundActionString()
        {
            string results = null;
            // In batch mode, the compound is looked up again at description time, so the sample
            // and compound names reflect the data as it is when this builder runs.
            TargetCompoundRowId targetCompoundRowId = new TargetCompoundRowId(qualifierRowId.BatchId, qualifierRowId.SampleId, qualifierRowId.CompoundId);
            Compound compound = BatchAnalysisContext.GetCompound(targetCompoundRowId);
            // The sample is identified to the user by its data file name.
            string sampleName = compound.Sample.SampleRow.DataFileName;
            string compoundName = compound.CompoundRow.CompoundName;
            if (!commandDone)
            {
                results = string.Format(System.Globalization.CultureInfo.CurrentUICulture,
                    ActionStrings.CmdSelectPeak_BeforeCommand, compoundName, sampleName);
            }
            else
            {
                INumericCustomFormat rtFormat = Context.NumberFormat.GetFormat("RetentionTime");
                INumericCustomFormat heightFormat = Context.NumberFormat.GetFormat("Height");

                bool quantitateByArea = compound.CompoundRow.IsQuantitateByHeightNull() ||
                    !compound.CompoundRow.QuantitateByHeight;
                // A null PeakRow means the quantifier has no peak now, which yields the NoResult
                // text. Batch peaks give retention time through RetentionTime, not CenterX.
                if (compound.Quantifier.PeakRow != null)
                {
                    string rtString = NumericFormatUtils.ToString(compound.Quantifier.PeakRow.RetentionTime, rtFormat, System.Globalization.CultureInfo.CurrentUICulture);
                    string curResponseString = quantitateByArea ? NumericFormatUtils.ToString(compound.Quantifier.PeakRow.Area, heightFormat, System.Globalization.CultureInfo.CurrentUICulture) :
                      NumericFormatUtils.ToString(compound.Quantifier.PeakRow.Height, heightFormat, System.Globalization.CultureInfo.CurrentUICulture);
                    if (previousResponseExists)
                    {
                        string oldResponseString = quantitateByArea ? NumericFormatUtils.ToString(oldArea, heightFormat, System.Globalization.CultureInfo.CurrentUICulture) :
                          NumericFormatUtils.ToString(oldHeight, heightFormat, System.Globalization.CultureInfo.CurrentUICulture);
                        string oldRtString = NumericFormatUtils.ToString(oldRT, rtFormat, System.Globalization.CultureInfo.CurrentUICulture);
                        results = string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdSelectPeak, compoundName, sampleName, rtString, curResponseString, oldRtString, oldResponseString);
                    }
                    else
                    {
                        results = string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdSelectPeakNew, compoundName, sampleName, rtString, curResponseString);
                    }
                }
                else
                {
                    results = string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdSelectPeakNoResult, compoundName, sampleName);
                }
            }
            return results;
        }

        private string GetQualifierActionString()
        {
            string results = null;
            // The qualifier ion leads to its compound, and through the compound to the sample, for
            // the names used in every branch below.
            QualifierIon qualifier = BatchAnalysisContext.GetQualifier(qualifierRowId);
            string compoundName = qualifier.Compound.CompoundRow.CompoundName;
            string sampleName = qualifier.Compound.Sample.SampleRow.DataFileName;
            string transition = qualifier.TargetQualifierRow.IsTransitionNull() ? string.Empty :
                qualifier.TargetQualifierRow.Transition;
            if (!commandDone)
            {
                results = string.Format(System.Globalization.CultureInfo.CurrentUICulture, 
                    ActionStrings.CmdSelectQualifierPeak_BeforeCommand, transition, compoundName, 
                    sampleName);
            }
            else
            {
                INumericCustomFormat rtFormat = Context.NumberFormat.GetFormat("RetentionTime");
                INumericCustomFormat heightFormat = Context.NumberFormat.GetFormat("Height");
                bool quantitateByArea = qualifier.Compound.CompoundRow.IsQuantitateByHeightNull() ||
                    !qualifier.Compound.CompoundRow.QuantitateByHeight;
                // PeakQualifierRow is the qualifier's current peak. When it is null, only the
                // NoResult text can be produced.
                if (qualifier.PeakQualifierRow != null)
                {
                    string rtString = NumericFormatUtils.ToString(qualifier.PeakQualifierRow.RetentionTime, rtFormat, System.Globalization.CultureInfo.CurrentUICulture);
                    string curResponseString = quantitateByArea ? NumericFormatUtils.ToString(qualifier.PeakQualifierRow.Area, heightFormat, System.Globalization.CultureInfo.CurrentUICulture) :
                      NumericFormatUtils.ToString(qualifier.PeakQualifierRow.Height, heightFormat, System.Globalization.CultureInfo.CurrentUICulture);
                    if (previousResponseExists)
                    {
                        string oldResponseString = quantitateByArea ? NumericFormatUtils.ToString(oldArea, heightFormat, System.Globalization.CultureInfo.CurrentUICulture) :
                          NumericFormatUtils.ToString(oldHeight, heightFormat, System.Globalization.CultureInfo.CurrentUICulture);
                        string oldRtString = NumericFormatUtils.ToString(oldRT, rtFormat, System.Globalization.CultureInfo.CurrentUICulture);
                        results = string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdSelectQualifierPeak, transition, compoundName, sampleName, rtString, curResponseString, oldRtString, oldResponseString);
                    }
                    else
                    {
                        results = string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdSelectQualifierPeakNew, transition, compoundName, sampleName, rtString, curResponseString);
                    }
                }
                else
                {
                    results = string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdSelectQualifierPeakNoResult, transition, compoundName, sampleName);
                }
            }
            return results;
        }

        /// <summary>
        /// Batch-mode snapshot. It sets previousResponseExists only when a peak exists and never
        /// clears it, so a missing peak leaves the field at its initial false.
        /// </summary>
        private void SavePreviousResult()
        {
            if (qualifierRowId.QualifierId < 0)
            {
                TargetCompoundRowId targetCompoundRowId = new TargetCompoundRowId(qualifierRowId.BatchId, qualifierRowId.SampleId, qualifierRowId.CompoundId);
                Compound compound = BatchAnalysisContext.GetCompound(targetCompoundRowId);
                if (compound.Quantifier.PeakRow != null)
                {
                    // The three old values are copied as doubles, so later changes to the peak row
                    // do not alter them.
                    oldRT = compound.Quantifier.PeakRow.RetentionTime;
                    oldArea = compound.Quantifier.PeakRow.Area;
                    oldHeight = compound.Quantifier.PeakRow.Height;
                    previousResponseExists = true;
                }
            }
            else
            {
                QualifierIon qualifier = BatchAnalysisContext.GetQualifier(qualifierRowId);
                if (qualifier.PeakQualifierRow != null)
                {
                    oldRT = qualifier.PeakQualifierRow.RetentionTime;
                    oldArea = qualifier.PeakQualifierRow.Area;
                    oldHeight = qualifier.PeakQualifierRow.Height;
                    previousResponseExists = true;
                }
            }
        }

        /// <summary>
        /// Session-mode snapshot. Unlike the batch overload, this one assigns
        /// previousResponseExists in both cases, and it takes retention time from the selected
        /// peak's CenterX.
        /// </summary>
        private void SavePreviousResult(MethodSetupSession setupSession)
        {
            if (qualifierRowId.QualifierId < 0)
            {
                CompoundData compoundData = setupSession.CompoundSetup.GetCompoundData(qualifierRowId.CompoundId);
                previousResponseExists = compoundData.SelectedPeak != null;
                if (previousResponseExists)
                {
                    oldRT = compoundData.SelectedPeak.CenterX;
                    oldArea = compoundData.SelectedPeak.Area;
                    oldHeight = compoundData.SelectedPeak.Height;
                }
            }
            else
            {
                QualifierData qualifierData = setupSession.CompoundSetup.GetQualifierData(
                    qualifierRowId.CompoundId, qualifierRowId.QualifierId);
                previousResponseExists = qualifierData.SelectedPeak != null;
                if (previousResponseExists)
                {
                    oldRT = qualifierData.SelectedPeak.CenterX;
                    oldArea = qualifierData.SelectedPeak.Area;
                    oldHeight = qualifierData.SelectedPeak.Height;
                }
            }
        }
        #endregion

        #region Private fields
        /// <summary>
        /// A qualifier id below zero selects the quantifier path in Do, in SavePreviousResult and
        /// in GetActionString.
        /// </summary>
        private TargetQualifierRowId qualifierRowId;
        private short peakId;
        /// <summary>
        /// The old retention time, area and height are filled by SavePreviousResult. They are only
        /// meaningful when previousResponseExists is true.
        /// </summary>
        private double oldRT;
        private double oldArea;
        private double oldHeight;
        private bool previousResponseExists = false;
        /// <summary>
        /// False until Do ends, whether Do succeeds or throws. It switches the description builders
        /// from their pre-run text to their result text.
        /// </summary>
        private bool commandDone = false;
        #endregion
    }
}
