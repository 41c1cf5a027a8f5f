using System;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using System.Diagnostics;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
#pragma warning disable 1591
    // for historical reasons name does not follow naming rules 
    // so we don not need to improve the documentation
    /// <summary>
    /// Saves and signs the results table of a batch.
    /// </summary>
    [CommandClass("QuantSignBatchTable")]
    public class CmdSignBatchTable : CmdSaveBatchTable, IComplianceCommandEx
#pragma warning restore 1591
    {
        /// <summary>
        /// Also passed to the base save command; kept here to find the batch file for the lock flag
        /// and logging.
        /// </summary>
        private readonly Int16 m_batchId;
        private String m_userName;
        private String m_domain;
        private String m_level;
        private string m_levelName;
        private string m_meaning;
        private bool m_isLocked;

        /// <summary>
        /// CmdSignBatchTable constructor.
        /// </summary>
        /// <param name="context">The context used to execute the command.</param>
        /// <param name="batchId">The id of the batch to which the command applies.</param>
        /// <param name="userName">User account name</param>
        /// <param name="domain">Domain name</param>
        /// <param name="level">Level ID</param>
        /// <param name="levelName">Level Name</param>
        /// <param name="meaning">Signing meaning</param>
        /// <param name="isLocked">Set if E-signature is locked</param>
        public CmdSignBatchTable(AppCommandContext context, Int16 batchId,
            String userName, String domain,
            String level, String levelName, String meaning, Boolean isLocked)
            : base(context, batchId)
        {
            m_batchId = batchId;
            m_userName = userName;
            m_domain = domain;
            m_level = level;
            m_levelName = levelName;
            m_meaning = meaning;
            m_isLocked = isLocked;
        }

        /// <summary>
        /// Indicates whether this is a reversible operation.
        /// </summary>
        public override bool Reversible
        {
            get
            {
                // Can't reverse a sign command.
                return false;
            }
        }

        /// <summary>
        /// Gets the parameters for this command.
        /// </summary>
        /// <returns>This command's parameters.</returns>
        public override object[] GetParameters()
        {
            return new object[] {
                m_batchId, m_userName, m_domain, m_level, m_levelName, m_meaning, m_isLocked
            };
        }

        /// <summary>
        /// Tries to determine a user readable representation that should be 
        /// added to the e-signature if this command succeeds
        /// </summary>
        /// <returns>The string.</returns>
        public override string GetActionString()
        {
            // Uses CurrentCulture, unlike the other commands, which use CurrentUICulture.
            return string.Format(CultureInfo.CurrentCulture,
                Agilent.MassSpectrometry.DataAnalysis.Quantitative.ActionStrings.SignSignature,
                m_domain, m_userName);
        }

        /// <summary>
        /// Gets the list of actions performed by this command for the electronic signature.
        /// </summary>
        public string[] ActionStrings
        {
            // Note: order defines how the strings are listed in the electronic signature summary
            get { return new string[] { base.ActionString, base.GetActionString() }; }
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <returns>Status message.</returns>
        public override object Do()
        {
            // Don't allow this command during a script run:
            if (Context.RunningScript)
            {
                // Signing is refused in scripts, before any state is changed or logged.
                throw new ApplicationCommandException(String.Format(CultureInfo.CurrentCulture,
                        ExceptionMessages.CommandNotSupportedWhileScripting,
                        "CmdSignBatchTable"));
            }

            // The lock flag is set and the sign is logged before the save; when the save fails,
            // both have already happened.
            Context.BatchFiles[m_batchId].BatchAttributes.ESignatureLocked = m_isLocked;

            // Record the event in Activity log
            ActivityLogUtils.LogESignDocument(Context.Compliance, Context.BatchFiles[m_batchId].BatchFilePath, m_userName, m_level, m_levelName, m_meaning);
            if (m_isLocked)
            {
                ActivityLogUtils.LogLockedByESignature(Context.Compliance, Context.BatchFiles[m_batchId].BatchFilePath, m_userName);
            }

            // Do the save through base class
            try
            {
                // The flag is reset in finally, so a failed save does not leave later saves marked
                // as signing saves.
                Context.SavingBySigning = true;
                base.Do();
            }
            finally
            {
                Context.SavingBySigning = false;
            }
            // Returns the requested lock state, not a status message.
            return m_isLocked;  // current state of locked
        }
    }
}
