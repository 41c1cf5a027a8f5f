using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.MSDChem;
using Xunit;

namespace GCMSTranslator.Tests
{
    /// <summary>Runs GCMSTranslator.exe by its start command on MSDChem data written here.</summary>
    public class TranslatorTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "gcmstr-" + Guid.NewGuid().ToString("N"));
        private static readonly string Exe = Path.Combine(Path.GetDirectoryName(new Uri(typeof(TranslatorTests).Assembly.CodeBase).LocalPath), "GCMSTranslator.exe");

        public TranslatorTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            try { Directory.Delete(m_dir, true); } catch { }
        }

        /// <summary>An MSDChem run: DATA.MS with five scans and the .CH signal made from it.</summary>
        internal static string MakeMSDChemRun(string parent, string name, bool withDataMS)
        {
            string dotD = Path.Combine(parent, name);
            Directory.CreateDirectory(dotD);
            MSDChemDataMSFile writer = new MSDChemDataMSFile(true);
            writer.AcqDateTime = new DateTime(2026, 12, 1, 10, 0, 0);
            writer.OpenWrite(Path.Combine(dotD, "DATA.MS"));
            for (int i = 0; i < 5; i++)
                writer.AppendSpectrum(new double[] { 50, 69, 131 }, new double[] { 100 * (i + 1), 200, 300 }, 1.0 + i * 0.5);
            writer.Close(true);
            MSDChemDataMSFile.ToCHFile(dotD);
            if (!withDataMS)
                File.Delete(Path.Combine(dotD, "DATA.MS"));
            return dotD;
        }

        internal static int Run(params string[] args)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Exe + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")));
            psi.UseShellExecute = false;
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                if (!p.WaitForExit(120000))
                {
                    p.Kill();
                    throw new TimeoutException("GCMSTranslator did not finish");
                }
                return p.ExitCode;
            }
        }

        [Fact]
        public void DefaultBatchTranslationWritesADotDThatTheReaderOpensAndALog()
        {
            string input = MakeMSDChemRun(m_dir, "RUN1.D", true);
            string output = Path.Combine(m_dir, "out");
            Directory.CreateDirectory(output);

            Run(input, "/outputdir=" + output);

            string translated = Path.Combine(output, "RUN1.D");
            Assert.True(File.Exists(Path.Combine(translated, "AcqData", "Contents.xml")));
            QuantDataAccess reader = new QuantDataAccess(null);
            Assert.True(reader.OpenDataFile(translated));
            reader.CloseDataFile();
            Assert.True(File.Exists(Path.Combine(input, "GCMS Data File Translation Log.txt")));
        }

        [Fact]
        public void ARunWithoutDataMSTranslatesItsGCSignalOnly()
        {
            string input = MakeMSDChemRun(m_dir, "GCONLY.D", false);
            string output = Path.Combine(m_dir, "out");
            Directory.CreateDirectory(output);

            Run(input, "/outputdir=" + output);

            string acqData = Path.Combine(output, "GCONLY.D", "AcqData");
            Assert.True(File.Exists(Path.Combine(acqData, "GC1.cd")));
            Assert.False(File.Exists(Path.Combine(acqData, "MSScan.bin")));
        }

        [Fact]
        public void DataMStoSignalCHWritesTheSignalBesideDataMS()
        {
            string input = MakeMSDChemRun(m_dir, "TOCH.D", true);
            foreach (string ch in Directory.GetFiles(input, "*.ch"))
                File.Delete(ch);

            Run("/DataMStoSignalCH", input);

            Assert.Single(Directory.GetFiles(input, "*.ch"));
        }

        [Fact]
        public void AnUnreadableWorkstationDataFileIsNotTranslated()
        {
            string sms = Path.Combine(m_dir, "S1.SMS");
            File.WriteAllText(sms, "not a workstation data file");
            string output = Path.Combine(m_dir, "out");
            Directory.CreateDirectory(output);

            Run("/MSWSData", sms, "/outputdir=" + output);

            Assert.False(File.Exists(Path.Combine(output, "S1.SMS.D", "AcqData", "MSScan.bin")));
        }

        [Fact]
        public void QuantResultsAreTranslatedToAQuantitationDataSet()
        {
            string res = Path.Combine(m_dir, "RSLT.RES");
            Agilent.MassSpectrometry.MSDChem.QDB.QUANT_RSLTFILE_MEMMAP results = new Agilent.MassSpectrometry.MSDChem.QDB.QUANT_RSLTFILE_MEMMAP(res);
            Agilent.MassSpectrometry.MSDChem.QDB.QUANT_RSLT_FILE_REC record = new Agilent.MassSpectrometry.MSDChem.QDB.QUANT_RSLT_FILE_REC();
            record.dbEntry.compoundName = "Toluene";
            record.dbEntry.expectedRetTime = 123456;
            results.mainResults.Add(record);
            results.Save();
            string xml = Path.Combine(m_dir, "quant.xml");

            // The form's Translate button, as the user presses it after typing both paths.
            Type formType = Type.GetType("GCMSTranslator.FormExportQuantResults, GCMSTranslator");
            using (System.Windows.Forms.Form form = (System.Windows.Forms.Form)Activator.CreateInstance(formType))
            {
                System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                ((System.Windows.Forms.TextBox)formType.GetField("textBoxInputFilePathName", flags).GetValue(form)).Text = res;
                ((System.Windows.Forms.TextBox)formType.GetField("textBoxOutputFilePathName", flags).GetValue(form)).Text = xml;
                formType.GetMethod("buttonTranslate_Click", flags).Invoke(form, new object[] { null, EventArgs.Empty });
            }

            QuantitationDataSet qds = new QuantitationDataSet();
            qds.EnforceConstraints = false;
            qds.ReadXml(xml);
            Assert.Equal("Toluene", qds.TargetCompound.Single().CompoundName);
        }
    }
}
