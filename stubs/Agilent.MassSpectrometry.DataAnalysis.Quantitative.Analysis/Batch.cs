// Stands in for the Quant analysis engine's batch: runs integration, calibration and quantitation over the
// samples of one batch of the application's BatchDataSet (the rows are the engine's results).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class Batch
    {
        private readonly AppCommandContext m_context;
        private readonly short m_batchId;
        private readonly Dictionary<short, Sample> m_samples = new Dictionary<short, Sample>();

        public Batch(AppCommandContext context, short batchId)
        {
            m_context = context;
            m_batchId = batchId;
        }

        public AppCommandContext Context { get { return m_context; } }

        public short BatchID { get { return m_batchId; } }

        public BatchDataSet DataSet { get { return m_context.BatchDataSet; } }

        public Sample GetSample(short sampleId)
        {
            Sample sample;
            if (!m_samples.TryGetValue(sampleId, out sample) || sample.SampleRow.RowState == System.Data.DataRowState.Detached)
            {
                QuantitationDataSet.BatchRow row = DataSet.Batch.FindByBatchIDSampleID(m_batchId, sampleId);
                if (row == null)
                    throw new ApplicationCommandException("Sample " + sampleId + " is not in batch " + m_batchId + ".");
                m_samples[sampleId] = sample = !row.IsSampleTypeNull() && row.SampleType == Enums.SampleType_Calibration
                    ? new CalibrationSample(this, row) : new Sample(this, row);
            }
            return sample;
        }

        public List<Sample> GetSamples()
        {
            return DataSet.Batch.Where(r => r.RowState != System.Data.DataRowState.Deleted && r.BatchID == m_batchId)
                .OrderBy(r => r.SampleID).Select(r => GetSample(r.SampleID)).ToList();
        }

        /// <summary>The calibration samples whose levels the sample's compounds are calibrated with.</summary>
        public CalibrationSample[] GetCalibrationSamples(Sample sample)
        {
            return GetSamples().OfType<CalibrationSample>().ToArray();
        }

        /// <summary>The samples that take their calibration from the given sample.</summary>
        public Sample[] GetDependentSamples(Sample calibrationSample)
        {
            return GetSamples().Where(s => !s.SampleRow.IsCalibrationReferenceSampleIDNull()
                && s.SampleRow.CalibrationReferenceSampleID == calibrationSample.SampleID).ToArray();
        }

        /// <summary>
        /// A sample with no calibration reference takes the batch's reference sample (the first calibration sample
        /// that is its own reference, else the first calibration sample, else the first sample): the method's
        /// calibration levels are applied to that sample and the others are calibrated by its curve.
        /// </summary>
        internal void SetupCalibrationReferences()
        {
            QuantitationDataSet.BatchRow[] rows = DataSet.Batch.Where(r => r.RowState != System.Data.DataRowState.Deleted && r.BatchID == m_batchId)
                .OrderBy(r => r.SampleID).ToArray();
            if (!rows.Any(r => r.IsCalibrationReferenceSampleIDNull()))
                return;
            Func<QuantitationDataSet.BatchRow, bool> isCalibration = r => !r.IsSampleTypeNull() && r.SampleType == Enums.SampleType_Calibration;
            Func<QuantitationDataSet.BatchRow, bool> isReference = r => !r.IsCalibrationReferenceSampleIDNull() && r.CalibrationReferenceSampleID == r.SampleID;
            QuantitationDataSet.BatchRow reference = rows.FirstOrDefault(r => isCalibration(r) && isReference(r)) ?? rows.FirstOrDefault(isReference)
                ?? rows.FirstOrDefault(isCalibration) ?? rows.First();
            foreach (QuantitationDataSet.BatchRow row in new[] { reference }.Concat(rows).Where(r => r.IsCalibrationReferenceSampleIDNull()).Distinct().ToArray())
                DataSet.SetupCalibrationReference(row, reference);
        }

        /// <summary>Refuses a sample that is not in the batch.</summary>
        public void CheckSampleTypeForAnalysis(short sampleId)
        {
            GetSample(sampleId);
        }

        public void PrepareToEditMethodWithSample(short sampleId)
        {
            GetSample(sampleId);
        }

        /// <summary>Integrates every sample, calibrates from the calibration samples and quantitates every sample.</summary>
        public void Analyze()
        {
            foreach (Sample sample in GetSamples())
                sample.Integrate(false);
            Calibrate(false);
            Quantitate();
        }

        public void Integrate()
        {
            foreach (Sample sample in GetSamples())
                sample.Integrate(true);
        }

        public void Quantitate()
        {
            foreach (Sample sample in GetSamples())
                sample.Quantitate();
        }

        public void Calibrate(bool averageCalibration)
        {
            Calibrate(null, null, null, averageCalibration);
        }

        /// <summary>
        /// Sets the level responses of the calibration table from the calibration samples (sample type Calibration,
        /// by level name): each listed compound (all when null) of each listed sample (all when null). A level
        /// concentration given for a sample (same index) replaces that level's concentration.
        /// </summary>
        public void Calibrate(short[] compoundIds, double?[] levelConcentrations, short[] sampleIds, bool averageCalibration)
        {
            Sample[] samples = sampleIds == null ? GetSamples().ToArray() : sampleIds.Select(GetSample).ToArray();
            for (int s = 0; s < samples.Length; s++)
            {
                QuantitationDataSet.BatchRow sampleRow = samples[s].SampleRow;
                if (sampleRow.IsSampleTypeNull() || sampleRow.SampleType != Enums.SampleType_Calibration || sampleRow.IsLevelNameNull())
                    continue;
                foreach (Compound compound in samples[s].GetCompounds())
                {
                    if (compoundIds != null && !compoundIds.Contains(compound.CompoundRow.CompoundID))
                        continue;
                    QuantitationDataSet.PeakRow peak = compound.Quantifier.PeakRow;
                    if (peak == null)
                        continue;
                    QuantitationDataSet.TargetCompoundRow reference = DataSet.GetCalReferenceCompoundRow(compound.CompoundRow);
                    foreach (QuantitationDataSet.CalibrationRow level in CalibrationRows(reference).Where(l => !l.IsLevelNameNull() && l.LevelName == sampleRow.LevelName))
                    {
                        double response = compound.Quantifier.Response;
                        if (averageCalibration && !level.IsLevelResponseNull())
                        {
                            double n = level.IsLevelAverageCounterNull() ? 1 : level.LevelAverageCounter;
                            level.LevelResponse = (level.LevelResponse * n + response) / (n + 1);
                            level.LevelAverageCounter = n + 1;
                        }
                        else
                        {
                            level.LevelResponse = response;
                            level.LevelAverageCounter = 1;
                        }
                        if (levelConcentrations != null && sampleIds != null && levelConcentrations[s].HasValue)
                            level.LevelConcentration = levelConcentrations[s].Value;
                        level.LevelLastUpdateTime = DateTime.Now;
                    }
                }
            }
        }

        internal IEnumerable<QuantitationDataSet.CalibrationRow> CalibrationRows(QuantitationDataSet.TargetCompoundRow compound)
        {
            return DataSet.Calibration.Where(c => c.RowState != System.Data.DataRowState.Deleted && c.BatchID == compound.BatchID
                && c.SampleID == compound.SampleID && c.CompoundID == compound.CompoundID).ToArray();
        }

        private IEnumerable<QuantitationDataSet.CalibrationRow> SelectLevels(short[] compoundIds, string[] levelNames, string[] levelTypes)
        {
            return DataSet.Calibration.Where(c => c.RowState != System.Data.DataRowState.Deleted && c.BatchID == m_batchId
                && (compoundIds == null || compoundIds.Contains(c.CompoundID))
                && (levelNames == null || (!c.IsLevelNameNull() && levelNames.Contains(c.LevelName)))
                && (levelTypes == null || (!c.IsCalibrationTypeNull() && levelTypes.Contains(c.CalibrationType)))).ToArray();
        }

        public void ClearCalibration()
        {
            ClearCalibration(null, null, null);
        }

        /// <summary>Empties the responses of the selected calibration levels.</summary>
        public void ClearCalibration(short[] compoundIds, string[] levelNames, string[] levelTypes)
        {
            foreach (QuantitationDataSet.CalibrationRow level in SelectLevels(compoundIds, levelNames, levelTypes))
            {
                level.SetLevelResponseNull();
                level.SetLevelAverageCounterNull();
            }
        }

        /// <summary>Deletes the selected calibration levels.</summary>
        public void RemoveCalibration(short[] compoundIds, string[] levelNames, string[] levelTypes)
        {
            foreach (QuantitationDataSet.CalibrationRow level in SelectLevels(compoundIds, levelNames, levelTypes))
                DataSet.Calibration.RemoveCalibrationRow(level);
        }

        /// <summary>Drops the peaks the engine holds; the result rows are cleared by BatchDataSet.ClearResults.</summary>
        public void ClearResults()
        {
            m_samples.Clear();
        }
    }
}
