namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Collections.Generic;
    using Agilent.MassSpectrometry.CommandModel;
    using Agilent.MassSpectrometry.CommandModel.Model;
    using Temporal;
    using System.Text;

    /// <summary>
    /// A batch edit operation on multiple attributes in multiple batch samples.
    /// </summary>
    [CommandClass("QuantSetSampleAttributes")]
    public sealed class CmdSetSampleAttributes : AppCommandBase
    {
        private short m_batchId;
        private short[] m_sampleIds;
        private string[] m_names;
        private object[] m_values;
        private List<CmdSetSampleAttribute> m_cmds;
        private string m_actionString;

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context">App context</param>
        /// <param name="batchId">Batch to identify the batch containing the sample</param>
        /// <param name="sampleIds">Array of Sample IDs to change</param>
        /// <param name="names">Array of attribute names to change</param>
        /// <param name="values">New values of each Sample, with 1-to-1 correspondence to the sampleIds array</param>
        [CommandEntry]
        public CmdSetSampleAttributes(AppCommandContext context, short batchId, short[] sampleIds, string[] names, object[] values)
            : base(context)
        {
            // All three arrays are required; a null one throws before any inner command is built.
            if (sampleIds == null)
            {
                throw new ArgumentNullException("sampleIds");
            }
            if (names == null)
            {
                throw new ArgumentNullException("names");
            }
            if (values == null)
            {
                throw new ArgumentNullException("values");
            }

            m_batchId = batchId;
            m_sampleIds = sampleIds;
            m_names = names;
            m_values = values;

            m_cmds = new List<CmdSetSampleAttribute>();
            InitCommands();
        }

        /// <summary>
        /// Add the individual Change Sample Attributes to the command
        /// </summary>
        private void InitCommands()
        {
            int sampleCount = m_sampleIds.Length;
            // The names and values pair 1-to-1 with the sample IDs, so the same sample can appear
            // more than once with different attributes.
            if (sampleCount != m_names.Length || sampleCount != m_values.Length)
            {
                throw new InvalidOperationException("Array lengths don't match");
            }

            m_cmds = new List<CmdSetSampleAttribute>();
            for (int i = 0; i < sampleCount; ++i)
            {
                m_cmds.Add(new CmdSetSampleAttribute(Context, m_batchId, m_sampleIds[i], m_names[i], m_values[i]));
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
            if (disposing && m_cmds != null)
            {
                foreach (CmdSetSampleAttribute cmd in m_cmds)
                {
                    cmd.Dispose();
                }
                m_cmds.Clear();
                m_cmds = null;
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
        /// Execute all the provided commands
        /// </summary>
        /// <returns>Return value from the inner commands this command works with</returns>
        public override object Do()
        {
            object result = null;
            for (int i = 0; i < m_cmds.Count; ++i)
            {
                result = m_cmds[i].Do();
            }
            return result;
        }

        /// <summary>
        /// Undo the list of actions in this commands.
        /// </summary>
        /// <returns>Return value from the inner commands this command works with</returns>
        public override object Undo()
        {
            object result = null;
            // Undo runs in reverse so that, when one sample attribute is set twice, its original
            // value is restored.
            for (int i = m_cmds.Count - 1; 0 <= i; --i)
            {
                result = m_cmds[i].Undo();
            }
            return result;
        }

        /// <summary>
        /// Resume execution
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
        /// <returns>Return the batch ID, sample IDs, attribute names and values</returns>
        public override object[] GetParameters()
        {
            return new object[] { m_batchId, m_sampleIds, m_names, m_values };
        }

        /// <summary>
        /// Get a human-readable string describing the action of this command.
        /// </summary>
        /// <returns>String</returns>
        public override string GetActionString()
        {
            // Only null triggers a rebuild, so an empty result is also cached.
            if (m_actionString == null)
            {
                StringBuilder buf = new StringBuilder(256);
                try
                {
                    foreach (CmdSetSampleAttribute cmd in m_cmds)
                    {
                        string str = cmd.GetActionString();
                        if (str != null && str != string.Empty)
                        {
                            if (buf.Length > 0)
                            {
                                buf.Append(ActionStrings.ValueListSeparator);
                            }
                            buf.Append(str);
                        }
                    }
                }
                catch (Exception)
                {
                    // On failure the generic text follows any entries that were already appended.
                    buf.Append(ActionStrings.CmdSetSampleAttributeUnknown);
                }
                m_actionString = buf.ToString();
            }
            return m_actionString;
        }
        #endregion
    }
}
