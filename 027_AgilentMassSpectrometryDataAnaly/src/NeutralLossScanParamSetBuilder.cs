/*
 * Builds chromatogram and spectrum extraction parameter sets for compounds with a neutral loss or
 * gain by overriding hooks of the base parameter set builder. The template properties return
 * clones of shared static instances. When a compound has a neutral loss/gain value, the parent m/z
 * range becomes the included mass range and the neutral loss/gain range becomes the
 * m/z-of-interest filter. Summed qualifiers are added to the included ranges, each shifted by the
 * neutral loss/gain.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
  internal class NeutralLossScanParamSetBuilder : ParamSetBuilder
  {
    /// <summary>
    /// Shared by every instance of this builder; the template properties hand out clones of it.
    /// </summary>
    static private IPSetExtractChrom sParamSet = new PSetExtractChrom();
    static private IPSetExtractSpectrum sRequest = new PSetExtractSpectrum();

    protected override IPSetExtractChrom ExtractChromPSetTemplate
    {
      get { return sParamSet.Clone(); }
    }
    protected override IPSetExtractSpectrum ExtractSpectrumPSetTemplate
    {
      get { return sRequest.Clone(); }
    }

    #region ParamSetCreation
    protected override void DefineChromMassRange(IPSetExtractChrom paramSet, ITargetCompoundRow compoundRow)
    {
      // Without a neutral loss/gain value, no mass ranges are set here.
      if (!compoundRow.IsNeutralLossGainNull())
      {
        // two separate ranges are needed: one for the parent and one for the neutral loss/gain

        // Build MS/MS parent selected ranges
        RangeCollection Ranges = new RangeCollection();
        IRange range = GetSelectedMZRange(compoundRow); // Parent RANGE
        Ranges.DataUnit = range.DataUnit;
        Ranges.DataValueType = range.DataValueType;
        Ranges.Add(range);
        paramSet.IncludeMassRanges = Ranges;
        
        // NL Range
        Ranges = new RangeCollection();
        range = GetNeutralGainLossMZRange(compoundRow);
        Ranges.DataUnit = range.DataUnit;
        Ranges.DataValueType = range.DataValueType;
        Ranges.Add(range);
        paramSet.MzOfInterestFilter = Ranges;
      }

    }


    protected override void AddSummedQualifiers(ITargetCompoundRow compoundRow, IPSetExtractChrom paramSet)
    {
      // Qualifier ranges are added to the collection object that paramSet already holds, not to a
      // new one.
      RangeCollection RangesColl = paramSet.IncludeMassRanges;
      foreach (ITargetQualifierRow qualifierRow in compoundRow.GetQualifierRows())
      {
        // A qualifier is used only when its AreaSum flag is present and true and it has an m/z.
        if (qualifierRow.IsAreaSumNull() || !qualifierRow.AreaSum || qualifierRow.IsMZNull())
          continue;

        // Example: a qualifier m/z of 300 with a neutral loss/gain of 50 gives a range centred at
        // 250.
        double mz = qualifierRow.MZ - compoundRow.NeutralLossGain;
        // Per-qualifier window edges take priority; otherwise the configured defaults are used.
        double left = (!qualifierRow.IsMZExtractionWindowFilterLeftNull())
                  ? qualifierRow.MZExtractionWindowFilterLeft
                  : MethodSetupConfig.MzExtractionWindowLeft;
        double right = (!qualifierRow.IsMZExtractionWindowFilterRightNull())
                   ? qualifierRow.MZExtractionWindowFilterRight
                   : MethodSetupConfig.MzExtractionWindowRight;
        IRange range = CreateMZRange(mz, left, right, qualifierRow.MZExtractionWindowUnits);
        RangesColl.Add(range);
      }
    }


    protected override void DefineSpectrumMassRange(IPSetExtractSpectrum paramSet, ITargetCompoundRow compoundRow)
    {
      // The base range is set first, then the neutral loss/gain filter is added on top.
      base.DefineSpectrumMassRange(paramSet, compoundRow);
      if (!compoundRow.IsNeutralLossGainNull())
      {
        RangeCollection Ranges = new RangeCollection();
        IRange range = GetNeutralGainLossMZRange(compoundRow);       // NL RANGE
        Ranges.DataUnit = range.DataUnit;
        Ranges.DataValueType = range.DataValueType;
        Ranges.Add(range);
        paramSet.MzOfInterestFilter = Ranges;
      }
    }
    #endregion
  }
}
