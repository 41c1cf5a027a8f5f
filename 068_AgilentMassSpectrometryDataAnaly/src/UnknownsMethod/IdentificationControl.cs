/*
 * Edits the identification method row through MethodSettingsControl: the constructor registers
 * five columns as bound boxes or an enum choice, Initialize copies the caller's rows in (editable
 * only with exactly one), ApplyTo writes the registered columns back, and Default takes the values
 * MethodUtils fills in.
 */
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII;
using static Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII.UnknownsAnalysisDataSet;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UnknownsMethod
{
  /// <summary>
  /// The identification pane of the unknowns method: how several libraries are searched, the number of hits
  /// kept and the minimum match score.
  /// </summary>
  public class IdentificationControl : MethodSettingsControl
  {
    public IdentificationControl() : base(new IdentificationMethodDataTable())
    {
      // Stored as the enum value's name; the drop-down list is filled only when rows are loaded or
      // defaults are set.
      AddChoice("MultiLibrarySearchType", "Multi-library search:", typeof(MultiLibrarySearchType));
      AddSetting("LimitHitCount", "Limit the hits per component");
      AddSetting("MaxHitCount", "Maximum hit count:");
      AddSetting("MinMatchScore", "Minimum match score:");
      AddSetting("PerformExactMass", "Perform exact mass");
    }

    public void Initialize(IdentificationMethodDataTable table, int batchID, int sampleID)
    {
      LoadRows(table);
    }

    public void ApplyTo(IdentificationMethodDataTable table)
    {
      ApplyRows(table);
    }

    public void Default()
    {
      var defaults = new Dictionary<string, object>();
      MethodUtils.GetDefaultIdentificationMethod(defaults);
      SetDefaults(defaults);
    }
  }
}
