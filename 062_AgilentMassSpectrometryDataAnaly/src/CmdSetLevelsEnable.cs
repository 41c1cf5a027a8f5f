using System;
using System.Collections.Generic;
using System.Text;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Sets the use level enable status of the specified compound and level.
    /// </summary>
    [CommandClass("QuantSetLevelsEnable")]
    public sealed class CmdSetLevelsEnable : AppCommandBase
    {
        private Int16 m_batchId;
        private Int16[] m_sampleIds;
        private Int16[] m_compoundIds;
        private Int16[] m_levelIds;
        private bool[] m_enables;

        List<CmdSetLevelEnable> m_cmds;
        string m_actionString;

        /// <summary>
        /// CmdSetLevelsEnable constructor.
        /// </summary>
        /// <param name="context">The context used to execute the command.</param>
        /// <param name="batchId">The id of the batch to which the command applies.</param>
        /// <param name="sampleIds">Not used for method. The sample ids of the samples that define 
        /// the levels.</param>
        /// <param name="compoundIds">The ids of the compounds to which the command applies.</param>
        /// <param name="levelIds">The ids of the levels to which the command applies.</param>
        /// <param name="enables">true to enable the use level.</param>
        [CommandEntry]
        public CmdSetLevelsEnable(AppCommandContext context, 
            Int16 batchId, Int16[] sampleIds, Int16[] compoundIds,
            Int16[] levelIds, bool[] enables)
            : base(context)
        {
            // levelIds and enables are not null-checked; a null there throws
            // NullReferenceException in InitCommands.
            if (null == sampleIds)
            {
                throw new ArgumentNullException("sampleIds");
            }
            if (null == compoundIds)
            {
                throw new ArgumentNullException("compoundIds");
            }

            m_batchId = batchId;
            m_sampleIds = sampleIds;
            m_compoundIds = compoundIds;
            m_levelIds = levelIds;
            m_enables = enables;
            m_cmds = new List<CmdSetLevelEnable>();

            InitCommands();
        }

        void InitCommands()
        {
            // All four arrays are parallel: index i of each describes one level change, so their
            // lengths must match.
            int numCmds = m_sampleIds.Length;

            if (   numCmds != m_compoundIds.Length
                || numCmds != m_levelIds.Length
                || numCmds != m_enables.Length)
            {
                throw new InvalidOperationException("Array lengths don't match");
            }

            // Replaces the list made in the constructor.
            m_cmds = new List<CmdSetLevelEnable>();

            for (int index = 0; index < numCmds; index++)
            {
                // Child commands are built up front, so each one captures its compound row state
                // at construction.
                m_cmds.Add(new CmdSetLevelEnable(
                    Context,
                    m_batchId,
                    m_sampleIds[index],
                    m_compoundIds[index],
                    m_levelIds[index],
                    m_enables[index]));
            }
        }

        /// <summary>
        /// Disposes the object.
        /// </summary>
        /// <param name="disposing">true if disposing resources too, false if just doing
        /// garbage collection cleanup.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (null != m_cmds)
                {
                    foreach (CmdSetLevelEnable cmdSetLevelEnable in m_cmds)
                    {
                        cmdSetLevelEnable.Dispose();
                    }

                    m_cmds.Clear();
                    m_cmds = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Indicates whether this is a reversible operation.
        /// </summary>
        public override bool Reversible
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The type of this command (update).
        /// </summary>
        public override CommandType Type
        {
            get
            {
                return CommandType.UpdateDataSet;
            }
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <returns>Not used.</returns>
        public override object Do()
        {
            Object returnValue = null;

            // Children run in order; when one throws, the ones after it are not run.
            for (int i = 0; i < m_cmds.Count; i++)
            {
                returnValue = m_cmds[i].Do();
            }

            // Only the last child's return value comes back, and null when the arrays are empty.
            return returnValue;
        }

        /// <summary>
        /// Undoes the command.
        /// </summary>
        /// <returns>Not used.</returns>
        public override object Undo()
        {
            object returnValue = null;

            // Undo runs in reverse order, so a level changed twice ends at its original value.
            for (int i = m_cmds.Count - 1; 0 <= i; --i)
            {
                returnValue = m_cmds[i].Undo();
            }

            return returnValue;
        }

        /// <summary>
        /// Redoes the command.
        /// </summary>
        /// <returns>Not used.</returns>
        public override object Redo()
        {
            object returnValue = null;

            for (int i = 0; i < m_cmds.Count; i++)
            {
                returnValue = m_cmds[i].Redo();
            }

            return returnValue;
        }

        /// <summary>
        /// Gets the parameters for this command.
        /// </summary>
        /// <returns>This command's parameters.</returns>
        public override object[] GetParameters()
        {
            // Only compound and level ids are listed; batch, sample ids and enable flags are left
            // out.
            return new object[] { m_compoundIds, m_levelIds };
        }

        /// <summary>
        /// Tries to determine a user readable representation that should be 
        /// added to the e-signature if this command succeeds
        /// </summary>
        /// <returns>The string.</returns>
        public override string GetActionString()
        {
            if (m_actionString == null)
            {
                StringBuilder sb = new StringBuilder(256);
                try
                {
                    foreach (CmdSetLevelEnable subCommand in m_cmds)
                    {
                        // Note: Can't use AppendFormat because of UI term source analysis:
                        String actionStr = subCommand.GetActionString();
                        // Null or empty child texts are skipped, so separators never appear next
                        // to each other.
                        if ((null != actionStr) && (String.Empty != actionStr))
                        {
                            if (0 < sb.Length)
                            {
                                sb.Append(ActionStrings.ValueListSeparator);
                            }
                            sb.Append(actionStr);
                        }
                    }
                }
                catch (Exception) // best effort
                { }
                m_actionString = sb.ToString();
            }
            return m_actionString;
        }
    }
}
