namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Diagnostics;

    using Agilent.MassSpectrometry.CommandModel;
    using Agilent.MassSpectrometry.CommandModel.Model;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;

    /// <summary>
    /// Base class for application commands for QuantInstApp. These must be
    /// queuable just as any other CommandModel command so those derived commands
    /// must support any specified by CommandModel model. In our case, we uses CM
    /// solely as an ultra-efficient generic method for constructing new commands
    /// that wrap user transactions.
    /// </summary>
    public abstract class AppCommandBase : CommandBase, IComplianceLightCommand, IComplianceCommand
    {
        #region fields
        /// <summary>
        /// These names are the command identifiers used in CommandClass attributes. Changing one
        /// changes how recorded or queued commands are matched to their classes.
        /// </summary>
        public const string CmdNameNewBatchTable = "QuantNewBatchTable";
        public const string CmdNameOpenBatchTable = "QuantOpenBatchTable";
        public const string CmdNameSaveBatchTable = "QuantSaveBatchTable";
        public const string CmdNameSaveBatchTableAs = "QuantSaveBatchTableAs";
        public const string CmdNameCloseBatchTable = "QuantCloseBatchTable";
        public const string CmdNameClearResults = "QuantClearResults";

        public const string CmdNameAddSample = "QuantAddSample";
        public const string CmdNameSetSampleAttribute = "QuantSetSampleAttribute";
        public const string CmdNameSetSampleAttributes = "QuantSetSampleAttributes";
        public const string CmdNameRemoveSample = "QuantRemoveSample";
        public const string CmdNameRemoveSamples = "QuantRemoveSamples";
        public const string CmdNameImportSamplesFromWorklist = "QuantImportSamplesFromWorklist";

        public const string CmdNameSetCalibrationAttribute = "QuantSetCalibrationAttribute";
        public const string CmdNameSetLevelEnable = "QuantSetLevelEnable";
        public const string CmdNameSetLevelsEnable = "QuantSetLevelsEnable";

        public const string CmdNameSetTargetCompoundAttribute = "QuantSetTargetCompoundAttribute";
        public const string CmdNameSetTargetCompoundAttributes = "QuantSetTargetCompoundAttributes";
        public const string CmdNameSetTargetQualifierAttribute = "QuantSetTargetQualifierAttribute";
        public const string CmdNameSetPeakAttribute = "QuantSetPeakAttribute";
        public const string CmdNameSetPeakAttributes = "QuantSetPeakAttributes";
        public const string CmdNameSetPeakQualifierAttribute = "QuantSetPeakQualifierAttribute";

        public const string CmdNameStartMethodEditing = "QuantStartMethodEditing";
        public const string CmdNameEndMethodEditing = "QuantEndMethodEditing";

        public const string CmdNameImportMethodFromSample = "QuantImportMethodFromSample";
        public const string CmdNameImportMethodFromAcquisition = "QuantImportMethodFromAcquisition";
        public const string CmdNameAppendMethodFromAcquisition = "QuantAppendMethodFromAcquisition";
        public const string CmdNameImportMethodFromFile = "QuantImportMethodFromFile";
        public const string CmdNameOpenAndApplyMethodFromFile = "QuantOpenAndApplyMethodFromFile";
        public const string CmdNameImportMethodFromBatch = "QuantImportMethodFromBatch";
        public const string CmdNameCreateSerialDilutionLevels = "QuantCreateSerialDilutionLevels";
        public const string CmdNameCreateSerialDilutionLevelsForCompounds = "QuantCreateSerialDilutionLevelsForCompounds";
        public const string CmdNameCopyCalibrationLevels = "QuantCopyCalibrationLevels";
        public const string CmdNameApplyMethodToAllSamples = "QuantApplyMethodToAllSamples";
        public const string CmdNameSaveMethodAs = "QuantSaveMethodAs";
        public const string CmdNameMethodClear = "QuantMethodClear";
        public const string CmdNameAverageCalibrationReplicates = "QuantAverageCalibrationReplicates";
        public const string CmdNameUpdateRetentionTime = "QuantUpdateRetentionTime";
        public const string CmdNameUpdateRetentionTimes = "QuantUpdateRetentionTimes";
        public const string CmdNameAverageRetentionTime = "QuantAverageRetentionTime";
        public const string CmdNameShiftRetentionTime = "QuantShiftRetentionTime";
        public const string CmdNameUpdateRetentionTimeFromISTD = "QuantUpdateRetentionTimeFromISTD";
        public const string CmdNameUpdateQualifierRatio = "QuantUpdateQualifierRatio";
        public const string CmdNameUpdateQualifierRatios = "QuantUpdateQualifierRatios";
        public const string CmdNameAverageQualifierRatio = "QuantAverageQualifierRatio";
        public const string CmdNameUpdateMassAssignment = "QuantUpdateMassAssignment";
        public const string CmdNameCreateLevelsFromCalSamples = "QuantCreateLevelsFromCalSamples";
        public const string CmdNameCreateLevelsFromFile = "QuantCreateLevelsFromFile";
        public const string CmdNameCreateMethodFromScanData = "QuantCreateMethodFromScanData";
        public const string CmdNameAppendMethodFromScanData = "QuantAppendMethodFromScanData";
        public const string CmdNameSetUpReferenceSpectra = "QuantSetUpReferenceSpectra";
        public const string CmdNameAppendMethodFromFile = "QuantAppendMethodFromFile";
        public const string CmdNameCreateMethodFromCEFFile = "QuantCreateMethodFromCEFFile";
        public const string CmdNameCreateMethodFromLibraryGC = "QuantCreateMethodFromLibraryGC";
        public const string CmdNameCreateMethodFromLibraryLC = "QuantCreateMethodFromLibraryLC";
        public const string CmdNameCreateNewMethod = "QuantCreateNewMethod";
        public const string CmdNameCreateMethodFromChromatographicData = "QuantCreateMethodFromChromatographicData";
        public const string CmdNameCreateAcqMethodFromQuantSIMMethod = "QuantCreateAcqMethodFromQuantSIMMethod";
        public const string CmdNameSwapQualifierWithQuantifier = "QuantSwapQualifierWithQuantifier";
        public const string CmdNameDuplicateCompounds = "QuantDuplicateCompounds";
        public const string CmdNameOpenAndApplyMethodFromBatch = "QuantOpenAndApplyMethodFromBatch";

        public const string CmdNameAddMethodTargetCompound = "QuantAddMethodTargetCompound";
        public const string CmdNameRemoveMethodTargetCompound = "QuantRemoveMethodTargetCompound";
        public const string CmdNameSetMethodTargetCompoundAttribute = "QuantSetMethodTargetCompoundAttribute";
        public const string CmdNameSetMethodTargetCompoundAttributes = "QuantSetMethodTargetCompoundAttributes";

        public const string CmdNameAddMethodCalibration = "QuantAddMethodCalibration";
        public const string CmdNameRemoveMethodCalibration = "QuantRemoveMethodCalibration";
        public const string CmdNameSetMethodCalibrationAttribute = "QuantSetMethodCalibrationAttribute";

        public const string CmdNameAddMethodTargetQualifier = "QuantAddMethodTargetQualifier";
        public const string CmdNameRemoveMethodTargetQualifier = "QuantRemoveMethodTargetQualifier";
        public const string CmdNameSetMethodTargetQualifierAttribute = "QuantSetMethodTargetQualifierAttribute";
        public const string CmdNameSetMethodTargetQualifierAttributes = "QuantSetMethodTargetQualifierAttributes";

        public const string CmdNameCreateDynamicQuantTargets = "QuantCreateDynamicQuantTargets";

        public const string CmdNameAnalyze = "QuantAnalyze";
        public const string CmdNameCalibrate = "QuantCalibrate";
        public const string CmdNameQuantitate = "QuantQuantitate";
        public const string CmdNameIntegrate = "QuantIntegrate";
        public const string CmdNameClearCalibration = "QuantClearCalibration";
        public const string CmdNameRemoveCalibration = "QuantRemoveCalibration";
        public const string CmdNameManuallyIntegratePeak = "QuantManuallyIntegratePeak";
        public const string CmdNameManuallyIntegrateQualifierPeak = "QuantManuallyIntegrateQualifierPeak";
        public const string CmdNameSetupManuallyIntegratePeak = "QuantSetupManuallyIntegratePeak";
        public const string CmdNameSetupManuallyIntegrateQualifierPeak = "QuantSetupManuallyIntegrateQualifierPeak";
        public const string CmdNameClearManualIntegration = "QuantClearManualIntegration";
        public const string CmdNameZeroOutPeak = "QuantZeroOutPeak";
        /// <summary>
        /// The casing "QUalifier" is part of the identifier string. Altering it would stop existing
        /// references to this command from matching.
        /// </summary>
        public const string CmdNameZeroOutQualifierPeak = "QuantZeroOutQUalifierPeak";
        public const string CmdNameManuallyIntegrateSnapBaseline = "QuantManuallyIntegrateSnapBaseline";
        public const string CmdNameManuallyIntegrateDropBaseline = "QuantManuallyIntegrateDropBaseline";
        public const string CmdNameManuallyIntegrateMerge = "QuantManuallyIntegrateMerge";
        public const string CmdNameManuallyIntegrateSplit = "QuantManuallyIntegrateSplit";
        public const string CmdNameMIApplyIstdRtToTarget = "QuantMIApplyIstdRtToTarget";
        public const string CmdNameMIApplyTargetRtToQualifier = "QuantMIApplyTargetRtToQualifier";

        public const string CmdNameSelectPeak = "QuantSelectPeak";
        public const string CmdNameSetIntegrator = "SetIntegrator";
        public const string CmdNameSetIntegrationParameters = "SetIntegrationParameters";
        public const string CmdNameSetQualifierIntegrationParameters = "SetQualifierIntegrationParameters";
        public const string CmdNameRestoreIntegrationParameters = "RestoreIntegrationParameters";
        public const string CmdNameRestoreQualifierIntegrationParameters = "RestoreQualifierIntegrationParameters";

        public const string CmdNameSetBatchExtendedProperty = "QuantSetBatchExtendedProperty";
        public const string CmdNameSignBatchTable = "QuantSignBatchTable";
        public const string CmdNameRevokeSignatureBatchTable = "QuantRevokeSignatureBatchTable";
        #endregion

        /// <summary>
        /// The most derived constructor for the command must take the same
        /// arguments as the base constructor.
        /// </summary>
        protected AppCommandBase(AppCommandContext context)
            : base(context)
        {
        }

        #region overridable dispose framework
        /// <summary>
        /// Destructor over overrides - these internal classes can be created in
        /// large numbers and we need them to be destructed RIGHT NOW for the sake
        /// of our efficiency and the garbage collection machine's sanity.
        /// </summary>
        ~AppCommandBase()
        {
        }

        /// <summary>
        /// Dispose of our resources before deallocating containing object.
        /// </summary>
        /// <param name="disposing">pass 'true' to unconditionally deallocate resources,
        /// 'false' if we are disposing as result of a destructor invocation (in which
        /// case system contains references to containing object so it's not safe to
        /// reference such objects</param>
        /// <remarks>This is the overridable dispose framework suggested for .NET
        /// components. This is per Microsoft's recomendations. HOWEVER, they don't
        /// seem to conform with their own design guidelines because for framework
        /// dispoasable elements they always implement IDisposable so it's inherent
        /// in that interface and nothing changes except a flag is passed. They ought
        /// to. In our case we sometimes do not by design choice.</remarks>
        protected override void Dispose(bool disposing)
        {
            // No resources are held at this level. Disposal is passed straight to CommandBase.
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Normalize inherited Context property in a derived class
        /// </summary>
        public AppCommandContext Context
        {
            get
            {
                // This cast yields null if the history is not an AppCommandContext. Every
                // Context-based member below then fails with a null reference.
                return m_history as AppCommandContext;
            }
        }

        /// <summary>
        /// For Quant purposes, it's non-sensical to save undo/redo codecs so
        /// we provide a non-virtual, non-abstract implementation up front, here
        /// instead of on a per/command basis.
        /// </summary>
        public override bool Reversible
        {
            // By default, application commands are not undoable. Subclasses that support undo,
            // such as CmdAddRowBase, override this property together with Undo.
            get { return false; }
        }

        /// <summary>
        /// All undo/redo-able commands returm some kind of value upon
        /// re-application. We don't support them so we don't return anything.
        /// </summary>
        public override object Undo()
        {
            // This is reached only for commands that report Reversible as false.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Runs this command through its context, as a command the user invoked: the permission check, the undo
        /// history and the audit trail all apply. The data sets use it for edits made directly on their rows.
        /// </summary>
        public object Execute()
        {
            return Context.Invoke(this);
        }

        #region IComplianceLightCommand
        /// <summary>
        /// Get the name of current class
        /// </summary>
        public string Name { get { return this.GetType().Name; } }

        /// <summary>
        /// Get a string describing the application command.
        /// </summary>
        public string ActionString { get { return this.GetActionString(); } }

        /// <summary>
        /// This text is used as the audit description of the command. Subclasses override it to
        /// give a readable action. Without an override, a warning is traced and the bare class name
        /// is used.
        /// </summary>
        public virtual string GetActionString()
        {
            Trace.WriteLineIf(ts.TraceWarning,
                "GetActionString is not overridden for " + GetType().Name, "[WARNING]");
            return this.GetType().Name;
        }
        #endregion

        #region IComplianceCommand
        /// <summary>
        /// Get the current batch name
        /// </summary>
        /// <returns></returns>
        public virtual string EntityName
        {
            // The entity properties below all delegate to Context, so they require the command to
            // belong to an AppCommandContext.
            get { return Context.GetEntityName(); }
        }

        /// <summary>
        /// Get the revision number of the current entity.
        /// </summary>
        public virtual string EntityRevisionNumber
        {
            get { return Context.GetEntityRevisionNumber(); }
        }

        /// <summary>
        /// Retrieves the name of the neworking appllication that created the entity.
        /// </summary>
        public virtual string EntityAppVersion
        {
            get { return Context.GetEntityAppVersion(); }
        }

        /// <summary>
        /// Get the current method name
        /// </summary>
        public virtual string MethodEntityName
        {
            get { return Context.GetMethodEntityName(); }
        }

        /// <summary>
        /// Retrieves the name of the neworking appllication that created the method.
        /// </summary>
        public virtual string MethodEntityAppVersion
        {
            get { return Context.GetMethodEntityAppVersion(); }
        }

        /// <summary>
        /// Get the method revision ID
        /// </summary>
        /// <returns></returns>
        public virtual string MethodEntityRevisionNumber
        {
            get { return Context.GetMethodEntityRevisionNumber(); }
        }

        /// <summary>
        /// Log activity for current entity
        /// </summary>
        /// <param name="ex"></param>
        public virtual void LogActivity(Exception ex)
        {

        }
        #endregion
    }
}
