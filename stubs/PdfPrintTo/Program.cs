// Stands in for the PDF reader program that PDFPrintUtils starts with "/n /h /s /t <file> <printer>". The reader is
// not rebuilt: the file is handed to this machine's print spooler (lp), or, when the setting PDFPRINTTO_SPOOL names
// a folder, copied into that folder as "<printer>_<file name>".
using System;
using System.Diagnostics;
using System.IO;

namespace PdfPrintTo
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int t = Array.IndexOf(args, "/t");
            if (t < 0 || t + 1 >= args.Length)
            {
                Console.Error.WriteLine("usage: PdfPrintTo /t <file> [<printer>]");
                return 2;
            }
            string file = args[t + 1];
            string printer = t + 2 < args.Length ? args[t + 2] : string.Empty;
            if (!File.Exists(file))
            {
                Console.Error.WriteLine("file not found: " + file);
                return 1;
            }

            string spool = Environment.GetEnvironmentVariable("PDFPRINTTO_SPOOL");
            if (!string.IsNullOrEmpty(spool))
            {
                Directory.CreateDirectory(spool);
                File.Copy(file, Path.Combine(spool, printer + "_" + Path.GetFileName(file)), true);
                return 0;
            }

            var lp = new ProcessStartInfo("lp", (printer.Length > 0 ? "-d \"" + printer + "\" " : string.Empty) + "\"" + file + "\"");
            lp.UseShellExecute = false;
            using (Process p = Process.Start(lp))
            {
                p.WaitForExit();
                return p.ExitCode;
            }
        }
    }
}
