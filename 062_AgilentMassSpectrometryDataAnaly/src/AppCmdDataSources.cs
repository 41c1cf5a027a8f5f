using System;
using System.IO;
using System.Text;
using System.Globalization;
using System.Linq;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.CommandRuntime;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.MethodFromLibrary;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.Utility;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;
using System.Data;
using CommandType = Agilent.MassSpectrometry.CommandModel.Model.CommandType;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	#if !DISABLE_CONTEXT_DEPENDENT_COMMANDS
    [CommandClass("QuantCreateMethodFromLibraryLC")]
    public sealed class CmdCreateMethodFromLibraryLC : AppCommandBase
    {
        #region Private memeber variables

        private MethodFromLibraryWorkflowMode m_workflowMode;
        private string m_libraryFile;
        private string m_targetListFile;
        private string m_samplePath;
        private int m_numQualifiers;
        private MethodFromLibraryIonMode m_ionMode;
        private string[] m_selectedSpecies;
        private bool m_singleCompoundMultiSpecies;
        private bool m_updateRetentionTimeFromData;
        private bool m_append;
        #endregion

        #region Constructor

        [CommandEntry]
        public CmdCreateMethodFromLibraryLC(AppCommandContext context, string methodFromLibraryWorkflowMode, string libraryFile, string targetListFile, string samplePath, int numQualifiers, string ionMode, string[] selectedSpecies, bool singleCompoundMultiSpecies, bool updateRetentionTimeFromData, bool appendToCurrentMethod)
			: base(context)
        {
            MethodFromLibraryWorkflowMode temp;
            if (!string.IsNullOrEmpty(methodFromLibraryWorkflowMode)
                &&
                    Enum.TryParse<MethodFromLibraryWorkflowMode>(methodFromLibraryWorkflowMode, out temp)
                )
            {
                this.m_workflowMode = temp;
            }
            else
            {
                this.m_workflowMode = MethodFromLibraryWorkflowMode.AgilentMS;
            }
            m_libraryFile = libraryFile;
            m_targetListFile = targetListFile;
            m_samplePath = samplePath;
            m_numQualifiers = numQualifiers;
            m_selectedSpecies = selectedSpecies;
            m_singleCompoundMultiSpecies = singleCompoundMultiSpecies;
            m_updateRetentionTimeFromData = updateRetentionTimeFromData;
            m_append = appendToCurrentMethod;
            MethodFromLibraryIonMode tempIonMode;
            if (!string.IsNullOrEmpty(ionMode)
                &&
                    (Enum.TryParse<MethodFromLibraryIonMode>(ionMode, out tempIonMode))
                )
            {
                m_ionMode = tempIonMode;
            }
            else
            {
                this.m_ionMode = MethodFromLibraryIonMode.Default;
            }
        }
        #endregion

        #region CommandBase methods

        public override CommandType Type
        {
            get
            {
                return CommandType.Application;
            }
        }


		public override object Do()
        {
            MethodSetupSession session = MethodSetupSession.GetInstance(this.Context);

            session.CreateMethodFromLibrary_LC(this.m_workflowMode, m_libraryFile, m_targetListFile, m_samplePath, m_numQualifiers, m_ionMode, m_selectedSpecies, m_singleCompoundMultiSpecies, m_updateRetentionTimeFromData, m_append);

            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] { m_workflowMode, m_libraryFile, m_targetListFile, m_samplePath, m_numQualifiers, m_ionMode, m_selectedSpecies, m_singleCompoundMultiSpecies, m_updateRetentionTimeFromData, m_append };
        }

        public override String GetActionString()
        {
            if (m_append)
            {
                return string.Format(CultureInfo.CurrentCulture, ActionStrings.CmdAppendMethodFromLibrary, m_libraryFile);
            }
            else
            {
                return string.Format(CultureInfo.CurrentCulture, ActionStrings.CmdCreateMethodFromLibrary, m_libraryFile);
            }
        }

        #endregion  // CommandBase methods.
    }

    [CommandClass("QuantOpenAndApplyMethodFromBatch")]
    public sealed class CmdOpenAndApplyMethodFromBatch : AppCommandBase
    {
        String pathName;
        String batchFileName;
        private string m_revisionNumber;
		private short batchId = -1;

        public CmdOpenAndApplyMethodFromBatch(AppCommandContext context, String batchFilePath, String batchFileName)
            : this(context, batchFilePath, batchFileName, null)
        {
        }
        
        [CommandEntry]
        public CmdOpenAndApplyMethodFromBatch(AppCommandContext context, String batchFilePath, String batchFileName, String revisionNumber)
            : base(context)
        {
            pathName = batchFilePath;
            this.batchFileName = batchFileName;
            m_revisionNumber = revisionNumber;
        }

        public override CommandType Type
        {
            get
            {
                return CommandType.Application;
            }
        }

		public override object Do()
        {
            DoImpl(this.Context, this.pathName, this.batchFileName, this.m_revisionNumber, this.batchId);
			return null;
		}

        internal static void DoImpl(AppCommandContext context, String batchFilePath, String fileName, String revisionNumber, short batchId)
		{
            BatchDataSet batchDataSet = context.BatchDataSet;

            if (batchDataSet == null)
                return;

			batchDataSet.ColumnEventsDisabled = true;

            OutlierDetector outlierDetector = OutlierDetector.GetInstance(batchDataSet);
            outlierDetector.DisableAutoUpdates();

            BatchAnalysisContext.CloseBatch();

			context.OnLargeDataSetChangeStart(EventArgs.Empty);

            try
			{
				MethodSetupSession methodSetupSession = MethodSetupSession.IsActive(context)
														? MethodSetupSession.GetInstance(context)
														: MethodSetupSession.StartMethodSetup(context, true, false);

				methodSetupSession.PrepareToImportMethodFromFile();

                string appVersionStr = Utils.GetNewAppVersion();
				methodSetupSession.ImportMethodFromBatchFile(batchFilePath, fileName, revisionNumber, appVersionStr);
				foreach (System.Data.DataRow row in batchDataSet.Batch.Select())
				{
					QuantitationDataSet.BatchRow batchRow = (QuantitationDataSet.BatchRow)row;

					if (batchId == -1)
						batchId = batchRow.BatchID;

					batchDataSet.ApplyMethodToSample(batchRow.BatchID, batchRow.SampleID);
				}
			}
			finally
			{
				batchDataSet.AcceptChanges();
				batchDataSet.ColumnEventsDisabled = false;
				context.OnLargeDataSetChangeEnd(EventArgs.Empty);

				if (MethodSetupSession.IsActive(context))
				{
					MethodSetupSession.GetInstance(context).EndMethodSetup(true);
				}

				// As in CmdOpenAndApplyMethodFromFile, the batch is reopened and outlier auto
				// updates are turned back on whether or not import or apply succeeded.
				if (batchId == -1 && batchDataSet.Batch.Count > 0)
					batchId = ((QuantitationDataSet.BatchRow)batchDataSet.Batch.Select()[0]).BatchID;
				try
				{
					BatchAnalysisContext.OpenBatch(context, batchId);
				}
				finally
				{
					outlierDetector.EnableAutoUpdates();
				}
			}
        }

        public override object[] GetParameters()
        {
            return new object[] { this.pathName, this.batchFileName, this.m_revisionNumber };
        }

        public override String GetActionString()
        {
            return string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdOpenAndApplyMethodFromBatch, System.IO.Path.Combine(this.pathName, this.batchFileName));
        }

        public override void LogActivity(Exception ex)
        {
            ICompliance compliance = this.Context.Compliance;
            string batchFilePath = compliance.BatchFileService.GetBatchFilePath(this.pathName, this.batchFileName);

            using (new SetResourceCulture(typeof(Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.ActivityLogStrings), compliance.ServerCulture))
            {
                if (ex == null)
                {
                    ActivityLogUtils.LogOpenFile(compliance, batchFilePath,
                        string.Format(compliance.ServerCulture, ActivityLogStrings.Details_OpenApplyMethodFrom, batchFilePath));
                }
                else
                {
                    StringBuilder f = new StringBuilder();
                    f.AppendFormat(compliance.ServerCulture, ActivityLogStrings.Details_FailedToOpenAndApplyMethodFrom, batchFilePath);
                    f.AppendLine();
                    f.Append(ex.Message);
                    ActivityLogUtils.LogFailedToOpenFile(compliance, batchFilePath, f.ToString());
                }
            }
        }
    }

    [CommandClass("QuantApplyMethodToAllSamples")]
    public sealed class CmdApplyMethodToAllSamples : AppCommandBase
    {
        short batchId;

        [CommandEntry]
        public CmdApplyMethodToAllSamples(AppCommandContext context, short batch) : base(context)
        {
            this.batchId = batch;
        }

        public override CommandType Type
        {
            get { return CommandType.Application; }
        }

        public override bool Reversible
        {
            // GSC 498208 There is no way to undo Apply method to samples since it changes so many things.
            get { return false; }
        }

		public override object Do()
        {
            Do(this.Context, this.batchId);

            return null;
        }

        internal static void Do(AppCommandContext context, short batchId)
        {
            BatchDataSet batchDataSet = context.BatchDataSet;

            OutlierDetector outlierDetector = OutlierDetector.GetInstance(batchDataSet);
            outlierDetector.DisableAutoUpdates();

            MethodSetupSession.GetInstance(context).CheckMethodAndThrowOnErrors();
            batchDataSet.ApplyMethodToAllSamples(context, batchId);

            // GSC 498208 Close and Open to make sure DataSet is updated properly.
            BatchAnalysisContext.CloseBatch();
            BatchAnalysisContext.OpenBatch(context, batchId);

            outlierDetector.AutoUpdateCCTime();
        }

        public override object[] GetParameters()
        {
            return new object[] { this.batchId };
        }

        public override String GetActionString()
        {
            return ActionStrings.CmdApplyMethodToAllSamples;
        }
    }
	#endif

    [CommandClass("QuantClearResults")]
    public sealed class CmdClearResults : AppCommandBase
    {
        short batchId;
		bool clearCalibration;
		
        public CmdClearResults(AppCommandContext context, short batch) : base(context)
        {
            this.batchId = batch;
			this.clearCalibration = false;
        }

        [CommandEntry]
        public CmdClearResults(AppCommandContext context, short batch, bool clearCalibration) : base(context)
        {
            this.batchId = batch;
			this.clearCalibration = clearCalibration;
        }

        public override CommandType Type
        {
            get
            {
                return CommandType.Application;
            }
        }

        public override bool Reversible
        {
            get
            {
                // GSC 498208 There is no way to undo Clear Results since it changes so many things.
                return false;
            }
        }

        public override object Do()
        {
            OutlierDetector.GetInstance(this.Context.BatchDataSet).DisableAutoUpdates();

            this.Context.SetBatchDirty(this.batchId, true);
            this.Context.BatchDataSet.ClearResults(this.batchId);
            BatchAnalysisContext.ValidateActiveBatch(this.batchId);

            Batch batch = BatchAnalysisContext.CurrentBatch;

            batch.ClearResults();
			if (this.clearCalibration)
				batch.ClearCalibration();

            this.Context.SetBatchCleared(this.batchId);
            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] { this.batchId, this.clearCalibration };
        }

        public override string GetActionString()
        {
			if (! this.clearCalibration)
				return ActionStrings.CmdClearResults;
			else
				return ActionStrings.CmdClearResultsAndCalibration;
        }
    }

	#if !DISABLE_CONTEXT_DEPENDENT_COMMANDS
    [CommandClass("QuantCloseBatchTable")]
    public sealed class CmdCloseBatchTable : AppCommandBase
    {
        private short m_batchId;
		private string m_batchPath;

        [SDKVisible(SDKVisibility.Public)]
        public CmdCloseBatchTable(AppCommandContext context) : this(context, -1)
		{} 
		
		[CommandEntry]
        public CmdCloseBatchTable(AppCommandContext context, short batchId)
            : base(context)
        {
            this.m_batchId = batchId;
			this.m_batchPath = this.Context.BatchFiles[batchId].BatchFilePath;
        }

        public override CommandType Type
        {
            get { return CommandType.Application; }
        }

		public override object Do()
        {
            BatchAnalysisContext.CloseBatch();
			if (-1 == m_batchId)
			{
				// default to closing all Batch tables
				this.Context.BatchDataSet.CloseAllTables();
			}
			else
			{
				this.Context.BatchDataSet.CloseBatchTable(m_batchId);
			}
            
            return null;
        }

        public override object[] GetParameters()
        {
			return new object[] { m_batchId };
        }



        public override string GetActionString()
        {
			return string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdCloseBatch, this.m_batchPath);
        }
    }

    [CommandClass("QuantCopyCalibrationLevels")]
    public sealed class CmdCopyCalibrationLevels : AppCommandBase
    {
        short fromCompoundId;
        short toCompoundId;

        [CommandEntry]
        public CmdCopyCalibrationLevels(AppCommandContext context, short fromCompoundId, short toCompoundId) : base(context)
        {
            this.fromCompoundId = fromCompoundId;
            this.toCompoundId = toCompoundId;
        }

        public override CommandType Type
        {
            get
            {
                return CommandType.Application;
            }
        }

		public override object Do()
        {
            MethodSetupSession.GetInstance(this.Context).CalibrationSetup.CopyCalibrationLevels(this.fromCompoundId, this.toCompoundId);
            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] { this.fromCompoundId, this.toCompoundId };
        }

        public override string GetActionString()
        {
            string actionString = null;

            try
            {
                QuantitationDataSet.TargetCompoundRow fromRow = this.Context.MethodDataSet.GetCompoundRow(-1, -1, this.fromCompoundId);
                QuantitationDataSet.TargetCompoundRow toRow = this.Context.MethodDataSet.GetCompoundRow(-1, -1, this.toCompoundId);

                string fromName = fromRow.GetCompoundName();
                string toName = toRow.GetCompoundName();
				actionString = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdCopyCalibrationLevels, fromName, toName);
            }
            catch (System.Exception)
            {
                actionString = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdCopyCalibrationLevelsUnknown, this.fromCompoundId, this.toCompoundId);
            }

            return actionString;
        }
    }

    [CommandClass("QuantCreateSerialDilutionLevels")]
    public sealed class CmdCreateSerialDilutionLevels : AppCommandBase
    {
        short compoundId;
        short numberOfLevels;
        string levelNamePrefix;

        public CmdCreateSerialDilutionLevels(AppCommandContext context, short compoundId) : base(context)
        {
            this.compoundId = compoundId;
            this.numberOfLevels = SerialDilutionConfig.NumSerialDilutionLevels;
            this.levelNamePrefix = SerialDilutionConfig.LevelNamePrefix;
        }

        [CommandEntry]
        public CmdCreateSerialDilutionLevels(AppCommandContext context, short compoundId, short numberOfLevels, string levelNamePrefix) : base(context)
        {
            this.compoundId = compoundId;
            this.numberOfLevels = numberOfLevels;
            this.levelNamePrefix = levelNamePrefix;
        }

        public override CommandType Type
        {
            get
            {
                return CommandType.Application;
            }
        }

		public override object Do()
        {
            MethodSetupSession.GetInstance(this.Context).CalibrationSetup.CreateCalibrationLevels(this.compoundId, this.numberOfLevels, this.levelNamePrefix);
            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] { this.compoundId, this.numberOfLevels, this.levelNamePrefix };
        }

        public override string GetActionString()
        {
            string actionString = null;

            try
            {
                QuantitationDataSet.TargetCompoundRow row = this.Context.MethodDataSet.GetCompoundRow(-1, -1, this.compoundId);
                string compoundString = row.GetCompoundName();
                string dilutionPattern = row.IsDilutionPatternNull() ? string.Empty : row.DilutionPattern;
                string highestConcentration = row.IsDilutionHighestConcentrationNull() ? string.Empty : row.DilutionHighestConcentration.ToString(CultureInfo.CurrentUICulture);

                actionString = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdCreateSerialDilutionLevels,
                    compoundString, this.numberOfLevels, this.levelNamePrefix, highestConcentration, dilutionPattern);
            }
            catch (System.Exception)
            {
				actionString = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdCreateSerialDilutionLevelsUnknown,
                    this.compoundId, this.numberOfLevels, this.levelNamePrefix);
            }

            return actionString;
        }
    }
	#endif
}
