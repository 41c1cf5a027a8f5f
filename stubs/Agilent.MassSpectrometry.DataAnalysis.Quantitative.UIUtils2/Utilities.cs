// Stands in for the Quant UI helper assembly's message box helper.
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils2
{
    public static class Utilities
    {
        public static DialogResult ShowMessage(IWin32Window parent, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(parent, message, title, buttons, icon);
        }
    }
}
