using System;
using System.Collections.Generic;
using System.Text;

using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.SignalProcessing;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// This command encapsulates the execution of the operation of Remove Compound calibration in batch context
    /// </summary>
    [CommandClass("QuantRemoveCalibration")]
    public sealed class CmdRemoveCalibration : AppCommandBase
    {
        #region fields

        private short batchId;
        private short[] compoundIds; //can be a null value when remove all compounds from batch level
        private string[] levelNames;
        private string[] levelTypes;

        #endregion

        #region constructors

        [CommandEntry]
        public CmdRemoveCalibration(AppCommandContext context, short batchId, short[] compoundIds, string[] levelNames, string[] levelTypes)
            : base(context)
        {
            this.batchId = batchId;
            this.compoundIds = compoundIds;
            this.levelNames = levelNames;
            this.levelTypes = levelTypes;
        }
        #endregion

        #region ICommand methods

        /// <summary>
        /// Return the type of the command
        /// </summary>
        /// <returns>Returns coomand excution=CommandType.Execute.</returns>
        override public Agilent.MassSpectrometry.CommandModel.Model.CommandType Type
        {
            get
            {
                return Agilent.MassSpectrometry.CommandModel.Model.CommandType.Execute;
            }
        }

        /// <summary>
        /// Returns the reversible status
        /// </summary>
        /// <returns>false</returns>
        override public bool Reversible
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Removes the calibration.
        /// </summary>
        /// <returns>no data.</returns>
        override public Object Do()
        {
            // Disable auto-update of outlier for efficiency.
            OutlierDetector.GetInstance(Context.BatchDataSet).DisableAutoUpdates();
            try
            {
                // Marks the batch dirty before any check runs, so it stays dirty even when the
                // active-batch validation below throws.
                Context.SetBatchDirty(this.batchId, true);
                // Prepare to perform batch analysis to remove calibration
                this.Context.PrepareForQuantitation(this.batchId);

                // Validate the batch is active
                BatchAnalysisContext.ValidateActiveBatch(this.batchId);

                // Only clear calibration when levels are given; null compound ids mean all compounds
                if (this.levelNames != null)
                {
                    // Remove the calibration level or levels that were specified
                    Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis.BatchAnalysisContext.CurrentBatch.RemoveCalibration(this.compoundIds, this.levelNames, this.levelTypes);

                    // flag batch as cleared
                    Context.SetBatchCleared(this.batchId);
                }
            }
            finally
            {
                // Enable auto-update of outlier
                OutlierDetector.GetInstance(Context.BatchDataSet).EnableAutoUpdates();
            }

            return null;
        }

        /// <summary>
        /// Returns the parameters of the command.
        /// </summary>
        /// <returns>The array of objects passed to command constructor.</returns>
        public override Object[] GetParameters()
        {
            Object[] results = new Object[4];
            //  the first entry is the Batch Id
            results[0] = this.batchId;
            //  the second entry is an array of compound ids
            results[1] = this.compoundIds;
            //  the third entry is the list of level names
            results[2] = this.levelNames;

            results[3] = this.levelTypes;

            return results;
        }

        /// <summary>
        /// Builds a human readable command description.
        /// </summary>
        /// <returns>A string containing the command description.</returns>
        public override string GetActionString()
        {
            string results = null;

            // if compoundId is null but levelName has value, it is a remove all calibration operation from Batch level
            if (this.compoundIds == null && this.levelNames != null)
            {
                results = ActionStrings.CmdRemoveCalibration;
            }
            else // Compound level removemal
            {
                // Reset per level only when samples exist, so with no samples each level reuses
                // the previous level's compound list (empty for the first).
                string compoundListAction = string.Empty;

                // For each level, build a list of the compounds that are in it
                try
                {
                    // Index into levelTypes kept in step with levelNames, so both arrays must have
                    // the same length and order.
                    int i = 0;

                    foreach (string levelName in this.levelNames)
                    {
                        // Get the list of samples in the active batch
                        List<Sample> samples = BatchAnalysisContext.GetActiveBatch().GetSamples();
                        if (samples.Count > 0)
                        {
                            // Build the compound list
                            StringBuilder compoundListBuilder = new StringBuilder("{");
                            for (int j = 0; j < this.compoundIds.Length; j++)
                            {
                                // Get the row for the particular compound
                                QuantitationDataSet.TargetCompoundRow compoundRow = samples[0].GetCompound(this.compoundIds[j]).CompoundRow;
                                // If there is a compound name, add it to the list
                                if (!compoundRow.IsCompoundNameNull())
                                {
                                    compoundListBuilder.Append(compoundRow.CompoundName);
                                    // If this is not the last one, we need a comma too
                                }
                                // Closes each name with the separator or, after the last one, "}";
                                // e.g. ids {3, 5} give "{A" + separator + "B}". A compound without
                                // a name still adds its separator.
                                compoundListBuilder.Append(j + 1 < this.compoundIds.Length ? ActionStrings.ValueListSeparator : "}");
                            }
                            compoundListAction = compoundListBuilder.ToString();
                        }
                        // Get the human readable string for this level
                        results += string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdRemoveCompoundCalibrationAtLevels, compoundListAction, this.levelTypes[i], levelName);
                        i++;
                    }
                }
                //if any exception occurs, we make the command able to still execute
                catch (Exception)
                {
                    results = ActionStrings.CmdRemoveCalibrationUnknown;
                }
            }
            return results;

        }

        #endregion

        #region Private methods

        private void ClearBatchCalibration()
        { }
        #endregion
    }
}
