/*
 * Asks the operator to approve, disapprove or cancel, and keeps the choice in UserButtonChoice
 * plus an editable ApprovalComment for the caller to read after ShowDialog returns. On load it
 * centres itself over its parent, whether that parent is a Windows Forms Form or a WPF Window.
 */
using System;
using System.Windows;

namespace Agilent.MassSpectrometry.MSDChem
{

    /// <summary>
    /// Interaction logic for WindowApproveAuditTrail.xaml
    /// </summary>
    public partial class WindowApproveAuditTrail : Window
    {
        /// <summary>
        /// None stays in place until a button is pressed. Approve and Disapprove both set
        /// DialogResult to true, so callers must read UserButtonChoice to tell them apart.
        /// </summary>
        internal enum SessionDisposition
        {
            None = -1,
            Cancel = 0,
            Approve = 1,
            Disapprove = -2,
        }

        internal SessionDisposition UserButtonChoice { get; private set; } = SessionDisposition.None;
        public string ApprovalComment { get; set; } = Properties.Resources.IDS_AUDIT_TRAIL_APPROVAL_DEFAULT_COMMENT;

        private Object m_Parent;

        public WindowApproveAuditTrail(Object oParent)
        {

            m_Parent = oParent;

            InitializeComponent();

            // With the window as its own DataContext, bindings resolve against this window's
            // properties, such as ApprovalComment.
            this.DataContext = this;
        }

        private void buttonApprove_Click(object sender, RoutedEventArgs e)
        {
            UserButtonChoice = SessionDisposition.Approve;
            DialogResult = true;
            Close();
        }

        private void buttonDisapprove_Click(object sender, RoutedEventArgs e)
        {
            UserButtonChoice = SessionDisposition.Disapprove;
            DialogResult = true;
            Close();
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            UserButtonChoice = SessionDisposition.Cancel;
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Centring happens in Loaded because ActualWidth and ActualHeight are only known after
        /// layout. For example, a parent at Left 100 with Width 800 and a dialog 400 wide gives
        /// Left = 100 + (800 - 400) / 2 = 300. If the parent is neither type, the window keeps its
        /// default position.
        /// </summary>
        private void WindowAuditTrailApproval_Loaded(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.Form parentForm = m_Parent as System.Windows.Forms.Form;
            if (null != parentForm)
            {
                Left = parentForm.Left + (parentForm.Width - ActualWidth) / 2;
                Top = parentForm.Top + (parentForm.Height - ActualHeight) / 2;
            }

            Window parentWindow = m_Parent as Window;
            if (null != parentWindow)
            {
                Left = parentWindow.Left + (parentWindow.Width - ActualWidth) / 2;
                Top = parentWindow.Top + (parentWindow.Height - ActualHeight) / 2;
            }
        }

    }
}
