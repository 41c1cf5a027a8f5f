namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    #region Using Directives

    using System;
    using System.Globalization;

    using Agilent.MassSpectrometry.CommandModel;
    using Agilent.MassSpectrometry.CommandModel.Model;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;

    #endregion Using Directives

    /// <summary>
    /// This class implements the command that manually integrates a target compound row.
    /// </summary>
    [CommandClass("QuantManuallyIntegratePeak")]
    public class CmdManuallyIntegratePeak : AppCommandBase
    {
        #region Fields

        /// <summary>
        /// This is target compound row identifier.
        /// </summary>
        private TargetCompoundRowId compoundRowId;

        /// <summary>
        /// This is the X-axis start value of the manual integration.
        /// </summary>
        private Double xStart;

        /// <summary>
        /// This is the Y-axis start value of the manual integration.
        /// </summary>
        private Double yStart;

        /// <summary>
        /// This is the X-axis end value of the manual integration.
        /// </summary>
        private Double xEnd;

        /// <summary>
        /// This is the Y-axis end value of the manual integration.
        /// </summary>
        private Double yEnd;

        /// <summary>
        /// This is flag checked when determining the action string.
        /// </summary>
        private Boolean previousResponseExists;

        /// <summary>
        /// This is flag checked when determining the action string.
        /// </summary>
        private Boolean commandDone;

        /// <summary>
        /// This is the previous previous integration response, used when determining the action string.
        /// </summary>
        private Double? previousResponse;

        /// <summary>
        /// This is the previous X-axis start value, used when determining the action string.
        /// </summary>
        private Double? previousXStart;

        /// <summary>
        /// This is the previous Y-axis start value, used when determining the action string.
        /// </summary>
        private Double? previousYStart;

        /// <summary>
        /// This is the previous X-axis end value, used when determining the action string.
        /// </summary>
        private Double? previousXEnd;

        /// <summary>
        /// This is the previous Y-axis end value, used when determining the action string.
        /// </summary>
        private Double? previousYEnd;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Create an instance of command CmdManuallyIntegratePeak.
        /// </summary>
        /// <param name="context">The context to use when executing this command.</param>
        /// <param name="batchId">The batch identifier.</param>
        /// <param name="sampleId">The sample identifier.</param>
        /// <param name="compoundId">The compound identifier.</param>
        /// <param name="xStart">The manual x-axis start value.</param>
        /// <param name="yStart">The manual y-axis start value.</param>
        /// <param name="xEnd">The manual x-axis end value.</param>
        /// <param name="yEnd">The manual y-axis end value.</param>
        [CommandEntry]
        public CmdManuallyIntegratePeak(
            AppCommandContext context, Int16 batchId, Int16 sampleId, Int16 compoundId, Double xStart, Double yStart,
            Double xEnd, Double yEnd)
            : base(context)
        {
            // Batch, sample and compound ids are held together as a single row id used for both
            // lookup and persistence.
            compoundRowId = new TargetCompoundRowId(batchId, sampleId, compoundId);
            this.xStart = xStart;
            this.yStart = yStart;
            this.xEnd = xEnd;
            this.yEnd = yEnd;
        }

        #endregion Constructors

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
        /// <returns>Null.</returns>
        public override object Do()
        {
            Compound compound = null;
            try
            {
                // set the dirty flag before the operation to make sure it's saved even if it throws
                Context.SetBatchDirty(compoundRowId.BatchId, true);
                // Must run before ManualIntegrate so the old peak values are captured for the
                // description. A failure here still reaches the catch, with compound still null.
                this.SavePreviousResult();

                // Rejects samples whose type is not allowed for analysis before the compound is
                // looked up.
                BatchAnalysisContext.GetActiveBatch().CheckSampleTypeForAnalysis(compoundRowId.SampleId);

                compound = BatchAnalysisContext.GetCompound(compoundRowId);

                ((MeasuredIon)compound.Quantifier).ManualIntegrate(xStart, yStart, xEnd, yEnd);
                
                return null;
            }
            catch (Exception e)
            {
                // If the target compound has not been quantitated so far, quantitate it.
                try
                {
                    // After a failed integration, a compound with no peak rows is quantitated so
                    // it still has results; any error from that attempt is swallowed.
                    if (compound != null && compound.CompoundRow.GetPeakRowsByFK_TargetCompound_Peak().Length == 0)
                    {
                        compound.Quantitate();
                    }
                }
                catch(Exception)
                {                    
                }

                // If the lookup never succeeded there are no names for a message, so the original
                // exception is rethrown.
                if (compound == null)
                {
                    throw;
                }

                String sampleName = compound.Sample.SampleRow.IsSampleNameNull() ?
                                        String.Empty : compound.Sample.SampleRow.SampleName;
                String compoundName = compound.CompoundRow.CompoundName;
                // Wraps the failure with compound and sample names, keeping the original as the
                // inner exception.
                throw new ApplicationCommandException(
                    String.Format(ExceptionMessages.QuantifierManualIntegrationFailed, compoundName, sampleName), e);
            }
            finally
            {
                // Set even on failure, so the description switches to the post-execution form
                // after any Do attempt.
                commandDone = true;
            }
        }

        /// <summary>
        /// Retrieves the parameters used in constructing the command.
        /// This method is used to assist in persistence.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters()
        {
            return new object[]
                       {compoundRowId.BatchId, compoundRowId.SampleId, compoundRowId.CompoundId, this.xStart, this.yStart, this.xEnd, this.yEnd};
        }

        /// <summary>
        /// Gets the action string describing what this command does.
        /// </summary>
        /// <returns>The action string.</returns>
        public override string GetActionString()
        {
            String actionString = null;
            // No try here: a failed compound lookup throws out of GetActionString.
            Compound compound = BatchAnalysisContext.GetCompound(compoundRowId);
            String compoundName = compound.CompoundRow.CompoundName;
            String dataFileName = compound.Sample.SampleRow.DataFileName;

            // Before Do has run, only names are shown, because the integration values and the new
            // response do not exist yet.
            if (!commandDone)
            {
                actionString = String.Format(CultureInfo.CurrentUICulture,
                                             ActionStrings.CmdManualIntegrate_BeforeCommand, compoundName,
                                             dataFileName);
                return actionString;
            }


            // X values use the retention time format and Y values and responses use the height
            // format, even when the quantitation is by area.
            INumericCustomFormat xformat = this.Context.NumberFormat.GetFormat("RetentionTime");
            INumericCustomFormat yformat = this.Context.NumberFormat.GetFormat("Height");
            String manualIntegrateXStart = StringUtil.FormatValue(this.xStart, xformat);
            String manualIntegrateYStart = StringUtil.FormatValue(this.yStart, yformat);
            String manualIntegrateXEnd = StringUtil.FormatValue(this.xEnd, xformat);
            String manualIntegrateYEnd = StringUtil.FormatValue(this.yEnd, yformat);
            
            try
            {
                String manullyIntegratedResponse = NumericFormatUtils.ToString(((MeasuredIon)compound.Quantifier).Response, yformat, CultureInfo.CurrentUICulture);
                if (!this.previousResponseExists)
                {
                    actionString = String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdManualIntegrateNoPeaks,
                                                 compoundName, dataFileName, manualIntegrateXStart, manualIntegrateYStart,
                                                 manualIntegrateXEnd, manualIntegrateYEnd,
                                                 manullyIntegratedResponse);
                }
                else
                {
                    String oldResult = null;
                    String oldXStart = StringUtil.FormatValue(this.previousXStart.Value, xformat);
                    String oldXEnd = StringUtil.FormatValue(this.previousXEnd.Value, xformat);
                    String oldYStart = StringUtil.FormatValue(this.previousYStart.Value, yformat);
                    String oldYEnd = StringUtil.FormatValue(this.previousYEnd.Value, yformat);

                    // The old response may be null, in which case that slot in the format receives
                    // null.
                    if (this.previousResponse.HasValue)
                    {
                        oldResult = NumericFormatUtils.ToString(this.previousResponse.Value, yformat, CultureInfo.CurrentUICulture);
                    }

                    actionString = String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdManualIntegrateOnePeak,
                                                 compoundName, dataFileName, manualIntegrateXStart, manualIntegrateYStart,
                                                 manualIntegrateXEnd, manualIntegrateYEnd,
                                                 manullyIntegratedResponse,
                                                 oldXStart, oldYStart, oldXEnd, oldYEnd,
                                                 oldResult);
                }
            }
            catch (Exception)
            {
                // If the response or any old value cannot be read, the fallback uses the raw ids
                // and the new coordinates only.
                actionString = String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdManualIntegrateUnknown,
                                             this.compoundRowId.CompoundId,
                                             this.compoundRowId.SampleId,
                                             manualIntegrateXStart, manualIntegrateYStart,
                                             manualIntegrateXEnd, manualIntegrateYEnd);
            }
            
            return actionString;
        }

        /// <summary>
        /// Saves the previous result so that it can be used in the <see cref="GetActionString"/> method.
        /// </summary>
        private void SavePreviousResult()
        {
            Compound compound = BatchAnalysisContext.GetCompound(compoundRowId);
            // A null peak row means no prior integration. The previous fields are then left null,
            // and GetActionString must not read them.
            this.previousResponseExists = compound.Quantifier.PeakRow != null;

            if (this.previousResponseExists)
            {
                // The response follows the compound's quantitation mode: height when
                // QuantitateByHeight is set, otherwise area.
                this.previousResponse =
                    compound.CompoundRow.QuantitateByHeight
                        ? compound.Quantifier.PeakRow.Height
                        : compound.Quantifier.PeakRow.Area;
                this.previousXStart = compound.Quantifier.PeakRow.IntegrationStartTime;
                this.previousXEnd = compound.Quantifier.PeakRow.IntegrationEndTime;
                this.previousYStart = compound.Quantifier.PeakRow.BaselineStart;
                this.previousYEnd = compound.Quantifier.PeakRow.BaselineEnd;
            }
        }

        #endregion AppCommandBase Members
    }
}
