using System;
using System.Collections.Generic;
using System.Globalization;

using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Businesses;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
  /// <summary>
  ///   Specify a command to Set the IntegrationParameters of one Qualifier
  /// </summary>
  [CommandClassAttribute("SetQualifierIntegrationParameters")]
  public sealed class CmdSetQualifierIntegrationParameters : AppCommandBase
  {
    #region data...

    /// <summary>
    /// This is the column name written by the flag subcommand.
    /// </summary>
    internal const string IntegrationParametersModified = "IntegrationParametersModified";

    private TargetQualifierRowId qualifierRowId;
    private string integrationParams;
    private CmdSetTargetQualifierAttribute cmdSetIntegrationParams;
    private CmdSetTargetQualifierAttribute cmdSetIntegrationParamsModified;

    /// <summary>
    /// backing for the Action property
    /// </summary>
    private string m_action;
    #endregion

    #region Properties...

    #endregion

    #region ...Construction

    /// <summary>
    /// Command constructor
    /// </summary>
    /// <param name="context">the context in which to create the command</param>
    /// <param name="batchId">batchId of the sample row</param>
    /// <param name="sampleId">sampleId of the sample row</param>
    /// <param name="compoundId">compoundId of the parent targetcompound</param>
    /// <param name="qualifierId">qualifierId of the qualifier</param>
    /// <param name="integrationParams">parameters for the integrator</param>

    [CommandEntry]
    public CmdSetQualifierIntegrationParameters(AppCommandContext context,
                                                short batchId, 
                                                short sampleId,
                                                short compoundId,
                                                short qualifierId,
                                                string integrationParams)
      : base(context)
    {
      qualifierRowId = new TargetQualifierRowId(batchId, sampleId, compoundId, qualifierId);
      this.integrationParams = integrationParams;

      cmdSetIntegrationParams
        = new CmdSetTargetQualifierAttribute(
            context,
            batchId,
            sampleId,
            compoundId,
            qualifierId, 
            "IntegrationParameters",
            integrationParams
          );

      // Only set IntegrationParametersModified to True when we transition from False to True
      QuantitationDataSet.TargetQualifierRow qualifierRow
        = (QuantitationDataSet.TargetQualifierRow)qualifierRowId.FindRow(base.Context.BatchDataSet);

      if (qualifierRow != null)
      {
        // The flag subcommand is created only when the flag is null or false, so an
        // already-modified qualifier gets no redundant write. The check runs once, at
        // construction, against the row as it is then. If no row is found, no flag is set.
        if (qualifierRow.IsIntegrationParametersModifiedNull() || (qualifierRow.IntegrationParametersModified == false))
        {
          cmdSetIntegrationParamsModified
            = new CmdSetTargetQualifierAttribute(
              context, 
              batchId, 
              sampleId, 
              compoundId, 
              qualifierId, IntegrationParametersModified, true);
        }
      }
    } // end of constructor CmdSetQualifierIntegrationParameters

    /// <summary>
    /// Clean up the cmdSetIntegrationParams subcommand
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        cmdSetIntegrationParams.Dispose();
        cmdSetIntegrationParams = null;
        // This subcommand exists only when the constructor decided the flag needed setting.
        if (null != cmdSetIntegrationParamsModified)
        {
          cmdSetIntegrationParamsModified.Dispose();
          cmdSetIntegrationParamsModified = null;
        }
      }
      base.Dispose(disposing);
    }
    #endregion

    #region ...Public Functions
    /// <summary>
    /// How Command types are defined
    /// </summary>
    public override Agilent.MassSpectrometry.CommandModel.Model.CommandType Type
    {
      get
      {
        return Agilent.MassSpectrometry.CommandModel.Model.CommandType.ChangeSignificantState;
      }
    }
    /// <summary>
    ///   Do the command
    /// </summary>
    /// <returns> nothing </returns>

    public override Object Do()
    {
      try
      {
        cmdSetIntegrationParams.Do();
      }
      finally
      {
        // This runs even when setting the parameters throws. Any exception still propagates after
        // the flag is set.
        if (null != cmdSetIntegrationParamsModified)
        {
          cmdSetIntegrationParamsModified.Do();
        }
      }

      return null;
    }

    /// <summary>
    /// Returns the parameter list for this command (used by command log)
    /// </summary>
    public override object[] GetParameters()
    {
      // The order matches the constructor arguments after the context, so the command log can
      // replay the command.
      return new object[5] 
                {
                  qualifierRowId.BatchId, qualifierRowId.SampleId,
                  qualifierRowId.CompoundId, qualifierRowId.QualifierId,
                  integrationParams
                }; // end of GetParameters
    }

    /// <summary>
    /// Gets the Action string.
    /// </summary>
    /// <returns>The action string.</returns>
    public override string GetActionString()
    {
      // The action string is cached after the first successful build. When the parameters are of
      // the same integrator type but no diffs are found, m_action stays null. Each later call then
      // repeats the work, marks the batch dirty again and returns null.
      if (m_action == null)
      {
        try
        {
          // flag the batch dirty  
          Context.SetBatchDirty(qualifierRowId.BatchId, true);

          string oldParams = (string)cmdSetIntegrationParams.OldValue; // old value might be null
          string newParams = integrationParams;

          // Without both parameter sets of the same integrator type we can't tell what changed.
          // Just show the actual command string in that case. 
          if ((oldParams == null) || (newParams == null) ||
            !GeneralIntegrator.AreParametersOfSameIntegratorType(oldParams, newParams))
          {
            m_action = cmdSetIntegrationParams.GetActionString();
            return m_action;
          }

          QuantitationDataSet.TargetQualifierRow qualifierRow
            = (QuantitationDataSet.TargetQualifierRow)qualifierRowId.FindRow(Context.BatchDataSet);
          QuantitationDataSet.TargetCompoundRow compoundRow
            = qualifierRow.TargetCompoundRowParent;

          // Parameter values depend upon the integrator.
          Dictionary<string, object[]> diffs 
            = GeneralIntegrator.GetParameterDiffs(
              compoundRow.Integrator, 
              oldParams, newParams);

          // A null or empty diff set leaves m_action null rather than using the fallback.
          if ((null != diffs) && (0 < diffs.Count))
          {
            // A null transition or data file name is shown as an empty string in the action text.
            string transition = qualifierRow.IsTransitionNull() ? String.Empty : qualifierRow.Transition;
            string compoundName = compoundRow.GetCompoundName();
            QuantitationDataSet.BatchRow batchRow = compoundRow.BatchRowParent;
            string dataFile = batchRow.IsDataFileNameNull() ? String.Empty : batchRow.DataFileName;
            // The format arguments are, in order, transition, compound name, data file and the
            // diff text.
            m_action = string.Format(
                          CultureInfo.CurrentUICulture,
                          ActionStrings.CmdSetQualifierIntegrationParameters,
                          transition,
                          compoundName,
                          dataFile,
                          GeneralIntegrator.GetDiffsActionString(diffs)
                        );
          }
        }
        catch (Exception)
        {
          // Any failure while building the detailed string falls back to the subcommand's plain
          // action string. This includes a qualifier row that can no longer be found.
          m_action = cmdSetIntegrationParams.GetActionString();
        }
      }
      return m_action;
    }




    #endregion

  } // end of class CmdSetQualifierIntegrationParameters

}
