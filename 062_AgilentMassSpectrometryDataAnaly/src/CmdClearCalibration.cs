/*
 * Clears calibration for a batch, either entirely or for selected compounds at named levels, with
 * outlier auto updates off for the duration. Do marks the batch dirty, prepares the context,
 * activates the batch, clears, and then records the batch as cleared in the status table. The
 * command reports itself as not reversible. GetActionString describes the clear level by level,
 * using compound names read from the first sample of the active batch.
 */
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;
using System;
using System.Collections.Generic;
using System.Text;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    [CommandClass("QuantClearCalibration")]
    public sealed class CmdClearCalibration : AppCommandBase
    {
        #region Private Members

        private Int16 batchId;
        private Int16[] compoundIds;
        /// <summary>
        /// Parallel to levelTypes: entry i of each array describes one level in the action text.
        /// </summary>
        private String[] levelNames;
        private String[] levelTypes;

        #endregion


        #region Constructors

        public CmdClearCalibration(AppCommandContext context, Int16 batchId) : this(context, batchId, null, null, null)
        {
        }

        public CmdClearCalibration(AppCommandContext context, Int16 batchId, Int16[] compoundIds) : this(context, batchId, compoundIds, null, null)
        {
        }

        [CommandEntry]
        public CmdClearCalibration(AppCommandContext context, Int16 batchId, Int16[] compoundIds, String[] levelNames, String[] levelTypes)
            : base(context)
        {
            this.batchId = batchId;
            this.compoundIds = compoundIds;
            this.levelNames = levelNames;
            this.levelTypes = levelTypes;
        }

        #endregion


        #region AppCommandBase Overrides

        public override CommandType Type
        {
            get { return CommandType.AppCommand; }
        }

        public override bool Reversible
        {
            get { return false; }
        }

        public override object Do()
        {
            // Auto updates stay off while the solver clears data and are switched back on at the
            // end, also when it throws.
            OutlierDetector outlierDetector = OutlierDetector.GetInstance((QuantitationDataSet)Context.BatchDataSet);
            // Disable OutlierDetector before calling the solver
            outlierDetector.DisableAutoUpdates();
            try
            {
                // Mark batch state as dirty
                Context.SetBatchDirty(batchId, true);

                Context.PrepareForQuantitation(batchId);

                // Force activation of the desired batch.
                BatchAnalysisContext.ValidateActiveBatch(batchId);

                // Clear calibration
                if (null == compoundIds && null == levelNames)
                {
                    BatchAnalysisContext.CurrentBatch.ClearCalibration();
                    // Clear batch from batch status table
                    Context.SetBatchCleared(batchId);
                }
                else
                {
                    // Reached when either compoundIds or levelNames is set, so the other one, and
                    // levelTypes, may still be null.
                    BatchAnalysisContext.CurrentBatch.ClearCalibration(compoundIds, levelNames, levelTypes);
                    // Clear compounds from batch status table
                    Context.SetBatchCleared(batchId);
                }
            }
            finally
            {
                outlierDetector.EnableAutoUpdates();
            }
            return null;
        }

        /// <summary>
        /// Gets the parameter list for this command.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters()
        {
            // The order matches the [CommandEntry] constructor's parameters after the context.
            object[] parameters = new object[4];
            parameters[0] = batchId;
            parameters[1] = compoundIds;
            parameters[2] = levelNames;
            parameters[3] = levelTypes;
            return parameters;
        }

        public override string GetActionString()
        {
            string actionString = null;
            // Uses the same test as Do, so the whole-batch clear gets one fixed text.
            if (compoundIds == null && levelNames == null)
            {
                actionString = ActionStrings.CmdClearCalibration;
            }
            else
            {
                string compoundNames = String.Empty;
                try
                {
                    // An index into levelTypes, kept in step with the foreach over levelNames; if
                    // levelTypes is shorter, indexing throws and the catch returns the generic
                    // text.
                    int levelIndex = 0;
                    foreach (String levelName in levelNames)
                    {
                        // Compound names come from the first sample of the active batch and are
                        // rebuilt for every level. With no samples, compoundNames keeps its empty
                        // start value, so only the level data appears.
                        List<Sample> samples = BatchAnalysisContext.GetActiveBatch().GetSamples();
                        if (samples.Count > 0)
                        {
                            StringBuilder sb = new StringBuilder("{");
                            for (int i = 0; i < compoundIds.Length; i++)
                            {
                                QuantitationDataSet.TargetCompoundRow compound = samples[0].GetCompound(compoundIds[i]).CompoundRow;

                                if (!compound.IsCompoundNameNull())
                                    sb.Append(compound.CompoundName);
                                sb.Append((i + 1) < compoundIds.Length ? ActionStrings.ValueListSeparator : "}");
                            }
                            compoundNames = sb.ToString();
                        }

                        // The placeholders get the braced compound list, the level type and the
                        // level name; the texts for successive levels are concatenated with no
                        // separator.
                        actionString += String.Format(System.Globalization.CultureInfo.CurrentUICulture,
                            ActionStrings.CmdClearCompoundCalibrationAtLevels,
                            compoundNames, levelTypes[levelIndex], levelName);
                        levelIndex++;
                    }
                }
                catch (Exception)
                {
                    // Any failure, including a null levelNames, discards the partial text and
                    // returns a generic one.
                    actionString = ActionStrings.CmdClearCalibrationUnknown;
                }
            }
            return actionString;
        }
        #endregion
    }
}
