/*
 * Resets one qualifier of one sample to unmodified integration parameters. Do asks the batch data
 * set for compound rows that still have unmodified parameters, takes the first one, and copies the
 * same qualifier's IntegrationParameters from that sample. It then clears the
 * IntegrationParametersModified flag, even when no source was found. Both changes go through
 * CmdSetTargetQualifierAttribute. GetParameters and GetActionString describe the command from the
 * stored row id.
 */
using System;
using System.Globalization;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Restores a qualifier's integration parameters from the same qualifier of a sample whose compound still has
    /// unmodified integration parameters (run by CmdRestoreIntegrationParameters for each qualifier).
    /// </summary>
    [CommandClass("RestoreQualifierIntegrationParameters")]
    public sealed class CmdRestoreQualifierIntegrationParameters : AppCommandBase
    {
        /// <summary>
        /// Holds the four IDs given to the constructor as one id, which Do, GetParameters and
        /// GetActionString all read.
        /// </summary>
        private TargetQualifierRowId qualifierRowId;

        [CommandEntry]
        public CmdRestoreQualifierIntegrationParameters(AppCommandContext context, short batchId, short sampleId, short compoundId, short qualifierId)
            : base(context)
        {
            qualifierRowId = new TargetQualifierRowId(batchId, sampleId, compoundId, qualifierId);
        }

        public override CommandType Type
        {
            get { return CommandType.MethodUpdating; }
        }

        public override object Do()
        {
            // The lookup uses only batch and compound, so any sample of the batch can serve as the
            // source.
            QuantitationDataSet.TargetCompoundRow[] methodCompoundRows =
                Context.BatchDataSet.FindCompoundRowsWithUnmodifiedIntegrationParameters(qualifierRowId.BatchId, qualifierRowId.CompoundId);
            // A null or empty result leaves source null. Otherwise the first row's batch and
            // sample IDs are joined with this qualifier's compound and qualifier IDs. For example,
            // if the first row is sample 7, compound 5 with qualifier 2 reads the qualifier row
            // (batch, 7, 5, 2).
            QuantitationDataSet.TargetQualifierRow source = (null == methodCompoundRows || 0 == methodCompoundRows.Length) ? null
                : Context.BatchDataSet.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(methodCompoundRows[0].BatchID,
                    methodCompoundRows[0].SampleID, qualifierRowId.CompoundId, qualifierRowId.QualifierId);
            if (null != source)
            {
                // The qualifier chromatogram's peak list is dropped before its parameters change,
                // so peaks found under the modified parameters are not kept.
                BatchAnalysisContext.GetQualifier(qualifierRowId).Chromatogram.PeakList = null;
                // A null IntegrationParameters column on the source is passed on as null, because
                // reading the typed property is guarded by IsIntegrationParametersNull.
                new CmdSetTargetQualifierAttribute(Context, qualifierRowId.BatchId, qualifierRowId.SampleId, qualifierRowId.CompoundId,
                    qualifierRowId.QualifierId, "IntegrationParameters", source.IsIntegrationParametersNull() ? null : source.IntegrationParameters).Do();
            }
            // This call is outside the if, so the modified flag is cleared even when no source
            // qualifier exists.
            new CmdSetTargetQualifierAttribute(Context, qualifierRowId.BatchId, qualifierRowId.SampleId, qualifierRowId.CompoundId,
                qualifierRowId.QualifierId, "IntegrationParametersModified", false).Do();
            return null;
        }

        public override object[] GetParameters()
        {
            // Returns the IDs in the same order as the constructor takes them.
            return new object[] { qualifierRowId.BatchId, qualifierRowId.SampleId, qualifierRowId.CompoundId, qualifierRowId.QualifierId };
        }

        public override string GetActionString()
        {
            // Any failure in the row lookup, the cast or the parent navigation below falls through
            // to the catch.
            try
            {
                QuantitationDataSet.TargetQualifierRow qualifierRow = (QuantitationDataSet.TargetQualifierRow)qualifierRowId.FindRow(Context.BatchDataSet);
                // A null transition, or a null data file name below, becomes an empty string in
                // the text.
                string transition = qualifierRow.IsTransitionNull() ? String.Empty : qualifierRow.Transition;
                string dataFileName = qualifierRow.TargetCompoundRowParent.BatchRowParent.IsDataFileNameNull() ? String.Empty
                    : qualifierRow.TargetCompoundRowParent.BatchRowParent.DataFileName;
                return String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdRestoreQualifierIntegrationParameters,
                    transition, qualifierRow.TargetCompoundRowParent.GetCompoundName(), dataFileName);
            }
            catch (Exception)
            {
                // Falls back to the raw IDs, qualifier first. For example, qualifier 2, compound 5
                // and sample 3 fill {0}, {1} and {2}.
                return String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdRestoreQualifierIntegrationParametersUnknown,
                    qualifierRowId.QualifierId, qualifierRowId.CompoundId, qualifierRowId.SampleId);
            }
        }
    }
}
