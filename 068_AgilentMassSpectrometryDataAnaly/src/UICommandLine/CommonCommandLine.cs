// The Quant UI command-line assembly is not in the repository: this is the part Utilities.ShowUsage calls. It lists
// the switches of the command-line type through CommandLineParser and shows them in the UsageDialog.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Dialogs;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UICommandLine
{
    public static class CommonCommandLine
    {
        public static string GetUsageText(Type cmdlineType, CommandLineResources resources, string predesc)
        {
            using (var writer = new StringWriter())
            {
                if (!string.IsNullOrEmpty(predesc))
                {
                    writer.WriteLine(predesc);
                    writer.WriteLine();
                }
                new CommandLineParser().DisplayOptionDescriptions(cmdlineType, resources?.ResourceManager, writer, 80);
                return writer.ToString();
            }
        }

        public static void ShowUsage(IWin32Window parent, Type cmdlineType, CommandLineResources resources,
            string predesc, string title, Icon icon)
        {
            using (var dlg = new UsageDialog())
            {
                dlg.Text = title;
                if (icon != null)
                {
                    dlg.Icon = icon;
                }
                dlg.m_textBox.Text = GetUsageText(cmdlineType, resources, predesc).Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
                dlg.ShowDialog(parent);
            }
        }
    }
}
