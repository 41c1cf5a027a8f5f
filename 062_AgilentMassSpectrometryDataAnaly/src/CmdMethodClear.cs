namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    #region Using Directives

    using Agilent.MassSpectrometry.CommandModel;
    using Agilent.MassSpectrometry.CommandModel.Model;

    #endregion Using Directives

    /// <summary>
    /// This class implements the command that clears the method.
    /// </summary>
    [CommandClass("QuantMethodClear")]
    public sealed class CmdMethodClear : AppCommandBase
    {
        #region Constructor

        /// <summary>
        /// Create an instance of command CmdMethodClear.
        /// </summary>
        /// <param name="context">This is context that this command is issued from.</param>
        [CommandEntry]
        public CmdMethodClear(AppCommandContext context)
            : base(context)
        {
        }

        #endregion Constructor

        #region Methods

        #region AppCommandBase Members

        /// <summary>
        /// Gets the command type.
        /// </summary>
        /// <value>The command type.</value>
        public override CommandType Type
        {
            get { return CommandType.Normal; }
        }

        /// <summary>
        /// Executes this command.
        /// </summary>
        /// <returns>null</returns>
        public override object Do()
        {
            // Passing null clears without a version stamp, unlike the acquisition import, which
            // passes a fresh version.
            Context.MethodDataSet.ClearMethod(null);
            return null;
        }

        /// <summary>
        /// Retrieves the parameters used in constructing the command.
        /// This method is used to assist in persistence.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters()
        {
            // There is nothing to persist beyond the context.
            return new object[0];
        }

        /// <summary>
        /// Gets the action string describing what this command does.
        /// </summary>
        /// <returns>The action string.</returns>
        public override string GetActionString()
        {
            // A fixed description with no arguments.
            return ActionStrings.CmdMethodClear; ;
        }

        #endregion AppCommandBase Members

        #endregion Methods
    }
}
