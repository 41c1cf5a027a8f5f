/*
 * Duplicates a set of target compounds through the method setup session. Do passes the stored
 * compound IDs to the session, GetParameters hands the same array back for replay, and
 * GetActionString describes the command by looking up each compound's name in the method data set.
 */
using System;
using System.Globalization;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Command to duplicate target compounds.
	/// </summary>
	[CommandClass("QuantDuplicateCompounds")]
	public class CmdDuplicateCompounds : AppCommandBase
	{
		private short[] m_compoundIds;

		/// <summary>
		/// The constructor for CmdDuplicateCompounds
		/// </summary>
		[CommandEntry]
		public CmdDuplicateCompounds(AppCommandContext context, short[] compoundIds)
			: base(context)
		{
			this.m_compoundIds = compoundIds;
		}

		public override CommandType Type { get { return CommandType.Action; } }

		public override object Do()
		{
			MethodSetupSession.GetInstance(Context).DuplicateCompounds(m_compoundIds);
			return null;
		}

		public override object[] GetParameters()
		{
			return new object[] { m_compoundIds };
		}

		public override string GetActionString()
		{
			string compoundNamesString = null;
			// Each compound is looked up with -1 for batch and sample, and its name is appended
			// followed by "; ", so two compounds give "A; B; ". The string starts as null, which
			// C# concatenation treats as empty, so an empty ID array leaves it null.
			foreach (short id in m_compoundIds)
			{
				QuantitationDataSet.TargetCompoundRow compoundRow = Context.MethodDataSet.GetCompoundRow(-1, -1, id);
				compoundNamesString += compoundRow.GetCompoundName() + "; ";
			}
			return String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdDuplicateCompounds, compoundNamesString);
		}
	}
}
