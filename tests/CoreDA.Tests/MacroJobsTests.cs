/*
 * Runs data-analysis commands through a CommandProcessor against synthetic runs, then checks
 * variables, tabulated files, library hits, quant result files and messages. xUnit builds a new
 * instance for each test, so each test gets its own temporary folder and its own processor, whose
 * messages collect in m_messages. Dispose removes the folder afterwards. WriteRun writes a DATA.MS
 * holding two Gaussian peaks. Run executes commands in order, so later commands see the objects
 * and variables that earlier ones made. Scalar and String fail the test when a variable is
 * missing.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.QDB;
using Agilent.MassSpectrometry.PBMSearch;
using Xunit;
using Program = Agilent.MassSpectrometry.MSDChemCmd.Program;

namespace CoreDA.Tests
{
    /// <summary>The data-analysis macro commands as the macro start runs them, on a DATA.MS written by MSDChemDataFile.</summary>
    public class MacroJobsTests : IDisposable
    {
        /// <summary>
        /// A GUID folder keeps parallel or repeated tests from sharing files.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "coreda-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The processor writes every message here, and tests read it or clear it.
        /// </summary>
        private readonly StringWriter m_messages = new StringWriter();
        private readonly CommandProcessor m_cp;

        public MacroJobsTests()
        {
            Directory.CreateDirectory(m_dir);
            m_cp = Program.CreateCommandProcessor(m_messages);
        }

        public void Dispose()
        {
            // The folder is deleted recursively, along with everything the test wrote into it.
            Directory.Delete(m_dir, true);
        }

        /// <summary>A run with compound A (m/z 65, 91, 92) at 2.0 min and compound B (77, 91, 106) at 3.0 min.</summary>
        private string WriteRun(string name, double scale, double scaleB = -1)
        {
            // Writes into this test's own folder.
            return WriteRun(m_dir, name, scale, scaleB);
        }

        /// <summary>As above, compound B scaled by scaleB where one is given.</summary>
        internal static string WriteRun(string folder, string name, double scale, double scaleB = -1)
        {
            string dotD = Path.Combine(folder, name + ".D");
            Directory.CreateDirectory(dotD);
            // OpenWrite must succeed, or the test fails before any spectrum is appended.
            MSDChemDataMSFile writer = new MSDChemDataMSFile(true);
            Assert.True(writer.OpenWrite(Path.Combine(dotD, "DATA.MS")));
            // The acquisition time is fixed rather than read from the clock.
            writer.AcqDateTime = new DateTime(2026, 12, 13, 9, 30, 0);
            writer.DataName = name;
            // There are 501 scans at steps of 0.01 min from 0.00 to 5.00, so scan n falls at
            // (n-1)×0.01 min. Scan 101 is at 1.00 min and scan 301 at 3.00 min.
            for (int i = 0; i <= 500; i++)
            {
                double t = i * 0.01;
                // These are Gaussians with exp(-(t-c)²/0.0008). At the centre the factor is 1,
                // giving a = 100×scale, and at 0.02 min off centre it is exp(-0.5), about 0.61.
                // When scaleB is negative, B uses scale.
                double a = 100 * scale * Math.Exp(-Math.Pow(t - 2.0, 2) / 0.0008), b = 100 * (scaleB < 0 ? scale : scaleB) * Math.Exp(-Math.Pow(t - 3.0, 2) / 0.0008);
                // Each ion has a baseline of 10, with m/z 50 flat at 50. Ion 91 carries both
                // compounds. At 3.0 min with scale 1, b = 100, so ion 106 reads 8000×100+10 =
                // 800010.
                writer.AppendSpectrum(new double[] { 50, 65, 77, 91, 92, 106 },
                    new double[] { 50, 5000 * a + 10, 3000 * b + 10, 10000 * a + 6000 * b + 10, 6000 * a + 10, 8000 * b + 10 }, t);
            }
            writer.Close(true);
            return Path.Combine(dotD, "DATA.MS");
        }

        private void Run(params string[] commands)
        {
            foreach (string command in commands)
            {
                // The commands run one at a time on the shared processor, in the order given.
                m_cp.PerformCmd(command);
            }
        }

        private double Scalar(string name)
        {
            double value;
            // The variable's name is the failure message.
            Assert.True(m_cp.TryGetScalar(name, out value), name);
            return value;
        }

        private string String(string name)
        {
            string value;
            Assert.True(m_cp.TryGetString(name, out value), name);
            return value;
        }

        private string Text(string file)
        {
            return File.ReadAllText(Path.Combine(m_dir, file));
        }

        [Fact]
        public void TicEicAndSpectrumOfADataFileAreTabulated()
        {
            // TIC, EIC and SPECTRUM store their objects under T, E and S, and each _TAB writes one
            // of them to a text file in the test folder.
            Run("HGFILE \"" + WriteRun("STD1", 1) + "\"", "TIC , T", "EIC , 106, E", "SPECTRUM 3.0, S",
                "_TAB , \"" + m_dir + "/tic.txt\", T", "_TAB , \"" + m_dir + "/eic.txt\", E", "_TAB , \"" + m_dir + "/spec.txt\", S");

            // _DATAFILE$ holds the .D folder name, not the full path.
            Assert.Equal("STD1.D", String("_DATAFILE$"));
            Assert.Contains("Total Ion Chromatogram", Text("tic.txt"));
            Assert.Contains("106.00", Text("eic.txt"));
            string spectrum = Text("spec.txt");
            Assert.Contains("Scan 301 3.000", spectrum);
            // This is the 800010 traced in WriteRun, with any three digits allowed after 800.
            Assert.Matches(@"106\.00\s+800\d\d\d\s", spectrum);
        }

        [Fact]
        public void TheTicIsIntegratedIntoItsTwoPeaks()
        {
            Run("HGFILE \"" + WriteRun("STD1", 1) + "\"", "TIC , T", "INTEGRATE T", "_TAB RESULTS, \"" + m_dir + "/peaks.txt\", T");

            Assert.Equal(2, Scalar("NPEAKS"));
            // Only table lines that begin with peak number 1 or 2 followed by a space are kept.
            string[] peaks = Text("peaks.txt").Split('\n').Where(l => l.Trim().StartsWith("1 ") || l.Trim().StartsWith("2 ")).ToArray();
            Assert.Equal(2, peaks.Length);
            Assert.Contains(" 2.0", peaks[0]);
            Assert.Contains(" 3.0", peaks[1]);
        }

        [Fact]
        public void ASpectrumIsSearchedInALibraryThroughTheSearchStandIn()
        {
            string library = Path.Combine(m_dir, "TEST.L");
            CPbmMsDb db = new CPbmMsDb();
            db.Create(library);
            db.OpenLibrary(library, (short)PBM_LIBMODE.PBM_OPEN_READWRITE);
            // The library entries copy each compound's ions and ratios from WriteRun.
            foreach (var entry in new[] { Tuple.Create("Compound A", new double[] { 65, 91, 92 }, new double[] { 5000, 10000, 6000 }),
                                          Tuple.Create("Compound B", new double[] { 77, 91, 106 }, new double[] { 3000, 6000, 8000 }) })
            {
                PbmHeaderWriteRecord header = new PbmHeaderWriteRecord();
                header.PutName(entry.Item1);
                db.AddEntry(header, new PBMDF_CONDENSEDSPECTRUM(), 3, entry.Item2, entry.Item3, false);
            }
            db.CloseLibrary();

            // At 3.0 min, A's factor exp(-1/0.0008) is negligible, so the spectrum is compound
            // B's.
            Run("HGFILE \"" + WriteRun("STD1", 1) + "\"", "SPECTRUM 3.0, S", "PBMSEARCH \"" + library + "\", S",
                "_TAB RESULTS, \"" + m_dir + "/hits.txt\", S");

            string hits = Text("hits.txt");
            // The check passes when Compound B is listed before Compound A in the hits.
            Assert.True(hits.IndexOf("Compound B", StringComparison.Ordinal) < hits.IndexOf("Compound A", StringComparison.Ordinal), hits);
        }

        /// <summary>A library REF.L of one entry, Compound B, whose condensed spectrum has one ion.</summary>
        private string LibraryOfCompoundB()
        {
            string library = Path.Combine(m_dir, "REF.L");
            CPbmMsDb db = new CPbmMsDb();
            db.Create(library);
            db.OpenLibrary(library, (short)PBM_LIBMODE.PBM_OPEN_READWRITE);
            PbmHeaderWriteRecord header = new PbmHeaderWriteRecord();
            header.PutName("Compound B");
            // The condensed spectrum holds a single ion, while the full spectrum passed to
            // AddEntry has three.
            PBMDF_CONDENSEDSPECTRUM condensed = new PBMDF_CONDENSEDSPECTRUM { numOfIons = 1 };
            condensed.spectrum[0, 0] = 5;
            condensed.spectrum[1, 0] = 9000;
            db.AddEntry(header, condensed, 3, new double[] { 77, 91, 106 }, new double[] { 3000, 6000, 8000 }, false);
            db.CloseLibrary();
            return library;
        }

        [Fact]
        public void GetmsrefFetchesALibraryEntrysSpectrum()
        {
            // GETMSREF reads entry 1 into R and sets HIT_NAME$. POINTS puts R's point count into
            // NPOINTS.
            Run("GETMSREF 1, \"" + LibraryOfCompoundB() + "\", R", "POINTS R");
            Assert.Equal("Compound B", String("HIT_NAME$"));
            // One point matches the single ion of the condensed spectrum, not the three ions of
            // the full one.
            Assert.Equal(1, Scalar("NPOINTS"));
        }

        [Fact]
        public void GetmsrefLabelsTheSpectrumWithItsEntryAndName()
        {
            Run("GETMSREF 1, \"" + LibraryOfCompoundB() + "\", R", "_TAB , \"" + m_dir + "/ref.txt\", R");
            // The tabulated label joins the entry number and the name as #1: Compound B.
            Assert.Contains("#1: Compound B", Text("ref.txt"));
        }

        [Fact]
        public void PbmsearchWithoutASpectrumSearchesX()
        {
            string library = LibraryOfCompoundB();
            // The spectrum is stored in x, and PBMSEARCH is given no object, so its hits land on
            // x.
            Run("HGFILE \"" + WriteRun("STD1", 1) + "\"", "SPECTRUM 3.0, x", "PBMSEARCH \"" + library + "\"",
                "_TAB RESULTS, \"" + m_dir + "/hits.txt\", x");
            Assert.Contains("Compound B", Text("hits.txt"));
        }

        [Fact]
        public void ChromatogramsWithoutCommonTimesAddUpToNoPoints()
        {
            // The time ranges 0 to 1 and 3 to 4 share no times, so the sum has no points.
            Run("HGFILE \"" + WriteRun("STD1", 1) + "\"", "TIC 0:1, A", "TIC 3:4, B", "C = B + A", "POINTS C");
            Assert.Equal(0, Scalar("NPOINTS"));
        }

        /// <summary>
        /// Loads macro makeqdb (a quant database Q.M/TWO.QDB of compound A, target ion 91, and B, target ion 106)
        /// and macro qrun (quantitates the loaded data file into the results file RES$).
        /// </summary>
        private string LoadQuantMacros()
        {
            string method = Path.Combine(m_dir, "Q.M");
            Directory.CreateDirectory(method);
            // The macro file holds two macros, each starting at NAME and ending at RETURN, with
            // CRLF line ends. makeqdb sets each compound's variables and then inserts it at
            // positions 1 and 2. qrun loops while LCV is 1 after each GETCOMPOUND ALL, and for
            // each compound it integrates the EIC of SIG_NUM over T0:T1 and analyzes it.
            File.WriteAllText(Path.Combine(m_dir, "quant.mac"), string.Join("\r\n",
                "NAME makeqdb",
                "QUANTPARMS 0.5, 0, 0.5, 0, 0.05, 1, 1",
                "PEAK_NAME$ = \"Compound A\"", "EXP_RT = 2.0", "SIG_NUM = 91", "T0 = 1.5", "T1 = 2.5", "PUTCOMPOUND 1, INSERT",
                "PEAK_NAME$ = \"Compound B\"", "EXP_RT = 3.0", "SIG_NUM = 106", "T0 = 2.5", "T1 = 3.5", "PUTCOMPOUND 2, INSERT",
                "QUANTSAVE \"" + method + "\", \"TWO.QDB\"",
                "RETURN",
                "NAME qrun",
                "STARTANALYSIS RES$",
                "GETCOMPOUND ALL",
                "WHILE LCV = 1",
                "  STARTSET", "  EIC T0:T1, SIG_NUM, E", "  INTEGRATE E", "  ADDPEAKS E", "  ENDSET", "  CPDANALYZE",
                "  GETCOMPOUND ALL",
                "ENDWHILE",
                "RETURN") + "\r\n");
            // MACRO loads the file, so makeqdb and qrun can then be run as commands.
            Run("MACRO \"" + Path.Combine(m_dir, "quant.mac") + "\"");
            return method;
        }

        [Fact]
        public void AQuantDatabaseIsSavedReadBackAndASampleQuantitatedAgainstIt()
        {
            string method = LoadQuantMacros();
            string sample = WriteRun("SAMPLE", 0.5);
            string results = Path.Combine(m_dir, "SAMPLE.D", "QUANT.RES");

            // PEAK_NAME$ is cleared first, so the name checked next must come from the reloaded
            // database and not from what makeqdb left behind.
            Run("makeqdb", "PEAK_NAME$ = \"\"",
                "LOADQUANTMETH \"" + method + "\", \"TWO.QDB\"", "GETCOMPOUND SELECT, 2");
            Assert.Equal("Compound B", String("PEAK_NAME$"));
            Assert.Equal(3.0, Scalar("EXP_RT"), 3);
            Assert.Equal(106, Scalar("SIG_NUM"), 3);

            // RES$ has to be set before qrun, because STARTANALYSIS reads it.
            Run("HGFILE \"" + sample + "\"", "RES$ = \"" + results + "\"", "qrun");
            // The results file is read back directly rather than through commands.
            QUANT_RSLTFILE_MEMMAP written = new QUANT_RSLTFILE_MEMMAP(results);
            written.Load();
            // Results come back in the order the compounds were inserted.
            Assert.Equal(new[] { "Compound A", "Compound B" }, written.mainResults.Select(r => r.dbEntry.compoundName));
            Run("EXPORTRSLT \"" + results + "\", \"" + m_dir + "/export.txt\"");
            string export = Text("export.txt");

            // Each compound's response is the area of its target ion's peak, in the results file and in the export.
            foreach (var compound in new[] { Tuple.Create(0, "1.5:2.5, 91"), Tuple.Create(1, "2.5:3.5, 106") })
            {
                // This repeats qrun's extraction and integration for one compound and reads peak
                // 1's area.
                Run("EIC " + compound.Item2 + ", E", "INTEGRATE E", "PEAKVARS 1, , E");
                double area = Scalar("PEAK_AREA");
                Assert.True(area > 0);
                Assert.Equal(area, written.mainResults[compound.Item1].rslt.primaryHit.response, 6);
                // The export matches only if it writes the area tab-delimited, in the same text as
                // double.ToString gives.
                Assert.Contains("\t" + area + "\t", export);
            }
        }

        [Fact]
        public void ACalibratedCompoundsAmountComesFromItsCurve()
        {
            string method = LoadQuantMacros();
            Run("makeqdb");
            // Calibration level "1" with each compound at 10 units, as the calibration dialogs set them up.
            string qdbFile = Path.Combine(method, "TWO.QDB");
            // The saved database is edited in place. Level index 0 gets the id 1, and every
            // compound gets concentration 10 at that level.
            QUANT_QDB_MEMMAP qdb = new QUANT_QDB_MEMMAP();
            qdb.LoadQuantDatabase(qdbFile);
            qdb.env.level_id[0] = "1";
            qdb.dbRec.ForEach(compound => compound.SetLevelConcentration(0, 10));
            qdb.StoreQuantDatabase(qdbFile);
            string calibration = Path.Combine(m_dir, "CAL.D", "QUANT.RES");

            // CAL is quantitated at scale 1, and calibration level 1 is updated from CAL.D and
            // recalibrated. SAMPLE is then written with A at 0.35 and B at 0.8 and quantitated
            // against that calibration.
            Run("LOADQUANTMETH \"" + method + "\", \"TWO.QDB\"", "HGFILE \"" + WriteRun("CAL", 1) + "\"", "RES$ = \"" + calibration + "\"", "qrun",
                "VARLOCK 0", "_RUNTYPE = 1", "UPDATECALIB \"1\", \"" + Path.Combine(m_dir, "CAL.D") + "\", , 2", "RECALIB \"" + calibration + "\"",
                "HGFILE \"" + WriteRun("SAMPLE", 0.35, 0.8) + "\"", "RES$ = \"" + Path.Combine(m_dir, "SAMPLE.D", "QUANT.RES") + "\"", "qrun");

            // One level, so the line goes through the origin: amount = 10 x sample response / calibration response.
            Run("GETRESULT , 1, RES$");
            // For A, 10 × 0.35 / 1 = 3.5. For B, 10 × 0.8 / 1 = 8.0.
            Assert.Equal(3.5, Scalar("CAL_PK_AMT"), 1);
            Run("GETRESULT , 2, RES$");
            Assert.Equal(8.0, Scalar("CAL_PK_AMT"), 1);
        }

        [Fact]
        public void AStoredChromatogramAndSpectrumAreRecalledWithTheSamePoints()
        {
            Run("HGFILE \"" + WriteRun("STD1", 1) + "\"", "TIC , T", "SPECTRUM 3.0, S");
            foreach (string name in new[] { "T", "S" })
            {
                Run("STORE " + name + ", \"" + m_dir + "/stored.xml\"", "RECALL R, \"" + m_dir + "/stored.xml\"",
                    "_TAB , \"" + m_dir + "/before.txt\", " + name, "_TAB , \"" + m_dir + "/after.txt\", R");
                // The data points are the non-blank lines that start with a digit, so headers are
                // left out of the comparison.
                Func<string, string[]> points = file => Text(file).Split('\n').Where(l => l.Trim().Length > 0 && char.IsDigit(l.Trim()[0])).ToArray();
                // A non-empty check keeps the equality below from passing on two empty tables.
                Assert.NotEmpty(points("before.txt"));
                Assert.Equal(points("before.txt"), points("after.txt"));
            }
        }

        [Fact]
        public void AStoredObjectOfTwoSignalsIsRecalledWhole()
        {
            // JOIN appends the second object to the first, so T holds the TIC and the EIC, and S
            // holds both spectra.
            Run("HGFILE \"" + WriteRun("STD1", 1) + "\"", "TIC , T", "EIC , 106, E", "JOIN T, E",
                "SPECTRUM 2.0, S", "SPECTRUM 3.0, S2", "JOIN S, S2");
            foreach (string name in new[] { "T", "S" })
            {
                // NUM counts an object's signals, both for the original and for what was recalled.
                Run("STORE " + name + ", \"" + m_dir + "/stored.xml\"", "RECALL R, \"" + m_dir + "/stored.xml\"", "N = NUM(" + name + ")", "NR = NUM(R)");
                Assert.Equal(2, Scalar("N"));
                Assert.Equal(2, Scalar("NR"));
            }
        }

        [Fact]
        public void AnIndentedStoreFileGivesAllItsPoints()
        {
            string file = Path.Combine(m_dir, "stored.xml");
            foreach (string type in new[] { "chromatogram", "ms" })
            {
                // The XML is indented, so whitespace lies between elements. Exactly the three d
                // elements must become points.
                File.WriteAllText(file, "<?xml version=\"1.0\"?>\n<MSDChem-STORE signalType=\"" + type + "\">\n  <Signals count=\"1\">\n    <" + type + " points=\"3\">\n" +
                    "      <d x=\"1\" y=\"10\"/>\n      <d x=\"2\" y=\"20\"/>\n      <d x=\"3\" y=\"30\"/>\n    </" + type + ">\n  </Signals>\n</MSDChem-STORE>\n");
                Run("RECALL R, \"" + file + "\"", "POINTS R");
                Assert.Equal(3, Scalar("NPOINTS"));
            }
        }

        [Fact]
        public void TheFilterCommandsLeaveTheirOutputFileClosedEvenWhenTheyFail()
        {
            string run = WriteRun("STD1", 1);
            foreach (string command in new[] { "FLTRBURST", "PKDT", "FLTR" })
            {
                // A fresh processor per command keeps a failure in one command from affecting the
                // next.
                CommandProcessor cp = Program.CreateCommandProcessor(m_messages);
                string output = Path.Combine(m_dir, command + ".MS");
                cp.PerformCmd("HGFILE \"" + run + "\"");
                // Any exception is swallowed, since only the state of the file matters.
                Record.Exception(() => cp.PerformCmd(command + " , \"" + output + "\""));
                // Opening with FileShare.None throws if any handle to the file is still open. Mode
                // Open also throws if the file was never created.
                File.Open(output, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
            }
        }

        [Fact]
        public void SavedEventsKeepEachInitialValueUnderItsKeyword()
        {
            // Whole numbers are written back with one decimal, 14 as 14.0 and 7 as 7.0, while
            // 0.025 keeps its digits.
            Run("INITWIDTH 0.025", "INITTHRESH 14", "INITREJECT 7", "SAVEEVENTS \"" + m_dir + "/events.mac\"");
            string events = Text("events.mac");
            Assert.Matches(@"INITWIDTH\s+0\.025\s", events);
            Assert.Matches(@"INITTHRESH\s+14\.0\s", events);
            Assert.Matches(@"INITREJECT\s+7\.0\s", events);
        }

        [Fact]
        public void TheBasicEventsDialogStartsFromAndKeepsTheInitialValues()
        {
            // As a host does: dialogs are shown by the main window's thread while the command runs on another.
            using (Form main = new Form())
            using (Timer timer = new Timer { Interval = 50 })
            {
                // Reading Handle creates the main window on the test thread, which is the thread
                // that pumps messages below.
                IntPtr handle = main.Handle;
                // The ClientMainWindow setter is non-public, so it is called by reflection.
                typeof(CommandProcessor).GetProperty("ClientMainWindow").GetSetMethod(true).Invoke(m_cp, new object[] { main });
                m_cp.displayDialogDelegate = e => e.Dialog.ShowDialog();
                string shown = null;
                // Ticks run on the test thread while it pumps, every 50 ms. Each tick looks for
                // the visible dialog by type name, and once found it stops the timer, records the
                // threshold, sets 20.0 and clicks OK.
                timer.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "FormGenieParametersBasic");
                    if (dialog == null) return;
                    timer.Stop();
                    Control threshold = dialog.Controls.Find("textBoxInitialThreshold", true).Single();
                    shown = threshold.Text;
                    threshold.Text = "20.0";
                    ((Button)dialog.Controls.Find("buttonOK", true).Single()).PerformClick();
                };
                // The dialog should open showing this 14 as 14.0.
                Run("INITTHRESH 14");
                timer.Start();
                // EDITEVENTS blocks its own thread until the dialog closes.
                System.Threading.Thread command = new System.Threading.Thread(() => Run("EDITEVENTS"));
                command.Start();
                // Pumping lasts at most 400 × 25 ms, which is 10 s.
                for (int i = 0; i < 400 && command.IsAlive; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(25); }
                // A finished thread shows that the dialog closed and the command returned.
                Assert.False(command.IsAlive);
                Run("SAVEEVENTS \"" + m_dir + "/events.mac\"");
                Assert.Equal("14.0", shown);
                Assert.Matches(@"INITTHRESH\s+20\.0\s", Text("events.mac"));
            }
        }

        [Fact]
        public void AConstrainedSearchChromatogramCoversTheRequestedScans()
        {
            // Scans 101 to 200 inclusive give 100 points.
            Run("HGFILE \"" + WriteRun("STD1", 1) + "\"", "SPECTRUM 3.0, S", "CSCHRO _, 101:200, S, C", "POINTS C",
                "_TAB , \"" + m_dir + "/cschro.txt\", C");
            Assert.Equal(100, Scalar("NPOINTS"));
            // Scan 101 is at 1.00 min, tabulated in 1/60000 min.
            string first = Text("cschro.txt").Split('\n').First(l => l.Trim().Length > 0 && char.IsDigit(l.Trim()[0]));
            // 1.00 min × 60000 = 60000.000.
            Assert.StartsWith("60000.000", first.Trim());
        }

        [Fact]
        public void MenustateReportsSeparateSpectrumPlotsAsOn()
        {
            Run("FORMAT SEPARATED", "S = MENUSTATE(0)");
            Assert.Equal(1, Scalar("S"));
        }

        [Fact]
        public void MwAnswersFromTheAtomicWeightTableBesideTheProgram()
        {
            Run("MW \"C6H6\"");
            // C6H6 must come out as 78.114 to three decimals.
            Assert.Equal(78.114, Scalar("MOL_WT"), 3);
        }

        [Fact]
        public void MessagesSayWhatTheirCallersMean()
        {
            string library = Path.Combine(m_dir, "EMPTY.L");
            new CPbmMsDb().Create(library);
            // The library is created but holds no entries. PCTRPTOPT 3 lies outside the allowed
            // range of 0 to 1.
            Run("MW \"C6H6\"", "PCTRPTOPT 3", "HGFILE \"" + WriteRun("STD1", 1) + "\"", "SPECTRUM 3.0, S", "PBMSEARCH \"" + library + "\", S");
            // _EXEPATH$ now points at the test folder, which has no MWTABLE.P, so the second MW
            // cannot find its table.
            m_cp.SetString("_EXEPATH$", m_dir);
            Run("MW \"C6H6\"");

            string messages = m_messages.ToString();
            Assert.Contains("Molecular weight for C6H6: 78.114", messages);
            Assert.Contains("Integer parameter 1 must be between 0 and 1", messages);
            Assert.Contains("PBM search " + library + Environment.NewLine, messages);
            Assert.Contains("The atomic weight table MWTABLE.P is missing", messages);
            Assert.Contains("Data file is ", messages);
            // None of these steps may report a failure to create something.
            Assert.DoesNotContain("Could not create", messages);
        }

        [Fact]
        public void AMissingDataFileAnEmptyQuantDatabaseAndAnUnknownCompoundAreReported()
        {
            // The path points into a folder that was never created.
            Run("HGFILE \"" + Path.Combine(m_dir, "NONE.D", "DATA.MS") + "\"");
            Assert.Contains("cannot open file", m_messages.ToString());
            string dataFile;
            // Either _DATAFILE$ is unset or it does not name the missing run.
            Assert.False(m_cp.TryGetString("_DATAFILE$", out dataFile) && dataFile == "NONE.D");

            // Clearing the buffer means each later check sees only the messages that follow it.
            m_messages.GetStringBuilder().Clear();
            Run("GETCOMPOUND SELECT, 1");
            Assert.Contains("empty", m_messages.ToString(), StringComparison.OrdinalIgnoreCase);

            Run("PEAK_NAME$ = \"Compound A\"", "EXP_RT = 2.0", "SIG_NUM = 91", "PUTCOMPOUND 1, INSERT");
            m_messages.GetStringBuilder().Clear();
            // The database holds one compound, so position 5 cannot be selected.
            Run("GETCOMPOUND SELECT, 5");
            Assert.Contains("Select Failed", m_messages.ToString());
            // A failed selection leaves PEAK_NAME$ as it was before.
            Assert.Equal("Compound A", String("PEAK_NAME$"));
        }
    }
}
