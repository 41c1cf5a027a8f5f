namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using Agilent.MassSpectrometry.CommandModel;
    using Agilent.MassSpectrometry.CommandModel.Model;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Temporal;
    using System.Text;

    /// <summary>
    /// A batch edit operation on multiple attributes in multiple method qualifiers.
    /// </summary>
    [CommandClass("QuantSetMethodTargetQualifierAttributes")]
    public sealed class CmdSetMethodTargetQualifierAttributes : AppCommandBase, IComplianceCommandEx
    {
        private const string CatError = "[ERROR] CmdSetMethodTargetQualifierAttributes";
        private const string CatDebug = "[DEBUG] CmdSetMethodTargetQualifierAttributes";

        /// <summary>
        /// Each entry holds the compound ID at index 0 and the qualifier ID at index 1; shorter
        /// entries throw in the constructor.
        /// </summary>
        private short[][] m_qualifierIds;
        private NameValue[] m_attributes;
        private List<CmdSetMethodTargetQualifierAttribute> m_cmds;
        private string m_actionString;

        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context">App context</param>
        /// <param name="qualifierIds">
        /// List of 2D point where the X coordinate specifies the ID of the compounds owning the qualifiers
        /// and the Y coordinate specifies the ID of the qualifiers.
        /// </param>
        /// <param name="attributes">Array of attribute name-value pairs to change</param>
        [CommandEntry]
        public CmdSetMethodTargetQualifierAttributes(AppCommandContext context, short[][] qualifierIds, NameValue[] attributes)
            : base(context)
        {
            // One inner command is made for every qualifier and attribute pair, so 3 qualifiers
            // with 2 attributes give 6 commands, ordered by qualifier and then attribute.
            m_qualifierIds = qualifierIds;
            m_attributes = attributes;
            m_cmds = new List<CmdSetMethodTargetQualifierAttribute>();
            foreach (short[] qualifierId in qualifierIds)
            {
                for (int i = 0, count_i = attributes.Length; i < count_i; ++i)
                {
                    m_cmds.Add(new CmdSetMethodTargetQualifierAttribute(
                        context, qualifierId[0], qualifierId[1], attributes[i].Name, attributes[i].Value));
                }
            }
        }
        #endregion

        #region Overrides of CAppCommand

        /// <summary>
        /// Free all unmanaged resources, called when Dispose() or at the deconstructor.
        /// </summary>
        /// <param name="disposing">If true, it's called from Dispose(), otherwise, from the deconstructor</param>
        protected override void Dispose(bool disposing)
        {
            // Inner commands belong to this batch command and are disposed with it; fields are
            // cleared so a disposed command cannot replay them.
            if (disposing)
            {
                if (m_cmds != null)
                {
                    foreach (CmdSetMethodTargetQualifierAttribute cmd in m_cmds)
                    {
                        cmd.Dispose();
                    }
                    m_cmds.Clear();
                    m_cmds = null;
                }
                m_qualifierIds = null;
                m_attributes = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Specify whether this instance is reversible.
        /// </summary>
        public override bool Reversible
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Retrieve the type of this command.
        /// </summary>
        public override CommandType Type
        {
            get
            {
                return CommandType.ModifyInput;
            }
        }

        /// <summary>
        /// Implement the "Do" semantics in the derived class.
        /// </summary>
        /// <returns>Return value from the inner commands this command works with</returns>
        public override object Do()
        {
            object result = null;
            // Commands run in construction order, and only the last inner result is returned.
            for (int i = 0; i < m_cmds.Count; ++i)
            {
                result = m_cmds[i].Do();
            }
            return result;
        }

        /// <summary>
        /// Implement the "Undo" semantics in the derived class.
        /// </summary>
        /// <returns>Return value from the inner commands this command works with</returns>
        public override object Undo()
        {
            object result = null;
            // Undo runs in reverse so that, when one column is set twice, the earliest old value
            // is what is left at the end.
            for (int i = m_cmds.Count - 1; 0 <= i; --i)
            {
                result = m_cmds[i].Undo();
            }
            return result;
        }

        /// <summary>
        /// Implement the "Redo" semantics in the derived class.
        /// </summary>
        /// <returns>Return value from the inner commands this command works with</returns>
        public override object Redo()
        {
            object result = null;
            for (int i = 0; i < m_cmds.Count; ++i)
            {
                result = m_cmds[i].Redo();
            }
            return result;
        }

        /// <summary>
        /// Get all parameters of this command.
        /// </summary>
        /// <returns>Return sequence point IDs and the attribute-value pairs</returns>
        public override object[] GetParameters()
        {
            // The qualifier ID array and attributes are returned in the same order as the command
            // entry constructor takes them.
            return new object[] { m_qualifierIds, new NameValuesParameter((IEnumerable<NameValue>)m_attributes) };
        }

        /// <summary>
        /// Get a human-readable string describing the action of this command.
        /// </summary>
        /// <returns>String</returns>
        public override string GetActionString()
        {
            // An empty result counts as not cached, so the description is rebuilt on each call
            // until it is non-empty.
            if (string.IsNullOrEmpty(m_actionString))
            {
                StringBuilder idsList = new StringBuilder();
                if (m_qualifierIds != null)
                {
                    for (int i = 0; i < m_qualifierIds.Length; ++i)
                    {
                        // The separator is added before the compound or transition is known, so a
                        // skipped entry can leave a trailing or doubled ", ".
                        if (idsList.Length > 0)
                        {
                            idsList.Append(", ");
                        }

                        string compoundName = null;
                        // Method rows use -1 for batch and sample IDs, matching the row IDs of the
                        // inner commands.
                        QuantitationDataSet.TargetCompoundRow targetCompoundRow =
                            Context.MethodDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(-1, -1, m_qualifierIds[i][0]);
                        if (targetCompoundRow != null)
                        {
                            if (!targetCompoundRow.IsCompoundNameNull())
                            {
                                compoundName = targetCompoundRow.CompoundName;
                            }
                            else
                            {
                                // A compound without a name is shown by its ID so it still appears
                                // in the audit text.
                                compoundName = "CompoundID:" + targetCompoundRow.CompoundID.ToString(CultureInfo.InvariantCulture);
                            }
                        }
                        //Add transition
                        QuantitationDataSet.TargetQualifierRow qualifierRow =
                            Context.MethodDataSet.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(-1, -1, m_qualifierIds[i][0], m_qualifierIds[i][1]);
                        string transition = null;
                        if (qualifierRow != null && !qualifierRow.IsTransitionNull())
                        {
                            transition = qualifierRow.Transition;
                        }

                        // An entry is listed only when both the compound name and the transition
                        // are present.
                        if (!string.IsNullOrEmpty(compoundName) && !string.IsNullOrEmpty(transition))
                        {
                            idsList.AppendFormat(CultureInfo.CurrentCulture, "{0}/{1}", compoundName, transition);
                        }
                    }
                }

                StringBuilder attributesList = new StringBuilder();
                if (m_attributes != null)
                {
                    for (int i = 0; i < m_attributes.Length; ++i)
                    {
                        if (attributesList.Length > 0)
                        {
                            attributesList.Append(", ");
                        }
                        // Values are formatted with the current culture, so numbers and dates
                        // follow the user's locale.
                        attributesList.AppendFormat(CultureInfo.CurrentCulture, "{0}={1}", m_attributes[i].Name, m_attributes[i].Value);
                    }
                }
                m_actionString = string.Format(CultureInfo.CurrentCulture, Agilent.MassSpectrometry.DataAnalysis.Quantitative.ActionStrings.CmdSetMethodTargetQualifierAttributes,
                    idsList.ToString(), attributesList.ToString());
            }
            return m_actionString;
        }
        #endregion

        #region Implementation of IComplianceCommand

        /// <summary>
        /// Check change between inner command state and arguments passed to it.
        /// </summary>
        /// <returns>True if there are changes between argument values and inner command state</returns>
        public bool HasChange()
        {
            foreach (CmdSetMethodTargetQualifierAttribute cmd in m_cmds)
            {
                // Static object.Equals handles nulls on either side, so a null-to-null change
                // counts as no change.
                if (!Equals(cmd.Value, cmd.OldValue))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Get the list of action strings in juxtaposition mode: each applies to single audit item.
        /// </summary>
        public string[] ActionStrings
        {
            // Each changed inner command gives its own audit entry; unchanged ones are skipped.
            get
            {
                List<string> result = new List<string>();
                try
                {
                    foreach (CmdSetMethodTargetQualifierAttribute cmd in m_cmds)
                    {
                        if (!Equals(cmd.Value, cmd.OldValue))
                        {
                            string str = cmd.ActionString;
                            if (!string.IsNullOrEmpty(str))
                            {
                                result.Add(str);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure discards the partial list, so the audit gets either every entry
                    // or only the generic fallback.
                    Trace.WriteLine(ex, CatError);
                    result.Clear();
                }

                // The list is never empty, so each compliance record has at least one action
                // string.
                if (result.Count == 0)
                {
                    result.Add(Agilent.MassSpectrometry.DataAnalysis.Quantitative.ActionStrings.CmdSetMethodTargetQualifierAttributesUnknown);
                }

                return result.ToArray();
            }
        }
        #endregion
    }
}
