using System;
using System.Collections.Generic;
using System.Globalization;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using System.Diagnostics.CodeAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Sets up an integrated peak in the response chromatogram of a target compound.
    /// This is a workaround for the kind of manual integration that determines
    /// integration parameters.
    /// </summary>
    [CommandClass("QuantSetupManuallyIntegrateQualifierPeak")]
    public class CmdSetupManuallyIntegrateQualifierPeak : AppCommandBase
    {
        /// <summary>
        /// Same flow as the compound command, but peaks come from the qualifier chromatogram.
        /// </summary>
        private Int16 compoundId;
        private Int16 qualifierId;
        private double xStart;
        private double yStart;
        private double xEnd;
        private double yEnd;


        /// <summary>
        /// Filled in Do before the integration, so the text can compare the new peak with the
        /// earlier ones.
        /// </summary>
        private List<IChromPeak> peaksInRange;
        private bool previousResponseExists;
        private bool commandDone; // execution was done, ie. Do() was run

        /// <summary>
        /// CmdSetupManuallyIntegrateQualifierPeak constructor.
        /// </summary>
        /// <param name="context">The context used to execute the command.</param>
        /// <param name="compoundId">The id of the target compound to which the command applies.</param>
        /// <param name="qualifierId">The id of the qualifier to which the command applies.</param>
        /// <param name="xStart">The x-value of the start point of the peak definition.</param>
        /// <param name="yStart">The y-value of the start point of the peak definition.</param>
        /// <param name="xEnd">The x-value of the end point of the peak definition.</param>
        /// <param name="yEnd">The y-value of the end point of the peak definition.</param>
        [CommandEntry]
        public CmdSetupManuallyIntegrateQualifierPeak(AppCommandContext context, 
            Int16 compoundId, 
            Int16 qualifierId,
            double xStart,
            double yStart,
            double xEnd,
            double yEnd)
            : base(context)
        {
            this.compoundId = compoundId;
            this.qualifierId = qualifierId;
            this.xStart = xStart;
            this.yStart = yStart;
            this.xEnd = xEnd;
            this.yEnd = yEnd;
        }

        /// <summary>
        /// The type of this command (update).
        /// </summary>
        public override CommandType Type
        {
            get
            {
                return CommandType.UpdateDataSet;
            }
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <returns>Not used.</returns>
        public override object Do()
        {
            // As in the compound command, commandDone is set even when Do throws.
            try
            {
                MethodSetupSession setupSession = MethodSetupSession.GetInstance(this.Context);
                if(null == setupSession)
                {
                    throw new ApplicationCommandException("Method setup not active");
                }

                // Must run before ManuallyIntegrateQualifierPeak, which replaces the peak data it
                // reads.
                SavePreviousResult(setupSession);

                setupSession.CompoundSetup.ManuallyIntegrateQualifierPeak(
                    this.compoundId, 
                    this.qualifierId,
                    this.xStart,
                    this.yStart, 
                    this.xEnd, 
                    this.yEnd);
            }
            finally
            {
                this.commandDone = true;
            }

            return null;
        }

        /// <summary>
        /// Gets the parameters for this command.
        /// </summary>
        /// <returns>This command's parameters.</returns>
        public override object[] GetParameters()
        {
            return new object[] { 
                this.compoundId,
                this.qualifierId,
                this.xStart,
                this.yStart,
                this.xEnd,
                this.yEnd
            };
        }

        /// <summary>
        /// Tries to determine a user readable representation that should be 
        /// added to the e-signature if this command succeeds
        /// </summary>
        /// <returns>The string.</returns>
        /// 
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters",
            MessageId = "System.String.Format(System.String,System.Object,System.Object)")]
        public override string GetActionString()
        {
            String actionString = null;

            // A missing qualifier row throws here, outside the try block below.
            QuantitationDataSet.TargetQualifierRow qualifierDataRow = Context.MethodDataSet
                    .GetTargetQualifierRow(-1, -1, compoundId, qualifierId);
            QuantitationDataSet.TargetCompoundRow compoundDataRow = qualifierDataRow.TargetCompoundRowParent;

            String compoundName = compoundDataRow.GetCompoundName();
            // A null transition is shown as an empty string in the text.
            String cmpdQualTransition = qualifierDataRow.IsTransitionNull() ? String.Empty : qualifierDataRow.Transition;

            if (false == commandDone)
            {
                // If the command hasn't been done, there is no "confirmed result."
                // Use a "trying to integrate" string.

                actionString = String.Format(CultureInfo.CurrentUICulture,
                    ActionStrings.CmdMethodManualIntegrateQualifier_BeforeCommand,
                    cmpdQualTransition,
                    compoundName);
                return actionString;

            }

            // The command has been done. Determine the rest.

            INumericCustomFormat format_x = this.Context.NumberFormat.GetFormat("RetentionTime");
            INumericCustomFormat format_y = this.Context.NumberFormat.GetFormat("Height");

            String x_start = StringUtil.FormatValue(this.xStart, format_x);
            String y_start = StringUtil.FormatValue(this.yStart, format_y);
            String x_end = StringUtil.FormatValue(this.xEnd, format_x);
            String y_end = StringUtil.FormatValue(this.yEnd, format_y);

            try
            {
                QualifierData qualifierData = MethodSetupSession.GetInstance(this.Context).
                    CompoundSetup.GetQualifierData(compoundId, qualifierId);

                if (null != qualifierData.SelectedPeak)
                {
                    // Whether to show area or height follows the parent compound's
                    // QuantitateByHeight flag; null means area.
                    bool integrateByArea = (compoundDataRow.IsQuantitateByHeightNull() ||
                                            (false == compoundDataRow.QuantitateByHeight));
                    String responseValue = (integrateByArea)
                        ? NumericFormatUtils.ToString(
                            qualifierData.SelectedPeak.Area, format_y, CultureInfo.CurrentUICulture)
                        : NumericFormatUtils.ToString(
                            qualifierData.SelectedPeak.Peak.Height, format_y, CultureInfo.CurrentUICulture);

                    // With no selected peak before Do, any old peaks in range are not reported.
                    if ((null == this.peaksInRange) || 
                        (0 == this.peaksInRange.Count) || 
                        (false == this.previousResponseExists))
                    {
                        // No previous peaks
                        actionString = String.Format(CultureInfo.CurrentUICulture,
                            ActionStrings.CmdMethodManualIntegrateQualifierNoPeaks,
                            cmpdQualTransition,
                            compoundName,
                            x_start,
                            y_start,
                            x_end,
                            y_end,
                            responseValue);
                    }
                    else
                    {
                        // Exactly one earlier peak lets the text show its old response; for
                        // several, only the count is shown.
                        if (1 == peaksInRange.Count)
                        {
                            // One previous peak
                            String responseValueOld = (integrateByArea)
                                ? NumericFormatUtils.ToString(
                                    peaksInRange[0].Area, format_y, CultureInfo.CurrentUICulture)
                                : NumericFormatUtils.ToString(
                                    peaksInRange[0].Peak.Height, format_y, CultureInfo.CurrentUICulture);

                            actionString = String.Format(CultureInfo.CurrentUICulture,
                                ActionStrings.CmdMethodManualIntegrateQualifierOnePeak,
                                cmpdQualTransition,
                                compoundName,
                                responseValueOld,
                                x_start,
                                y_start,
                                x_end,
                                y_end,
                                responseValue);
                        }
                        else
                        {
                            // Many previous peaks
                            actionString = String.Format(CultureInfo.CurrentUICulture,
                                ActionStrings.CmdMethodManualIntegrateQualifierManyPeaks,
                                cmpdQualTransition,
                                compoundName,
                                peaksInRange.Count,
                                x_start,
                                y_start,
                                x_end,
                                y_end,
                                responseValue);
                        }
                    }
                }
                else
                {
                    actionString = String.Format(CultureInfo.CurrentUICulture,
                        ActionStrings.CmdMethodManualIntegrateQualifier,
                        cmpdQualTransition,
                        compoundName,
                        x_start,
                        y_start,
                        x_end,
                        y_end);
                }
            }
            catch(Exception) // Provide a simple default string:
            {
                 // Ids are used instead of names, since reading the rows or session may be what
                 // failed.
                 actionString = String.Format(CultureInfo.CurrentUICulture,
                     ActionStrings.CmdMethodManualIntegrateQualifierUnknown,
                    this.qualifierId,
                    this.compoundId,
                    x_start,
                    y_start,
                    x_end,
                    y_end);
            }
        
            return actionString;
        }

        private void SavePreviousResult(MethodSetupSession setupSession)
        {
            // The variable holds qualifier data, not compound data.
            QualifierData compoundData = setupSession.CompoundSetup.GetQualifierData(
                this.compoundId, this.qualifierId);

            this.peaksInRange = PeakUtil.GetPeaksInRange(compoundData.PeakList, this.xStart, this.xEnd);

            this.previousResponseExists = (null != compoundData.SelectedPeak);
        }
    }
}
