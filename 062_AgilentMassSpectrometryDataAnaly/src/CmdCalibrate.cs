/*
 * Calibrates one batch, either as a whole or restricted to given compounds, level concentrations
 * and samples. Before that it enables outlier auto updates, prepares the context and activates the
 * batch. The five constructor values are kept as given and drive both Do and GetActionString. When
 * compoundIds and sampleIds are both null, the whole batch is calibrated and one fixed text
 * describes it. Otherwise the listed samples are integrated first, and a text is built for each
 * sample. GetParameters returns the values in the [CommandEntry] constructor's order.
 */
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;
using System;
using System.Text;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    [CommandClass("QuantCalibrate")]
    public class CmdCalibrate : AppCommandBase
    {
        #region Private Members

        private Int16 batchId;
        private Int16[] compoundIds;
        /// <summary>
        /// Nullable per element; whether the array itself is null also picks the action text
        /// template.
        /// </summary>
        private double?[] levelConcentrations;
        private Int16[] sampleIds;
        private Boolean averageCalibration;

        #endregion


        #region Constructors

        /// <summary>
        /// Nulls for compounds, levels and samples select the whole-batch
        /// Calibrate(averageCalibration) path.
        /// </summary>
        public CmdCalibrate(AppCommandContext context, Int16 batchId, Boolean averageCalibration)
            : this(context, batchId, null, null, null, averageCalibration)
        {
        }

        public CmdCalibrate(AppCommandContext context, Int16 batchId, Int16[] compoundIds, Boolean averageCalibration)
            : this(context, batchId, compoundIds, null, null, averageCalibration)
        {
        }

        [CommandEntry]
        public CmdCalibrate(AppCommandContext context, Int16 batchId, Int16[] compoundIds, double?[] levelConcentrations, Int16[] sampleIds, Boolean averageCalibration)
            : base(context)
        {
            this.batchId = batchId;
            this.compoundIds = compoundIds;
            this.levelConcentrations = levelConcentrations;
            this.sampleIds = sampleIds;
            this.averageCalibration = averageCalibration;
        }

        #endregion


        #region AppCommandBase Overrides

        public override CommandType Type
        {
            get { return CommandType.AppCommand; }
        }

        /// <summary>
        /// Executes this solver command.
        /// </summary>
        public override object Do()
        {
            // Start OutlierDetector before calling the solver
            OutlierDetector.GetInstance((QuantitationDataSet)Context.BatchDataSet).EnableAutoUpdates();

            Context.PrepareForQuantitation(batchId);

            // Force activation of the desired batch.
            BatchAnalysisContext.ValidateActiveBatch(batchId);

            Batch batch = BatchAnalysisContext.GetActiveBatch();
            // Only compoundIds and sampleIds choose the path; levelConcentrations is used only by
            // the filtered Calibrate call below.
            if (null == compoundIds && null == sampleIds)
            {
                batch.Calibrate(averageCalibration);
            }
            else
            {
                if (null != sampleIds)
                {
                    foreach (Int16 sampleId in sampleIds)
                    {
                        // Integration runs for every listed sample before the single Calibrate
                        // call that follows.
                        batch.GetSample(sampleId).Integrate(true);
                    }
                }
                // compoundIds or sampleIds may be null here when only the other one was given.
                batch.Calibrate(compoundIds, levelConcentrations, sampleIds, averageCalibration);
            }
            return null;
        }

        /// <summary>
        /// Gets the parameter list for this command.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters()
        {
            object[] parameters = new object[5];
            parameters[0] = batchId;
            parameters[1] = compoundIds;
            parameters[2] = levelConcentrations;
            parameters[3] = sampleIds;
            parameters[4] = averageCalibration;
            return parameters;
        }

        public override string GetActionString()
        {
            string actionString = null;
            // Uses the same test as Do, so the whole-batch case gets one fixed text.
            if (compoundIds == null && sampleIds == null)
            {
                actionString = ActionStrings.CmdCalibrateBatch;
            }
            else
            {
                string compoundNames = String.Empty;
                try
                {
                    // The text is built from the active batch at the time the string is requested,
                    // since the command keeps only ids.
                    foreach (Int16 sampleId in sampleIds)
                    {
                        Sample sample = BatchAnalysisContext.GetActiveBatch().GetSample(sampleId);
                        string levelName = sample.SampleRow.IsLevelNameNull() ? "" : sample.SampleRow.LevelName;
                        string sampleType = sample.SampleRow.IsSampleTypeNull() ? "" : sample.SampleRow.SampleType;
                        string dataFileName = sample.SampleRow.IsDataFileNameNull() ? "" : sample.SampleRow.DataFileName;

                        // Builds a braced list: ids {1, 2} named A and B give "{" + A +
                        // ValueListSeparator + B + "}". A compound whose name is null adds no
                        // text, but its separator or closing brace is still appended.
                        StringBuilder sb = new StringBuilder("{");
                        for (int i = 0; i < compoundIds.Length; i++)
                        {
                            QuantitationDataSet.TargetCompoundRow compound = sample.GetCompound(compoundIds[i]).CompoundRow;

                            if (!compound.IsCompoundNameNull())
                                sb.Append(compound.CompoundName);
                            sb.Append((i + 1) < compoundIds.Length ? ActionStrings.ValueListSeparator : "}");
                        }
                        compoundNames = sb.ToString();

                        // Template choice: no level concentrations and no averaging means replace,
                        // no level concentrations with averaging means average, and any level
                        // concentrations mean add, whatever averageCalibration is.
                        if (levelConcentrations == null && !averageCalibration)
                        {
                            // Each sample's text is appended directly after the previous one with
                            // no separator. Starting from null, the first += yields just that
                            // text, and an empty sampleIds array leaves the result null.
                            actionString += String.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdCalibrateReplaceCalibration, levelName, sampleType, dataFileName, compoundNames);
                        }
                        else if (levelConcentrations == null && averageCalibration)
                        {
                            actionString += String.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdCalibrateAverageCalibration, levelName, sampleType, dataFileName, compoundNames);
                        }
                        else if (levelConcentrations != null)
                        {
                            actionString += String.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdCalibrateAddCalibration, levelName, sampleType, dataFileName, compoundNames);
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception in the loop discards the text built so far and returns one
                    // generic string.
                    actionString = ActionStrings.CmdCalibrateUnknown;
                }
            }
            return actionString;
        }

        #endregion
    }
}
