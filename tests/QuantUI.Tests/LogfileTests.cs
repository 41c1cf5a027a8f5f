using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Xunit;

namespace QuantUI.Tests
{
    public class LogfileTests
    {
        // J068.9: a program starts logging at its top, traces, and cleans up at its bottom.
        [Fact]
        public void TraceLinesGoToTheLogfileInTheLogFolder()
        {
            string folder = "QuantUITests-" + Guid.NewGuid().ToString("N");
            Assert.True(LogfileTraceListener.Initialize(folder, "Quant", "QuantLogTest", true, typeof(LogfileTraceListener).Assembly, new[] { "-batch", "Run1" }));
            string path = LogfileTraceListener.ActiveInstance.PathName;
            string logDir = Path.Combine(FileUtilities.SharedCustomerHome, "log", folder);
            try
            {
                Assert.Equal(logDir, Path.GetDirectoryName(path));
                Assert.StartsWith("Quant-", Path.GetFileName(path));
                Trace.WriteLine("batch opened");
                Trace.Flush();
                string text;
                using (var s = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    text = new StreamReader(s).ReadToEnd();
                Assert.Contains("QuantLogTest - ", text);
                Assert.Contains("-batch Run1", text);
                Assert.Matches(@"\d\d/\d\d/\d{4} \d\d:\d\d:\d\d [AP]M batch opened", text);
            }
            finally
            {
                LogfileTraceListener.Cleanup("QuantLogTest");
                Assert.False(File.Exists(path));
                Directory.Delete(logDir, true);
            }
        }
    }
}
