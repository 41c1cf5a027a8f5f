// Stands in for the Quant analysis engine's method-setup session: one per application context while its method
// is edited. It hands the work on to 014's MethodDataSet (import from file, sample, acquisition method via 001,
// calibration levels, replicates, qualifier swap); building a method from scan data, CEF files, libraries or
// 2D data is engine work no repo code does and is refused (NotSupportedException).
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;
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

        public void AppendMethodFromFile(string methodFilePath)
        {
            throw new NotSupportedException("Appending a method file is done by the Quant analysis engine, which is not here.");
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

        public void CreateMethodFromScanData(string sampleDirPath, string libraryMethodPath, bool withLibrarySearch, bool createSIMMethod, IonSelectionRules rules, bool clear)
        {
            throw NoEngine("Creating a method from scan data");
        }

        public void AppendMethodFromScanData(string sampleDirPath, string libraryMethodPath, bool withLibrarySearch, bool createSIMMethod, IonSelectionRules rules, bool clear)
        {
            throw NoEngine("Creating a method from scan data");
        }

        public void CreateMethodFromCEFFile(string cefFilePath, bool append)
        {
            throw NoEngine("Creating a method from a CEF file");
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
