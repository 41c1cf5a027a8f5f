/*
 * Averages qualifier ion ratios over the calibration and/or QC samples of a batch and writes the
 * result into the method through the compound setup of the method setup session. Three convenience
 * constructors fill in -1 for the compound and/or qualifier, and choose calibrations without QCs.
 * The CommandEntry constructor takes every value explicitly. GetActionString builds a description
 * from the chosen sample set and from the compound and qualifier rows of the method data set. In
 * that description, -1 is read as all compounds or all qualifiers.
 */
using System;
using System.Globalization;

using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using CommandModel.Model;

    [CommandClass("QuantAverageQualifierRatio")]
    public class CmdAverageQualifierRatios : AppCommandBase
    {
        private short batchId;
        private short compoundId;
        private short qualifierId;
        private bool useQCs;
        private bool useCals;

        /// <summary>
        /// Defaults: compound -1, qualifier -1, calibrations used, QCs not used.
        /// </summary>
        public CmdAverageQualifierRatios(AppCommandContext context, short batchId)
            : this(context, batchId, -1, -1, true, false)
        {
        }

        public CmdAverageQualifierRatios(AppCommandContext context, short batchId, short compoundId)
            : this(context, batchId, compoundId, -1, true, false)
        {
        }

        public CmdAverageQualifierRatios(AppCommandContext context, short batchId, short compoundId, short qualifierId)
            : this(context, batchId, compoundId, qualifierId, true, false)
        {
        }
        /// <summary>
        /// The argument order after the context, ending in useCals then useQCs, is the same order
        /// GetParameters returns, so the two stay in step.
        /// </summary>
        [CommandEntry]
        public CmdAverageQualifierRatios(AppCommandContext context, short batchId, short compoundId, short qualifierId, bool useCals, bool useQCs)
            : base(context)
        {
            this.batchId = batchId;
            this.compoundId = compoundId;
            this.qualifierId = qualifierId;
            this.useCals = useCals;
            this.useQCs = useQCs;
        }

        public override CommandType Type
        {
            get { return CommandType.MethodUpdating; }
        }

        public override object Do()
        {
            // Samples are read from the batch data set of the context, while the method is updated
            // through the session. No session is started here.
            MethodSetupSession.GetInstance(Context).CompoundSetup.AverageQualifierRatios(Context.BatchDataSet, batchId, compoundId, qualifierId, useCals, useQCs);

            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] { batchId, compoundId, qualifierId, useCals, useQCs };
        }

        public override string GetActionString()
        {
            string result = null;
            string samplesSelected = null;

            // The sample wording is chosen as follows. Cals with QCs gives the combined text, and
            // cals alone gives the cal text. Any case without cals gives the QC text, including
            // useCals false with useQCs false.
            if(useCals)
            {
                if (useQCs)
                {
                    samplesSelected = ActionStrings.AverageSampleSelection_QCandCal;
                } else
                {
                    samplesSelected = ActionStrings.AverageSampleSelection_Cal;
                }
            } else
            {
                samplesSelected = ActionStrings.AverageSampleSelection_QC;
            }

            if (-1 == compoundId)
            {
                result = String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdAverageAllQualifierRatios, samplesSelected);
            }
            else
            {
                try
                {
                    if (-1 == qualifierId)
                    {
                        // Method rows are addressed with batch and sample IDs of -1. If the row is
                        // missing, the call on a null row throws and the catch below handles it.
                        string compoundName = Context.MethodDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(-1, -1, compoundId).GetCompoundName();
                        result = String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdAverageQualifierRatiosForCompound, compoundName, samplesSelected);
                    }
                    else
                    {
                        // A null Transition becomes an empty string so the format still succeeds.
                        // The compound name comes from the parent compound row.
                        QuantitationDataSet.TargetQualifierRow row =
                            Context.MethodDataSet.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(-1, -1, compoundId, qualifierId);
                        string transition = (row.IsTransitionNull()) ? String.Empty : row.Transition;
                        string compoundName = row.TargetCompoundRowParent.GetCompoundName();
                        result = String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdAverageQualifierRatios, transition, compoundName, samplesSelected);
                    }
                }
                catch (System.Exception)
                {
                    // Any failure in either lookup falls back to the unknown text, so building the
                    // description does not throw from these lookups.
                    result = String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdAverageQualifierRatiosUnknown, samplesSelected);
                }
            }
            return result;
        }
    }
}
