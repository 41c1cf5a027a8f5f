/*
 * Zeroes out (hides) detected peaks for a batch of items given as parallel arrays, where entry i
 * names a sample, a compound and optionally a qualifier or peak. Do marks the batch dirty, then
 * walks the arrays and sends each item either to the compound's quantifier or to the qualifier ion
 * found through BatchAnalysisContext. GetActionString walks the same arrays to build a
 * description. It falls back to raw ids for any item whose compound or qualifier cannot be found.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Globalization;
    using Agilent.MassSpectrometry.CommandModel;
    using Agilent.MassSpectrometry.CommandModel.Model;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;

    /// <summary>
    /// command to hide a peak when it is not to be detected or quantified in a sample.
    /// The hidden state of the peak is saved automatically in the sample dataset as Hidden field.
    /// </summary>
    [CommandClass("QuantZeroOutPeak")]
    public class CmdZeroOutPeak : AppCommandBase
    {
        private short m_batchId;
        private short[] m_sampleIds;
        private short[] m_compoundIds;
        private short[] m_peakIds;
        /// <summary>
        /// A null entry means item i targets the compound's quantifier peak rather than a
        /// qualifier.
        /// </summary>
        private short?[] m_qualifierIds;

        /// <summary>
        /// ctor 
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sampleIds">ids of samples</param>
        /// <param name="compoundIds">ids of compounds</param>        
        /// <param name="qualifierIds">array of qualifierIDs; array item can be null for compounds</param>
        [CommandEntry]
        public CmdZeroOutPeak(AppCommandContext context, short batchId, short[] sampleIds, short[] compoundIds, short?[] qualifierIds)
            : this(context, batchId, sampleIds, compoundIds, null, qualifierIds)
        {
            m_batchId = batchId; 
            m_sampleIds = sampleIds;
            m_compoundIds = compoundIds;
            // With no peak ids, Do calls the parameterless ZeroOutPeak on each quantifier.
            m_peakIds = null;
            m_qualifierIds = qualifierIds;

        }

        /// <summary>
        /// ctor 
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sampleIds">ids of samples</param>
        /// <param name="compoundIds">ids of compounds</param>        
        /// <param name="qualifierIds">array of qualifierIDs; array item can be null for compounds</param>
        public CmdZeroOutPeak(AppCommandContext context, short batchId, short[] sampleIds, short[] compoundIds, short[] peakIds, short?[] qualifierIds)
            : base(context)
        {
            m_batchId = batchId;
            m_sampleIds = sampleIds;
            m_compoundIds = compoundIds;
            m_peakIds = peakIds;
            m_qualifierIds = qualifierIds;

        }

        /// <summary>
        /// get the command Type
        /// </summary>
        public override CommandType Type
        {
            get { return CommandType.DataManipulation; }
        }

        /// <summary>
        /// execute the command
        /// </summary>
        public override object Do()
        {            
            // The batch is flagged dirty before any item is processed, so it stays flagged even if
            // a later item throws.
            this.Context.SetBatchDirty(this.m_batchId, true);

            // m_compoundIds, m_qualifierIds and, when set, m_peakIds are indexed by the same i, so
            // each must be at least as long as m_sampleIds.
            for (int i = 0, n = m_sampleIds.Length; i < n; i++)
            {
                short sampleId = m_sampleIds[i];
                short compoundId = m_compoundIds[i];
                // Example: sampleIds {3,3}, compoundIds {5,5}, qualifierIds {null,2} zeroes
                // compound 5's quantifier peak in sample 3, then the peak of its qualifier 2.
                if (!m_qualifierIds[i].HasValue)
                {
                    try
                    {
                        var row = new TargetCompoundRowId(m_batchId, sampleId, compoundId);
                        // The sample type check runs before any change, so a sample that fails it
                        // is left untouched and the failure is wrapped below.
                        BatchAnalysisContext.GetActiveBatch().CheckSampleTypeForAnalysis(row.SampleId);                        
                        if (m_peakIds == null)
                            BatchAnalysisContext.GetCompound(row).Quantifier.ZeroOutPeak();
                        else
                        {
                            // Peak ids are parallel to the other arrays, so m_peakIds[i] picks the
                            // peak for this sample and compound.
                            BatchAnalysisContext.GetCompound(row).Quantifier.ZeroOutPeak(m_peakIds[i]);
                        }
                    }
                    catch (Exception e)
                    {
                        // Any failure stops the loop at this item; this method does not undo the
                        // items already zeroed out.
                        throw new ApplicationCommandException(ExceptionMessages.ZeroOutPeakFailed, e);
                    }

                }
                else
                {
                    short qualifierId = m_qualifierIds[i].Value;
                    try
                    {
                        var qualifierRowId = new TargetQualifierRowId(m_batchId, sampleId, compoundId, qualifierId);
                        // The qualifier path does the same sample type check as the compound path
                        // before touching the qualifier.
                        BatchAnalysisContext.GetActiveBatch().CheckSampleTypeForAnalysis(sampleId);                        
                        BatchAnalysisContext.GetQualifier(qualifierRowId).ZeroOutPeak();
                    }
                    catch (Exception e)
                    {
                        throw new ApplicationCommandException(ExceptionMessages.ZeroOutPeakFailed, e);
                    }
                }
            }
            

            return null;
        }


        /// <summary>
        /// get the command parameters for serialization
        /// </summary>
        public override object[] GetParameters()
        {
            // m_peakIds is not included, so a command rebuilt from these values goes through the
            // entry constructor with no peak ids.
            return new object[] { m_batchId, m_sampleIds, m_compoundIds, m_qualifierIds };
        }


        /// <summary>
        /// get the command action string
        /// </summary>        
        public override string GetActionString()
        {
            // Starts as null, so an empty m_sampleIds returns null, and item strings are appended
            // with no separator.
            string cmdString = null;
            for (int i = 0, n = m_sampleIds.Length; i < n; i++)
            {
                short sampleId = m_sampleIds[i];
                short compoundId = m_compoundIds[i];
                // Uses the same null test as Do, so each item is described the same way it is
                // executed.
                if (!m_qualifierIds[i].HasValue)
                {
                    var row = new TargetCompoundRowId(m_batchId, sampleId, compoundId);
                    cmdString += GetActionStringForCompound(i, row);
                }
                else
                {
                    short qualifierId = m_qualifierIds[i].Value;
                    var qualifierRowId = new TargetQualifierRowId(m_batchId, sampleId, compoundId, qualifierId);
                    cmdString += GetActionStringForQualifier(i, qualifierRowId);
                }
            }
            return cmdString;
        }

        private string GetActionStringForCompound(int i, TargetCompoundRowId compoundRowId)
        {
            string cmdString = null;
            try
            {
                // Any exception from the lookup or from reading the names drops to the id-based
                // text below.
                Compound compound = BatchAnalysisContext.GetCompound(compoundRowId);
                string compoundName = compound.CompoundRow.CompoundName;
                string sampleName = compound.Sample.SampleRow.DataFileName;
                cmdString = string.Format(CultureInfo.CurrentUICulture,
                    ActionStrings.CmdZeroOutPeak, compoundName, sampleName);
            }
            catch (Exception) // if it fails to find the compound, then describe it by its ids.
            {
                // The fallback passes the compound id before the sample id, matching the format's
                // placeholders.
                cmdString = string.Format(CultureInfo.CurrentUICulture,
                    ActionStrings.CmdZeroOutPeakUnknown, compoundRowId.CompoundId, compoundRowId.SampleId);
            }
            return cmdString;
        }

        private string GetActionStringForQualifier(int i, TargetQualifierRowId qualifierRowId)
        {
            string cmdString = null;
            try
            {
                QualifierIon qualitifierIon = BatchAnalysisContext.GetQualifier(qualifierRowId);
                
                // A qualifier row with no transition contributes an empty string to the text.
                string transition = qualitifierIon.TargetQualifierRow.IsTransitionNull() ? string.Empty : qualitifierIon.TargetQualifierRow.Transition;
                string compoundName = qualitifierIon.Compound.CompoundRow.CompoundName;
                string sampleName = qualitifierIon.Compound.Sample.SampleRow.DataFileName;
                cmdString = string.Format(CultureInfo.CurrentUICulture,
                    ActionStrings.CmdZeroOutQualifierPeak,
                    compoundName, transition, sampleName);
            }
            catch (Exception) // if it fails to find the qualifier, then describe it by its ids.
            {
                // The fallback passes qualifier id, compound id and sample id in that order.
                cmdString = string.Format(CultureInfo.CurrentUICulture,
                    ActionStrings.CmdZeroOutQualifierPeakUnknown, qualifierRowId.QualifierId, qualifierRowId.CompoundId, qualifierRowId.SampleId);
            }
            return cmdString;
        }

    }
}
