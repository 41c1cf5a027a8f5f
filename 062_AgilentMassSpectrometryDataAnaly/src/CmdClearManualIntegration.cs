/*
 * Clears manual integration on a list of ions in one batch. Each ion is picked by the entries at
 * the same index of three parallel arrays: sample id, compound id and optional qualifier id. A
 * null qualifier id targets the compound's quantifier ion and a value targets that qualifier ion;
 * either ion is cast to MeasuredIon before clearing. GetActionString walks the same arrays and
 * concatenates one description per entry, each with its own fallback. The command reports itself
 * as not reversible.
 */
using System;
using System.Globalization;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    [CommandClass("QuantClearManualIntegration")]
    public sealed class CmdClearManualIntegration : AppCommandBase
    {
        private Int16 m_batchId;
        private Int16[] m_sampleIds;
        private Int16[] m_compoundIds;
        /// <summary>
        /// A null entry means the quantifier of the compound at the same index, rather than a
        /// qualifier.
        /// </summary>
        private Int16?[] m_qualifierIds;

        [CommandEntry]
        public CmdClearManualIntegration(AppCommandContext context, Int16 batchId, Int16[] sampleIds, Int16[] compoundIds, Int16?[] qualifierIds)
            : base(context)
        {
            this.m_batchId = batchId;
            this.m_sampleIds = sampleIds;
            this.m_compoundIds = compoundIds;
            this.m_qualifierIds = qualifierIds;
        }

        public override CommandType Type
        {
            get
            {
                return CommandType.AppCommand;
            }
        }

        public override bool Reversible
        {
            get
            {
                return false;
            }
        }

        public override object Do()
        {
            Context.PrepareForQuantitation(m_batchId);
            // The count comes from m_sampleIds alone, so m_compoundIds and m_qualifierIds must be
            // at least as long or indexing throws. Entries already cleared stay cleared if a later
            // one fails.
            int listCount = m_sampleIds.Length;
            for (int i = 0; i < listCount; i++)
            {
                Int16 sampleId = m_sampleIds[i];
                Int16 compoundId = m_compoundIds[i];
                Int16? qualifierId = m_qualifierIds[i];
                if (!qualifierId.HasValue)
                {
                    // Each ion is found through a row id built from m_batchId plus this entry's
                    // ids.
                    TargetCompoundRowId compoundRowId = new TargetCompoundRowId(m_batchId, sampleId, compoundId);
                    // An ion whose runtime type is not MeasuredIon throws InvalidCastException
                    // here and stops the loop.
                    MeasuredIon ion = (MeasuredIon)BatchAnalysisContext.GetCompound(compoundRowId).Quantifier;
                    ion.ClearManualIntegration();
                }
                else
                {
                    TargetQualifierRowId qualifierRowId = new TargetQualifierRowId(m_batchId, sampleId, compoundId, qualifierId.Value);
                    MeasuredIon ion = (MeasuredIon)BatchAnalysisContext.GetQualifier(qualifierRowId);
                    ion.ClearManualIntegration();
                }
            }
            return null;
        }

        public override object[] GetParameters()
        {
            object[] parameters = new object[]
            {
                this.m_batchId,
                this.m_sampleIds,
                this.m_compoundIds,
                this.m_qualifierIds
            };
            return parameters;
        }

        public override string GetActionString()
        {
            string actionString = null;
            // Uses the same parallel indexing as Do; an exception outside the helpers, such as one
            // from a short array, is not caught here.
            int listCount = m_sampleIds.Length;
            for (int i = 0; i < listCount; i++)
            {
                Int16 sampleId = m_sampleIds[i];
                Int16 compoundId = m_compoundIds[i];
                if (!m_qualifierIds[i].HasValue)
                {
                    TargetCompoundRowId compoundRowId = new TargetCompoundRowId(m_batchId, sampleId, compoundId);
                    // Each entry's text is appended directly, so one failed lookup switches only
                    // that entry to its fallback.
                    actionString += GetActionStringForCompound(i, compoundRowId);
                }
                else
                {
                    Int16 qualifierId = m_qualifierIds[i].Value;
                    TargetQualifierRowId qualifierRowId = new TargetQualifierRowId(m_batchId, sampleId, compoundId, qualifierId);
                    actionString += GetActionStringForQualifier(i, qualifierRowId);
                }
            }
            return actionString;
        }

        /// <summary>
        /// Describes a quantifier clear by compound name and data file; i is used only in the
        /// fallback.
        /// </summary>
        private string GetActionStringForCompound(int i, TargetCompoundRowId compoundRowId)
        {
            string actionString = null;
            try
            {
                Compound compound = BatchAnalysisContext.GetCompound(compoundRowId);
                String compoundName = compound.CompoundRow.CompoundName;
                String dataFileName = compound.Sample.SampleRow.DataFileName;
                actionString = String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdClearManualIntegration, compoundName, dataFileName);
            }
            catch
            {
                // m_qualifierIds[i] is null on this path, and String.Format renders a null
                // argument as empty text, so the fallback shows only the compound and sample ids.
                actionString = String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdClearManualIntegrationUnknown, m_qualifierIds[i], compoundRowId.CompoundId, compoundRowId.SampleId);
            }
            return actionString;
        }

        /// <summary>
        /// Describes a qualifier clear by transition, compound name and data file; a null
        /// transition is shown as empty text.
        /// </summary>
        private string GetActionStringForQualifier(int i, TargetQualifierRowId qualifierRowId)
        {
            string actionString = null;
            try
            {
                QualifierIon qualifier = BatchAnalysisContext.GetQualifier(qualifierRowId);
                string transitionText;
                if (qualifier.TargetQualifierRow.IsTransitionNull())
                {
                    transitionText = string.Empty;
                }
                else
                {
                    transitionText = qualifier.TargetQualifierRow.Transition;
                }
                String compoundName = qualifier.Compound.CompoundRow.CompoundName;
                String dataFileName = qualifier.Compound.Sample.SampleRow.DataFileName;
                actionString = String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdClearQualifierManualIntegration, transitionText, compoundName, dataFileName);
            }
            catch
            {
                // The fallback takes all three ids from the row id.
                actionString = String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdClearManualIntegrationUnknown, qualifierRowId.QualifierId, qualifierRowId.CompoundId, qualifierRowId.SampleId);
            }
            return actionString;
        }

        #region Properties

        /// <summary>
        /// These read-only properties expose the constructor's arrays themselves, not copies.
        /// </summary>
        public Int16 BatchId
        {
            get { return m_batchId; }
        }

        public Int16[] SampleIds
        {
            get { return m_sampleIds; }
        }

        public Int16[] CompoundIds
        {
            get { return m_compoundIds; }
        }

        public Int16?[] QualifierIds
        {
            get { return m_qualifierIds; }
        }

        #endregion

    }
}
