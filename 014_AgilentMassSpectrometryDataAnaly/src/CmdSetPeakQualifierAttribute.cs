namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	using System;
	using System.Globalization;
	using Agilent.MassSpectrometry.CommandModel;
	using Agilent.MassSpectrometry.CommandModel.Model;
	using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Temporal;

	/// <summary>
	/// A command to set an attribute of a peak qualifier.
	/// </summary>
	[CommandClass("QuantSetPeakQualifierAttribute")]
	public sealed class CmdSetPeakQualifierAttribute : CmdSetColumnValueBase
	{
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="context">App context</param>
		/// <param name="batchId">Batch ID to identify the batch containing the peak qualifier</param>
		/// <param name="sampleId">Sample ID to identify the sample containing the peak qualifier</param>
		/// <param name="compoundId">Compound ID to identify the target compound containing the peak qualifier</param>
		/// <param name="peakId">Peak ID to identify the peak containing the peak qualifier</param>
		/// <param name="qualifierId">Qualifier ID to identify the peak qualifier</param>
		/// <param name="value">New value</param>
		[CommandEntry]
		public CmdSetPeakQualifierAttribute(AppCommandContext context, short batchId, short sampleId, short compoundId, short peakId, short qualifierId, object value)
			: base(context, context.BatchDataSet, new PeakQualifierRowId(batchId, sampleId, compoundId, peakId, qualifierId), "UserCustomCalculation", value)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="context">App context</param>
		/// <param name="batchId">Batch ID to identify the batch containing the peak qualifier</param>
		/// <param name="sampleId">Sample ID to identify the sample containing the peak qualifier</param>
		/// <param name="compoundId">Compound ID to identify the target compound containing the peak qualifier</param>
		/// <param name="peakId">Peak ID to identify the peak containing the peak qualifier</param>
		/// <param name="qualifierId">Qualifier ID to identify the peak qualifier</param>
		/// <param name="name">Name of the attribute to set</param>
		/// <param name="value">New value</param>
		[CommandEntry]
		public CmdSetPeakQualifierAttribute(AppCommandContext context, short batchId, short sampleId, short compoundId, short peakId, short qualifierId, string name, object value)
			: base(context, context.BatchDataSet, new PeakQualifierRowId(batchId, sampleId, compoundId, peakId, qualifierId), name, value)
		{
		}
		#endregion

		#region Overrides of AppCommandBase

		/// <summary>
		/// Get all parameters.
		/// </summary>
		/// <returns>Array of parameters</returns>
		public override object[] GetParameters()
		{
			// The qualifier ID sits between the peak ID and the name, in the same order as the
			// command entry constructor.
			PeakQualifierRowId rowId = (PeakQualifierRowId)RowId;
			return new object[] { rowId.BatchId, rowId.SampleId, rowId.CompoundId, rowId.PeakId, rowId.QualifierId, this.Name, this.Value };
		}

		/// <summary>
		/// Get a human-readable string describing the action of this command.
		/// </summary>
		/// <returns>String</returns>
		public override string GetActionString()
		{
			string action = null;

			try
			{
				// The cast throws if the row found is not a peak row, and the catch then gives the
				// ID-based text.
				QuantitationDataSet.PeakRow peakRow = (QuantitationDataSet.PeakRow)RowId.FindRow(DataSet);
				QuantitationDataSet.BatchRow batchRow = peakRow.TargetCompoundRowParent.BatchRowParent;
				string batchId = batchRow.IsDataFileNameNull() ? string.Empty : batchRow.DataFileName;
				// The compound row object itself is passed to the format, so its ToString result
				// appears in the text.
				action = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdSetPeakAttribute,
					Name, Value, peakRow.TargetCompoundRowParent, batchId, OldValue);
			}
			catch (Exception)
			{
				// The fallback text is described by sample ID only.
				action = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdSetSampleAttributeUnknown,
					Name, Value, RowId.SampleId);
			}
			return action;
		}
		#endregion
	}
}
