/*
 * Revokes an electronic signature on a batch: it sets the batch's signature-lock flag, writes a
 * revoke entry to the activity log, and then saves the batch through the inherited save command.
 * While the inherited save runs, the context's SavingBySigning flag is raised, and a finally block
 * lowers it even if the save throws. The command refuses to run while a script is running and is
 * not reversible.
 */
using System;
using System.Globalization;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    [CommandClass("QuantRevokeSignatureBatchTable")]
    public class CmdRevokeSignatureBatchTable :
        CmdSaveBatchTable, IComplianceCommandEx
    {
        /// <summary>
        /// Held here because the base class keeps its own batch id private; it is the same value
        /// that is passed to the base constructor.
        /// </summary>
        private readonly short m_batchId;
        private string m_userName;
        private string m_domain;
        private bool m_isLocked;

        public CmdRevokeSignatureBatchTable(AppCommandContext context, short batchId, string userName, string domain, bool isLocked)
            : base(context, batchId)
        {
            m_batchId = batchId;
            m_userName = userName;
            m_domain = domain;
            m_isLocked = isLocked;
        }

        #region ICommand methods

        public override bool Reversible
        {
            get { return false; }
        }

        public override Object[] GetParameters()
        {
            return new Object[] { m_batchId, m_userName, m_domain, m_isLocked };
        }

        public override string GetActionString()
        {
            // The resource class is fully qualified because the ActionStrings property below hides
            // that name inside this class. The domain comes before the user name in the format
            // arguments.
            return string.Format(CultureInfo.CurrentCulture, Agilent.MassSpectrometry.DataAnalysis.Quantitative.ActionStrings.RevokeSignature, m_domain, m_userName);
            
        }

        public string[] ActionStrings
        {
            // Returns the base ActionString value followed by the base class's save-batch
            // description, not this class's revoke text.
            get { return new[] { base.ActionString, base.GetActionString() }; }
        }

        #endregion

        #region AppCommandBase methods

        public override object Do()
        {
            if (Context.RunningScript)
            {
                throw new ApplicationCommandException(
                    string.Format(CultureInfo.CurrentCulture,
                                  ExceptionMessages.CommandNotSupportedWhileScripting,
                                  "CmdRevokeSignatureBatchTable"));
            }

            // The lock flag is set and the revoke is logged before saving, so the saved batch
            // carries the new flag. The log entry stays written even if the save below fails.
            Context.BatchFiles[m_batchId].BatchAttributes.ESignatureLocked = m_isLocked;
            // Log the CmdRevokeSignatureBatchTable info
            ActivityLogUtils.LogRevokeSignature(Context.Compliance, Context.BatchFiles[m_batchId].BatchFilePath, m_userName);

            try
            {
                Context.SavingBySigning = true;
                base.Do();
            }
            finally
            {
                Context.SavingBySigning = false;
            }

            return m_isLocked;
        }

        #endregion
    }
}
