// Stands in for the Quant UI helper assembly's help launcher. No help viewer is here: a help page is opened only
// when it exists under the help root, else the request is reported as not shown.
using System.Diagnostics;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils2
{
    public static class HelpUtils
    {
        public static bool IsWpf { get; set; }

        public static string GetHelpRoot(bool cyvaVik, string product)
        {
            return Path.Combine(Path.GetDirectoryName(typeof(HelpUtils).Assembly.Location), "Help", product);
        }

        public static bool ShowHtmlHelp(bool cyvaVik, bool wpf, string product, string topic)
        {
            return ShowPage(Path.Combine(GetHelpRoot(cyvaVik, product), topic ?? string.Empty));
        }

        internal static bool ShowPage(string path)
        {
            if (!File.Exists(path))
            {
                Trace.WriteLine("Help page not found: " + path);
                return false;
            }
            Process.Start(path);
            return true;
        }
    }
}
