using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataSpaces.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Command to set target compound attributes.
	/// </summary>
	[CommandClass( "QuantSetMethodTargetCompoundAttributes" )]
	public sealed class CmdSetMethodTargetCompoundAttributes : AppCommandBase, IComplianceCommandEx
	{
		private const string CatDebug = "[DEBUG] CmdSetMethodTargetCompoundAttributes";
		private const string CatError = "[ERROR] CmdSetMethodTargetCompoundAttributes";

		/// <summary>
		/// Each compound gets every attribute, giving compoundIds.Length times attributes.Length
		/// child commands.
		/// </summary>
		short[] m_compoundIds;
		NameValue[] m_attributes;
		List<CmdSetMethodTargetCompoundAttribute> m_cmds;
		string m_actionString;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="context">The Command Context.</param>
		/// <param name="compoundIds">The compound ids.</param>
		/// <param name="attributes">Attribute/value pairs for the compounds.</param>
		[CommandEntry]
		public CmdSetMethodTargetCompoundAttributes( AppCommandContext context, short[] compoundIds, NameValue[] attributes )
			: base( context )
		{
			m_compoundIds = compoundIds;
			m_attributes = attributes;
			m_cmds = new List<CmdSetMethodTargetCompoundAttribute>();

			// A null compoundIds or attributes array throws here, since neither is checked first.
			foreach ( short c in compoundIds )
			{
				foreach ( NameValue nv in attributes )
				{
					m_cmds.Add( new CmdSetMethodTargetCompoundAttribute(
						context, c, nv.Name, nv.Value ) );
				}
			}
		}

		/// <summary>
		/// IDisposable: Dispose of any resources in use
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( ( disposing ) && ( m_cmds != null ) )
			{
				foreach ( CmdSetMethodTargetCompoundAttribute cmd in m_cmds )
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

			// Reverse order keeps overlapping sets on the same compound and column consistent when
			// undone.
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
		public override object[] GetParameters() => new object[] { m_compoundIds,
			new NameValuesParameter( m_attributes ) };

		#endregion

		#region ICompliance Members
		/// <summary>
		/// Does the collection of SetMethodTargetCompoundAttribute actually make any change to the target compound.
		/// Check all its on SetMethodTargetCompoundAttribute has value different to its old value.
		/// </summary>
		public bool HasChange()
		{
			// Uses object.Equals, so two nulls count as unchanged, as do values equal by their
			// type's Equals.
			foreach ( CmdSetMethodTargetCompoundAttribute cmd in m_cmds )
			{
				if ( !object.Equals( cmd.Value, cmd.OldValue ) )
					return true;
			}
			return false;
		}
		#endregion

		/// <summary>
		/// Gets the full action string for undo/redo purposes.
		/// </summary>
		public override string GetActionString()
		{
			if ( m_actionString == null )
			{
				StringBuilder compoundNameStr = new StringBuilder();
				StringBuilder compoundAttrStr = new StringBuilder();

				if ( m_compoundIds != null )
				{
					for ( int ii = 0; ii < m_compoundIds.Length; ++ii )
					{
						// Compounds missing from the method, or without a name, are left out of
						// the list without any error.
						QuantitationDataSet.TargetCompoundRow compoundRow = Context.MethodDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID( -1, -1, m_compoundIds[ii] );
						if ( ( compoundRow != null ) &&
							( !compoundRow.IsCompoundNameNull() ) )
						{
							if ( 0 < compoundNameStr.Length )
								compoundNameStr.Append( ", " );
							compoundNameStr.Append( compoundRow.CompoundName );
						}
					}
				}

				if ( m_attributes != null )
				{
					for ( int ii = 0; ii < m_attributes.Length; ++ii )
					{
						if ( 0 < compoundAttrStr.Length )
							compoundAttrStr.Append( ", " );
						// Values are formatted with CurrentCulture rather than the UI culture used
						// by the other action strings.
						compoundAttrStr.AppendFormat( CultureInfo.CurrentCulture, "{0}={1}",
							m_attributes[ii].Name, m_attributes[ii].Value );
					}

				}

				// The string is cached on first call and describes the requested values, not
				// whether they changed anything.
				m_actionString =
					String.Format( CultureInfo.CurrentCulture,
					Agilent.MassSpectrometry.DataAnalysis.Quantitative.ActionStrings.CmdSetMethodTargetCompoundAttributes,
					compoundNameStr.ToString(),
					compoundAttrStr.ToString() );
			}

			return m_actionString;
		}

		/// <summary>
		/// Gets the command action strings. Each can be used as a line in the
		/// CompoundSaved compliance sentence.
		/// </summary>
		public string[] ActionStrings
		{
			get
			{
				List<string> strs = new List<string>();

				try
				{
					foreach ( CmdSetMethodTargetCompoundAttribute cmd in m_cmds )
					{
						// Don't log if it wasn't a change of the value
						if ( object.Equals( cmd.Value, cmd.OldValue ) )
							continue;

						string actionString = cmd.ActionString;
						if ( ( actionString != null ) && ( !String.IsNullOrEmpty( actionString ) ) )
							strs.Add( actionString );
					}
				}
				catch ( Exception )
				{
					// One failing child drops every line, so the record gets only the generic
					// placeholder, never a partial list.
					strs.Clear();
				}

				if ( strs.Count == 0 )
				{
					// Action string is not available. Add a dummy string.
					strs.Add( Agilent.MassSpectrometry.DataAnalysis.Quantitative.ActionStrings.CmdSetMethodTargetCompoundAttributesUnknown );
				}

				return strs.ToArray();
			}
		}
	}
}
