/*
 * Sets or restores the integrator of one target compound row. Each command is built from
 * CmdSetTargetCompoundAttribute sub-commands that are created in the constructor and run in Do.
 * CmdSetIntegrator writes the Integrator column and, when the row's IntegrationParametersModified
 * flag is not already true, also sets that flag true. CmdRestoreIntegrationParameters finds method
 * compound rows whose parameters are unmodified, copies the integrator and parameter XML back,
 * clears the modified flag and then restores each qualifier with
 * CmdRestoreQualifierIntegrationParameters. Each command disposes its own sub-commands.
 */
using System;
using System.Globalization;
using System.Collections.Generic;

using Agilent.CommonUtilities.Utilities;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using CommandModel.Model;

    [CommandClass("SetIntegrator")]
    public sealed class CmdSetIntegrator : AppCommandBase
    {
        /// <summary>
        /// Batch, sample and compound IDs of the target row. GetParameters returns them too.
        /// </summary>
        private TargetCompoundRowId compoundRowId;
        private string integrator;
        /// <summary>
        /// Null when a null integrator was passed. That makes Do a no-op and makes GetActionString
        /// return null.
        /// </summary>
        private CmdSetTargetCompoundAttribute cmdSetIntegrator;
        private CmdSetTargetCompoundAttribute cmdSetIntegrationParamsModified;

        /// <summary>
        /// Constructor that initializes the class instance.
        /// </summary>
        /// <param name="context">The working application command context.</param>
        /// <param name="integrator">Integrator</param>
        [CommandEntry]
        public CmdSetIntegrator(AppCommandContext context, short batchId, short sampleId, short compoundId, string integrator)
            : base(context)
        {
            compoundRowId = new TargetCompoundRowId(batchId, sampleId, compoundId);
            this.integrator = integrator;

            // A null integrator builds no sub-commands at all.
            if (integrator != null)
            {
                cmdSetIntegrator = new CmdSetTargetCompoundAttribute(context, batchId, sampleId, compoundId, "Integrator", integrator, false);

                QuantitationDataSet.TargetCompoundRow compoundRow = (QuantitationDataSet.TargetCompoundRow)
                    compoundRowId.FindRow(Context.BatchDataSet);

                // The flag sub-command is built only when the row exists now and its flag is null
                // or false. The check happens at construction, not in Do. For example, a row whose
                // flag is already true gets only the integrator change.
                if(null != compoundRow)
                {
                    if(compoundRow.IsIntegrationParametersModifiedNull() || !compoundRow.IntegrationParametersModified)
                    {
                        cmdSetIntegrationParamsModified = new CmdSetTargetCompoundAttribute(context, batchId, sampleId, compoundId, "IntegrationParametersModified", true, false);
                    }
                }
            }
        }

        /// <summary>
        /// cmdSetIntegrationParamsModified can exist only when cmdSetIntegrator does, so it is
        /// disposed inside the same branch.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && null != cmdSetIntegrator)
            {
                cmdSetIntegrator.Dispose();
                cmdSetIntegrator = null;

                if (null != cmdSetIntegrationParamsModified)
                {
                    cmdSetIntegrationParamsModified.Dispose();
                    cmdSetIntegrationParamsModified = null;
                }
            }
            base.Dispose(disposing);
        }

        public override CommandType Type
        {
            get { return CommandType.MethodUpdating; }
        }

        public override object Do()
        {
            if(null != cmdSetIntegrator)
            {
                try
                {
                    // The batch is marked dirty before the integrator write. The finally block
                    // still sets the modified flag if that write throws, and the exception then
                    // propagates.
                    Context.SetBatchDirty(compoundRowId.BatchId, true);
                    cmdSetIntegrator.Do();
                }
                finally
                {
                    if(null != cmdSetIntegrationParamsModified)
                    {
                        cmdSetIntegrationParamsModified.Do();
                    }
                }
            }
            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] { compoundRowId.BatchId, compoundRowId.SampleId, compoundRowId.CompoundId, integrator };
        }

        public override string GetActionString()
        {
            if(null != cmdSetIntegrator)
            {
                return cmdSetIntegrator.GetActionString();
            }
            return null;//must be a command with no effect
        }
    }

    [CommandClass("RestoreIntegrationParameters")]
    public sealed class CmdRestoreIntegrationParameters : AppCommandBase
    {
        private TargetCompoundRowId compoundRowId;
        private CmdSetTargetCompoundAttribute cmdSetIntegrator;
        private CmdSetTargetCompoundAttribute cmdSetIntegrationParams;
        private CmdSetTargetCompoundAttribute cmdSetIntegrationParamsModifiedFalse;
        /// <summary>
        /// Set only when the constructor found method rows with unmodified parameters. It guards
        /// both Do and Dispose, because the integrator and parameter sub-commands are null
        /// otherwise.
        /// </summary>
        private bool foundMethodCompound = false;
        /// <summary>
        /// Qualifier IDs of the batch compound row, collected at construction. It stays null when
        /// no method row was found, and in that case Do throws before reading it.
        /// </summary>
        List<short> qualifiersToRestore;

        /// <summary>
        /// Constructor that initializes the class instance.
        /// </summary>
        /// <param name="context">The working application command context.</param>
        [CommandEntry]
        public CmdRestoreIntegrationParameters(AppCommandContext context, short batchId, short sampleId, short compoundId)
            : base(context)
        {
            compoundRowId = new TargetCompoundRowId(batchId, sampleId, compoundId);

            // Rows are looked up by batch and compound only, and the first row returned supplies
            // the values to restore.
            QuantitationDataSet.TargetCompoundRow[] methodCompoundRows = context.BatchDataSet.FindCompoundRowsWithUnmodifiedIntegrationParameters(batchId, compoundId);

            if (null != methodCompoundRows && 0 != methodCompoundRows.Length)
            {
                // Clear the cached peaks so they are recomputed with the restored parameters.
                BatchAnalysisContext.GetCompound(new TargetCompoundRowId(batchId, sampleId, compoundId)).Quantifier
                    .Chromatogram.PeakList = null;

                foundMethodCompound = true;
                cmdSetIntegrator = new CmdSetTargetCompoundAttribute(context, batchId, sampleId, compoundId,
                    "Integrator", methodCompoundRows[0].Integrator, false);
                // A null IntegrationParameters value is passed on as null instead of being read,
                // because reading a null typed column throws.
                string integrationParameterXml = (methodCompoundRows[0].IsIntegrationParametersNull()) ? null : methodCompoundRows[0].IntegrationParameters;
                cmdSetIntegrationParams = new CmdSetTargetCompoundAttribute(context, batchId, sampleId, compoundId,
                    "IntegrationParameters", integrationParameterXml, false);
                this.qualifiersToRestore = GetQualifiersToRestore(methodCompoundRows[0]);
            }
            // Built whatever the lookup found, so Do and Dispose can always use it.
            cmdSetIntegrationParamsModifiedFalse = new CmdSetTargetCompoundAttribute(context, batchId, sampleId, compoundId,
                "IntegrationParametersModified", false, false);
        }

        /// <summary>
        /// Returns every qualifier ID of the batch compound row, but only when that row exists and
        /// has an Integrator value; otherwise the list is empty. methodCompoundRow is checked for
        /// null but not read further.
        /// </summary>
        private List<short> GetQualifiersToRestore(QuantitationDataSet.TargetCompoundRow methodCompoundRow)
        {
            List<short> qualifierIds = new List<short>();

            if (null != methodCompoundRow)
            {
                QuantitationDataSet.TargetCompoundRow batchCompoundRow = (QuantitationDataSet.TargetCompoundRow)
                    compoundRowId.FindRow(Context.BatchDataSet);
                if ((null != batchCompoundRow) && !batchCompoundRow.IsIntegratorNull())
                {
                    foreach (QuantitationDataSet.TargetQualifierRow qualifierRow in batchCompoundRow.GetTargetQualifierRows())
                    {
                        qualifierIds.Add(qualifierRow.QualifierID);
                    }
                }
            }

            return qualifierIds;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (foundMethodCompound)
                {
                    cmdSetIntegrator.Dispose();
                    cmdSetIntegrator = null;

                    cmdSetIntegrationParams.Dispose();
                    cmdSetIntegrationParams = null;
                }

                cmdSetIntegrationParamsModifiedFalse.Dispose();
                cmdSetIntegrationParamsModifiedFalse = null;
            }

            base.Dispose(disposing);
        }

        public override CommandType Type
        {
            get { return CommandType.MethodUpdating; }
        }

        /// <summary>
        /// Order of steps: prepare quantitation for the batch, clear the modified flag, restore the
        /// integrator and parameters, then restore the qualifiers. The flag is cleared before the
        /// method-row check, so when no method row exists the flag is already false by the time the
        /// exception is thrown.
        /// </summary>
        public override object Do()
        {
            Context.PrepareForQuantitation(compoundRowId.BatchId);

            cmdSetIntegrationParamsModifiedFalse.Do();

            if (foundMethodCompound)
            {
                try
                {
                    cmdSetIntegrator.Do();
                }
                catch
                {
                    // Ignore any errors - parameters are more important to restore, later.
                }

                // A failure while writing the parameters is rethrown carrying only its message, so
                // the qualifiers are then not restored.
                try
                {
                    cmdSetIntegrationParams.Do();
                }
                catch (Exception ex)
                {
                    // The exception here is very important as the underlying error is distinctive
                    throw new ApplicationCommandException(ex.Message);
                }
            }
            else
            {
                QuantitationDataSet.TargetCompoundRow compoundRow = (QuantitationDataSet.TargetCompoundRow)
                    compoundRowId.FindRow(Context.BatchDataSet);

                // The message names the compound when the batch row exists; otherwise it falls
                // back to the numeric compound ID.
                if(null != compoundRow)
                {
                    throw new ApplicationCommandException(String.Format(CultureInfo.CurrentUICulture, ExceptionMessages.FailedToFindUnmodifiedIntegrationMethod, compoundRow.CompoundName));
                }
                throw new ApplicationCommandException(String.Format(CultureInfo.CurrentUICulture, ExceptionMessages.FailedToFindUnmodifiedIntegrationMethod, compoundRowId.CompoundId));
            }

            RestoreQualifiers();

            return null;
        }

        /// <summary>
        /// Runs a new qualifier restore command for each stored ID in turn. An exception from one
        /// stops the rest.
        /// </summary>
        private void RestoreQualifiers()
        {
            foreach (short qualifierId in qualifiersToRestore)
            {
                CmdRestoreQualifierIntegrationParameters cmd = new CmdRestoreQualifierIntegrationParameters(
                    Context, compoundRowId.BatchId, compoundRowId.SampleId, compoundRowId.CompoundId, qualifierId);
                cmd.Do();
            }
        }

        public override object[] GetParameters()
        {
            return new object[] { compoundRowId.BatchId, compoundRowId.SampleId, compoundRowId.CompoundId };
        }

        public override string GetActionString()
        {
            string result = null;
            try
            {
                QuantitationDataSet.TargetCompoundRow compoundRow = (QuantitationDataSet.TargetCompoundRow)
                    compoundRowId.FindRow(Context.BatchDataSet);
                string compoundName = compoundRow.GetCompoundName();
                // A null data file name on the parent batch row becomes an empty string.
                string dataFileName = (compoundRow.BatchRowParent.IsDataFileNameNull()) ? String.Empty : compoundRow.BatchRowParent.DataFileName;
                result = String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdRestoreIntegrationParameters, compoundName, dataFileName);
            }
            catch (System.Exception)
            {
                // Any failure, such as a missing row, gives the unknown text built from the
                // compound and sample IDs.
                result = String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdRestoreIntegrationParametersUnknown, compoundRowId.CompoundId, compoundRowId.SampleId);
            }
            return result;
        }
    }
}
