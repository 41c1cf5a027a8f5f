// Stands in for the Quant UI helper assembly's message box helper and the blur overlay window.
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils2
{
    public static class Utilities
    {
        public static DialogResult ShowMessage(IWin32Window parent, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(parent, message, title, buttons, icon);
        }

        /// <summary>A borderless half-transparent WPF window over the given screen rectangle (shown by the caller).</summary>
        public static System.Windows.Window CreateBlurWindow(System.IntPtr owner, System.Windows.Rect rect)
        {
            var window = new System.Windows.Window
            {
                WindowStyle = System.Windows.WindowStyle.None,
                AllowsTransparency = true,
                Opacity = 0.6,
                ShowInTaskbar = false,
                Topmost = true,
                Left = rect.Left,
                Top = rect.Top,
                Width = rect.Width,
                Height = rect.Height,
            };
            if (owner != System.IntPtr.Zero)
                new System.Windows.Interop.WindowInteropHelper(window).Owner = owner;
            return window;
        }
    }
}
