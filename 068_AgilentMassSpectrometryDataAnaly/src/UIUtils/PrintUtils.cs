using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    /// <summary>
    /// Printing helpers of the Quant UI. Only the file printing used by the report file service is here.
    /// </summary>
    public static partial class PrintUtils
    {
        /// <summary>
        /// Prints a file (such as a report) on the named printer, or on the default printer when none is named,
        /// through the program the shell registers for printing that file type.
        /// </summary>
        public static void PrintFile(string path, string printer)
        {
            ProcessStartInfo info = new ProcessStartInfo(path)
            {
                UseShellExecute = true,
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden,
            };
            if (string.IsNullOrEmpty(printer))
            {
                info.Verb = "print";
            }
            else
            {
                info.Verb = "printto";
                info.Arguments = "\"" + printer + "\"";
            }
            using (Process.Start(info))
            {
            }
        }
    }
}
