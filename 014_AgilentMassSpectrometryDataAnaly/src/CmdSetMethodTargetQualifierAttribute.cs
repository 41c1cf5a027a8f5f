/*
 * Describes and replays one column change on a target qualifier row in the method dataset; batch
 * and sample IDs are fixed at -1 and the base class holds the row ID, column name, new value and
 * old value. GetParameters returns the constructor's arguments so the command can be rebuilt.
 * GetActionString builds the audit text, sending integrator and integration-parameter columns to
 * their own formatters. If the row cannot be resolved, it falls back to text built only from the
 * IDs.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Agilent.MassSpectrometry.CommandModel;
    using Agilent.MassSpectrometry.CommandModel.Model;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Temporal;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Businesses;

    /// <summary>
    /// A command to set an attribute of a target qualifier in the method dataset.
    /// </summary>
    [CommandClass("QuantSetMethodTargetQualifierAttribute")]
    public sealed class CmdSetMethodTargetQualifierAttribute : CmdSetColumnValueBase
    {
        /// <summary>
        /// Caches the generic or fallback action text once built. The no-change, integrator and
        /// integration-parameter branches return early without setting it, so those are recomputed
        /// on every call.
        /// </summary>
        private string m_action;

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context">App context</param>
        /// <param name="compoundId">Method compound ID to identify the target compound containing the qualifier</param>
        /// <param name="qualifierId">Method qualifier ID to identify the qualifier</param>
        /// <param name="name">Name of attribute (data column) to set</param>
        /// <param name="value">New value</param>
        [CommandEntry]
        public CmdSetMethodTargetQualifierAttribute(AppCommandContext context, short compoundId, short qualifierId, string name, object value)
            : base(context, context.MethodDataSet, new TargetQualifierRowId(-1, -1, compoundId, qualifierId), name, value)
        {            
        }
        #endregion

        #region Overrides of AppCommandBase

        /// <summary>
        /// Get all parameters.
        /// </summary>
        /// <returns>Array of parameters</returns>
        public override object[] GetParameters()
        {
            // Order matches the CommandEntry constructor (compoundId, qualifierId, name, value);
            // batch and sample IDs are left out because the constructor always supplies -1 for
            // them.
            TargetQualifierRowId rowId = (TargetQualifierRowId)RowId;
            return new object[] { rowId.CompoundId, rowId.QualifierId, this.Name, this.Value };
        }

        /// <summary>
        /// Get a human-readable string describing the action of this command.
        /// </summary>
        /// <returns>String</returns>
        public override string GetActionString()
        {
            if (m_action == null)
            {
                string action = null;
                object newValue = Value;
                try
                {
                    // Everything from here to the format call runs inside the try, so any
                    // exception from the lookup, the casts or the formatters produces the ID-based
                    // fallback text.
                    object oldValue = OldValue;
                    // Equal values or two nulls give the no-change message; for example new 5
                    // against old 5 returns it at once.
                    if ((newValue != null && newValue.Equals(oldValue)) || (newValue == null && oldValue == null))
                    {
                        return string.Format(CultureInfo.CurrentUICulture, ActionStrings.NoParameterChange, Name);
                    }
                    // A lookup result of another row type makes this cast throw. A null row passes
                    // the cast but fails on the first member access below; both cases reach the
                    // catch.
                    QuantitationDataSet.TargetQualifierRow qualifierRow = (QuantitationDataSet.TargetQualifierRow)RowId.FindRow(DataSet);

                    // Both values are cast to string here, so a non-string value throws and ends
                    // in the fallback text.
                    if (Name == "Integrator")
                    {
                        return GetActionStringForIntegratorChange(qualifierRow, (string)oldValue, (string)newValue);
                    }

                    if (Name == "IntegrationParameters")
                    {
                        return GetActionStringForIntegrationParameterChange(qualifierRow, (string)oldValue, (string)newValue);
                    }

                    string compoundName = qualifierRow.TargetCompoundRowParent.GetCompoundName();
                    // A null transition becomes empty so the format argument is never null.
                    string transition = qualifierRow.IsTransitionNull() ? string.Empty : qualifierRow.Transition;
                    action = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdSetMethodTargetQualifierAttribute,
                            Name, newValue, transition, compoundName, oldValue);
                }
                catch (Exception)
                {
                    // Uses only the IDs stored in RowId, since the row or its parent compound may
                    // be missing.
                    TargetQualifierRowId id = (TargetQualifierRowId)RowId;
                    action = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdSetMethodTargetQualifierAttributeUnknown,
                            Name, newValue, id.QualifierId, id.CompoundId);
                }
                m_action = action;
            }
            return m_action;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Get the action string for a change of integrator.
        /// </summary>
        /// <param name="qualifierRow">Qualifier row being changed</param>
        /// <param name="oldValue">Old integrator name</param>
        /// <param name="newValue">New integrator name</param>
        /// <returns>String</returns>
        private static string GetActionStringForIntegratorChange(QuantitationDataSet.TargetQualifierRow qualifierRow, string oldValue, string newValue)
        {
            string compoundName = qualifierRow.TargetCompoundRowParent.GetCompoundName();
            // Both stored names go through the same parse and display conversion so old and new
            // read alike in the message.
            IntegratorType oldIntegrator = Enums.ParseIntegratorType(oldValue);
            IntegratorType newIntegrator = Enums.ParseIntegratorType(newValue);
            string oldIntegratorName = BaseUtilities.GetEnumString(oldIntegrator, true);
            string newIntegratorName = BaseUtilities.GetEnumString(newIntegrator, true);
            return string.Format(CultureInfo.CurrentUICulture, ActionStrings.SetIntegrator, newIntegratorName, compoundName, oldIntegratorName);
        }

        /// <summary>
        /// Get the action string for a change of integration parameters.
        /// </summary>
        /// <param name="qualifier">Qualifier row being changed</param>
        /// <param name="oldXML">Old integration parameters</param>
        /// <param name="newXML">New integration parameters</param>
        /// <returns>String; empty if nothing effectively changed</returns>
        private static string GetActionStringForIntegrationParameterChange(QuantitationDataSet.TargetQualifierRow qualifier, string oldXML, string newXML)
        {
            // Both XML strings are condensed before comparing, so parameter sets that condense to
            // the same text count as unchanged. Null and empty are treated as equal. The empty
            // result is returned as is by GetActionString, and
            // CmdSetMethodTargetQualifierAttributes.ActionStrings drops empty strings from its
            // list.
            string oldParameters = GeneralIntegrator.CondenseIntegratorParameterString(oldXML);
            string newParameters = GeneralIntegrator.CondenseIntegratorParameterString(newXML);
            if ((newParameters != null && newParameters.Equals(oldParameters)) ||
                (newParameters == null && oldParameters == null) ||
                (string.Empty == newParameters && oldParameters == null) ||
                (newParameters == null && string.Empty == oldParameters))
            {
                return string.Empty;
            }

            string compoundName = qualifier.TargetCompoundRowParent.GetCompoundName();
            string transition = qualifier.IsTransitionNull() ? string.Empty : qualifier.Transition;
            string change = null;
            // When a side is null or the two XML strings belong to different integrator types, the
            // whole condensed old and new strings are shown. Otherwise only per-parameter
            // differences are listed.
            if (newParameters == null || oldParameters == null || !GeneralIntegrator.AreParametersOfSameIntegratorType(oldXML, newXML))
            {
                change = string.Format(CultureInfo.CurrentUICulture, ActionStrings.SingleValueChange, oldParameters, newParameters);
            }
            else
            {
                // Diffs are computed against the parent compound's integrator, using the raw XML
                // rather than the condensed strings. The cast requires GetParameterDiffs to return
                // a Dictionary<string, object[]>.
                change = GeneralIntegrator.GetDiffsActionString(
                    (Dictionary<string, object[]>)GeneralIntegrator.GetParameterDiffs(qualifier.TargetCompoundRowParent.Integrator, oldXML, newXML));
            }
            return string.Format(CultureInfo.CurrentUICulture, ActionStrings.SetQualifierIntegrationParameters, transition, compoundName, change);
        }

        #endregion
    }
}
