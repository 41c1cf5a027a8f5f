// Stands in for the Quant analysis engine's method-setup session: one per application context while its method
// is edited. It hands the work on to 014's MethodDataSet (import from file, sample, acquisition method via 001,
// another method file appended, calibration levels, replicates, qualifier swap), builds methods from scan data
// (TIC peaks by the 043 integrator, spectra read by 065 through 027) and from CEF files (069's CEF reader);
// building a method from libraries or 2D data is engine work no repo code does and is refused (NotSupportedException).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CefFileIO;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.MethodFromLibrary;

    public class MethodSetupSession
    {
        private static readonly Dictionary<AppCommandContext, MethodSetupSession> s_sessions = new Dictionary<AppCommandContext, MethodSetupSession>();

        private readonly AppCommandContext m_context;
        private readonly CompoundSetup m_compoundSetup;
        private readonly CalibrationSetup m_calibrationSetup;

        private MethodSetupSession(AppCommandContext context)
        {
            m_context = context;
            m_compoundSetup = new CompoundSetup(this);
            m_calibrationSetup = new CalibrationSetup(this);
        }

        public AppCommandContext Context { get { return m_context; } }

        public MethodDataSet MethodDataSet { get { return m_context.MethodDataSet; } }

        public CompoundSetup CompoundSetup { get { return m_compoundSetup; } }

        public CalibrationSetup CalibrationSetup { get { return m_calibrationSetup; } }

        public static bool IsActive(AppCommandContext context)
        {
            lock (s_sessions)
            {
                return s_sessions.ContainsKey(context) && context.EditingMethod;
            }
        }

        /// <summary>The session of the context; a method edited without one (StartMethodEditing) gets one.</summary>
        public static MethodSetupSession GetInstance(AppCommandContext context)
        {
            lock (s_sessions)
            {
                MethodSetupSession session;
                if (!context.EditingMethod)
                {
                    s_sessions.Remove(context);
                    throw new ApplicationCommandException("Method setup not active");
                }
                if (!s_sessions.TryGetValue(context, out session))
                    s_sessions[context] = session = new MethodSetupSession(context);
                return session;
            }
        }

        public static MethodSetupSession StartMethodSetup(AppCommandContext context)
        {
            return StartMethodSetup(context, false, false);
        }

        public static MethodSetupSession StartMethodSetup(AppCommandContext context, bool loadedFromBatch, bool auditTrail)
        {
            lock (s_sessions)
            {
                if (!context.EditingMethod)
                    context.StartMethodEditing(false, auditTrail);
                MethodSetupSession session = new MethodSetupSession(context);
                s_sessions[context] = session;
                return session;
            }
        }

        public void EndMethodSetup()
        {
            EndMethodSetup(false);
        }

        public void EndMethodSetup(bool silent)
        {
            lock (s_sessions)
            {
                s_sessions.Remove(m_context);
            }
            if (m_context.EditingMethod)
                m_context.EndMethodEditing(silent);
        }

        /// <summary>The peaks found while the method was set up are dropped before another method is read.</summary>
        public void PrepareToImportMethodFromFile()
        {
            m_compoundSetup.Clear();
        }

        /// <summary>Another method file, read by 014's MethodDataSet of a context of its own (the session's method stays as it is).</summary>
        internal MethodDataSet ReadMethod(string methodFilePath)
        {
            AppCommandContext reader = new AppCommandContext(m_context.Compliance) { NumberFormat = m_context.NumberFormat };
            reader.StartMethodEditing(true);
            reader.MethodDataSet.ImportFromFile(methodFilePath, null, Compliance.Utils.GetNewAppVersion());
            return reader.MethodDataSet;
        }

        /// <summary>The compounds of the method file, with their qualifiers and levels (type, name, concentration), are added under new compound ids.</summary>
        public void AppendMethodFromFile(string methodFilePath)
        {
            MethodDataSet file = ReadMethod(methodFilePath);
            Dictionary<short, short> ids = new Dictionary<short, short>();
            foreach (QuantitationDataSet.TargetCompoundRow compound in file.TargetCompound.OrderBy(c => c.CompoundID))
                ids[compound.CompoundID] = (short)(NextCompoundId() + ids.Count);
            foreach (DataRow row in file.TargetCompound.Rows.Cast<DataRow>().Concat(file.TargetQualifier.Rows.Cast<DataRow>()))
            {
                DataTable table = MethodDataSet.Tables[row.Table.TableName];
                DataRow copy = table.NewRow();
                // The new compound id goes first: the method's column handlers look up the rows under the copy's keys.
                foreach (DataColumn column in table.Columns.Cast<DataColumn>().Where(c => row.Table.Columns.Contains(c.ColumnName)).OrderBy(c => c.ColumnName != "CompoundID"))
                {
                    object value = row[column.ColumnName];
                    copy[column] = (column.ColumnName == "CompoundID" || column.ColumnName == "ISTDCompoundID") && value is short && ids.ContainsKey((short)value)
                        ? ids[(short)value] : value;
                }
                table.Rows.Add(copy);
            }
            foreach (QuantitationDataSet.CalibrationRow level in file.Calibration)
                CalibrationSetup.CopyLevel(MethodDataSet, ids[level.CompoundID], level);
        }

        private short NextCompoundId()
        {
            return (short)(MethodDataSet.TargetCompound.Where(c => c.RowState != DataRowState.Deleted).Select(c => (int)c.CompoundID).DefaultIfEmpty(-1).Max() + 1);
        }

        /// <summary>
        /// A target compound of the method with its qualifiers (m/z and relative response in percent); fill sets further
        /// columns before the row joins the method (a change after that runs as a command of its own).
        /// </summary>
        private void AddCompound(string name, double rt, double mz, string scanType, IEnumerable<KeyValuePair<double, double>> qualifiers,
            Action<QuantitationDataSet.TargetCompoundRow> fill)
        {
            QuantitationDataSet.TargetCompoundRow row = MethodDataSet.TargetCompound.NewTargetCompoundRow();
            row.BatchID = MethodDataSet.BatchID;
            row.SampleID = MethodDataSet.SampleID;
            row.CompoundID = NextCompoundId();
            row.CompoundName = name;
            row.ISTDFlag = false;
            row.CompoundType = Enums.CompoundType_Target;
            row.MZ = mz;
            row.SelectedMZ = mz;
            row.RetentionTime = rt;
            if (scanType != null)
                row.ScanType = scanType;
            fill(row);
            MethodDataSet.InitTargetCompoundRow(row);
            MethodDataSet.TargetCompound.AddTargetCompoundRow(row);
            foreach (KeyValuePair<double, double> ion in qualifiers)
            {
                QuantitationDataSet.TargetQualifierRow qualifier = MethodDataSet.TargetQualifier.NewTargetQualifierRow();
                qualifier.BatchID = row.BatchID;
                qualifier.SampleID = row.SampleID;
                qualifier.CompoundID = row.CompoundID;
                qualifier.QualifierID = (short)row.GetTargetQualifierRows().Length;
                qualifier.MZ = ion.Key;
                qualifier.RelativeResponse = ion.Value;
                MethodDataSet.InitTargetQualifierRow(qualifier);
                MethodDataSet.TargetQualifier.AddTargetQualifierRow(qualifier);
            }
        }

        /// <summary>An unnamed compound is named after its retention time, as 069's CEF reader names one.</summary>
        private static string NameAt(double rt)
        {
            return "C-" + Math.Round(rt, 3).ToString(CultureInfo.InvariantCulture);
        }

        public void ImportMethodFromBatchSample(BatchDataSet batchDataSet, short batchId, short sampleId)
        {
            m_compoundSetup.Clear();
            MethodDataSet.ImportFromSample(batchId, sampleId, Compliance.Utils.GetNewAppVersion());
        }

        /// <summary>Reads the method of an open batch from its first sample that has compounds.</summary>
        public void ImportMethodFromBatchFile(string dataPath, string fileName, string revisionNumber, string appVersion)
        {
            BatchDataSet ds = m_context.BatchDataSet;
            BatchFile file = ds.BatchFiles.FirstOrDefault(f => string.Equals(f.DataPath, dataPath, StringComparison.OrdinalIgnoreCase)
                && string.Equals(f.FileName, fileName, StringComparison.OrdinalIgnoreCase));
            if (file == null)
                throw new ApplicationCommandException("The batch " + fileName + " is not open.");
            short batchId = ds.Batch.Where(r => r.RowState != System.Data.DataRowState.Deleted && ds.BatchFiles[r.BatchID] == file)
                .Select(r => r.BatchID).FirstOrDefault();
            QuantitationDataSet.TargetCompoundRow first = ds.TargetCompound.Where(c => c.RowState != System.Data.DataRowState.Deleted && c.BatchID == batchId)
                .OrderBy(c => c.SampleID).FirstOrDefault();
            m_compoundSetup.Clear();
            if (first == null)
                MethodDataSet.ClearMethod(appVersion);
            else
                MethodDataSet.ImportFromSample(batchId, first.SampleID, appVersion);
        }

        /// <summary>One compound per compound of the sample's acquisition method (read by 001), its further product ions as qualifiers.</summary>
        public void ImportMethodFromAcquisition(string sampleDirPath)
        {
            AppendMethodFromAcquisition(sampleDirPath);
        }

        public void AppendMethodFromAcquisition(string sampleDirPath)
        {
            AcquisitionMethod method = new AcquisitionMethod();
            new AcquisitionMethodReader(method).ReadFromSample(sampleDirPath);
            CompoundMap compounds = method.GetCompoundMap();
            short compoundId = (short)(MethodDataSet.TargetCompound.Where(c => c.RowState != System.Data.DataRowState.Deleted)
                .Select(c => (int)c.CompoundID).DefaultIfEmpty(-1).Max() + 1);
            for (int i = 0; i < compounds.Count; i++)
            {
                IAcquisitionCompound compound = compounds[i];
                List<double> products = compound.ProductIonMZs ?? new List<double>();
                double mz = products.Count > 0 ? products[0] : compound.PrecursorIonMZ;
                double rt = compound.ScheduledRT > 0 ? compound.ScheduledRT
                    : compound.TimeSegment != null ? compound.TimeSegment.StartTime : 0.0;
                MethodDataSet.AddCompoundFromAcquisition(new TargetCompoundRowId(MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId),
                    compound.TimeSegment, compound, mz, rt);
                for (int q = 1; q < products.Count; q++)
                {
                    MethodDataSet.AddQualifierFromAcquisition(new TargetQualifierRowId(MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId, (short)(q - 1)),
                        compound, products[q], 100.0);
                }
                compoundId++;
            }
        }

        public void CombineCalibrationReplicates(short compoundId)
        {
            MethodDataSet.CombineCalibrationReplicates(compoundId);
        }

        public void SwapQualifierWithQuantifier(short compoundId, short qualifierId)
        {
            QuantitationDataSet.TargetQualifierRow qualifier = MethodDataSet.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(
                MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId, qualifierId);
            if (qualifier == null)
                throw new ApplicationCommandException("Qualifier " + qualifierId + " is not in compound " + compoundId + ".");
            MethodDataSet.SwapQualifierQuantifier(qualifier);
        }

        /// <summary>Copies of the compounds (their qualifiers and levels stay with the originals).</summary>
        public void DuplicateCompounds(short[] compoundIds)
        {
            foreach (short id in compoundIds ?? new short[0])
            {
                QuantitationDataSet.TargetCompoundRow source = MethodDataSet.GetCompoundRow(MethodDataSet.BatchID, MethodDataSet.SampleID, id);
                if (source != null)
                    MethodDataSet.ShallowCopyTargetCompoundRow(source);
            }
        }

        /// <summary>Refuses a method with no compound.</summary>
        public void CheckMethodAndThrowOnErrors()
        {
            if (!MethodDataSet.TargetCompound.Any(c => c.RowState != System.Data.DataRowState.Deleted))
                throw new ApplicationCommandException("The method has no compounds.");
        }

        public void CreateDynamicQuantTargets()
        {
        }

        private static Exception NoEngine(string what)
        {
            return new NotSupportedException(what + " is done by the Quant analysis engine, which is not here.");
        }

        /// <summary>A new method of the compounds found in the scan data (see AppendMethodFromScanData); the sample becomes the method's sample.</summary>
        public void CreateMethodFromScanData(string sampleDirPath, string libraryMethodPath, bool withLibrarySearch, bool createSIMMethod, IonSelectionRules rules, bool clear)
        {
            m_compoundSetup.Clear();
            MethodDataSet.ClearMethod(Compliance.Utils.GetNewAppVersion());
            MethodDataSet.SetSampleNameAndPath(sampleDirPath);
            AppendMethodFromScanData(sampleDirPath, libraryMethodPath, withLibrarySearch, createSIMMethod, rules, clear);
        }

        /// <summary>
        /// One compound per peak of the sample's TIC (043 integrator), named after its retention time: in the spectrum at
        /// the apex (065) the ions of at least MinMz and MinRelativeAbundance percent of the largest, not in the
        /// exclusion list (0.5 either side), ranked by abundance (times m/z with linear mass weighting); the first is
        /// the quantifier, the next ones (as many as the rules' qualifiers) the qualifiers. Naming the compounds by a
        /// library search and ranking ions by signal to noise need engine parts that are not here.
        /// </summary>
        public void AppendMethodFromScanData(string sampleDirPath, string libraryMethodPath, bool withLibrarySearch, bool createSIMMethod, IonSelectionRules rules, bool clear)
        {
            if (withLibrarySearch)
                throw NoEngine("Naming the compounds by a library search");
            if (rules.IonQualityMetric == IonQualityMetric.SignalToNoise)
                throw NoEngine("Ranking ions by signal to noise");
            if (clear)
                m_compoundSetup.Clear();
            IMSDataAccess access = MSDataAccess.OpenSampleData(MethodDataSet, MethodDataSet.BatchID, MethodDataSet.SampleID, sampleDirPath);
            ChromPeakList peaks = ChromatogramIntegration.FindPeaks(access.GetTIC(), 1, 0.0, double.MinValue, double.MaxValue);
            for (int p = 0; p < peaks.Count; p++)
            {
                double rt = ((ChromPeak)peaks[p]).CenterX;
                double[] mz, abundance;
                CompoundSetup.ReadSpectrum(access, rt, out mz, out abundance);
                double largest = abundance.DefaultIfEmpty(0.0).Max();
                int[] ions = Enumerable.Range(0, mz.Length).Where(i => abundance[i] > 0 && mz[i] >= rules.MinMz
                    && abundance[i] >= largest * rules.MinRelativeAbundance / 100.0 && !rules.MzExlusionList.Any(x => Math.Abs(x - mz[i]) <= 0.5))
                    .OrderByDescending(i => abundance[i] * (rules.MassWeighting == IonSelectionMassWeighting.Linear ? mz[i] : 1.0))
                    .Take(rules.NumberOfQualifiers + 1).ToArray();
                if (ions.Length == 0 || (rules.NeedAtLeastOneQualifier && ions.Length < 2))
                    continue;
                AddCompound(NameAt(rt), rt, mz[ions[0]], createSIMMethod ? Enums.ScanType_Ms1SIM : Enums.ScanType_Ms1Scan,
                    ions.Skip(1).Select(i => new KeyValuePair<double, double>(mz[i], abundance[i] / abundance[ions[0]] * 100.0)), row => { });
            }
        }

        /// <summary>
        /// One compound per compound of the CEF file (read by 069's CEF reader): its name, retention time, formula and
        /// CAS number; the largest peak of its spectrum is the quantifier, the other peaks are qualifiers.
        /// </summary>
        public void CreateMethodFromCEFFile(string cefFilePath, bool append)
        {
            if (!append)
            {
                m_compoundSetup.Clear();
                MethodDataSet.ClearMethod(Compliance.Utils.GetNewAppVersion());
            }
            using (ICefFile file = CefFileReader.Open(cefFilePath))
            {
                for (ICefCompound compound = file.GetNextCompound(); compound != null; compound = file.GetNextCompound())
                {
                    ICefSpectrum spectrum = compound.GetSpectrum();
                    ICefPeak[] peaks = spectrum.Peaks.OrderByDescending(k => k.Intensity).ToArray();
                    if (peaks.Length == 0)
                        continue;
                    AddCompound(compound.Name, compound.RetentionTimeInMinutes, peaks[0].MZ, spectrum.ScanType == "Scan" ? Enums.ScanType_Ms1Scan : null,
                        peaks.Skip(1).Select(k => new KeyValuePair<double, double>(k.MZ, k.Intensity / peaks[0].Intensity * 100.0)), row =>
                        {
                            if (!string.IsNullOrEmpty(compound.Formula))
                                row.MolecularFormula = compound.Formula;
                            if (!string.IsNullOrEmpty(compound.CasNumber))
                                row.CASNumber = compound.CasNumber;
                            if (spectrum.IonPolarity != IonPolarity.Unassigned)
                                row.IonPolarity = Enums.GetIonPolarityString(spectrum.IonPolarity);
                        });
                }
            }
        }

        public void CreateMethodFrom2DData(string sampleDirPath, double startTime, double endTime, PeakFilterType peakFilterType,
            double areaAbsThreshold, double areaPctThreshold, double heightAbsThreshold, double heightPctThreshold, double minimumPeakWidth,
            long maxPeakCount, bool append)
        {
            throw NoEngine("Creating a method from chromatographic data");
        }

        public void CreateMethodFromLibrary_GC(string libraryFile, string rtCalibrationFile, string targetListFile, int numQualifiers,
            MethodFromLibraryIonMode ionMode, bool append)
        {
            throw NoEngine("Creating a method from a library");
        }

        public void CreateMethodFromLibrary_LC(MethodFromLibraryWorkflowMode workflowMode, string libraryFile, string targetListFile, string samplePath,
            int numQualifiers, MethodFromLibraryIonMode ionMode, string[] selectedSpecies, bool singleCompoundMultiSpecies,
            bool updateRetentionTimeFromData, bool append)
        {
            throw NoEngine("Creating a method from a library");
        }
    }
}
