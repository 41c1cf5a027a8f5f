/*
 * Modal dialog that asks once for the password of a protected macro. OK closes with DialogResult
 * true only when the entry is non-empty, after which the caller reads Password. Cancel closes with
 * false, Help opens the command's HTML page, and on load the window centers itself over a WinForms
 * Form or WPF Window owner.
 */
using System.Windows;

namespace CommandProcessorEx
{
    using System.Windows.Controls;

    using Agilent.MSDrivers.CommonMessageBoxProvider;
    using CommandProcessorEx.Properties;
    using CommandProcessorEx.security;

    /// <summary>
    /// Interaction logic for WindowUnprotectMacro.xaml
    /// </summary>
    public partial class WindowUnprotectMacro : Window
    {
        public string Password
        {
            get { return this.passwordBoxEnterIt.Password; }
        }

        private UnprotectMacroWindowViewModel ViewModel;
        private string m_strHelpPathName;

        /// <summary>
        /// Held as object and type-tested in Window_Loaded; owners of other types leave the default
        /// position.
        /// </summary>
        private object m_Parent;    //maybe WinForms window or WPF window

        public WindowUnprotectMacro(object oParent, string strHelpPathName)
        {
            m_strHelpPathName = strHelpPathName;
            m_Parent = oParent;
            
            InitializeComponent();
            this.ViewModel = new UnprotectMacroWindowViewModel();
            this.DataContext = this.ViewModel;
        }

        /// <summary>
        /// There is no confirmation box here, so a single non-empty entry is accepted as is.
        /// </summary>
        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(this.passwordBoxEnterIt.Password))
            {
                MessageBoxProvider.Show(CommandProcessorEx.Properties.Resources.ERR_CP_MISSING_PASSWORD, null);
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
            // The page lives in the Commands subfolder of the help path given to the constructor.
            DORMEREX.CommandProcessorEx.ShowHTMLHelp(System.IO.Path.Combine(m_strHelpPathName, "Commands", "UNPROTECTMACRO.htm"));
        }

        /// <summary>
        /// Centering waits for Loaded so that ActualWidth and ActualHeight hold measured sizes. The
        /// offset on each axis is half the difference between the parent's size and the dialog's
        /// size.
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
