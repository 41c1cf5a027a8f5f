/*
 * Sets one column of a target compound row in the method data set, addressed by compound ID with
 * batch and sample fixed at -1, using the shared column-value command base for the change and its
 * old value. GetActionString builds a culture-formatted undo/redo description: an unchanged value
 * gets a no-change message, while the Integrator, IntegrationParameters and MatrixTypeOverride
 * columns get dedicated wording. Any other column gets a generic message, and any exception falls
 * back to a message that uses the bare compound ID. The three static helpers are also called by
 * the per-sample target compound command.
 */
using System;
using System.Globalization;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.DataSpaces.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Class for the command that modifies a compound attribute to methid.
	/// </summary>
	[CommandClass( "QuantSetMethodTargetCompoundAttribute" )]
	public sealed class CmdSetMethodTargetCompoundAttribute : CmdSetColumnValueBase
	{
		/// <summary>
		/// Cached action string; it stays null until the generic or fallback message is first
		/// built.
		/// </summary>
		private string m_action;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="context">The Command Context.</param>
		/// <param name="compoundId">The Compound ID.</param>
		/// <param name="name">The column name to set</param>
		/// <param name="value">The new column value.</param>
		[CommandEntry]
		public CmdSetMethodTargetCompoundAttribute( AppCommandContext context, short compoundId, string name, object value )
			: base( context, context.MethodDataSet, new TargetCompoundRowId( -1, -1, compoundId ), name, value )
		{
		}

		/// <summary>
		/// Get the command parameters
		/// </summary>
		public override object[] GetParameters()
		{
			TargetCompoundRowId id = (TargetCompoundRowId)RowId;
			// Returns the values in the same order as the constructor's parameters after the
			// context.
			return new object[] { id.CompoundId, Name, Value };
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
					// A change means not equal by Equals, so a null and a non-null value count as
					// a change and two nulls do not.
					if ( ( ( current != null ) && ( current.Equals( original ) ) )
						|| ( ( current == null ) && ( original == null ) ) )
					{
						// This return and the three special-case returns below do not store into
						// m_action, so these messages are rebuilt on each call.
						return String.Format( CultureInfo.CurrentUICulture, ActionStrings.NoParameterChange, Name );
					}
					// Any failure from this cast or lookup, or from the string casts below, lands
					// in the catch block.
					QuantitationDataSet.TargetCompoundRow compoundRow = (QuantitationDataSet.TargetCompoundRow)RowId.FindRow( DataSet );

					if ( Name == "Integrator" )
					{
						//
						// If changed integrator, provide unique action string
						//
						return GetActionStringForIntegratorChange( compoundRow, (string)original, (string)current );
					}
					if ( Name == "IntegrationParameters" )
					{
						//
						// If changed integration params, provide unique action string
						//
						return GetActionStringForIntegrationParameterChange( compoundRow, (string)original, (string)current );
					}
					if ( Name == "MatrixTypeOverride" )
					{
						//
						// If changed matrix type override, provide unique action string
						string originalStr = CmdSetMethodTargetCompoundAttribute.GetActionStringForMatrixTypeOverride
							( compoundRow, original );
						string newStr = CmdSetMethodTargetCompoundAttribute.GetActionStringForMatrixTypeOverride
							( compoundRow, current );
						// The format receives the new override text before the original.
						return string.Format( CultureInfo.CurrentUICulture, ActionStrings.SetMatrixTypeOverride,
							compoundRow.CompoundName, newStr, originalStr );
					}

					//
					// If not special case, provide generic action string
					//
					string compoundName = compoundRow.GetCompoundName();
					actionString = string.Format( CultureInfo.CurrentUICulture,
						ActionStrings.CmdSetMethodTargetCompoundAttribute,
						new object[] { Name, current, compoundName, original } );
				}
				catch ( Exception )
				{
					// Falls back to the compound ID, since the compound name may not be available.
					actionString = string.Format(
						CultureInfo.CurrentUICulture,
						ActionStrings.CmdSetMethodTargetCompoundAttributeUnknown,
						Name,
						current,
						((TargetCompoundRowId)RowId).CompoundId );
				}

				m_action = actionString;
			}

			return m_action;
		}

		internal static string GetActionStringForIntegratorChange( QuantitationDataSet.TargetCompoundRow compoundRow, string oldValue, string newValue )
		{
			string compoundName = compoundRow.GetCompoundName();

			// Both raw strings are parsed into enum values so that the message shows their display
			// text instead of the stored text.
			IntegratorType oldIntegratorType = Enums.ParseIntegratorType( oldValue );
			IntegratorType newIntegratorType = Enums.ParseIntegratorType( newValue );
			string oldIntegratorString = BaseUtilities.GetEnumString( oldIntegratorType, true );
			string newIntegratorString = BaseUtilities.GetEnumString( newIntegratorType, true );

			return string.Format( CultureInfo.CurrentUICulture, ActionStrings.SetIntegrator,
				newIntegratorString, compoundName, oldIntegratorString );
		}

		internal static string GetActionStringForIntegrationParameterChange( QuantitationDataSet.TargetCompoundRow compoundRow, string oldXML, string newXML )
		{
			string oldParams = Businesses.GeneralIntegrator.CondenseIntegratorParameterString( oldXML );
			string newParams = Businesses.GeneralIntegrator.CondenseIntegratorParameterString( newXML );

			// Condensed strings that are equal, both null, or one null and one empty count as no
			// change and give an empty message.
			if ( ( ( newParams != null ) && ( newParams.Equals( oldParams ) ) )
				|| ( ( newParams == null ) && ( oldParams == null ) )
				|| ( ( String.Empty == newParams ) && ( oldParams == null ) )
				|| ( ( newParams == null ) && ( String.Empty == oldParams ) ) )
			{
				return string.Empty;
			}

			string compoundName = compoundRow.GetCompoundName();

			// If we can't prepare a diff of params, simply return the new and old parameter strings.
			string paramDiffsString = null;
			// A per-parameter diff is possible only when both sides condense and both belong to
			// the same integrator type. Otherwise the whole old and new strings are shown.
			if ( ( newParams == null ) || ( oldParams == null ) ||
				( !Businesses.GeneralIntegrator.AreParametersOfSameIntegratorType( oldXML, newXML ) ) )
			{
				paramDiffsString = string.Format( CultureInfo.CurrentUICulture,
					ActionStrings.SingleValueChange, oldParams, newParams );
			}
			else
			{
				// The diff is keyed by the compound's current integrator.
				System.Collections.Generic.Dictionary<string, object[]> paramDiffs =
					Businesses.GeneralIntegrator.GetParameterDiffs( compoundRow.Integrator, oldXML, newXML );
				paramDiffsString = Businesses.GeneralIntegrator.GetDiffsActionString( paramDiffs );
			}

			return string.Format( CultureInfo.CurrentUICulture, ActionStrings.SetIntegrationParameters, compoundName, paramDiffsString );
		}

		internal static string GetActionStringForMatrixTypeOverride( QuantitationDataSet.TargetCompoundRow compoundRow, object overrideXMLString )
		{
			string compoundName = compoundRow.GetCompoundName();
			System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
			// A null or DBNull override produces an empty string.
			if ( ( overrideXMLString != null ) && !( overrideXMLString is System.DBNull ) )
			{
				MatrixTypeOverrides overrides = MatrixTypeOverrides.XmlDeserializeFromString( (string)overrideXMLString );
				foreach ( MatrixTypeOverrideItem overrideItem in overrides.MatrixTypeOverrideItems )
				{
					//Add the overriden matrix type and its columnname-values
					string matrixType = overrideItem.MatrixType;
					// Each item adds a line such as "MatrixType = A:", followed by one "Column
					// Name = c,Value = v" line per pair.
					strBuilder.Append( "\n" );
					strBuilder.Append( "MatrixType = " + matrixType + ":" );
					strBuilder.Append( "\n" );
					// Items without column pairs list only their matrix type.
					if ( overrideItem.ColumnValuePairs != null )
					{
						foreach ( OverridenColumnValuePair columnValue in overrideItem.ColumnValuePairs )
						{
							strBuilder.Append( "Column Name = " + columnValue.columnName + "," );
							strBuilder.Append( "Value = " + columnValue.value.ToString() );
							strBuilder.Append( "\n" );
						}
					}
				}
			}

			return strBuilder.ToString();
		}
	}
}
