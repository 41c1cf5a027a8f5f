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
    [CommandClass("QuantSetupManuallyIntegratePeak")]
    public class CmdSetupManuallyIntegratePeak : AppCommandBase
    {
        /// <summary>
        /// No batch or sample id is stored; the compound is looked up in the method data set and
        /// the active setup session.
        /// </summary>
        private Int16 compoundId;
        private double xStart;
        private double yStart;
        private double xEnd;
        private double yEnd;

        /// <summary>
        /// Captured in Do before the integration, so the e-signature text can report what the
        /// manual peak replaced.
        /// </summary>
        private List<IChromPeak> peaksInRange;
        private bool previousResponseExists;
        private bool commandDone; // execution was done, ie. Do() was run

        /// <summary>
        /// CmdSetupManuallyIntegratePeak constructor.
        /// </summary>
        /// <param name="context">The context used to execute the command.</param>
        /// <param name="compoundId">The id of the target compound to which the command applies.</param>
        /// <param name="xStart">The x-value of the start point of the peak definition.</param>
        /// <param name="yStart">The y-value of the start point of the peak definition.</param>
        /// <param name="xEnd">The x-value of the end point of the peak definition.</param>
        /// <param name="yEnd">The y-value of the end point of the peak definition.</param>
        [CommandEntry]
        public CmdSetupManuallyIntegratePeak(AppCommandContext context,
            Int16 compoundId,
            double xStart,
            double yStart,
            double xEnd,
            double yEnd)
            : base(context)
        {
            this.compoundId = compoundId;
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
            // commandDone is set in finally, so after a failed Do the text no longer uses the
            // "before command" form.
            try
            {
                Agilent.MassSpectrometry.DataAnalysis.Quantitative.MethodSetupSession setupSession =
                    Agilent.MassSpectrometry.DataAnalysis.Quantitative.MethodSetupSession.GetInstance(
                    this.Context);

                if(null == setupSession)
                {
                    throw new ApplicationCommandException("Method setup not active");
                }

                // Must run before ManuallyIntegratePeak, which changes the peak list and selected
                // peak.
                SavePreviousResult(setupSession);

                setupSession.CompoundSetup.ManuallyIntegratePeak(
                    this.compoundId, 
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

            // Batch and sample ids of -1 select the method row; a missing compound throws here,
            // outside the try below.
            QuantitationDataSet.TargetCompoundRow row =
                Context.MethodDataSet
                    .GetCompoundRow(-1, -1, this.compoundId);
            String compoundName = row.GetCompoundName();

            if (!commandDone)
            {
                // If the command hasn't been done, there is no "confirmed result."
                // Use a "trying to integrate" string.

                actionString = String.Format(CultureInfo.CurrentUICulture,
                    ActionStrings.CmdMethodManualIntegrate_BeforeCommand,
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

            // Compare previous peak(s)

            // Get the size (height or area) of the selected peak (if any)
            try
            {
                CompoundData compoundData = Agilent.MassSpectrometry.DataAnalysis.Quantitative.MethodSetupSession.GetInstance(this.Context).
                    CompoundSetup.GetCompoundData(compoundId);

                if (null != compoundData.SelectedPeak)
                {
                    // Area is the default: a null QuantitateByHeight counts as false.
                    bool integrateByArea = (row.IsQuantitateByHeightNull() || (false == row.QuantitateByHeight));
                    String responseValue = (integrateByArea)
                        ? NumericFormatUtils.ToString(
                            compoundData.SelectedPeak.Area, format_y, CultureInfo.CurrentUICulture)
                        : NumericFormatUtils.ToString(
                            compoundData.SelectedPeak.Peak.Height, format_y, CultureInfo.CurrentUICulture);

                    // With no selected peak before Do, the old peaks in range are ignored and the
                    // "no peaks" text is used.
                    if ((null == peaksInRange) || 
                        (0 == peaksInRange.Count) || 
                        (!previousResponseExists))
                    {
                        // No previous peaks
                        actionString = String.Format(CultureInfo.CurrentUICulture,
                            ActionStrings.CmdMethodManualIntegrateNoPeaks,
                            compoundName,
                            x_start,
                            y_start,
                            x_end,
                            y_end,
                            responseValue);
                    }
                    else
                    {
                        // The old response is shown only when exactly one earlier peak fell in the
                        // range; for more, only the count is given.
                        if (1 == peaksInRange.Count)
                        {
                            // One previous peak
                            String preponseValueOld = (integrateByArea)
                                ? NumericFormatUtils.ToString(
                                    peaksInRange[0].Area, format_y, CultureInfo.CurrentUICulture)
                                : NumericFormatUtils.ToString( 
                                    peaksInRange[0].Peak.Height, format_y, CultureInfo.CurrentUICulture);

                            actionString = String.Format(CultureInfo.CurrentUICulture,
                                ActionStrings.CmdMethodManualIntegrateOnePeak,
                                compoundName,
                                preponseValueOld,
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
                                ActionStrings.CmdMethodManualIntegrateManyPeaks,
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
                    // No peak found:
                    actionString = String.Format(CultureInfo.CurrentUICulture,
                        ActionStrings.CmdMethodManualIntegrate,
                        compoundName,
                        x_start,
                        y_start,
                        x_end,
                        y_end);
                }
            }
            catch(Exception) // Provide a simple default string:
            {
                 // The fallback shows the numeric compound id, because the compound name may be
                 // what failed.
                 actionString = String.Format(CultureInfo.CurrentUICulture,
                     ActionStrings.CmdMethodManualIntegrateUnknown,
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
            CompoundData compoundData = setupSession.CompoundSetup.GetCompoundData(this.compoundId);

            // Peaks are picked by the x range only; the y values play no part in the selection.
            this.peaksInRange = PeakUtil.GetPeaksInRange(compoundData.PeakList, this.xStart, this.xEnd);

            this.previousResponseExists = (null != compoundData.SelectedPeak);
        }
    }
}
