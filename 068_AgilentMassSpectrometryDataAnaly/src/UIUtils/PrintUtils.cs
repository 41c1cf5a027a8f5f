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

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    /// <summary>
    /// Printing of a grid: the grid as shown, scaled to the page's margins.
    /// </summary>
    public static partial class PrintUtils
    {
        private static PageSettings s_pageSettings;
        private static PrinterSettings s_printerSettings;

        public static PrinterSettings PrinterSettings
        {
            get { return s_printerSettings ?? (s_printerSettings = new PrinterSettings()); }
        }

        public static PageSettings PageSettings
        {
            get { return s_pageSettings ?? (s_pageSettings = new PageSettings(PrinterSettings)); }
        }

        private static PrintDocument CreateGridDocument(Control grid)
        {
            PrintDocument document = new PrintDocument { PrinterSettings = PrinterSettings, DefaultPageSettings = PageSettings };
            document.PrintPage += (sender, e) =>
            {
                using (Bitmap bitmap = new Bitmap(grid.Width, grid.Height))
                {
                    grid.DrawToBitmap(bitmap, new Rectangle(Point.Empty, grid.Size));
                    Rectangle bounds = e.MarginBounds;
                    float scale = System.Math.Min(1f, System.Math.Min((float)bounds.Width / bitmap.Width, (float)bounds.Height / bitmap.Height));
                    e.Graphics.DrawImage(bitmap, bounds.Left, bounds.Top, bitmap.Width * scale, bitmap.Height * scale);
                }
                e.HasMorePages = false;
            };
            return document;
        }

        /// <summary>Prints the grid, after the print dialog when asked for.</summary>
        public static void PrintGrid(bool displayPrintDialog, Control grid)
        {
            using (PrintDocument document = CreateGridDocument(grid))
            {
                if (displayPrintDialog)
                {
                    using (PrintDialog dialog = new PrintDialog { Document = document, UseEXDialog = true })
                    {
                        if (DialogResult.OK != dialog.ShowDialog(grid.FindForm()))
                        {
                            return;
                        }
                    }
                }
                document.Print();
            }
        }

        public static void PrintPreviewGrid(Control grid)
        {
            using (PrintDocument document = CreateGridDocument(grid))
            using (PrintPreviewDialog dialog = new PrintPreviewDialog { Document = document })
            {
                dialog.ShowDialog(grid.FindForm());
            }
        }

        public static void PageSetup(Control owner, PageSettings pageSettings, PrinterSettings printerSettings)
        {
            using (PageSetupDialog dialog = new PageSetupDialog { PageSettings = pageSettings, PrinterSettings = printerSettings })
            {
                dialog.ShowDialog(owner);
            }
        }
    }
}
