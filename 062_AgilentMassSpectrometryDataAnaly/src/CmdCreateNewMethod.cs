using System;
using System.Globalization;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Command to create a new method from scratch.
	/// </summary>
	[CommandClass("QuantCreateNewMethod")]
	public sealed class CmdCreateNewMethod : AppCommandBase
	{
		/// <summary>
		/// Both ids must be set for Do to import a method from a batch sample; if either is null
		/// only the method is cleared.
		/// </summary>
		private short? m_batchId = null;
		private short? m_sampleId = null;
		/// <summary>
		/// AppVersion set by CmdCreateNewMethod
		/// </summary>
		private string m_appVersion;

		[CommandEntry]
		public CmdCreateNewMethod(AppCommandContext context, short? batchId, short? sampleId)
			: base(context)
		{
			this.m_batchId = batchId;
			this.m_sampleId = sampleId;
			// The app version is fixed at construction so Do and MethodEntityAppVersion report the
			// same value for this command.
			m_appVersion = Utils.GetNewAppVersion();
		}

		public override CommandType Type { get { return CommandType.Action; } }

		public override object Do()
		{
			// The method is cleared before any import, so an import always starts from an empty
			// method stamped with this command's app version.
			Context.MethodDataSet.ClearMethod(m_appVersion);
			if (m_batchId.HasValue && m_sampleId.HasValue)
			{
				MethodSetupSession.GetInstance(Context).ImportMethodFromBatchSample(Context.BatchDataSet, m_batchId.Value, m_sampleId.Value);
			}
			return null;
		}

		public override object[] GetParameters()
		{
			return new object[] { m_batchId, m_sampleId };
		}

		public override string GetActionString()
		{
			// Only the sample id appears in the action string; a null sample id formats as an
			// empty value.
			return String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdCreateNewMethod, m_sampleId);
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
