/*
 * Snaps the baseline of each requested qualifier ion to the integration window of its target
 * compound's peak in the same sample. The constructor copies each target's integration start and
 * end times and drops items whose target has no primary hit or complete window. It then builds one
 * CmdManuallyIntegrateSnapBaseline over the kept items, passing the qualifier IDs through. Do only
 * runs that inner command, and GetActionString reads that command's per-item result arrays, so its
 * text is meaningful only after Do.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
  [CommandClass("QuantMIApplyTargetRtToQualifier")]
  public class CmdManuallyIntegrateApplyTargetRtToQualifier : AppCommandBase
  {
    private short m_batchId;
    private short[] m_sampleIds;
    private short[] m_compoundIds;
    /// <summary>
    /// Parallel by index with the sample and compound IDs; each kept entry needs a value, because a
    /// null entry would send that item down the snap command's compound branch and makes .Value
    /// throw in GetActionString.
    /// </summary>
    private short?[] m_qualifierIds;
    private CmdManuallyIntegrateSnapBaseline m_cmd;
    double[] m_xStart;
    double[] m_xEnd;

    [CommandEntryAttribute()] 
    public CmdManuallyIntegrateApplyTargetRtToQualifier(AppCommandContext context, short batchId, short[] sampleIds, short[] compoundIds, short?[] qualifierIds) : base(context)
    {
      m_batchId = batchId;
      m_sampleIds = sampleIds;
      m_compoundIds = compoundIds;
      m_qualifierIds = qualifierIds;

      // retrieve the integration time window of the target compounds
      int sampleCount = m_sampleIds.Length;
      m_xStart = new double[sampleCount];
      m_xEnd = new double[sampleCount];
      List<int> usable = new List<int>();
      for (int i = 0; i < sampleCount; ++i)
      {
        Compound targetCompound = BatchAnalysisContext.GetCompound(new TargetCompoundRowId(m_batchId, m_sampleIds[i], m_compoundIds[i]));
        // A target with no primary hit, or a peak with no start or end time, leaves the qualifier
        // out of the snap.
        if (!targetCompound.CompoundRow.IsPrimaryHitPeakIDNull())
        {
          QuantitationDataSet.PeakRow peakRow = targetCompound.Quantifier.PeakRow;
          // Both times must be present; a kept item always has a complete window, while dropped
          // slots stay 0.0 until filtering removes them.
          if (peakRow != null && !peakRow.IsIntegrationStartTimeNull() && !peakRow.IsIntegrationEndTimeNull())
          {
            m_xStart[i] = peakRow.IntegrationStartTime;
            m_xEnd[i] = peakRow.IntegrationEndTime;
            usable.Add(i);
          }
        }
      }

      // Filters the qualifier IDs along with the other arrays so indices stay aligned: with items
      // {A, B, C} and only B usable, every array shrinks to B's single entry. When every item is
      // usable, the caller's arrays are kept as passed.
      if (usable.Count < sampleCount)
      {
        m_sampleIds = usable.ConvertAll(k => m_sampleIds[k]).ToArray();
        m_compoundIds = usable.ConvertAll(k => m_compoundIds[k]).ToArray();
        m_qualifierIds = usable.ConvertAll(k => m_qualifierIds[k]).ToArray();
        m_xStart = usable.ConvertAll(k => m_xStart[k]).ToArray();
        m_xEnd = usable.ConvertAll(k => m_xEnd[k]).ToArray();
      }
      // An empty usable list still builds the command; its loop then has no items.
      m_cmd = new CmdManuallyIntegrateSnapBaseline(context, m_batchId, m_sampleIds, m_compoundIds, m_qualifierIds, m_xStart, m_xEnd);
    }

    public override CommandType Type
    {
      get { return CommandType.Analysis; }
    }

    public override object Do()
    {
      if (m_cmd != null)
        m_cmd.Do();
      return null;
    }

    public override object[] GetParameters()
    {
      // Returns the filtered arrays, so dropped qualifiers are absent.
      return new object[] { m_batchId, m_sampleIds, m_compoundIds, m_qualifierIds };
    }

    public override string GetActionString()
    {
      string retString = null;
      for (int i = 0, n = m_sampleIds.Length; i < n; i++)
      {
        short sampleId = m_sampleIds[i];
        short compoundId = m_compoundIds[i];
        // Index i lines up with m_cmd's arrays, since both were built from the same filtered
        // lists.
        short qualifierId = m_qualifierIds[i].Value;

        TargetQualifierRowId qualifierRowId = new TargetQualifierRowId(m_batchId, sampleId, compoundId, qualifierId);
        retString += GetActionStringForQualifier(i, qualifierRowId);
      }
      return retString;
    }

    /// <summary>
    /// Get the ApplicationCommand string representation for integrating qualifier.
    /// </summary>
    /// <param name="i">Index of the target qualifier to apply</param>
    /// <param name="qualifierRowId">Qualifier row ID associated with the target qualifier to apply</param>
    /// <returns>The ApplicationCommand string representation for integrating qualifier</returns>
    private string GetActionStringForQualifier(int i, TargetQualifierRowId qualifierRowId)
    {
      string retString = null;
      QualifierIon qualifier = BatchAnalysisContext.GetQualifier(qualifierRowId);
      // A qualifier without a transition gets an empty name in the text.
      string qualifierName = qualifier.TargetQualifierRow.IsTransitionNull() ? string.Empty : qualifier.TargetQualifierRow.Transition;
      string compoundName = qualifier.Compound.CompoundRow.CompoundName;
      string sampleName = qualifier.Compound.Sample.SampleRow.DataFileName;
      INumericCustomFormat timeNumFormat = Context.NumberFormat.GetFormat("RetentionTime");
      INumericCustomFormat heightNumFormat = Context.NumberFormat.GetFormat("Height");
      string xStart = StringUtil.FormatValue(m_xStart[i], timeNumFormat);
      string xEnd = StringUtil.FormatValue(m_xEnd[i], timeNumFormat);

      // Items the snap never reached, for example after an earlier item threw, give no text.
      if (!m_cmd.commandDone[i])
        return null;
      try
      {
        string integrateUsing;
        string baselineStart, baselineEnd;

        // The qualifier's own response and peak-qualifier baselines are read after the snap; a
        // failure here falls back to the text that uses IDs instead of names.
        integrateUsing = NumericFormatUtils.ToString(qualifier.Response, heightNumFormat, CultureInfo.CurrentUICulture);
        baselineStart = NumericFormatUtils.ToString(qualifier.PeakQualifierRow.BaselineStart, heightNumFormat, CultureInfo.CurrentUICulture);
        baselineEnd = NumericFormatUtils.ToString(qualifier.PeakQualifierRow.BaselineEnd, heightNumFormat, CultureInfo.CurrentUICulture);
        // The previous-result flag comes from the inner command, recorded before it snapped this
        // qualifier.
        if (!m_cmd.previousResponseExists[i])
        {
          retString = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdMIApplyTargetRtToQualifierNoPeaks, xStart, xEnd, qualifierName, compoundName, sampleName, xStart, baselineStart, xEnd, baselineEnd, integrateUsing);
        }
        else
        {
          string prevResponse = null;
          string prevXStart = null;
          string prevXEnd = null;
          string prevYStart = null;
          string prevYEnd = null;
          if (m_cmd.previousResponse[i].HasValue)
          {
            prevResponse = NumericFormatUtils.ToString(m_cmd.previousResponse[i].Value, heightNumFormat, CultureInfo.CurrentUICulture);
            prevXStart = StringUtil.FormatValue(m_cmd.previousXStart[i].Value, timeNumFormat);
            prevXEnd = StringUtil.FormatValue(m_cmd.previousXEnd[i].Value, timeNumFormat);
            prevYStart = StringUtil.FormatValue(m_cmd.previousYStart[i].Value, heightNumFormat);
            prevYEnd = StringUtil.FormatValue(m_cmd.previousYEnd[i].Value, heightNumFormat);
          }
          retString = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdMIApplyTargetRtToQualifierOnePeak, xStart, xEnd, qualifierName, compoundName, sampleName, xStart, baselineStart, xEnd, baselineEnd, integrateUsing, prevXStart, prevYStart, prevXEnd, prevYEnd, prevResponse);
        }
      }
      catch (Exception)
      {
        retString = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdMIApplyTargetRtToQualifierUnknown, xStart, xEnd, qualifierRowId.QualifierId, qualifierRowId.CompoundId, qualifierRowId.SampleId);
      }
      return retString;
    }
  }
}
