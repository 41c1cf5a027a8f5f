namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    #region Using Directives

    using System;

    using Agilent.MassSpectrometry.CommandModel;
    using Agilent.MassSpectrometry.CommandModel.Model;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;
    using System.Collections.Generic;
    using System.Text;


    #endregion Using Directives

    /// <summary>
    /// This class implements the command that creates serial dilution levels for several compounds.
    /// </summary>
    [CommandClass("QuantCreateSerialDilutionLevelsForCompounds")]
    public sealed class CmdCreateSerialDilutionLevelsForCompounds : AppCommandBase
    {
        /// <summary>
        /// These are the compound identifiers.
        /// </summary>
        private Int16[] compoundIds;

        /// <summary>
        /// This is the number of serial dilution levels for which to create levels.
        /// </summary>
        private Int16 numberOfLevels;

        /// <summary>
        /// This is the prefix for the serial dilution levels to create.
        /// </summary>
        private String levelNamePrefix;

        /// <summary>
        /// One child command per compound id, built at construction; Do and GetActionString only
        /// walk this list.
        /// </summary>
        private List<CmdCreateSerialDilutionLevels> m_cmds;

        /// <summary>
        /// Cached on first call so the description is built once; null means not yet built.
        /// </summary>
        private String m_actionString = null;

        #region Constructor

        /// <summary>
        /// Create an instance of command CmdCreateSerialDilutionLevelsForCompounds.
        /// </summary>
        /// <param name="context">The context to use when executing this command.</param>
        /// <param name="compoundIds">The compound identifiers to modify.</param>
        public CmdCreateSerialDilutionLevelsForCompounds(AppCommandContext context, Int16[] compoundIds)
            : base(context)
        {
            // A null array is tolerated here and yields an empty command list, so Do returns null
            // without doing anything.
            this.compoundIds = compoundIds;
            // Level count and prefix come from the shared configuration at construction time, and
            // those values are what GetParameters replays.
            this.numberOfLevels = SerialDilutionConfig.NumSerialDilutionLevels;
            this.levelNamePrefix = SerialDilutionConfig.LevelNamePrefix;
            this.m_cmds = new List<CmdCreateSerialDilutionLevels>();
            if (compoundIds != null)
            {
                foreach (short compId in compoundIds)
                {
                    m_cmds.Add(new CmdCreateSerialDilutionLevels(context, compId, this.numberOfLevels, this.levelNamePrefix));
                }
            }
        }

        /// <summary>
        /// Create an instance of command CmdCreateSerialDilutionLevelsForCompounds.
        /// </summary>
        /// <param name="context">The context to use when executing this command.</param>
        /// <param name="compoundIds">The compound identifiers to modify.</param>
        /// <param name="numberOfLevels">Number serial dilution levels for which to create levels.</param>
        /// <param name="levelNamePrefix">The prefix for the level names to create.</param>
        [CommandEntry]
        public CmdCreateSerialDilutionLevelsForCompounds(
            AppCommandContext context, Int16[] compoundIds, Int16 numberOfLevels, String levelNamePrefix)
            : base(context)
        {
            this.compoundIds = compoundIds;
            this.numberOfLevels = numberOfLevels;
            this.levelNamePrefix = levelNamePrefix;
            this.m_cmds = new List<CmdCreateSerialDilutionLevels>();
            // Unlike the other constructor, a null compoundIds array throws here.
            foreach (short compId in compoundIds)
            {
                m_cmds.Add(new CmdCreateSerialDilutionLevels(context, compId, numberOfLevels, levelNamePrefix));
            }
        }

        #endregion Constructor

        #region Methods

        #region AppCommandBase Members

        /// <summary>
        /// Gets the type of command.
        /// </summary>
        /// <value>The type of command.</value>
        public override CommandType Type
        {
            get { return CommandType.Normal; }
        }

        /// <summary>
        /// Executes this command.
        /// </summary>
        /// <returns>The result of the last level creation command.</returns>
        public override object Do()
        {
            Object returnObject = null;
            for (int i = 0; i < m_cmds.Count; i++)
            {
                // Only the last child's result is returned; earlier results are discarded. A child
                // that throws stops the loop, leaving earlier compounds already changed.
                returnObject = this.m_cmds[i].Do();
            }
            return returnObject;
        }

        /// <summary>
        /// Retrieves the parameters used in constructing the command.
        /// This method is used to assist in persistence.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters()
        {
            // Must match the entry constructor's order (ids, levels, prefix) so persistence can
            // rebuild the command.
            return new object[] { this.compoundIds, this.numberOfLevels, this.levelNamePrefix};
        }

        /// <summary>
        /// Gets the action string describing what this command does.
        /// </summary>
        /// <returns>The action string.</returns>
        public override string GetActionString()
        {
            if (m_actionString == null)
            {
                StringBuilder sb = new StringBuilder(256);
                try
                {
                    foreach (CmdCreateSerialDilutionLevels cmd in m_cmds)
                    {
                        String actionString = cmd.GetActionString();
                        // Children with no description are skipped so the list has no empty
                        // entries or doubled separators.
                        if (actionString != null && actionString != String.Empty)
                        {
                            // The separator goes only between entries. For example, three
                            // non-empty child strings give "a", sep, "b", sep, "c".
                            if (sb.Length > 0)
                            {
                                sb.Append(ActionStrings.ValueListSeparator);
                            }
                            sb.Append(actionString);
                        }
                    }
                }
                catch (Exception)
                {
                    // If any child fails, the generic text is appended after whatever was already
                    // built, and that mixed string is cached too.
                    sb.Append(ActionStrings.CmdCreateSerialDilutionLevels);
                }
                m_actionString = sb.ToString();
            }
            return m_actionString;
        }

        #endregion

        #endregion Methods
    }
}
