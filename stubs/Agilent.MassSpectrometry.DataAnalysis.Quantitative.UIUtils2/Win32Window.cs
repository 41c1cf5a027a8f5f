// Stands in for the Quant UI helper assembly's wrapper of a native window handle as a WinForms owner.
using System;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils2
{
    public class Win32Window : IWin32Window
    {
        public Win32Window(IntPtr handle)
        {
            Handle = handle;
        }

        /// <summary>The owner handle of a WPF window (WPF does not run under Mono; compiled for its callers).</summary>
        public Win32Window(System.Windows.Window window)
        {
            Handle = new System.Windows.Interop.WindowInteropHelper(window).Handle;
        }

        public IntPtr Handle { get; }
    }
}
