using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI;
using System;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal.UI
{
    /// <summary>
    /// Represents an instance of the dialog that validates the user and asks the reason of a command
    /// (the Quant UI's ValidateUserReasonDialog); the audit-trail settings of the target give the reason choices.
    /// </summary>
    public class ValidateUserReasonDialog : IValidateUserReasonDialog, IDisposable
    {
        ComplianceLocal m_compliance;
        Dialogs.ValidateUserReasonDialog m_dialog;

        public ValidateUserReasonDialog(ComplianceLocal compliance, AuditTrailTarget target)
        {
            m_compliance = compliance;
            m_dialog = new Dialogs.ValidateUserReasonDialog();
            m_dialog.Compliance = compliance;
            IAuditTrailSettings settings = compliance.GetService<IAuditTrailSettings>();
            CustomReasonEnabled = settings.AllowCustomReason(target);
            PredefinedReasons = settings.GetPresetReasons(target);
        }

        public void Dispose()
        {
            if (m_dialog != null)
            {
                m_dialog.Dispose();
                m_dialog = null;
            }
        }

        public string ActionString
        {
            get { return m_dialog.ActionString; }
            set { m_dialog.ActionString = value; }
        }

        public bool ValidateUserEnabled
        {
            get { return m_dialog.ValidateUserEnabled; }
            set { m_dialog.ValidateUserEnabled = value; }
        }

        public bool ReasonEnabled
        {
            get { return m_dialog.ReasonEnabled; }
            set { m_dialog.ReasonEnabled = value; }
        }

        public bool CustomReasonEnabled { get; set; }

        public string[] PredefinedReasons { get; set; }

        /// <summary>The reason the dialog handed to the command permission.</summary>
        public string Reason
        {
            get { return m_compliance.CommandPermission.CommandReason; }
        }

        public bool? ShowDialog(IWin32Window parent)
        {
            return DialogResult.OK == m_dialog.ShowDialog(parent);
        }
    }
}
