/*
 * Modal dialog that asks twice for a macro protection password. OK closes with DialogResult true
 * only when the first entry is non-empty and both entries are identical, after which the caller
 * reads Password. Cancel closes with false, Help opens the command's HTML page, and on load the
 * window centers itself over its owner.
 */
using System.Windows;

namespace CommandProcessorEx
{
    using System.Windows.Controls;

    using Agilent.MSDrivers.CommonMessageBoxProvider;

    using CommandProcessorEx.Properties;

    /// <summary>
    /// Interaction logic for WindowProtectMacro.xaml
    /// </summary>
    public partial class WindowProtectMacro : Window
    {
        public string Password
        {
            get { return passwordBoxEnterIt.Password; }
        }

        private ProtectMacroWindowViewModel ViewModel;
        private string m_strHelpPathName;

        /// <summary>
        /// Held as object and type-tested in Window_Loaded, so either a Form or a WPF Window can
        /// serve as owner.
        /// </summary>
        private object m_Parent;    //maybe WinForms window or WPF window

        public WindowProtectMacro(object oParent, string strHelpPathName)
        {
            m_strHelpPathName = strHelpPathName;
            m_Parent = oParent;

            InitializeComponent();
            this.ViewModel = new ProtectMacroWindowViewModel();
            this.DataContext = this.ViewModel;
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(passwordBoxEnterIt.Password))
            {
                MessageBoxProvider.Show(CommandProcessorEx.Properties.Resources.ERR_CP_MISSING_PASSWORD, null);
                return;
            }
            // Case-sensitive comparison; on a mismatch both boxes are cleared so both entries must
            // be retyped.
            if (string.Compare(passwordBoxEnterIt.Password, passwordBoxConfirmIt.Password) != 0)
            {
                MessageBoxProvider.Show(CommandProcessorEx.Properties.Resources.ERR_PASSWORD_ENTRIES_DO_NOT_MATCH, null);
                passwordBoxEnterIt.Password = string.Empty;
                passwordBoxConfirmIt.Password = string.Empty;
                return;
            }
            this.DialogResult = true;
            this.Close();
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void buttonHelp_Click(object sender, RoutedEventArgs e)
        {
            // The page is looked up in the Commands subfolder of the help path given to the
            // constructor.
            DORMEREX.CommandProcessorEx.ShowHTMLHelp(System.IO.Path.Combine(m_strHelpPathName, "Commands", "PROTECTMACRO.htm"));
        }

        /// <summary>
        /// Centering runs on Loaded because ActualWidth and ActualHeight are measured by then. With
        /// a parent at Left 100 and Width 800 and a dialog 400 wide, Left becomes 100 + (800 - 400)
        /// / 2 = 300. A parent of any other type leaves the default position.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.Form parentWinForm = m_Parent as System.Windows.Forms.Form;
            if (parentWinForm != null)
            {
                this.Left = parentWinForm.Left + (parentWinForm.Width - this.ActualWidth) / 2;
                this.Top = parentWinForm.Top + (parentWinForm.Height - this.ActualHeight) / 2;
            }
            System.Windows.Window parentWindow = m_Parent as System.Windows.Window;
            if (parentWindow != null)
            {
                this.Left = parentWindow.Left + (parentWindow.Width - this.ActualWidth) / 2;
                this.Top = parentWindow.Top + (parentWindow.Height - this.ActualHeight) / 2;
            }
        }
    }
}
