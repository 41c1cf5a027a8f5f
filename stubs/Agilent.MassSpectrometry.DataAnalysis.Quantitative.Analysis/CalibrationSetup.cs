// Stands in for the Quant analysis engine's calibration setup of a method-setup session: calibration levels of the
// method's compounds, made through 014's MethodDataSet.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Linq;

    public class CalibrationSetup
    {
        private readonly MethodSetupSession m_session;

        internal CalibrationSetup(MethodSetupSession session)
        {
            m_session = session;
        }

        private MethodDataSet Method { get { return m_session.MethodDataSet; } }

        private QuantitationDataSet.TargetCompoundRow CompoundRow(short compoundId)
        {
            QuantitationDataSet.TargetCompoundRow row = Method.GetCompoundRow(MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId);
            if (row == null)
                throw new ApplicationCommandException("Compound " + compoundId + " is not in the method.");
            return row;
        }

        private short NextLevelId(short compoundId)
        {
            return (short)(Method.Calibration.Where(c => c.RowState != System.Data.DataRowState.Deleted && c.CompoundID == compoundId)
                .Select(c => (int)c.LevelID).DefaultIfEmpty(0).Max() + 1);
        }

        public void CopyCalibrationLevels(short fromCompoundId, short toCompoundId)
        {
            Method.CopyCalibrationLevels(CompoundRow(fromCompoundId), CompoundRow(toCompoundId));
        }

        /// <summary>numberOfLevels empty calibration levels named prefix1, prefix2, ...</summary>
        public void CreateCalibrationLevels(short compoundId, int numberOfLevels, string levelNamePrefix)
        {
            CompoundRow(compoundId);
            for (int i = 1; i <= numberOfLevels; i++)
            {
                Method.AddCalibrationLevel(new CalibrationRowId(MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId, NextLevelId(compoundId)),
                    CalibrationType.Calibration, levelNamePrefix + i, 0.0);
            }
        }

        /// <summary>Every method compound gets a level for each level name of the batch's calibration samples it lacks.</summary>
        public void CreateCalibrationLevelsFromCalSamples(BatchDataSet batchDataSet, short batchId)
        {
            string[] levels = batchDataSet.Batch.Where(r => r.RowState != System.Data.DataRowState.Deleted && r.BatchID == batchId
                && !r.IsSampleTypeNull() && r.SampleType == Enums.SampleType_Calibration && !r.IsLevelNameNull())
                .Select(r => r.LevelName).Distinct().ToArray();
            foreach (QuantitationDataSet.TargetCompoundRow compound in Method.TargetCompound.Where(c => c.RowState != System.Data.DataRowState.Deleted).ToArray())
            {
                foreach (string level in levels)
                {
                    if (Method.Calibration.Any(c => c.RowState != System.Data.DataRowState.Deleted && c.CompoundID == compound.CompoundID
                        && !c.IsLevelNameNull() && c.LevelName == level))
                        continue;
                    Method.AddCalibrationLevel(new CalibrationRowId(MethodDataSet.BatchID, MethodDataSet.SampleID, compound.CompoundID, NextLevelId(compound.CompoundID)),
                        CalibrationType.Calibration, level, 0.0);
                }
            }
        }

        public void ReadCalibrationLevelsFromFile(string levelFile)
        {
            throw new NotSupportedException("Reading calibration levels from a file is done by the Quant analysis engine, which is not here.");
        }
    }

    /// <summary>Sets up reference spectra from library searches: engine work that is not here.</summary>
    public class ReferenceSpectrumSetup
    {
        public ReferenceSpectrumSetup(MethodSetupSession session)
        {
        }

        public object SetUpReferenceSpectraFromData(string referenceLibraryPath)
        {
            throw new NotSupportedException("Reference spectra are set up by the Quant analysis engine, which is not here.");
        }

        public object SetUpReferenceSpectra(string referenceLibraryPath, string lookupLibraryPath)
        {
            throw new NotSupportedException("Reference spectra are set up by the Quant analysis engine, which is not here.");
        }
    }

    /// <summary>Rules for choosing quantifier and qualifier ions from scan data (read by the method-from-scan-data commands).</summary>
    public class IonSelectionRules
    {
        public IonSelectionRules(int numberOfQualifiers)
        {
            MzExlusionList = new System.Collections.Generic.List<double>();
        }

        public double MinMz { get; set; }
        public double MinRelativeAbundance { get; set; }
        public IonQualityMetric IonQualityMetric { get; set; }
        public IonSelectionMassWeighting MassWeighting { get; set; }
        public System.Collections.Generic.List<double> MzExlusionList { get; set; }
        public bool NeedAtLeastOneQualifier { get; set; }
    }

    public enum IonQualityMetric
    {
        Abundance,
        SignalToNoise,
    }

    public enum IonSelectionMassWeighting
    {
        None,
        Linear,
    }
}
