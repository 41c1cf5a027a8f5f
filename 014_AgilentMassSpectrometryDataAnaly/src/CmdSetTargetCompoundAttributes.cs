using System;
using System.Collections.Generic;
using System.Text;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataSpaces.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Commands;
using System.Xml.Serialization;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Command to set target compound attributes.
	/// </summary>
	[CommandClass( "QuantSetTargetCompoundAttributes" )]
	public sealed class CmdSetTargetCompoundAttributes : AppCommandBase
	{
		/// <summary>
		/// The four arrays are parallel: entry ii across sampleIds, compoundIds, columns and values
		/// describes one change.
		/// </summary>
		short m_batchId;
		short[] m_sampleIds;
		short[] m_compoundIds;
		string[] m_columns;
		object[] m_values;
		List<CmdSetTargetCompoundAttribute> m_cmds;
		string m_actionString;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="context">The Command Context.</param>
		/// <param name="batchId">The batch id.</param>
		/// <param name="sampleIds">Sample ids.</param>
		/// <param name="compoundIds">Compound ids.</param>
		/// <param name="columns">The column names to set.</param>
		/// <param name="values">The new column values to set.</param>
		[CommandEntry]
		public CmdSetTargetCompoundAttributes(
			AppCommandContext context,
			short batchId,
			short[] sampleIds,
			short[] compoundIds,
			string[] columns,
			object[] values )
			: base( context )
		{
			if ( sampleIds == null )
				throw new ArgumentNullException( "sampleIds" );
			if ( compoundIds == null )
				throw new ArgumentNullException( "compoundIds" );
			if ( columns == null )
				throw new ArgumentNullException( "columns" );
			if ( values == null )
				throw new ArgumentNullException( "values" );

			m_batchId = batchId;
			m_sampleIds = sampleIds;
			m_compoundIds = compoundIds;
			m_columns = columns;
			m_values = values;
			m_cmds = new List<CmdSetTargetCompoundAttribute>();

			// Child commands are built now, so each one captures its old value at construction
			// time.
			InitCommands();
		}

		private void InitCommands()
		{
			int len = m_sampleIds.Length;
			// For example, 3 sample ids with 2 values throws before any child is created.
			if ( ( len != m_compoundIds.Length ) || ( len != m_columns.Length ) ||
				( len != m_values.Length ) )
				throw new InvalidOperationException( "Array lengths don't match" );

			m_cmds = new List<CmdSetTargetCompoundAttribute>();
			for ( int ii = 0; ii < len; ++ii )
			{
				// Children always act on a single sample; applyAll is passed as false.
				m_cmds.Add( new CmdSetTargetCompoundAttribute( Context, m_batchId, m_sampleIds[ii],
					m_compoundIds[ii], m_columns[ii], m_values[ii], false ) );
			}
		}

		/// <summary>
		/// IDisposable: Dispose of any resources in use
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( ( disposing ) && ( m_cmds != null ) )
			{
				foreach ( CmdSetTargetCompoundAttribute cmd in m_cmds )
				{
					cmd.Dispose();
				}
				m_cmds.Clear();
				m_cmds = null;
			}
			base.Dispose( disposing );
		}

		#region ICommand Members

		/// <summary>
		/// Gets if this command support undo.
		/// </summary>
		public override bool Reversible => true;

		/// <summary>
		/// Gets the type of the command.
		/// </summary>
		public override CommandType Type => CommandType.DataModification;
		#endregion

		#region ICommand Members

		/// <summary>
		/// Execution Entry
		/// </summary>
		public override object Do()
		{
			object cmdret = null;

			for ( int ii = 0; ii < m_cmds.Count; ++ii )
			{
				// Only the last child's return value is passed back to the caller.
				cmdret = m_cmds[ii].Do();
			}
			return cmdret;
		}

		/// <summary>
		/// Undo Entry
		/// </summary>
		public override object Undo()
		{
			object cmdret = null;

			// Undone in reverse, so when two entries set the same cell, the earlier entry's old
			// value is restored last.
			for ( int ii = m_cmds.Count - 1; ( 0 <= ii ); --ii )
			{
				cmdret = m_cmds[ii].Undo();
			}

			return cmdret;
		}

		/// <summary>
		/// Redo Entry
		/// </summary>
		public override object Redo()
		{
			object cmdret = null;

			for ( int ii = 0; ii < m_cmds.Count; ++ii )
			{
				cmdret = m_cmds[ii].Redo();
			}
			return cmdret;
		}

		/// <summary>
		/// Get the command parameters
		/// </summary>
		public override object[] GetParameters() =>	new object[] { m_batchId, m_sampleIds, m_compoundIds, m_columns, m_values };

		/// <summary>
		/// Gets the full action string for undo/redo purposes.
		/// </summary>
		public override string GetActionString()
		{
			// The text is cached on first use; later data changes do not alter it.
			if ( m_actionString == null )
			{
				StringBuilder actionStr = new StringBuilder( 256 );

				try
				{
					foreach ( CmdSetTargetCompoundAttribute cmd in m_cmds )
					{
						string subActionStr = cmd.GetActionString();

						// Empty sub-strings, such as those for unchanged integration parameters,
						// are skipped so no empty separators appear.
						if ( ( subActionStr != null ) &&
							( subActionStr != string.Empty ) )
						{
							if ( 0 < actionStr.Length )
								actionStr.Append( ActionStrings.ValueListSeparator );
							actionStr.Append( subActionStr );
						}
					}
				}
				catch ( Exception )
				{
					actionStr.Append( ActionStrings.CmdSetSampleAttributeUnknown );
				}
				m_actionString = actionStr.ToString();
			}

			return m_actionString;
		}

		#endregion
	}
}
