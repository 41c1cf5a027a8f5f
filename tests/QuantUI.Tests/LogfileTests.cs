/*
 * Exercises two UI utilities against real files and real WinForms objects: a trace listener that
 * writes Trace output into a log file, and a document that prints a DataGridView across several
 * pages. The logging test starts the listener under a unique folder, traces a line and reads the
 * file back while the listener still holds it open. It then removes the file and folder in a
 * finally block, so a failed assertion leaves nothing behind. The printing test renders one page
 * onto a bitmap-backed Graphics and checks the page count the document computed.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using System.Windows.Forms;
using Xunit;

namespace QuantUI.Tests
{
    public class LogfileTests
    {
        // A program starts logging at its top, traces, and cleans up at its bottom.
        [Fact]
        public void TraceLinesGoToTheLogfileInTheLogFolder()
        {
            // A fresh GUID in the folder name keeps repeated or parallel runs from sharing a log
            // directory.
            string folder = "QuantUITests-" + Guid.NewGuid().ToString("N");
            Assert.True(LogfileTraceListener.Initialize(folder, "Quant", "QuantLogTest", true, typeof(LogfileTraceListener).Assembly, new[] { "-batch", "Run1" }));
            string path = LogfileTraceListener.ActiveInstance.PathName;
            // The expected directory is built separately from the shared home folder, so the
            // assertion checks where the listener really put the file.
            string logDir = Path.Combine(FileUtilities.SharedCustomerHome, "log", folder);
            try
            {
                Assert.Equal(logDir, Path.GetDirectoryName(path));
                Assert.StartsWith("Quant-", Path.GetFileName(path));
                Trace.WriteLine("batch opened");
                // Flush before reading, or buffered trace text may not have reached the file yet.
                Trace.Flush();
                string text;
                // FileShare.ReadWrite is required because the listener still has the file open for
                // writing.
                using (var s = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    text = new StreamReader(s).ReadToEnd();
                Assert.Contains("QuantLogTest - ", text);
                Assert.Contains("-batch Run1", text);
                Assert.Matches(@"\d\d/\d\d/\d{4} \d\d:\d\d:\d\d [AP]M batch opened", text);
            }
            finally
            {
                LogfileTraceListener.Cleanup("QuantLogTest");
                // The assertion shows that Cleanup itself deletes the log file; only the folder is
                // left for the test to remove.
                Assert.False(File.Exists(path));
                Directory.Delete(logDir, true);
            }
        }

        // A DataGridView printed on pages: rows split into page bands, columns into page tiles.
        [Fact]
        public void GridPrintSplitsRowsAndColumnsIntoPages()
        {
            using (var form = new Form { Size = new Size(600, 400) })
            {
                var grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false };
                form.Controls.Add(grid);
                for (int c = 0; c < 12; c++)
                    grid.Columns.Add("C" + c, "Compound column " + c);
                for (int r = 0; r < 60; r++)
                    grid.Rows.Add(new object[12]);
                form.Show();
                using (var document = new PrintDataGridViewDocument(grid))
                using (var bitmap = new Bitmap(850, 1100))
                using (var g = Graphics.FromImage(bitmap))
                {
                    var e = new PrintPageEventArgs(g, new Rectangle(50, 50, 750, 1000), new Rectangle(0, 0, 850, 1100), null);
                    // Only the first page is printed, and TotalPages is expected to be known after
                    // that single call.
                    document.PrintPage(e, 0, true);
                    Assert.True(e.HasMorePages);
                    // 60 rows: 2 bands, each cut into the same number (more than one) of column tiles
                    Assert.True(document.TotalPages > 2 && document.TotalPages % 2 == 0, document.TotalPages + " pages");
                }
            }
        }
    }
}
