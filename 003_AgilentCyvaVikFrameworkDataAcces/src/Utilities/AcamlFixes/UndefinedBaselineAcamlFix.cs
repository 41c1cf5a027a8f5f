using System.Linq;
using Agilent.CyvaVik.Framework.Common.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities.AcamlFixes
{
	/// <summary>
	/// UndefinedBaselineAcamlFix.
	/// </summary>
	public class UndefinedBaselineAcamlFix : IAcamlFix
	{
		#region IAcamlFix

		/// <summary>
		/// Gets the Order Number.
		/// </summary>
		public int OrderNumber
		{
			get
			{
				return 200;
			}
		}

		/// <summary>
		/// Method applies the Fix.
		/// </summary>
		/// <param name="pathHelper">IPathHelper.</param>
		/// <param name="acaml">IACAML.</param>
		/// <returns>Whether contents where changed or not.</returns>
		public bool Apply(IPathHelper pathHelper, IACAML acaml)
		{
			acaml = ParamValidator.CheckNotNull(acaml, "acaml");

			if (acaml.Doc.Content.Injections == null ||
				acaml.Doc.Content.Injections.Results == null)
			{
				return false;
			}

			var peaks = new System.Collections.Generic.List<PeakType>();

			// Collect all peaks.
			foreach (var result in
					acaml.Doc.Content.Injections.Results
						.Where(result => result.DataAnalysisSoftware == null || !result.DataAnalysisSoftware.Contains("Agilent CyvaVik Data Analysis"))
						.SelectMany(result => result.SignalResults.Select(signalResult => new { result, signalResult })
							.Where(a => a.signalResult != null && a.signalResult.Peaks != null)
							.Select(a => a.signalResult)))

			{
				peaks.AddRange(result.Peaks);
			}

			// Correct the peaks.
			foreach (var p in peaks)
			{
				SetBaselineDefinition(p);
			}

			// True is returned even when no peak was changed.
			return true;
		}

		/// <summary>
		/// Method determines whether the fix is necessary for the given IACAML instance.
		/// </summary>
		/// <param name="pathHelper">IPathHelper.</param>
		/// <param name="acaml">IACAML.</param>
		/// <returns>True if the given IACAML instance needs the fix.</returns>
		public bool NeedsFix(IPathHelper pathHelper, IACAML acaml)
		{
			// Always apply the fix.
			// The desired data is splitted across the raw files.
			return true;
		}

		#endregion

		#region Private

		/// <summary>
		/// Method checks and adjusts the peak baseline if necessary.
		/// See ticket 89691.
		/// </summary>
		/// <param name="peak">IPeakType.</param>
		private static void SetBaselineDefinition(IPeakType peak)
		{
			// Peaks that already have a baseline model are left untouched, so running the fix
			// again changes nothing.
			if (peak.BaselineModel != BaselineModelEnum.None)
			{
				return;
			}

			if (peak.BeginTime == null ||
				peak.EndTime == null ||
				peak.BaselineStart == null ||
				peak.BaselineEnd == null ||
				!(peak.EndTime.Val - peak.BeginTime.Val > double.Epsilon))
			{
				return;
			}

			// Compute y = mx + b along start time and end time.
			var m = (peak.BaselineEnd.Val - peak.BaselineStart.Val) / (peak.EndTime.Val - peak.BeginTime.Val);
			// Example: begin 1.0 s at height 10 and end 3.0 s at height 14 give m = 2 and b = 8.
			var b = peak.BaselineStart.Val - m * peak.BeginTime.Val;

			if (peak.BaselineParameters == null)
			{
				peak.BaselineParameters = new BaselineParametersType();
			}

			if (peak.BaselineParameters.BaselineParameters == null ||
				peak.BaselineParameters.BaselineParameters.Count < 2)
			{
				// Fewer than two entries cannot hold slope and intercept, so the list is replaced;
				// a longer list keeps its extra entries.
				peak.BaselineParameters.BaselineParameters = new System.Collections.Generic.List<DoubleType>()
				{
					new DoubleType()
					{
						Val = 0
					},
					new DoubleType()
					{
						Val = 0
					}
				};
			}

			// Item001 marks a linear baseline with parameters [slope, intercept].
			peak.BaselineModel = BaselineModelEnum.Item001;
			peak.BaselineParameters.BaselineParameters[0].Val = m;
			peak.BaselineParameters.BaselineParameters[1].Val = b;
		}

		#endregion
	}
}
