using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII;
using static Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII.UnknownsAnalysisDataSet;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UnknownsMethod
{
  /// <summary>
  /// The blank subtraction pane of the unknowns method: whether components found in the blank are removed,
  /// the peak threshold and the RT window.
  /// </summary>
  public class BlankSubtractionControl : MethodSettingsControl
  {
    public BlankSubtractionControl() : base(new BlankSubtractionMethodDataTable())
    {
      AddSetting("PerformBlankSubtraction", "Perform blank subtraction");
      AddChoice("PeakThresholdType", "Peak threshold type:", typeof(BlankSubtractionPeakThresholdType));
      AddSetting("PeakThreshold", "Peak threshold:");
      AddSetting("RTWindow", "RT window (min):");
    }

    public void Initialize(BlankSubtractionMethodDataTable table, int batchID, int sampleID)
    {
      LoadRows(table);
    }

    public void ApplyTo(BlankSubtractionMethodDataTable table)
    {
      ApplyRows(table);
    }

    public void Default()
    {
      var defaults = new Dictionary<string, object>();
      MethodUtils.GetDefaultBlankSubtractionMethod(defaults);
      SetDefaults(defaults);
    }
  }
}
