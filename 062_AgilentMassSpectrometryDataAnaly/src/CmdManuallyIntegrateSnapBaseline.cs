/*
 * Sets a manual baseline for a list of compound or qualifier peaks by snapping each one to a given
 * start and end time. Items are parallel arrays: a null qualifier ID means the target compound,
 * and a value means that qualifier ion. Do records each item's pre-snap peak, snaps it, and marks
 * it done. It stops at the first failure, after re-quantitating where needed. GetActionString and
 * the wrapping ApplyIstdRtToTarget and ApplyTargetRtToQualifier commands read the internal
 * per-item arrays to describe the before and after results.
 */
using System;
using System.Globalization;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
  [CommandClass("QuantManuallyIntegrateSnapBaseline")]
  public class CmdManuallyIntegrateSnapBaseline : AppCommandBase
  {
    private short m_batchId;
    private short[] m_sampleIds;
    private short[] m_compoundIds;
    private short?[] m_qualifierIds;
    private double[] m_xStart;
    private double[] m_xEnd;
    /// <summary>
    /// Per-item results written by Do and read by action-string code here and in the wrapping
    /// commands; all are sized to the sample ID count, and the previous values stay null for items
    /// that had no peak.
    /// </summary>
    internal bool[] previousResponseExists;
    internal bool[] commandDone;
    internal double?[] previousResponse;
    internal double?[] previousXStart;
    internal double?[] previousXEnd;
    internal double?[] previousYStart;
    internal double?[] previousYEnd;
    
    [CommandEntryAttribute()]
    public CmdManuallyIntegrateSnapBaseline(AppCommandContext context, short batchId, short[] sampleIds, short[] compoundIds, short?[] qualifierIds, double[] xStart, double[] xEnd)
      : base(context)
    {
      // The caller's arrays are stored as given, and the qualifier and window arrays must be at
      // least as long as sampleIds, since Do indexes them with the same i.
      m_batchId = batchId;
      m_sampleIds = sampleIds;
      m_compoundIds = compoundIds;
      m_qualifierIds = qualifierIds;
      m_xStart = xStart;
      m_xEnd = xEnd;
      commandDone = new bool[sampleIds.Length];
      previousResponseExists = new bool[sampleIds.Length];
      previousResponse = new double?[sampleIds.Length];
      previousXStart = new double?[sampleIds.Length];
      previousXEnd = new double?[sampleIds.Length];
      previousYStart = new double?[sampleIds.Length];
      previousYEnd = new double?[sampleIds.Length];
    }

    public override CommandType Type
    {
      get { return CommandType.Analysis; }
    }

    /// <summary>
    /// Items are processed in array order; because a failure throws, items before it keep their
    /// snap and commandDone flag, while items after it are never attempted.
    /// </summary>
    public override object Do()
    {
      Compound compound = null;
      QualifierIon qualifier = null;
      // Marked dirty before any item, so the batch is dirty even when the first snap fails.
      Context.SetBatchDirty(m_batchId, true);
      for (int i = 0, n = m_sampleIds.Length; i < n; i++)
      {
        short sampleId = m_sampleIds[i];
        short compoundId = m_compoundIds[i];
        string sampleName = null;
        string compoundName = null;
        string qualifierName = null;
        if (!m_qualifierIds[i].HasValue)
        {
          // calculate for compound
          try
          {
            TargetCompoundRowId compoundRowId = new TargetCompoundRowId(m_batchId, sampleId, compoundId);
            // Recorded before the snap so the action text can show the peak as it was; a peak row,
            // if any, is read here.
            SavePreviousResult(i, compoundRowId);
            // Any exception from this check, the lookup or the snap lands in the catch, which
            // reports the names gathered so far, possibly still null.
            BatchAnalysisContext.GetActiveBatch().CheckSampleTypeForAnalysis(sampleId);
            compound = BatchAnalysisContext.GetCompound(compoundRowId);
            sampleName = compound.Sample.SampleRow.IsSampleNameNull() ? String.Empty : compound.Sample.SampleRow.SampleName;
            compoundName = compound.CompoundRow.CompoundName;

            ((compound.Quantifier)).SnapBaseline(m_xStart[i], m_xEnd[i]);
          }
          catch (Exception ex)
          {
            try
            {
                // Redo integration to ensure that the data in memory is consistent with the results table rows
                if (null != compound && compound.CompoundRow.GetPeakRowsByFK_TargetCompound_Peak().Length == 0)
                {
                    compound.Quantitate();
                }
            }
            catch (Exception)
            {
            }
            // The original exception is kept as the inner exception; throwing ends the loop, so
            // this item's commandDone stays false.
            throw new ApplicationCommandException(string.Format(ExceptionMessages.QuantifierManualIntegrationFailed, compoundName, sampleName), ex);
          }
        }
        else
        {
          // calculate for qualifier
          short qualifierId = m_qualifierIds[i].Value;
          // Reset for each qualifier item so the catch never re-quantitates a qualifier from an
          // earlier iteration.
          qualifier = null;
          try
          {
            TargetQualifierRowId qualifierRowId = new TargetQualifierRowId(m_batchId, sampleId, compoundId, qualifierId);
            SavePreviousResult(i, qualifierRowId);
            BatchAnalysisContext.GetActiveBatch().CheckSampleTypeForAnalysis(sampleId);
            qualifier = BatchAnalysisContext.GetQualifier(qualifierRowId);
            sampleName = qualifier.Compound.Sample.SampleRow.IsSampleNameNull() ? String.Empty : qualifier.Compound.Sample.SampleRow.SampleName;
            compoundName = qualifier.Compound.CompoundRow.CompoundName;
            qualifierName = qualifier.TargetQualifierRow.IsTransitionNull() ? string.Empty : qualifier.TargetQualifierRow.Transition;

            ((qualifier)).SnapBaseline(m_xStart[i], m_xEnd[i]);
          }
          catch (Exception ex)
          {
            try
            {
                // Redo quantitation to ensure that the data in memory is consistent with the results table rows
                if (null != qualifier)
                {
                    // For qualifiers, the parent compound is re-quantitated whenever the qualifier
                    // was found, with no peak-row check.
                    qualifier.Compound.Quantitate();
                }
            }
            catch (Exception)
            {
            }
            throw new ApplicationCommandException(String.Format(ExceptionMessages.QualifierManualIntegrationFailed, qualifierName, compoundName, sampleName), ex);
          }
        }
        // Reached only when the item's snap returned normally; the action-string methods skip
        // items where this is false.
        commandDone[i] = true;
      }
      return null;
    }

    /// <summary>
    /// The window arrays are part of the parameters, so the snap times are kept with the command
    /// rather than looked up again.
    /// </summary>
    public override object[] GetParameters()
    {
      return new object[] { m_batchId, m_sampleIds, m_compoundIds, m_qualifierIds, m_xStart, m_xEnd };
    }

    /// <summary>
    /// Joins the text of compound and qualifier items in array order; unfinished items give null
    /// and add nothing, and an empty item list returns null.
    /// </summary>
    public override string GetActionString()
    {
      string retString = null;
      for (int i = 0, n = m_sampleIds.Length; i < n; i++)
      {
        short sampleId = m_sampleIds[i];
        short compoundId = m_compoundIds[i];
        if (!m_qualifierIds[i].HasValue)
        {
          TargetCompoundRowId compoundRowId = new TargetCompoundRowId(m_batchId, sampleId, compoundId);
          retString += GetActionStringForCompound(i, compoundRowId);
        }
        else
        {
          short qualifierId = m_qualifierIds[i].Value;
          TargetQualifierRowId qualifierRowId = new TargetQualifierRowId(m_batchId, sampleId, compoundId, qualifierId);
          retString += GetActionStringForQualifier(i, qualifierRowId);
        }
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
      // The names and times are read before this check, so the lookup runs even for items that
      // produce no text.
      if (!commandDone[i])
        return null;
      try
      {
        string integrateUsing;
        string baselineStart, baselineEnd;

        integrateUsing = NumericFormatUtils.ToString(compound.Quantifier.Response, heightNumFormat, CultureInfo.CurrentUICulture);
        baselineStart = NumericFormatUtils.ToString(compound.Quantifier.PeakRow.BaselineStart, heightNumFormat, CultureInfo.CurrentUICulture);
        baselineEnd = NumericFormatUtils.ToString(compound.Quantifier.PeakRow.BaselineEnd, heightNumFormat, CultureInfo.CurrentUICulture);

        // No peak before the snap gives the short form; otherwise the previous window, baselines
        // and response are added, each left null when no previous response was recorded.
        if (!previousResponseExists[i])
        {
          retString = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdManualIntegrateSnapBaselineNoPeaks, compoundName, sampleName, xStart, xEnd, xStart, baselineStart, xEnd, baselineEnd, integrateUsing);
        }
        else
        {
          string prevResponse = null;
          string prevXStart = null;
          string prevXEnd = null;
          string prevYStart = null;
          string prevYEnd = null;
          if (previousResponse[i].HasValue)
          {
            prevResponse = NumericFormatUtils.ToString(previousResponse[i].Value, heightNumFormat, CultureInfo.CurrentUICulture);
            prevXStart = StringUtil.FormatValue(previousXStart[i].Value, timeNumFormat);
            prevXEnd = StringUtil.FormatValue(previousXEnd[i].Value, timeNumFormat);
            prevYStart = StringUtil.FormatValue(previousYStart[i].Value, heightNumFormat);
            prevYEnd = StringUtil.FormatValue(previousYEnd[i].Value, heightNumFormat);
          }
          retString = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdManualIntegrateSnapBaselineOnePeak, compoundName, sampleName, xStart, xEnd, xStart, baselineStart, xEnd, baselineEnd, integrateUsing, prevXStart, prevYStart, prevXEnd, prevYEnd, prevResponse);
        }
      }
      catch (Exception)
      {
        // Any exception while reading or formatting the current result gives this form, which uses
        // compound and sample IDs instead of names.
        retString = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdManualIntegrateSnapBaselineUnknown, compoundRowId.CompoundId, compoundRowId.SampleId, xStart, xEnd);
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
      // A missing transition gives an empty name here, as it does in Do.
      string qualifierName = qualifier.TargetQualifierRow.IsTransitionNull() ? string.Empty : qualifier.TargetQualifierRow.Transition;
      string compoundName = qualifier.Compound.CompoundRow.CompoundName;
      string sampleName = qualifier.Compound.Sample.SampleRow.DataFileName;
      INumericCustomFormat timeNumFormat = Context.NumberFormat.GetFormat("RetentionTime");
      INumericCustomFormat heightNumFormat = Context.NumberFormat.GetFormat("Height");
      string xStart = StringUtil.FormatValue(m_xStart[i], timeNumFormat);
      string xEnd = StringUtil.FormatValue(m_xEnd[i], timeNumFormat);
      if (!commandDone[i])
        return null;
      try
      {
        string integrateUsing;
        string baselineStart, baselineEnd;

        integrateUsing = NumericFormatUtils.ToString(qualifier.Response, heightNumFormat, CultureInfo.CurrentUICulture);
        baselineStart = NumericFormatUtils.ToString(qualifier.PeakQualifierRow.BaselineStart, heightNumFormat, CultureInfo.CurrentUICulture);
        baselineEnd = NumericFormatUtils.ToString(qualifier.PeakQualifierRow.BaselineEnd, heightNumFormat, CultureInfo.CurrentUICulture);

        if (!previousResponseExists[i])
        {
          // The qualifier forms put the qualifier name before the compound and sample names; the
          // argument order must match each resource string's placeholders.
          retString = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdManualIntegrateSnapBaselineQualifierNoPeaks, qualifierName, compoundName, sampleName, xStart, xEnd, xStart, baselineStart, xEnd, baselineEnd, integrateUsing);
        }
        else
        {
          string prevResponse = null;
          string prevXStart = null;
          string prevXEnd = null;
          string prevYStart = null;
          string prevYEnd = null;
          if (previousResponse[i].HasValue)
          {
            prevResponse = NumericFormatUtils.ToString(previousResponse[i].Value, heightNumFormat, CultureInfo.CurrentUICulture);
            prevXStart = StringUtil.FormatValue(previousXStart[i].Value, timeNumFormat);
            prevXEnd = StringUtil.FormatValue(previousXEnd[i].Value, timeNumFormat);
            prevYStart = StringUtil.FormatValue(previousYStart[i].Value, heightNumFormat);
            prevYEnd = StringUtil.FormatValue(previousYEnd[i].Value, heightNumFormat);
          }
          retString = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdManualIntegrateSnapBaselineQualifierOnePeak, qualifierName, compoundName, sampleName, xStart, xEnd, xStart, baselineStart, xEnd, baselineEnd, integrateUsing, prevXStart, prevYStart, prevXEnd, prevYEnd, prevResponse);
        }
      }
      catch (Exception)
      {
        // Like the compound fallback, but it adds the qualifier ID before the compound and sample
        // IDs.
        retString = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdManualIntegrateSnapBaselineQualifierUnknown, qualifierRowId.QualifierId, qualifierRowId.CompoundId, qualifierRowId.SampleId, xStart, xEnd);
      }
      return retString;
    }

    /// <summary>
    /// Stores the compound's current peak under the item's index; with no peak row only the flag is
    /// set to false and the previous values stay null.
    /// </summary>
    private void SavePreviousResult(int index, TargetCompoundRowId compoundRowId)
    {
      Compound compound = BatchAnalysisContext.GetCompound(compoundRowId);
      previousResponseExists[index] = (compound.Quantifier.PeakRow != null);
      if (previousResponseExists[index])
      {
        // The previous response follows the compound's quantitate-by-height setting: a peak with
        // height 1200 and area 5400 records 1200 when it is set, and 5400 otherwise.
        previousResponse[index] = compound.CompoundRow.QuantitateByHeight ? compound.Quantifier.PeakRow.Height : compound.Quantifier.PeakRow.Area;
        previousXStart[index] = compound.Quantifier.PeakRow.IntegrationStartTime;
        previousXEnd[index] = compound.Quantifier.PeakRow.IntegrationEndTime;
        previousYStart[index] = compound.Quantifier.PeakRow.BaselineStart;
        previousYEnd[index] = compound.Quantifier.PeakRow.BaselineEnd;
      }
    }

    /// <summary>
    /// The qualifier version reads its peak-qualifier row, but takes the height-or-area choice from
    /// the parent compound's row.
    /// </summary>
    private void SavePreviousResult(int index, TargetQualifierRowId qualifierRowId)
    {
      QualifierIon qualifier = BatchAnalysisContext.GetQualifier(qualifierRowId);
      previousResponseExists[index] = (qualifier.PeakQualifierRow != null);
      if (previousResponseExists[index])
      {
        previousResponse[index] = qualifier.Compound.CompoundRow.QuantitateByHeight ? qualifier.PeakQualifierRow.Height : qualifier.PeakQualifierRow.Area;
        previousXStart[index] = qualifier.PeakQualifierRow.IntegrationStartTime;
        previousXEnd[index] = qualifier.PeakQualifierRow.IntegrationEndTime;
        previousYStart[index] = qualifier.PeakQualifierRow.BaselineStart;
        previousYEnd[index] = qualifier.PeakQualifierRow.BaselineEnd;
      }
    }

  }
}
