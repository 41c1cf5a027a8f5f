// Stands in for the Quant UI helper assembly's window-frame helper: shows or hides the system menu (and with it the
// close box) of a WPF window through its window style. WPF does not run under Mono; compiled for its callers.
using System;
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs2
{
    public static class ControlBox
    {
        private const int GWL_STYLE = -16;
        private const int WS_SYSMENU = 0x80000;

        public static void SetHasSysMenu(System.Windows.Window window, bool hasSysMenu)
        {
            IntPtr hwnd = new System.Windows.Interop.WindowInteropHelper(window).Handle;
            int style = GetWindowLong(hwnd, GWL_STYLE);
            style = hasSysMenu ? (style | WS_SYSMENU) : (style & ~WS_SYSMENU);
            SetWindowLong(hwnd, GWL_STYLE, style);
        }

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
    }
}
