namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    #region Using Directives

    using Agilent.MassSpectrometry.CommandModel;
    using Agilent.MassSpectrometry.CommandModel.Model;

    #endregion Using Directives

    /// <summary>
    /// This class implements the command that ends Method Editing.
    /// </summary>
    [CommandClass("QuantEndMethodEditing")]
    public sealed class CmdEndMethodEditing : AppCommandBase
    {
        #region Constructor

        /// <summary>
        /// Create an instance of command CmdEndMethodEditing.
        /// </summary>
        /// <param name="context">This is context that this command is issued from.</param>
        [CommandEntry]
        public CmdEndMethodEditing(AppCommandContext context)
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
            // Ending the edit goes through the shared method setup session for this context, not
            // through the method data set directly.
            MethodSetupSession methodSetup = MethodSetupSession.GetInstance(Context);
            methodSetup.EndMethodSetup();
            return null;
        }

        /// <summary>
        /// Retrieves the parameters used in constructing the command.
        /// This method is used to assist in persistence.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters()
        {
            // There are no constructor arguments beyond the context, so nothing is persisted.
            return new object[0];
        }

        /// <summary>
        /// Gets the action string describing what this command does.
        /// </summary>
        /// <returns>The action string.</returns>
        public override string GetActionString()
        {
            // A fixed string with no arguments, so the description does not depend on session
            // state.
            return ActionStrings.CmdEndMethodEditing; ;
        }

        #endregion AppCommandBase Members

        #endregion Methods
    }
}
