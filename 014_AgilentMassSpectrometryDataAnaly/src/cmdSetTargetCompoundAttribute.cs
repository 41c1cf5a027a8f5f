using System;
using System.Data;
using System.Globalization;
using CommandType = Agilent.MassSpectrometry.CommandModel.Model.CommandType;
using System.Collections.Generic;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataSpaces.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Commands;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Businesses;
using System.Xml.Serialization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Class for the command that modifies a target compound to a sample.
	/// </summary>
	[CommandClass( "QuantSetTargetCompoundAttribute" )]
	public sealed class CmdSetTargetCompoundAttribute : AppCommandBase
	{
		/// <summary>
		/// Identifies one target compound row; with applyAll set, only batch and compound select
		/// the rows and sample is used just for the action string.
		/// </summary>
		short batch;
		short sample;
		short compound;
		string name;
		object value;
		object oldValue;
		bool applyAll;
		List<SetCompoundAttribute> children;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="context">The Command Context.</param>
		/// <param name="batchId">The Batch ID.</param>
		/// <param name="compoundId">The Compound ID.</param>
		/// <param name="sampleId">The Sample ID.</param>
		/// <param name="columnName">The column name to set</param>
		/// <param name="newValue">The new column value.</param>
		/// <param name="applyAllSamples">Apply the change to all the samples within the batch.</param>
		[CommandEntry]
		public CmdSetTargetCompoundAttribute( AppCommandContext context, short batchId, short sampleId, short compoundId, string columnName, object newValue, bool applyAllSamples )
			: base( context )
		{
			batch = batchId;
			sample = sampleId;
			compound = compoundId;
			name = columnName;
			value = newValue;
			applyAll = applyAllSamples;
			children = new List<SetCompoundAttribute>();
			// Read at construction so OldValue is available before Do runs; Do reads it again so
			// it reflects the data at execution time.
			oldValue = GetOldValue();
		}

		/// <summary>
		/// IDisposable: Dispose of any resources in use
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( ( disposing ) && ( children != null ) )
			{
				foreach ( SetCompoundAttribute attr in children )
				{
					attr.Dispose();
				}
				children.Clear();
				children = null;
			}

			base.Dispose( disposing );
		}

		#region ICommand Members

		/// <summary>
		/// Gets the type of the command.
		/// </summary>
		public override CommandType Type => CommandType.DataModification;

		/// <summary>
		/// Gets if this command support undo.
		/// </summary>
		public override bool Reversible => true;

		#endregion

		/// <summary>
		/// The column name of compound attribute to set
		/// </summary>
		public string Name => name;

		/// <summary>
		/// The new value of  compound attribute to set
		/// </summary>
		public object Value => this.value;

		/// <summary>
		/// The old value of  compound attribute to set
		/// </summary>
		public object OldValue => oldValue;

		#region private methods
		/// <summary>
		/// With applyAll, the old value comes from the first matching row of any sample, so it
		/// stands for all samples only if they held the same value. A DB null is returned as null.
		/// </summary>
		private object GetOldValue()
		{
			object oldValue = null;
			if ( applyAll )
			{
				QuantitationDataSet.TargetCompoundRow[] compoundRows =
					(QuantitationDataSet.TargetCompoundRow[])Context.BatchDataSet.TargetCompound.Select(
						SchemaConsts.TargetCompoundBatchID + "=" + batch.ToString() + " AND " +
						SchemaConsts.TargetCompoundCompoundID + "=" + compound.ToString() );
				if ( ( compoundRows != null ) && ( compoundRows.Length > 0 ) )
				{
					oldValue = compoundRows[0].IsNull( name ) ? null : compoundRows[0][name];
				}
			}
			else
			{
				QuantitationDataSet.TargetCompoundRow compoundRow =
					(QuantitationDataSet.TargetCompoundRow)new TargetCompoundRowId( batch, sample, compound )
					.FindRow( Context.BatchDataSet );
				// FindRow's result is dereferenced directly, so a missing single row throws here,
				// including from the constructor.
				oldValue = compoundRow.IsNull( name ) ? null : compoundRow[name];
			}
			return oldValue;
		}
		#endregion

		#region ICommand Members

		/// <summary>
		/// Execution Entry
		/// </summary>
		public override object Do()
		{
			// Refreshed because the data may have changed between construction and execution.
			oldValue = GetOldValue();

			// Create the set_targetCompoundAttrbute(s) command
			if ( applyAll )
			{
				QuantitationDataSet.TargetCompoundRow[] compoundRows =
						(QuantitationDataSet.TargetCompoundRow[])Context.BatchDataSet.TargetCompound.Select(
							SchemaConsts.TargetCompoundBatchID + "=" + batch.ToString() + " AND " +
							SchemaConsts.TargetCompoundCompoundID + "=" + compound.ToString() );

				// Rows whose sample has a null sample type or is a tune check sample are skipped,
				// so they keep their value.
				foreach ( QuantitationDataSet.TargetCompoundRow compoundRow in compoundRows )
				{
					if ( ( !compoundRow.BatchRowParent.IsSampleTypeNull() ) &&
						 ( compoundRow.BatchRowParent.SampleType != Enums.SampleType_TuneCheck ) )
					{
						// Each child carries its own row keys, so undo and redo touch exactly the
						// rows changed here.
						children.Add( new SetCompoundAttribute( compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID, name, value ) );
					}
				}
			}
			else
			{
				children.Add( new SetCompoundAttribute( batch, sample, compound, name, value ) );
			}

			// Reached when every matching row was skipped or none matched; no change has been
			// applied at this point.
			if ( children.Count == 0 )
			{
				throw new ApplicationCommandException( ExceptionMessages.TargetCompoundNotFound );
			}

			// apply the update
			foreach ( SetCompoundAttribute child in children )
			{
				child.Do( Context );
			}
			return null;
		}

		/// <summary>
		/// Undo Entry
		/// </summary>
		public override object Undo()
		{
			// Children are undone in the order they were applied, which is safe because each
			// targets a different row.
			foreach ( SetCompoundAttribute child in children )
			{
				child.Undo( Context );
			}
			return null;
		}

		/// <summary>
		/// Redo Entry
		/// </summary>
		public override object Redo()
		{
			foreach ( SetCompoundAttribute child in children )
			{
				child.Redo( Context );
			}
			return null;
		}

		/// <summary>
		/// Get the command parameters
		/// </summary>
		public override object[] GetParameters()
		{
			return new object[] { batch, sample, compound, name, value, applyAll };
		}

		/// <summary>
		/// Gets the full action string for undo/redo purposes.
		/// </summary>
		public override string GetActionString()
		{
			string actionString = null;
			object current = value;
			try
			{
				object original = OldValue;
				// The row is looked up by the constructor's sample even when applyAll is set, so
				// that sample must still exist or the fallback string is used.
				QuantitationDataSet.TargetCompoundRow compoundRow =
					(QuantitationDataSet.TargetCompoundRow)new TargetCompoundRowId( batch, sample, compound )
					.FindRow( Context.BatchDataSet );
				QuantitationDataSet.BatchRow batchRow = compoundRow.BatchRowParent;
				string sampleName = batchRow.IsDataFileNameNull() ? string.Empty : batchRow.DataFileName;

				if ( Name == "Integrator" )
				{
					//
					// If changed integrator, provide unique action string
					//
					return string.Format( CultureInfo.CurrentUICulture, ActionStrings.SampleFile, sampleName ) +
						CmdSetMethodTargetCompoundAttribute.GetActionStringForIntegratorChange(
							compoundRow, (string)original, (string)current );
				}
				if ( Name == "IntegrationParameters" )
				{
					//
					// If changed integration params, provide unique action string
					//
					return string.Format( CultureInfo.CurrentUICulture, ActionStrings.SampleFile, sampleName ) +
						CmdSetMethodTargetCompoundAttribute.GetActionStringForIntegrationParameterChange(
							compoundRow, (string)original, (string)current );
				}
				// The fmt string with the sample file name is built but not included in the
				// returned text.
				if ( Name == "MatrixTypeOverride" )
				{
					string fmt = string.Format( CultureInfo.CurrentUICulture, ActionStrings.SampleFile, sampleName );
					string originalStr = CmdSetMethodTargetCompoundAttribute.GetActionStringForMatrixTypeOverride( compoundRow, (string)original );
					string newStr = CmdSetMethodTargetCompoundAttribute.GetActionStringForMatrixTypeOverride( compoundRow, (string)current );
					return string.Format( CultureInfo.CurrentUICulture, ActionStrings.SetMatrixTypeOverride, compoundRow.CompoundName, originalStr, newStr );
				}

				//
				// Else provide generic action string
				//
				string compoundName = compoundRow.GetCompoundName();
				if ( applyAll )
				{
					actionString =
						string.Format( CultureInfo.CurrentUICulture,
						ActionStrings.CmdSetTargetCompoundAttributeAllSamples,
						new object[] { name, current, compoundName, original } );
				}
				else
				{
					actionString = string.Format(
						CultureInfo.CurrentUICulture,
						ActionStrings.CmdSetTargetCompoundAttribute,
						new object[] { name, current, compoundName, sampleName, original } );
				}
			}
			catch ( Exception )
			{
				actionString =
				   string.Format(
				   CultureInfo.CurrentUICulture,
				   ActionStrings.CmdSetTargetCompoundAttributeUnknown,
				   new object[] { name, current, compound, sample } );
			}

			return actionString;
		}

		#endregion
	}
}
