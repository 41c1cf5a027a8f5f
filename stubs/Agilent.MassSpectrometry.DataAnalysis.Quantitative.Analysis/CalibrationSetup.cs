// Stands in for the Quant analysis engine's calibration setup of a method-setup session: calibration levels of the
// method's compounds, made through 014's MethodDataSet (also from a level file, a method file it reads); the reference
// spectrum setup from the method's sample; the ion selection rules of the method-from-scan-data commands.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;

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

        /// <summary>
        /// The calibration levels of the level file (a method file, read by 014's MethodDataSet) replace those of the
        /// method's compounds of the same name.
        /// </summary>
        public void ReadCalibrationLevelsFromFile(string levelFile)
        {
            MethodDataSet file = m_session.ReadMethod(levelFile);
            foreach (QuantitationDataSet.TargetCompoundRow compound in Method.TargetCompound.Where(c => c.RowState != System.Data.DataRowState.Deleted && !c.IsCompoundNameNull()).ToArray())
            {
                QuantitationDataSet.TargetCompoundRow source = file.TargetCompound.FirstOrDefault(c => !c.IsCompoundNameNull() && c.CompoundName == compound.CompoundName);
                if (source == null)
                    continue;
                Method.DeleteAllCalibrationRows(compound);
                foreach (QuantitationDataSet.CalibrationRow level in source.GetCalibrationRows())
                    CopyLevel(Method, compound.CompoundID, level);
            }
        }

        /// <summary>A level of another method (its type, name and concentration) for the method's compound.</summary>
        internal static void CopyLevel(MethodDataSet method, short compoundId, QuantitationDataSet.CalibrationRow level)
        {
            method.AddCalibrationLevel(new CalibrationRowId(MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId, level.LevelID),
                level.IsCalibrationTypeNull() ? CalibrationType.Calibration : (CalibrationType)Enum.Parse(typeof(CalibrationType), level.CalibrationType),
                level.IsLevelNameNull() ? null : level.LevelName, level.IsLevelConcentrationNull() ? 0.0 : level.LevelConcentration);
        }
    }

    /// <summary>
    /// Sets up the reference spectra of the method's compounds. From data: the spectrum of the method's sample at the
    /// apex of each compound's chosen peak (read by 065), written as an XML library (Library, Compound and Spectrum
    /// tables, m/z and abundances as Base64 doubles: the form the library search stand-in reads). From a lookup
    /// library: needs a library reader, which is not here.
    /// </summary>
    public class ReferenceSpectrumSetup
    {
        private readonly MethodSetupSession m_session;

        public ReferenceSpectrumSetup(MethodSetupSession session)
        {
            m_session = session;
        }

        private static string Base64(double[] values)
        {
            byte[] bytes = new byte[values.Length * sizeof(double)];
            Buffer.BlockCopy(values, 0, bytes, 0, bytes.Length);
            return Convert.ToBase64String(bytes);
        }

        /// <summary>Writes the library; the messages name the compounds without a peak (and so without a spectrum).</summary>
        public object SetUpReferenceSpectraFromData(string referenceLibraryPath)
        {
            IMSDataAccess access = m_session.CompoundSetup.OpenMethodSample();
            if (access == null)
                throw new ApplicationCommandException("The method has no sample data.");
            List<MethodValidationMessage> messages = new List<MethodValidationMessage>();
            System.Data.DataSet library = new System.Data.DataSet("Library");
            library.Tables.Add("Library").Columns.Add("LibraryName");
            library.Tables["Library"].Rows.Add(System.IO.Path.GetFileNameWithoutExtension(referenceLibraryPath));
            System.Data.DataTable compounds = library.Tables.Add("Compound");
            compounds.Columns.Add("CompoundID", typeof(int));
            compounds.Columns.Add("CompoundName");
            compounds.Columns.Add("CASNumber");
            System.Data.DataTable spectra = library.Tables.Add("Spectrum");
            spectra.Columns.Add("CompoundID", typeof(int));
            spectra.Columns.Add("SpectrumID", typeof(int));
            spectra.Columns.Add("RetentionTime", typeof(double));
            spectra.Columns.Add("MzValues");
            spectra.Columns.Add("AbundanceValues");
            foreach (QuantitationDataSet.TargetCompoundRow compound in m_session.MethodDataSet.TargetCompound.Where(c => c.RowState != System.Data.DataRowState.Deleted).ToArray())
            {
                SelectedPeak peak = m_session.CompoundSetup.GetCompoundData(compound.CompoundID).SelectedPeak;
                if (peak == null)
                {
                    messages.Add(new MethodValidationMessage("Compound " + compound.CompoundName + " has no peak in the method's sample: no reference spectrum."));
                    continue;
                }
                double[] mz, abundance;
                CompoundSetup.ReadSpectrum(access, peak.CenterX, out mz, out abundance);
                compounds.Rows.Add(compound.CompoundID, compound.CompoundName, compound.IsCASNumberNull() ? null : compound.CASNumber);
                spectra.Rows.Add(compound.CompoundID, 1, peak.CenterX, Base64(mz), Base64(abundance));
            }
            using (System.IO.Stream stream = m_session.Context.Compliance.DataStorage.StreamProvider.Open(referenceLibraryPath,
                System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None))
            {
                library.WriteXml(stream);
            }
            return messages;
        }

        public object SetUpReferenceSpectra(string referenceLibraryPath, string lookupLibraryPath)
        {
            throw new NotSupportedException("Reference spectra from a lookup library need a library reader, which is not here.");
        }
    }

    /// <summary>Rules for choosing quantifier and qualifier ions from scan data (read by the method-from-scan-data commands).</summary>
    public class IonSelectionRules
    {
        public IonSelectionRules(int numberOfQualifiers)
        {
            NumberOfQualifiers = numberOfQualifiers;
            MzExlusionList = new System.Collections.Generic.List<double>();
        }

        public int NumberOfQualifiers { get; private set; }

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
