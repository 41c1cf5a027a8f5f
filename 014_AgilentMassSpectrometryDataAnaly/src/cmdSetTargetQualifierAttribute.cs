using System;
using System.Data;
using System.Globalization;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Businesses;
using Agilent.MassSpectrometry.DataSpaces.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Class for the command that modifies a target qualifier to a target compound to a sample.
	/// </summary>
	[CommandClass( "QuantSetTargetQualifierAttribute" )]
	public sealed class CmdSetTargetQualifierAttribute : CmdSetColumnValueBase
	{
		private string m_action;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="context">The Command Context.</param>
		/// <param name="batchId">The Batch ID.</param>
		/// <param name="compoundId">The Compound ID.</param>
		/// <param name="sampleId">The Sample ID.</param>
		/// <param name="qualifierId">The Qualifier ID.</param>
		/// <param name="name">The column name to set</param>
		/// <param name="value">The new column value.</param>
		[CommandEntry]
		public CmdSetTargetQualifierAttribute( AppCommandContext context, short batchId, short sampleId, short compoundId, short qualifierId, string name, object value )
			: base( context, context.BatchDataSet,
			new TargetQualifierRowId( batchId, sampleId, compoundId, qualifierId ), name, value )
		{
		}

		/// <summary>
		/// Get the command parameters.
		/// </summary>
		public override object[] GetParameters()
		{
			TargetQualifierRowId id = (TargetQualifierRowId)RowId;
			return new object[] { id.BatchId, id.SampleId, id.CompoundId, id.QualifierId, Name, Value };
		}

		/// <summary>
		/// Gets the full action string for undo/redo purposes.
		/// </summary>
		public override string GetActionString()
		{
			if ( m_action == null )
			{
				string actionString = null;
				object current = Value;
				try
				{
					object original = OldValue;

					// Parameter XML is condensed before display; the values stored on the command
					// stay unchanged.
					if ( Name == "IntegrationParameters" )
					{
						current = GeneralIntegrator.CondenseIntegratorParameterString( (string)current );
						original = GeneralIntegrator.CondenseIntegratorParameterString( (string)original );
					}

					QuantitationDataSet.TargetQualifierRow qualifierRow = (QuantitationDataSet.TargetQualifierRow)RowId.FindRow( DataSet );
					QuantitationDataSet.TargetCompoundRow compoundRow = qualifierRow.TargetCompoundRowParent;
					string compoundName = compoundRow.GetCompoundName();
					// A null transition or a null data file name is shown as empty text rather
					// than causing an error.
					string transition = qualifierRow.IsTransitionNull() ? string.Empty : qualifierRow.Transition;
					QuantitationDataSet.BatchRow batchRow = compoundRow.BatchRowParent;
					string sampleName = batchRow.IsDataFileNameNull() ? string.Empty : batchRow.DataFileName;

					actionString = string.Format(
						CultureInfo.CurrentUICulture,
						ActionStrings.CmdSetTargetQualifierAttribute,
						new object[] { Name, current, transition, compoundName, sampleName, original } );
				}
				catch ( Exception )
				{
					TargetQualifierRowId id = (TargetQualifierRowId)RowId;
					actionString = string.Format(
						CultureInfo.CurrentUICulture,
						ActionStrings.CmdSetTargetQualifierAttributeUnknown,
						Name,
						current,
						id.QualifierId,
						id.CompoundId,
						id.SampleId );
				}

				m_action = actionString;
			}

			return m_action;
		}
	}
}
