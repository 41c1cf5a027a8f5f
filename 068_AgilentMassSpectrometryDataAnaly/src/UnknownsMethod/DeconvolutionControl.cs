using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII;
using static Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII.UnknownsAnalysisDataSet;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UnknownsMethod
{
  /// <summary>
  /// The deconvolution pane of the unknowns method: component RT window, m/z extraction window and ion shape
  /// quality, in the deconvolution method row that the peak detection pane shares.
  /// </summary>
  public class DeconvolutionControl : MethodSettingsControl
  {
    public DeconvolutionControl() : base(new DeconvolutionMethodDataTable())
    {
      AddSetting("RTWindowSizeFactor", "RT window size factor:");
      AddSetting("LeftMZDelta", "Extraction window, left (m/z):");
      AddSetting("RightMZDelta", "Extraction window, right (m/z):");
      AddSetting("UseIntegerMZValues", "Use integer m/z values");
      AddSetting("MinShapeQuality", "Minimum ion shape quality:");
    }

    public void Initialize(DeconvolutionMethodDataTable table, int batchID, int sampleID)
    {
      LoadRows(table);
    }

    public void ApplyTo(DeconvolutionMethodDataTable table)
    {
      ApplyRows(table);
    }

    public void Default()
    {
      var methods = new List<Dictionary<string, object>>();
      MethodUtils.GetDefaultDeconvolutionMethods(methods);
      if (0 < methods.Count)
        SetDefaults(methods[0]);
    }
  }
}
