namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Agilent.MassSpectrometry.CommandModel;
    using Agilent.MassSpectrometry.CommandModel.Model;
    using Temporal;
    using System.Text;

    /// <summary>
    /// A batch edit operation on multiple attributes in multiple batch peaks.
    /// </summary>
    [CommandClass("QuantSetPeakAttributes")]
    public sealed class CmdSetPeakAttributes : AppCommandBase
    {
        private short m_batchId;
        private short[] m_sampleIds;
        private short[] m_compoundIds;
        private short[] m_peakIds;
        private string[] m_columns;
        private object[] m_values;
        private List<CmdSetPeakAttribute> m_cmds;
        private string m_actionString;

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context">App context</param>
        /// <param name="batchId">Batch ID to identify the batch containing the peak</param>
        /// <param name="sampleIds">Array of Target Compound Entry Sample ID values</param>
        /// <param name="compoundIds">Array of Target Compound Entry Target Compound ID values</param>
        /// <param name="peakIds">Array of Target Compound Entry Peak ID values</param>
        /// <param name="columns">Array of columns to change</param>
        /// <param name="values">New value of each column, with 1-to-1 correspondence to the columns array</param>
        [CommandEntry]
        public CmdSetPeakAttributes(AppCommandContext context, short batchId, short[] sampleIds, short[] compoundIds, short[] peakIds,
                                    string[] columns, object[] values)
            : base(context)
        {
            // Every array is required; a null one throws before any inner command is built.
            if (sampleIds == null)
            {
                throw new ArgumentNullException("sampleIds");
            }
            if (compoundIds == null)
            {
                throw new ArgumentNullException("compoundIds");
            }
            if (peakIds == null)
            {
                throw new ArgumentNullException("peakIds");
            }
            if (columns == null)
            {
                throw new ArgumentNullException("columns");
            }
            if (values == null)
            {
                throw new ArgumentNullException("values");
            }

            m_batchId = batchId;
            m_sampleIds = sampleIds;
            m_compoundIds = compoundIds;
            m_peakIds = peakIds;
            m_columns = columns;
            m_values = values;

            m_cmds = new List<CmdSetPeakAttribute>();
            InitCommands();
        }

        /// <summary>
        /// Constructor to update the custom calculation columns.
        /// </summary>
        /// <param name="context">App context</param>
        /// <param name="batchId">Batch ID to identify the batch containing the peak</param>
        /// <param name="sampleIds">Array of Target Compound Entry Sample ID values to change</param>
        /// <param name="compoundIds">Array of Target Compound Entry Target Compound ID values to change</param>
        /// <param name="peakIds">Array of Target Compound Entry Peak ID values to change</param>
        /// <param name="userCustomCalculationIndex">Array of Indexes of user-defined Custom Calculation to change; null for the default custom calculation</param>
        /// <param name="values">New values of the custom calculations, aligned with parameter sampleIds</param>
        public CmdSetPeakAttributes(AppCommandContext context, short batchId, short[] sampleIds, short[] compoundIds, short[] peakIds,
                                    short[] userCustomCalculationIndex, object[] values)
            : base(context)
        {
            if (sampleIds == null)
            {
                throw new ArgumentNullException("sampleIds");
            }
            if (compoundIds == null)
            {
                throw new ArgumentNullException("compoundIds");
            }
            if (peakIds == null)
            {
                throw new ArgumentNullException("peakIds");
            }
            if (values == null)
            {
                throw new ArgumentNullException("values");
            }

            m_batchId = batchId;
            m_sampleIds = sampleIds;
            m_compoundIds = compoundIds;
            m_peakIds = peakIds;
            m_values = values;

            m_cmds = new List<CmdSetPeakAttribute>();

            List<string> columns = new List<string>();
            // A null index array gives the default column for every sample. A shorter array adds
            // fewer columns, so the length check in InitCommands then throws.
            for (int i = 0, count_i = (sampleIds != null) ? sampleIds.Length : 0; i < count_i; ++i)
            {
                if (userCustomCalculationIndex == null)
                {
                    columns.Add("UserCustomCalculation");
                }
                else if (i < userCustomCalculationIndex.Length)
                {
                    columns.Add("UserCustomCalculation" + userCustomCalculationIndex[i].ToString(CultureInfo.InvariantCulture));
                }
            }
            m_columns = columns.ToArray();

            InitCommands();
        }

        /// <summary>
        /// Add the individual Change Peak Attributes to the command
        /// </summary>
        private void InitCommands()
        {
            int sampleCount = m_sampleIds.Length;
            // The arrays are parallel and must all be the same length; element i of each describes
            // one peak change.
            if (sampleCount != m_compoundIds.Length || sampleCount != m_peakIds.Length || sampleCount != m_columns.Length || sampleCount != m_values.Length)
            {
                throw new InvalidOperationException("Array lengths don't match");
            }
            // This replaces the list made in the constructor, so InitCommands alone decides the
            // inner commands.
            m_cmds = new List<CmdSetPeakAttribute>();
            for (int i = 0; i < sampleCount; ++i)
            {
                m_cmds.Add(new CmdSetPeakAttribute(Context, m_batchId, m_sampleIds[i], m_compoundIds[i], m_peakIds[i], m_columns[i], m_values[i]));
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
                foreach (CmdSetPeakAttribute cmd in m_cmds)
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
            // Undo runs in reverse so that repeated edits to one peak column restore its first old
            // value.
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
        /// <returns>Return the batch, sample, compound and peak IDs, the columns and the values</returns>
        public override object[] GetParameters()
        {
            // The parameters follow the order of the command entry constructor.
            return new object[] { m_batchId, m_sampleIds, m_compoundIds, m_peakIds, m_columns, m_values };
        }

        /// <summary>
        /// Get a human-readable string describing the action of this command.
        /// </summary>
        /// <returns>String</returns>
        public override string GetActionString()
        {
            // The built string is cached, including an empty one, because only null triggers a
            // rebuild.
            if (m_actionString == null)
            {
                StringBuilder buf = new StringBuilder(256);
                try
                {
                    foreach (CmdSetPeakAttribute cmd in m_cmds)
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
                    // A failure keeps the entries already appended and adds the generic text after
                    // them.
                    buf.Append(ActionStrings.CmdSetSampleAttributeUnknown);
                }
                m_actionString = buf.ToString();
            }
            return m_actionString;
        }
        #endregion
    }
}
