namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    #region Using Directives

    using System;

    using Agilent.MassSpectrometry.CommandModel;
    using Agilent.MassSpectrometry.CommandModel.Model;
    using System.Globalization;

    #endregion Using Directives

    /// <summary>
    /// This class implements the command that imports the quantitation method from an acquisition file.
    /// </summary>
    [CommandClass("QuantImportMethodFromAcquisition")]
    public sealed class CmdImportMethodFromAcquisition : AppCommandBase
    {
        private string sampleDirPath;
        private string m_appVersion;

        #region Constructor

        /// <summary>
        /// Create an instance of command CmdImportMethodFromAcquisition.
        /// </summary>
        /// <param name="context">This is context that this command is issued from.</param>
        /// <param name="sampleDirPath">The sample directory path.</param>
        [CommandEntry]
        public CmdImportMethodFromAcquisition(AppCommandContext context, string sampleDirPath)
            : base(context)
        {
            this.sampleDirPath = sampleDirPath;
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
            // A fresh version is taken on every Do, so a replay records a new value.
            // MethodEntityAppVersion stays null until Do has run.
            m_appVersion = Compliance.Utils.GetNewAppVersion();
            // The existing method is cleared under that version before the import, so the import
            // starts from an empty method.
            Context.MethodDataSet.ClearMethod(m_appVersion);

            MethodSetupSession methodSetup = MethodSetupSession.GetInstance(Context);
            // Runs after the clear; if the import throws, the method stays cleared.
            methodSetup.ImportMethodFromAcquisition(sampleDirPath);
            return null;
        }

        /// <summary>
        /// Retrieves the parameters used in constructing the command.
        /// This method is used to assist in persistence.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters()
        {
            return new object[] { sampleDirPath };
        }

        /// <summary>
        /// Gets the action string describing what this command does.
        /// </summary>
        /// <returns>The action string.</returns>
        public override string GetActionString()
        {
            // The path is shown as given, including when it is null.
            return String.Format(CultureInfo.CurrentUICulture,ActionStrings.CmdImportMethodFromAcquisition, sampleDirPath);
        }

        /// <summary>
        /// Reports the version stamped in Do, which is null before execution.
        /// </summary>
        public override string MethodEntityAppVersion
        {
            get { return this.m_appVersion; }
        }

        #endregion AppCommandBase Members

        #endregion Methods
    }
}
