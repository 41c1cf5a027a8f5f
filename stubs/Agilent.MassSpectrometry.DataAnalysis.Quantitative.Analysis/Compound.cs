// Stands in for the Quant analysis engine's compound: integration of its quantifier and qualifier ions and its
// quantitation (response, response ratio to the internal standard, concentration from the calibration curve of
// 014 CalibrationCurveFit over 026 CurveFit).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;

    public class Compound
    {
        private readonly Sample m_sample;
        private readonly QuantitationDataSet.TargetCompoundRow m_row;
        private readonly QuantifierIon m_quantifier;
        private readonly Dictionary<short, QualifierIon> m_qualifiers = new Dictionary<short, QualifierIon>();

        public Compound(Sample sample, QuantitationDataSet.TargetCompoundRow row)
        {
            m_sample = sample;
            m_row = row;
            m_quantifier = new QuantifierIon(this);
        }

        public Sample Sample { get { return m_sample; } }

        public QuantitationDataSet.TargetCompoundRow CompoundRow { get { return m_row; } }

        public QuantifierIon Quantifier { get { return m_quantifier; } }

        public bool IsISTD { get { return !m_row.IsISTDFlagNull() && m_row.ISTDFlag; } }

        public bool HasISTD()
        {
            return !m_row.IsISTDCompoundIDNull() && m_row.ISTDCompoundID >= 0 && m_row.ISTDCompoundID != m_row.CompoundID;
        }

        public QualifierIon GetQualifier(short qualifierId)
        {
            QualifierIon ion;
            if (!m_qualifiers.TryGetValue(qualifierId, out ion))
            {
                QuantitationDataSet.TargetQualifierRow row = m_sample.Batch.DataSet.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(
                    m_row.BatchID, m_row.SampleID, m_row.CompoundID, qualifierId);
                if (row == null)
                    throw new ApplicationCommandException("Qualifier " + qualifierId + " is not in compound " + m_row.CompoundID + ".");
                m_qualifiers[qualifierId] = ion = new QualifierIon(this, row);
            }
            return ion;
        }

        public QualifierIon[] GetQualifiers()
        {
            return m_sample.Batch.DataSet.TargetQualifier.Where(q => q.RowState != System.Data.DataRowState.Deleted && q.BatchID == m_row.BatchID
                && q.SampleID == m_row.SampleID && q.CompoundID == m_row.CompoundID).Select(q => GetQualifier(q.QualifierID)).ToArray();
        }

        /// <summary>Integrates the quantifier, then the qualifiers; with reintegrate false a manual peak is kept.</summary>
        public void Integrate(bool reintegrate)
        {
            if (reintegrate || !m_quantifier.IsManuallyIntegrated)
                m_quantifier.Integrate();
            foreach (QualifierIon qualifier in GetQualifiers())
            {
                if (reintegrate || !qualifier.IsManuallyIntegrated)
                    qualifier.Integrate();
            }
        }

        /// <summary>
        /// Sets the primary peak's response ratio and concentrations and the qualifier ratios. The concentration comes
        /// from the compound's calibration curve (relative to its internal standard when it has one); without a
        /// curve (fewer than two enabled levels with responses) it stays empty.
        /// </summary>
        public void Quantitate()
        {
            QuantitationDataSet.PeakRow peak = m_quantifier.PeakRow;
            foreach (QualifierIon qualifier in GetQualifiers())
                qualifier.UpdateRatio(m_quantifier.Response);
            if (peak == null)
                return;
            double response = m_quantifier.Response;
            double x = response;
            double istdConcentration = 1.0;
            bool relative = HasISTD();
            if (relative)
            {
                Compound istd = m_sample.GetCompound(m_row.ISTDCompoundID);
                double istdResponse = istd.Quantifier.Response;
                if (istdResponse == 0.0)
                {
                    peak.SetCalculatedConcentrationNull();
                    peak.SetFinalConcentrationNull();
                    return;
                }
                x = response / istdResponse;
                peak.ResponseRatio = x;
                istdConcentration = istd.CompoundRow.IsISTDConcentrationNull() ? 1.0 : istd.CompoundRow.ISTDConcentration;
            }
            if (m_sample.Batch.DataSet.GetCalReferenceCompoundRow(m_row).GetCalRows().Count(l => !l.IsLevelEnableNull() && l.LevelEnable
                && !l.IsLevelResponseNull() && !l.IsLevelConcentrationNull()) < 2)
            {
                peak.SetCalculatedConcentrationNull();
                peak.SetFinalConcentrationNull();
                return;
            }
            CalibrationCurveFit fit = new CalibrationCurveFit(m_row, relative);
            fit.DoFit();
            m_row.CurveFitR2 = fit.R2;
            double concentration = fit.GetCurveFitXValue(x) * (relative ? istdConcentration : 1.0);
            peak.CalculatedConcentration = concentration;
            QuantitationDataSet.BatchRow sampleRow = m_sample.SampleRow;
            peak.FinalConcentration = concentration * (sampleRow.IsDilutionNull() ? 1.0 : sampleRow.Dilution);
        }
    }
}
