/*
 * Tests a translator program in two ways: as a separate process started under mono with
 * command-line switches, and in-process by reflection on its forms and its ProcessCommandLine
 * method. MakeMSDChemRun writes a small run folder with five scans and the .CH signal derived from
 * them. Run, TranslateToDotD, TranslateInForm and ProcessCommandLine then drive a translation, and
 * the tests check the files, logs and data sets it leaves. Each instance works in its own
 * temporary folder, which Dispose deletes while ignoring errors.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.MSDChem;
using Xunit;

namespace GCMSTranslator.Tests
{
    /// <summary>Runs GCMSTranslator.exe by its start command on MSDChem data written here.</summary>
    public class TranslatorTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "gcmstr-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The executable is expected beside the test assembly; CodeBase is a URI, so it is turned
        /// into a local path before its folder is taken.
        /// </summary>
        private static readonly string Exe = Path.Combine(Path.GetDirectoryName(new Uri(typeof(TranslatorTests).Assembly.CodeBase).LocalPath), "GCMSTranslator.exe");

        public TranslatorTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            // Errors while deleting are swallowed, so cleanup can never fail a test.
            try { Directory.Delete(m_dir, true); } catch { }
        }

        /// <summary>An MSDChem run: DATA.MS with five scans and the .CH signal made from it.</summary>
        internal static string MakeMSDChemRun(string parent, string name, bool withDataMS)
        {
            // Each scan has abundances 100·(i+1), 200 and 300 at m/z 50, 69 and 131, at times 1.0
            // to 3.0 in 0.5 steps. The total ion counts are therefore 600, 700, 800, 900 and 1000,
            // the figures later tests expect.
            string dotD = Path.Combine(parent, name);
            Directory.CreateDirectory(dotD);
            MSDChemDataMSFile writer = new MSDChemDataMSFile(true);
            writer.AcqDateTime = new DateTime(2026, 12, 1, 10, 0, 0);
            writer.OpenWrite(Path.Combine(dotD, "DATA.MS"));
            for (int i = 0; i < 5; i++)
                writer.AppendSpectrum(new double[] { 50, 69, 131 }, new double[] { 100 * (i + 1), 200, 300 }, 1.0 + i * 0.5);
            writer.Close(true);
            // The .CH signal is derived from DATA.MS, so DATA.MS must be written and closed first;
            // deleting it afterwards leaves a GC-only run.
            MSDChemDataMSFile.ToCHFile(dotD);
            if (!withDataMS)
                File.Delete(Path.Combine(dotD, "DATA.MS"));
            return dotD;
        }

        internal static int Run(params string[] args)
        {
            // Each argument is quoted so that paths with spaces arrive as single arguments.
            // UseShellExecute must be false for EnvironmentVariables to take effect.
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Exe + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")));
            psi.UseShellExecute = false;
            // MONO_IOMAP=all lets Mono resolve file paths regardless of case and separator.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                // Waits at most 120000 ms, two minutes; a hung process is killed and the test
                // fails with a timeout. Tests ignore the exit code and judge by the files written.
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
            // Success means a Contents.xml under AcqData and a .D the reader opens; the log goes
            // into the input run folder, not the output folder.
            Assert.True(File.Exists(Path.Combine(translated, "AcqData", "Contents.xml")));
            QuantDataAccess reader = new QuantDataAccess(null);
            Assert.True(reader.OpenDataFile(translated));
            reader.CloseDataFile();
            Assert.True(File.Exists(Path.Combine(input, "GCMS Data File Translation Log.txt")));
        }

        [Fact]
        public void SeveralRunFoldersOnTheCommandLineAreAllTranslatedAndLogged()
        {
            string runA = MakeMSDChemRun(m_dir, "RUNA.D", true);
            string runB = MakeMSDChemRun(m_dir, "RUNB.D", true);
            string output = Path.Combine(m_dir, "out");
            Directory.CreateDirectory(output);

            // Both runs share one log, written in the first run's folder, that names the second
            // run and counts both runs.
            Run(runA, runB, "/outputdir=" + output);

            Assert.True(File.Exists(Path.Combine(output, "RUNA.D", "AcqData", "Contents.xml")));
            Assert.True(File.Exists(Path.Combine(output, "RUNB.D", "AcqData", "Contents.xml")));
            string log = File.ReadAllText(Path.Combine(runA, "GCMS Data File Translation Log.txt"));
            Assert.Contains(runB, log);
            Assert.Contains("2 files processed, 0 failed.", log);
        }

        [Fact]
        public void ARunWithoutDataMSTranslatesItsGCSignalOnly()
        {
            // Without DATA.MS only the GC signal is translated: GC1.cd is written and MSScan.bin
            // is not.
            string input = MakeMSDChemRun(m_dir, "GCONLY.D", false);
            string output = Path.Combine(m_dir, "out");
            Directory.CreateDirectory(output);

            Run(input, "/outputdir=" + output);

            string acqData = Path.Combine(output, "GCONLY.D", "AcqData");
            Assert.True(File.Exists(Path.Combine(acqData, "GC1.cd")));
            Assert.False(File.Exists(Path.Combine(acqData, "MSScan.bin")));
        }

        [Fact]
        public void AFileThatFailsIsCountedAsFailedInTheTranslationLog()
        {
            Type formType = Type.GetType("GCMSTranslator.FormExportMSDChemDataParameters, GCMSTranslator");
            // Created through the form's non-public four-argument constructor, with empty strings,
            // an empty list and false.
            using (Form form = (Form)Activator.CreateInstance(formType, Members, null, new object[] { string.Empty, new System.Collections.Generic.List<string>(), string.Empty, false }, null))
            {
                ((TextBox)formType.GetField("textBoxInputFolder", Members).GetValue(form)).Text = m_dir;
                // A session of one file that fails, as the worker reports it.
                formType.GetMethod("ReportStartOfFileTranslation").Invoke(form, new object[] { "RUN1.D" });
                // After the start of RUN1.D, a problem is reported with 0 and a message; the
                // session end then writes the log in the input folder.
                formType.GetMethod("ReportProblemWithFileTranslation").Invoke(form, new object[] { 0, "cannot read" });
                formType.GetMethod("ReportEndOfTranslationSession", Members).Invoke(form, null);
            }

            // One file started plus one reported problem gives one processed and one failed.
            Assert.Contains("1 files processed, 1 failed.", File.ReadAllText(Path.Combine(m_dir, "GCMS Data File Translation Log.txt")));
        }

        [Fact]
        public void ASessionEndsAndOKIsEnabledAgainWhenTheLogCannotBeWritten()
        {
            // A folder occupying the log file's name makes writing the log fail.
            Directory.CreateDirectory(Path.Combine(m_dir, "GCMS Data File Translation Log.txt"));
            Type formType = Type.GetType("GCMSTranslator.FormExportMSDChemDataParameters, GCMSTranslator");
            using (Form form = (Form)Activator.CreateInstance(formType, Members, null, new object[] { string.Empty, new System.Collections.Generic.List<string>(), string.Empty, false }, null))
            {
                ((TextBox)formType.GetField("textBoxInputFolder", Members).GetValue(form)).Text = m_dir;
                Button ok = (Button)formType.GetField("buttonOK", Members).GetValue(form);
                // OK is disabled as it would be during a session; ending the session must enable
                // it again despite the failed log write.
                ok.Enabled = false;

                formType.GetMethod("ReportEndOfTranslationSession", Members).Invoke(form, null);

                Assert.True(ok.Enabled);
            }
        }

        [Fact]
        public void GCSignalsOfTwoDetectorsWithTheSameChannelDoNotStopTheTranslation()
        {
            string input = MakeMSDChemRun(m_dir, "TWODET.D", false);
            // The run's single .ch file is copied under one detector name and moved to another, so
            // two detectors' signals share channel A.
            string ch = Directory.GetFiles(input, "*.ch").Single();
            File.Copy(ch, Path.Combine(input, "FID1A.ch"));
            File.Move(ch, Path.Combine(input, "TCD1A.ch"));
            string output = Path.Combine(m_dir, "out");
            Directory.CreateDirectory(output);

            Run(input, "/outputdir=" + output);

            // The translation carries on and still writes GC1.cd.
            Assert.True(File.Exists(Path.Combine(output, "TWODET.D", "AcqData", "GC1.cd")));
        }

        [Fact]
        public void DataMStoSignalCHWritesTheSignalBesideDataMS()
        {
            string input = MakeMSDChemRun(m_dir, "TOCH.D", true);
            // Removing the existing signals while keeping DATA.MS means the single .ch found
            // afterwards was written by /DataMStoSignalCH.
            foreach (string ch in Directory.GetFiles(input, "*.ch"))
                File.Delete(ch);

            Run("/DataMStoSignalCH", input);

            Assert.Single(Directory.GetFiles(input, "*.ch"));
        }

        [Fact]
        public void AnUnreadableWorkstationDataFileIsNotTranslated()
        {
            string sms = Path.Combine(m_dir, "S1.SMS");
            // Plain text under a .SMS name must not produce a scan file.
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
            // Built with the public parameterless constructor, unlike the other forms here.
            using (System.Windows.Forms.Form form = (System.Windows.Forms.Form)Activator.CreateInstance(formType))
            {
                System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                ((System.Windows.Forms.TextBox)formType.GetField("textBoxInputFilePathName", flags).GetValue(form)).Text = res;
                ((System.Windows.Forms.TextBox)formType.GetField("textBoxOutputFilePathName", flags).GetValue(form)).Text = xml;
                formType.GetMethod("buttonTranslate_Click", flags).Invoke(form, new object[] { null, EventArgs.Empty });
            }

            QuantitationDataSet qds = new QuantitationDataSet();
            // EnforceConstraints is off, so ReadXml loads the rows without checking keys and
            // relations.
            qds.EnforceConstraints = false;
            qds.ReadXml(xml);
            Assert.Equal("Toluene", qds.TargetCompound.Single().CompoundName);
        }

        [Fact]
        public void EachQuantHitGivesAPeakWithItsOwnResponseAndThePrimaryHitIsMarked()
        {
            string res = Path.Combine(m_dir, "HITS.RES");
            Agilent.MassSpectrometry.MSDChem.QDB.QUANT_RSLTFILE_MEMMAP results = new Agilent.MassSpectrometry.MSDChem.QDB.QUANT_RSLTFILE_MEMMAP(res);
            Agilent.MassSpectrometry.MSDChem.QDB.QUANT_RSLT_FILE_REC record = new Agilent.MassSpectrometry.MSDChem.QDB.QUANT_RSLT_FILE_REC();
            record.dbEntry.compoundName = "Toluene";
            // Two hits at the start of the alternate hit list; the second (1-based) is the primary one.
            record.rslt.alternateHitIndex = 0;
            record.rslt.nTotalHits = 2;
            record.rslt.primaryHitNumber = 2;
            results.mainResults.Add(record);
            // Hits 1 and 2 are entries 0 and 1 of alternateHits, with responses 100 and 200, so
            // primary hit number 2 is the 200 one.
            results.alternateHits.Add(new Agilent.MassSpectrometry.MSDChem.QDB.QUANT_SINGLE_HIT { response = 100 });
            results.alternateHits.Add(new Agilent.MassSpectrometry.MSDChem.QDB.QUANT_SINGLE_HIT { response = 200 });
            results.Save();
            string xml = Path.Combine(m_dir, "hits.xml");

            Type formType = Type.GetType("GCMSTranslator.FormExportQuantResults, GCMSTranslator");
            using (Form form = (Form)Activator.CreateInstance(formType))
            {
                ((TextBox)formType.GetField("textBoxInputFilePathName", Members).GetValue(form)).Text = res;
                ((TextBox)formType.GetField("textBoxOutputFilePathName", Members).GetValue(form)).Text = xml;
                formType.GetMethod("buttonTranslate_Click", Members).Invoke(form, new object[] { null, EventArgs.Empty });
            }

            QuantitationDataSet qds = new QuantitationDataSet();
            qds.EnforceConstraints = false;
            qds.ReadXml(xml);
            // Each hit becomes a peak whose area is that hit's response; ordered by PeakID, the
            // areas read 100, 200.
            Assert.Equal(new double[] { 100, 200 }, qds.Peak.OrderBy(p => p.PeakID).Select(p => p.Area).ToArray());
            // PrimaryHitPeakID points at the peak of the second hit, the one with area 200.
            Assert.Equal(200, qds.Peak.Single(p => p.PeakID == qds.TargetCompound.Single().PrimaryHitPeakID).Area);
        }

        /// <summary>
        /// Every member kind is included, so the same flags find private fields, non-public
        /// constructors, static and public methods.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>A translation form as the program creates it, its paths typed in and Translate pressed.</summary>
        private static void TranslateInForm(string formName, string input, string output)
        {
            // The form is built through its non-public two-string constructor with empty strings,
            // before both paths are typed in.
            Type formType = Type.GetType("GCMSTranslator." + formName + ", GCMSTranslator");
            using (Form form = (Form)Activator.CreateInstance(formType, Members, null, new object[] { string.Empty, string.Empty }, null))
            {
                ((TextBox)formType.GetField("textBoxInput", Members).GetValue(form)).Text = input;
                ((TextBox)formType.GetField("textBoxOutput", Members).GetValue(form)).Text = output;
                try
                {
                    // Reflection wraps any exception thrown by Translate; rethrowing the inner one
                    // lets a test see the real exception type.
                    formType.GetMethod("Translate", Members).Invoke(form, new object[] { input, output });
                }
                catch (TargetInvocationException e)
                {
                    throw e.InnerException;
                }
            }
        }

        /// <summary>Program.ProcessCommandLine on the arguments; each dialog it opens is handed to onDialog.</summary>
        private static object[] ProcessCommandLine(Action<Form> onDialog, params string[] args)
        {
            // Invoke needs one slot per parameter of ProcessCommandLine and writes any
            // by-reference arguments back into this array. The return value then replaces slot 0.
            object[] parameters = new object[17];
            parameters[0] = args;
            // A Windows Forms timer ticks on the UI message loop, so it fires while a dialog
            // opened by ProcessCommandLine runs its own loop; every 200 ms it looks for a visible
            // form.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (open.Visible)
                    {
                        // Stopping first keeps later ticks from handing the dialog over again
                        // while onDialog runs.
                        timer.Stop();
                        onDialog(open);
                    }
                }
            };
            timer.Start();
            try
            {
                MethodInfo process = Type.GetType("GCMSTranslator.Program, GCMSTranslator").GetMethod("ProcessCommandLine", Members);
                parameters[0] = process.Invoke(null, parameters);
                return parameters;
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
            finally
            {
                // The timer is disposed whether the call returns or throws.
                timer.Dispose();
            }
        }

        private static string TranslateToDotD(string parent, string name)
        {
            // Makes a run with DATA.MS, translates it into the out folder under parent, and
            // returns the .D path that translation should produce.
            string input = MakeMSDChemRun(parent, name, true);
            string output = Path.Combine(parent, "out");
            Directory.CreateDirectory(output);
            Run(input, "/outputdir=" + output);
            return Path.Combine(output, name);
        }

        [Fact]
        public void AIACreateWritesTheScansOfADotDAsAnAIAFile()
        {
            string dotD = TranslateToDotD(m_dir, "RUN1.D");
            string cdfFolder = Path.Combine(m_dir, "cdf");
            Directory.CreateDirectory(cdfFolder);

            Run("/AIACreate", dotD, "/outputdir=" + cdfFolder);

            GCMSAIA aia = new GCMSAIA();
            // times[0] of 60.0 is the first scan at 1.0 minute, given in seconds; the TIC values
            // are the scan totals 600 to 1000.
            int id = aia.ms_open_read(Path.Combine(cdfFolder, "RUN1.cdf"));
            int count;
            double[] tic, times;
            aia.ms_read_TIC(id, out count, out tic, out times);
            aia.ms_close(id);
            Assert.Equal(new double[] { 600, 700, 800, 900, 1000 }, tic.Take(count));
            Assert.Equal(60.0, times[0], 3);
        }

        [Fact]
        public void AnAcquisitionTimeWithAOneDigitHourIsWrittenToTheIntermediateMSFile()
        {
            string dotD = TranslateToDotD(m_dir, "RUN1.D");
            string info = Path.Combine(dotD, "AcqData", "sample_info.xml");
            // Group 1 keeps the AcqTime element up to its Value tag, and the value after it is
            // replaced by a time whose hour has one digit.
            File.WriteAllText(info, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(info),
                @"(<Name>AcqTime</Name>\s*<DisplayName>[^<]*</DisplayName>\s*<Value>)[^<]*", "${1}15-Jul-2008 7:42:56 PM"));
            string ms = Path.Combine(m_dir, "RUN1.ms");

            // As the /AIACreate worker writes the .ms that HGXLATE reads.
            new DataReader().TranslateToDataMS(dotD, ms);

            MSDChemDataMSFile file = new MSDChemDataMSFile();
            Assert.True(file.OpenRead(ms));
            // 7:42:56 PM read back as hour 19 shows that the one-digit hour was parsed.
            Assert.Equal(new DateTime(2008, 7, 15, 19, 42, 56), file.AcqDateTime);
            file.Close();
        }

        [Fact]
        public void AIACreateOfAGCOnlyRunWritesAChromatogramPerSignal()
        {
            string dotD = MakeMSDChemRun(m_dir, "GCONLY.D", false);
            // The GC-only run is translated with no /outputdir before /AIACreate runs on the run
            // folder; this step's result is not checked.
            Run(dotD);
            string cdfFolder = Path.Combine(m_dir, "cdf");
            Directory.CreateDirectory(cdfFolder);

            Run("/AIACreate", dotD, "/outputdir=" + cdfFolder);

            // The .cdf name is the run name plus a suffix; this run has one signal, so exactly one
            // file matches.
            string cdf = Directory.GetFiles(cdfFolder, "GCONLY-*.cdf").Single();
            GCAIA aia = new GCAIA();
            int id = aia.ms_open_read(cdf);
            int count;
            float[] signal, times;
            aia.ms_read_TIC(id, out count, out signal, out times);
            aia.ms_close(id);
            // The GC signal carries the same per-scan totals, 600 to 1000.
            Assert.Equal(new float[] { 600, 700, 800, 900, 1000 }, signal.Take(count));
            // Scans 0.5 min apart (the signal's rate is kept in whole milliseconds).
            Assert.InRange(times[1] - times[0], 29.9f, 30.1f);
        }

        [Fact]
        public void AIAExportTranslatesAnAIAFileIntoADotD()
        {
            string cdfFolder = Path.Combine(m_dir, "cdf");
            Directory.CreateDirectory(cdfFolder);
            // The .cdf is made as in the /AIACreate test and then translated back into a .D.
            Run("/AIACreate", TranslateToDotD(m_dir, "RUN1.D"), "/outputdir=" + cdfFolder);
            string output = Path.Combine(m_dir, "fromaia");
            Directory.CreateDirectory(output);

            Run("/AIAExport", Path.Combine(cdfFolder, "RUN1.cdf"), "/outputdir=" + output);

            QuantDataAccess reader = new QuantDataAccess(null);
            Assert.True(reader.OpenDataFile(Path.Combine(output, "RUN1.D")));
            // All five scans of the original run survive both translations.
            Assert.Equal(5, reader.FileInformation.MSScanFileInformation.TotalScansPresent);
            reader.CloseDataFile();
        }

        [Fact]
        public void AnExistingOutputDotDIsReplacedByTheNewTranslation()
        {
            string output = Path.Combine(m_dir, "out");
            // A stale .D with a text-only MSScan.bin sits where the output goes; the reader
            // finding five scans shows it was replaced.
            Directory.CreateDirectory(Path.Combine(output, "RUN1.D", "AcqData"));
            File.WriteAllText(Path.Combine(output, "RUN1.D", "AcqData", "MSScan.bin"), "old");

            TranslateToDotD(m_dir, "RUN1.D");

            QuantDataAccess reader = new QuantDataAccess(null);
            Assert.True(reader.OpenDataFile(Path.Combine(output, "RUN1.D")));
            Assert.Equal(5, reader.FileInformation.MSScanFileInformation.TotalScansPresent);
            reader.CloseDataFile();
        }

        [Fact]
        public void ACompoundExchangeFileGivesTargetIonsAndQualifiers()
        {
            string cef = Path.Combine(m_dir, "list.cef");
            // The strongest peak, 91 at y 1000, becomes the target ion, so MZ is 91, not the
            // Location value 92.06. Peaks 92 at 600 and 65 at 100 become qualifiers at 60 and 10.
            File.WriteAllText(cef, "<?xml version=\"1.0\"?><CEF version=\"1.0.0.0\"><CompoundList instrumentConfiguration=\"GCMS\">"
                + "<Compound algo=\"FindByFormula\"><Location m=\"92.06\" rt=\"5.25\" y=\"12000\"/>"
                + "<Results><Molecule name=\"Toluene\" formula=\"C7H8\"/></Results>"
                + "<Spectrum type=\"FbF\"><MSDetails scanType=\"Scan\" p=\"+\"/><MSPeaks><p x=\"91\" y=\"1000\"/><p x=\"92\" y=\"600\"/><p x=\"65\" y=\"100\"/></MSPeaks></Spectrum></Compound>"
                + "</CompoundList></CEF>");
            string xml = Path.Combine(m_dir, "cef.xml");

            TranslateInForm("FormExportCompoundExchangeFile", cef, xml);

            QuantitationDataSet qds = new QuantitationDataSet();
            qds.EnforceConstraints = false;
            qds.ReadXml(xml);
            QuantitationDataSet.TargetCompoundRow compound = qds.TargetCompound.Single();
            Assert.Equal("Toluene", compound.CompoundName);
            Assert.Equal(91.0, compound.MZ);
            Assert.Equal(5.25, compound.RetentionTime);
            Assert.Equal(new[] { 60.0, 10.0 }, qds.TargetQualifier.Select(q => q.RelativeResponse));
        }

        [Fact]
        public void AQuantDatabaseGivesItsCompoundsWithTheirIstd()
        {
            Agilent.MassSpectrometry.MSDChem.QDB.QUANT_QDB_MEMMAP qdb = new Agilent.MassSpectrometry.MSDChem.QDB.QUANT_QDB_MEMMAP();
            Agilent.MassSpectrometry.MSDChem.QDB.QUANT_CPNDENTRY istd = new Agilent.MassSpectrometry.MSDChem.QDB.QUANT_CPNDENTRY();
            istd.CompoundName = "Toluene-d8";
            istd.istd_peak_ = 1;
            // m/z is stored in twentieths, so 98 * 20 stands for 98 and 91 * 20 for 91; retention
            // times are in milliseconds.
            istd.TargetMz20ths = 98 * 20;
            istd.TargetRTMsec = 300000;
            qdb.InsertEntry(istd, 0);
            Agilent.MassSpectrometry.MSDChem.QDB.QUANT_CPNDENTRY target = new Agilent.MassSpectrometry.MSDChem.QDB.QUANT_CPNDENTRY();
            target.CompoundName = "Toluene";
            target.istd_peak_ = -1;
            target.TargetMz20ths = 91 * 20;
            // 306000 ms is 5.1 minutes, the retention time the test expects for toluene.
            target.TargetRTMsec = 306000;
            target.qualifier_ion[0] = new Agilent.MassSpectrometry.MSDChem.QDB.QUANT_QUALIFIER_ION { MZ20ths = 92 * 20 };
            // A relative response of 0.6 comes out as 60 in the data set.
            target.SetQualifierRelResp(0, 0.6);
            qdb.InsertEntry(target, 1);
            string file = Path.Combine(m_dir, "QUANT.QDB");
            qdb.StoreQuantDatabase(file);
            string xml = Path.Combine(m_dir, "qdb.xml");

            TranslateInForm("FormExportQuantDatabase", file, xml);

            QuantitationDataSet qds = new QuantitationDataSet();
            qds.EnforceConstraints = false;
            qds.ReadXml(xml);
            QuantitationDataSet.TargetCompoundRow toluene = qds.TargetCompound.Single(c => c.CompoundName == "Toluene");
            // Toluene is expected to carry ISTDCompoundID 0, the index at which the ISTD entry was
            // inserted.
            Assert.Equal(0, toluene.ISTDCompoundID);
            Assert.Equal(91.0, toluene.MZ);
            Assert.Equal(5.1, toluene.RetentionTime, 6);
            Assert.Equal(60.0, qds.TargetQualifier.Single().RelativeResponse, 6);
        }

        [Fact]
        public void TheMenuStartsTheChosenTranslation()
        {
            // The dialog opened by /Menu gets its quantitation-database option checked and OK
            // clicked.
            object[] result = ProcessCommandLine(dialog =>
            {
                dialog.Controls.OfType<RadioButton>().Single(r => r.Text.Contains("quantitation database")).Checked = true;
                dialog.Controls.OfType<Button>().Single(b => b.DialogResult == DialogResult.OK).PerformClick();
            }, "/Menu");

            // Slot 0 holds the return value; after the call, slots 8 and 14 are expected to be
            // true and false.
            Assert.True((bool)result[0]);
            Assert.True((bool)result[8]);
            Assert.False((bool)result[14]);
        }

        [Fact]
        public void AnUnknownSwitchShowsTheUsageAndStops()
        {
            string shown = null;
            // The unknown switch opens a box and then throws ApplicationException. The box's
            // private string fields supply its text, and closing it lets the call go on.
            Assert.Throws<ApplicationException>(() => ProcessCommandLine(box =>
            {
                shown = string.Join(" ", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)));
                box.Close();
            }, "/NoSuchSwitch", m_dir));

            Assert.Contains("Usage:", shown);
        }
    }
}
