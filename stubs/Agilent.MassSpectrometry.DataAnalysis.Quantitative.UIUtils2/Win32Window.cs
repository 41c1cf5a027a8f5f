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

        public IntPtr Handle { get; }
    }
}
