using System.Windows;
using System.Windows.Controls;

namespace CommandProcessorEx
{
    // The half the XAML compiler would generate from WindowUnprotectMacro.xaml: its named controls,
    // built in code.
    public partial class WindowUnprotectMacro
    {
        internal PasswordBox passwordBoxEnterIt;

        private void InitializeComponent()
        {
            Title = "Unprotect Macro";
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            Loaded += Window_Loaded;
            Grid grid = MacroPasswordLayout.Grid(this, 2);
            passwordBoxEnterIt = MacroPasswordLayout.Row(grid, 0, "Password:");
            MacroPasswordLayout.Buttons(grid, 1, buttonOK_Click, buttonCancel_Click, buttonHelp_Click);
        }
    }
}
