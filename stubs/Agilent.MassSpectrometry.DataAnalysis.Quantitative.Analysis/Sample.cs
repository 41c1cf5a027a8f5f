// Stands in for the Quant analysis engine's sample: the compounds of one sample of the batch and its raw data,
// read through 027 MSDataAccess (which hands on to the 065 .d reader).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;

    public class Sample : IDisposable
    {
        private readonly Batch m_batch;
        private readonly QuantitationDataSet.BatchRow m_row;
        private readonly Dictionary<short, Compound> m_compounds = new Dictionary<short, Compound>();
        private IMSDataAccess m_dataAccess;

        public Sample(Batch batch, QuantitationDataSet.BatchRow row)
        {
            m_batch = batch;
            m_row = row;
        }

        public Batch Batch { get { return m_batch; } }

        public QuantitationDataSet.BatchRow SampleRow { get { return m_row; } }

        public short SampleID { get { return m_row.SampleID; } }

        public Compound GetCompound(short compoundId)
        {
            Compound compound;
            if (!m_compounds.TryGetValue(compoundId, out compound))
            {
                QuantitationDataSet.TargetCompoundRow row = m_batch.DataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(m_row.BatchID, m_row.SampleID, compoundId);
                if (row == null)
                    throw new ApplicationCommandException("Compound " + compoundId + " is not in sample " + m_row.SampleID + ".");
                m_compounds[compoundId] = compound = new Compound(this, row);
            }
            return compound;
        }

        public Compound[] GetCompounds()
        {
            return m_batch.DataSet.TargetCompound.Where(r => r.RowState != System.Data.DataRowState.Deleted && r.BatchID == m_row.BatchID && r.SampleID == m_row.SampleID)
                .OrderBy(r => r.CompoundID).Select(r => GetCompound(r.CompoundID)).ToArray();
        }

        /// <summary>The sample's raw data, opened on first use.</summary>
        public IMSDataAccess DataAccess
        {
            get
            {
                if (m_dataAccess == null || !m_dataAccess.IsOpen)
                {
                    var compliance = m_batch.Context.Compliance;
                    string path = compliance.DataStorage.TranslateToLocalPath(
                        DataItemNavigator.GetFullSampleDataPath(compliance.DataStorage, m_batch.DataSet, m_row));
                    bool needScanIndex;
                    using (compliance.Impersonate())
                    {
                        m_dataAccess = MSDataAccess.OpenSampleData(m_batch.DataSet, compliance.DataStorage.StreamProvider.OpenSampleStreamProvider(path),
                            m_row.BatchID, m_row.SampleID, path, out needScanIndex);
                    }
                }
                return m_dataAccess;
            }
        }

        /// <summary>Integrates every compound; with reintegrate false a manually integrated peak is kept.</summary>
        public void Integrate(bool reintegrate)
        {
            foreach (Compound compound in GetCompounds())
                compound.Integrate(reintegrate);
        }

        /// <summary>Quantitates the internal standards first, then the other compounds.</summary>
        public void Quantitate()
        {
            foreach (Compound compound in GetCompounds().OrderBy(c => c.IsISTD ? 0 : 1))
                compound.Quantitate();
        }

        public void Dispose()
        {
            m_dataAccess = null;
            m_compounds.Clear();
        }
    }

    /// <summary>A sample of type Calibration: its responses set the levels of the calibration table.</summary>
    public class CalibrationSample : Sample
    {
        public CalibrationSample(Batch batch, QuantitationDataSet.BatchRow row) : base(batch, row)
        {
        }
    }
}
