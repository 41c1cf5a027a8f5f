/*
 * Loads the method held in an existing batch file into the method setup session. Do creates a
 * fresh app version, starts a setup session if none is active, and passes the path, file name,
 * optional revision and that version to the session. Any failure is wrapped in an
 * ApplicationCommandException. LogActivity then records either an open or a failed open of the
 * same batch file path in the compliance activity log.
 */
using System;
using System.Text;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Imports an existing method with the given data path and filename into active session.
	/// </summary>
	[CommandClass("QuantImportMethodFromBatch")]
	public sealed class CmdImportMethodFromBatch : AppCommandBase
	{
		private string dataPath;
		private string batchFileName;
		private string m_revisionNumber;
		/// <summary>
		/// AppVersion set by CmdImportMethodFromBatch
		/// </summary>
		private string m_appVersion;

		[CommandEntry]
 		public CmdImportMethodFromBatch(AppCommandContext context, string dataPath, string batchFileName, string revisionNumber)
			: base(context)
		{
			this.dataPath = dataPath;
			this.batchFileName = batchFileName;
			this.m_revisionNumber = revisionNumber;
		}

		/// <summary>
		/// This overload has no CommandEntry attribute and passes a null revision number.
		/// </summary>
		public CmdImportMethodFromBatch(AppCommandContext context, string dataPath, string batchFileName)
			: this(context, dataPath, batchFileName, null)
		{
		}

		public override CommandType Type { get { return CommandType.Action; } }

		public override object Do()
		{
			try
			{
				// The version is set here rather than in the constructor, so
				// MethodEntityAppVersion returns null until Do runs, and each run gets a new
				// version.
				m_appVersion = Utils.GetNewAppVersion();
				if (!MethodSetupSession.IsActive(Context))
				{
					MethodSetupSession.StartMethodSetup(Context);
				}
				MethodSetupSession.GetInstance(Context).ImportMethodFromBatchFile(dataPath, batchFileName, m_revisionNumber, m_appVersion);
			}
			catch (Exception e)
			{
				throw new ApplicationCommandException(ExceptionMessages.FailedToImportMethodFromBatch, e);
			}
			return null;
		}

		public override object[] GetParameters()
		{
			return new object[] { dataPath, batchFileName, m_revisionNumber };
		}

		public override string GetActionString()
		{
			// The displayed path comes from BatchFile and is formatted with the current UI
			// culture, whereas LogActivity gets its path from the compliance batch file service
			// and formats with the server culture.
			string fullBatchDataPath = BatchFile.GetFullBatchPath(Context.Compliance, dataPath, batchFileName);
			return String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdImportMethodFromBatch, fullBatchDataPath);
		}

		public override void LogActivity(Exception ex)
		{
			ICompliance compliance = Context.Compliance;
			string batchFilePath = compliance.BatchFileService.GetBatchFilePath(dataPath, batchFileName);
			// A null exception means the import succeeded. On failure, the details hold the
			// formatted failure text, a line break and then the exception message.
			if (ex == null)
			{
				ActivityLogUtils.LogOpenFile(compliance, batchFilePath, String.Format(compliance.ServerCulture, ActivityLogStrings.Details_OpenMethodFrom, batchFilePath));
				return;
			}
			StringBuilder details = new StringBuilder();
			details.AppendFormat(compliance.ServerCulture, ActivityLogStrings.Details_FailedToOpenMethodFrom, batchFilePath);
			details.AppendLine();
			details.Append(ex.Message);
			ActivityLogUtils.LogFailedToOpenFile(compliance, batchFilePath, details.ToString());
		}

		/// <summary>
		/// Override set by command to how new method CompoundEntity AppVersion should be set.
		/// </summary>
		public override string MethodEntityAppVersion
		{
			get { return m_appVersion; }
		}
	}
}
