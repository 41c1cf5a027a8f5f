/*
 * Snaps the baseline of each requested target compound to the integration window of its
 * internal-standard (ISTD) peak in the same sample. The constructor finds each target's ISTD and
 * copies that peak's integration start and end times. It drops items that have no usable window
 * and builds one CmdManuallyIntegrateSnapBaseline over the rest, with all-null qualifier IDs so
 * each item is handled as a compound. Do only runs that inner command, and GetActionString reads
 * the inner command's per-item result arrays, so it gives text only after Do.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
  [CommandClass("QuantMIApplyIstdRtToTarget")]
  public class CmdManuallyIntegrateApplyIstdRtToTarget : AppCommandBase
  {
    private short m_batchId;
    /// <summary>
    /// Sample and compound IDs are parallel by index with m_xStart and m_xEnd; after construction
    /// they hold only the items that got an ISTD window.
    /// </summary>
    private short[] m_sampleIds;
    private short[] m_compoundIds;
    private CmdManuallyIntegrateSnapBaseline m_cmd;
    double[] m_xStart;
    double[] m_xEnd;

    [CommandEntryAttribute()]
    public CmdManuallyIntegrateApplyIstdRtToTarget(AppCommandContext context, short batchId, short[] sampleIds, short[] compoundIds) : base(context)
    {
      m_batchId = batchId;
      m_sampleIds = sampleIds;
      m_compoundIds = compoundIds;

      // retrieve the integration time window of the ISTD compounds
      int sampleCount = m_sampleIds.Length;
      // Filled per index but only read inside the loop to fetch the ISTD compound; it is not
      // passed on.
      short?[] itsdCompoundIds = new short?[sampleCount];
      short?[] qualifierIds = new short?[sampleCount];  // always null as the command only applies to targets
      m_xStart = new double[sampleCount];
      m_xEnd = new double[sampleCount];
      List<int> usable = new List<int>();
      for (int i = 0; i < sampleCount; ++i)
      {
        Compound targetCompound = BatchAnalysisContext.GetCompound(new TargetCompoundRowId(m_batchId, m_sampleIds[i], m_compoundIds[i]));
        // Without an ISTD, or without a usable ISTD peak and window, the item is left out of the snap.
        if (targetCompound.HasISTD())
        {
          itsdCompoundIds[i] = targetCompound.CompoundRow.ISTDCompoundID;

          Compound istdCompound = BatchAnalysisContext.GetCompound(new TargetCompoundRowId(m_batchId, m_sampleIds[i], itsdCompoundIds[i].Value));
          // The ISTD counts only with a primary hit, and a peak row with a null start or end time
          // is rejected next, so no kept slot gets a partial window.
          if (istdCompound != null && !istdCompound.CompoundRow.IsPrimaryHitPeakIDNull())
          {
            QuantitationDataSet.PeakRow peakRow = istdCompound.Quantifier.PeakRow;
            if (peakRow != null && !peakRow.IsIntegrationStartTimeNull() && !peakRow.IsIntegrationEndTimeNull())
            {
              m_xStart[i] = peakRow.IntegrationStartTime;
              m_xEnd[i] = peakRow.IntegrationEndTime;
              usable.Add(i);
            }
          }
        }
        else
        {
          itsdCompoundIds[i] = null;
        }
      }

      // Compacts every parallel array to the usable indices in order: with three items where only
      // indices 0 and 2 qualify, usable is {0, 2} and each array keeps its elements 0 and 2.
      // ConvertAll finishes before each field is reassigned, so each lambda reads the unfiltered
      // array.
      if (usable.Count < sampleCount)
      {
        m_sampleIds = usable.ConvertAll(k => m_sampleIds[k]).ToArray();
        m_compoundIds = usable.ConvertAll(k => m_compoundIds[k]).ToArray();
        m_xStart = usable.ConvertAll(k => m_xStart[k]).ToArray();
        m_xEnd = usable.ConvertAll(k => m_xEnd[k]).ToArray();
        // Resized to the filtered length with all entries null, which sends every item down the
        // snap command's compound branch.
        qualifierIds = new short?[usable.Count];
      }

      m_cmd = new CmdManuallyIntegrateSnapBaseline(context, m_batchId, m_sampleIds, m_compoundIds, qualifierIds, m_xStart, m_xEnd);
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

    /// <summary>
    /// Returns the filtered arrays, so items dropped for lack of an ISTD window do not appear.
    /// </summary>
    public override object[] GetParameters()
    {
      return new object[] { m_batchId, m_sampleIds, m_compoundIds };
    }

    /// <summary>
    /// Joins one text per kept item; unfinished items give null, which adds nothing, and with no
    /// kept items the result stays null.
    /// </summary>
    public override string GetActionString()
    {
      string retString = null;
      for (int i = 0, n = m_sampleIds.Length; i < n; i++)
      {
        short sampleId = m_sampleIds[i];
        short compoundId = m_compoundIds[i];

        TargetCompoundRowId compoundRowId = new TargetCompoundRowId(m_batchId, sampleId, compoundId);
        retString += GetActionStringForCompound(i, compoundRowId);
      }
      return retString;
    }

    /// <summary>
    /// Get the ApplicationCommand string representation for integrating compound.
    /// </summary>
    /// <param name="i">Index of the target compound to apply</param>
    /// <param name="compoundRowId">Compound row ID associated with the target compound to apply</param>
    /// <returns>The ApplicationCommand string representation for integrating compound</returns>
    private string GetActionStringForCompound(int i, TargetCompoundRowId compoundRowId)
    {
      string retString = null;
      Compound compound = BatchAnalysisContext.GetCompound(compoundRowId);
      string compoundName = compound.CompoundRow.CompoundName;
      string sampleName = compound.Sample.SampleRow.DataFileName;
      INumericCustomFormat timeNumFormat = Context.NumberFormat.GetFormat("RetentionTime");
      INumericCustomFormat heightNumFormat = Context.NumberFormat.GetFormat("Height");
      string xStart = StringUtil.FormatValue(m_xStart[i], timeNumFormat);
      string xEnd = StringUtil.FormatValue(m_xEnd[i], timeNumFormat);

      if (!m_cmd.commandDone[i])
        return null;
      try
      {
        string integrateUsing;
        string baselineStart, baselineEnd;

        // Response and baselines are read after the snap; any exception while reading or
        // formatting them switches to the generic text that names the item by ID.
        integrateUsing = NumericFormatUtils.ToString(compound.Quantifier.Response, heightNumFormat, CultureInfo.CurrentUICulture);
        baselineStart = NumericFormatUtils.ToString(compound.Quantifier.PeakRow.BaselineStart, heightNumFormat, CultureInfo.CurrentUICulture);
        baselineEnd = NumericFormatUtils.ToString(compound.Quantifier.PeakRow.BaselineEnd, heightNumFormat, CultureInfo.CurrentUICulture);
        // With no peak before the snap the short text is used; otherwise the previous window,
        // baseline heights and response are added, all null if no previous response was recorded.
        if (!m_cmd.previousResponseExists[i])
        {
          retString = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdMIApplyIstdRtToTargetNoPeaks, xStart, xEnd, compoundName, sampleName, xStart, baselineStart, xEnd, baselineEnd, integrateUsing);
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
          retString = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdMIApplyIstdRtToTargetOnePeak, xStart, xEnd, compoundName, sampleName, xStart, baselineStart, xEnd, baselineEnd, integrateUsing, prevXStart, prevYStart, prevXEnd, prevYEnd, prevResponse);
        }
      }
      catch (Exception)
      {
        retString = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdMIApplyIstdRtToTargetUnknown, xStart, xEnd, compoundRowId.CompoundId, compoundRowId.SampleId);
      }
      return retString;
    }
  }
}
