/*
 * Runs the macro command language through a CommandProcessor made by the console start, with its
 * messages captured in a StringWriter. xUnit creates a new instance for each test, so each test
 * gets its own processor and its own temporary folder, which Dispose deletes. Run clears the
 * captured messages, performs its commands in order and returns only that batch's output. Scalar
 * and Text then read variables left in the processor, and File writes input files into the test
 * folder. Variables persist across Run calls within one test, because all of them use the same
 * processor.
 */
using System;
using System.IO;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChemCmd;
using Xunit;

namespace MSDChem.Tests
{
    /// <summary>The macro language run through the CommandProcessor as the console start creates it.</summary>
    public class CommandProcessorTests : IDisposable
    {
        /// <summary>
        /// Collects everything the processor reports. Run clears it before each batch.
        /// </summary>
        private readonly StringWriter m_messages = new StringWriter();
        private readonly CommandProcessor m_cp;
        /// <summary>
        /// A GUID in the folder name keeps each instance's files apart from every other test's
        /// files.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "msdchem-tests-" + Guid.NewGuid().ToString("N"));

        public CommandProcessorTests()
        {
            Directory.CreateDirectory(m_dir);
            m_cp = Program.CreateCommandProcessor(m_messages);
        }

        public void Dispose()
        {
            // The recursive delete also removes every file the commands created in the folder.
            Directory.Delete(m_dir, true);
        }

        private string Run(params string[] commands)
        {
            // Clearing first makes the returned text belong to this batch only. The missing-INI
            // test compares two batches' outputs exactly and relies on this.
            m_messages.GetStringBuilder().Clear();
            foreach (string command in commands)
            {
                // Commands share one processor, so a variable set by an earlier command is visible
                // to a later one.
                m_cp.PerformCmd(command);
            }
            return m_messages.ToString();
        }

        private double Scalar(string name)
        {
            double value;
            // The call's return value is ignored, and only the out value is checked.
            m_cp.GetScalar(name, out value);
            return value;
        }

        private string Text(string name)
        {
            string value;
            m_cp.GetString(name, out value);
            return value;
        }

        private string File(string name, string text)
        {
            // Returns the full path so tests can embed it in quoted macro strings. Placing the
            // file in the test folder lets Dispose remove it.
            string path = Path.Combine(m_dir, name);
            System.IO.File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void OperatorsKeepPrecedenceAndParentheses()
        {
            // Worked values: 1 + 2 * 3 = 7 shows * binding tighter than +. (1 + 2) * 3 = 9 shows
            // parentheses override that. 10 - 4 - 3 = 3 shows left-to-right evaluation, since
            // right-to-left would give 9.
            Run("a = 1 + 2 * 3", "b = (1 + 2) * 3", "c = 2 < 3 AND 3 < 2", "d = NOT 0 OR 0", "e = 10 - 4 - 3");
            Assert.Equal(7, Scalar("a"));
            Assert.Equal(9, Scalar("b"));
            Assert.Equal(0, Scalar("c"));
            Assert.Equal(1, Scalar("d"));
            Assert.Equal(3, Scalar("e"));
        }

        [Fact]
        public void UndefinedVariableIsReportedAndSetsTheErrorVariables()
        {
            string output = Run("x = nosuch + 1");
            Assert.Contains("Undefined symbol: nosuch", output);
            // Besides printing the message, the failure fills the string variable _ERRCODE$ with a
            // symbolic code.
            Assert.Equal("ERR_CP_UNDEFINED_SYMBOL", Text("_ERRCODE$"));
        }

        [Fact]
        public void WrongArgumentCountGivesTheProcessorsMessage()
        {
            // The third argument to GENERATE_ERROR is reported as extra. EVALUATE given a number
            // reports that its first parameter must be a string.
            Assert.Contains("Extra parameter: 3", Run("GENERATE_ERROR 1, \"a\", 3"));
            Assert.Contains("Parameter 1: String expected", Run("EVALUATE 5"));
        }

        [Fact]
        public void MacroFileWithVariableLoopAndConditionRuns()
        {
            // For n = 5 the loop adds 1+2+3+4+5 = 15, so result$ becomes "ok". total is not
            // declared local, so it stays readable after the macro returns.
            string mac = File("loop.mac", "name sumto\nparameter n\nlocal i\ni = 0\ntotal = 0\nwhile i < n\n  i = i + 1\n  total = total + i\nendwhile\nif total = 15 then\n  result$ = \"ok\"\nelse\n  result$ = \"bad\"\nendif\nreturn\n");
            // MACRO loads the file. The macro's name then runs it as a command with its argument.
            Run("MACRO \"" + mac + "\"", "sumto 5");
            Assert.Equal(15, Scalar("total"));
            Assert.Equal("ok", Text("result$"));
        }

        [Fact]
        public void OnErrorRunsItsCommandInsteadOfStoppingTheMacro()
        {
            // handled is reset to 0 after the trap is set, so a final value of 1 proves the
            // handler ran when nosuch failed and the macro did not simply stop.
            string mac = File("trap.mac", "name trap\non error handled = 1\nhandled = 0\nx = nosuch\nreturn\n");
            Run("MACRO \"" + mac + "\"", "trap");
            Assert.Equal(1, Scalar("handled"));
        }

        [Fact]
        public void StringAndArrayFunctionsOfTheCommandModule()
        {
            // LEN("hello") = 5 plus INSTR("hello", "l") = 3 gives 8, so INSTR counts positions
            // from 1. a[2] = 5 gives SQRT(25) = 5.
            Run("u$ = UPPER$(\"abc\")", "n = LEN(\"hello\") + INSTR(\"hello\", \"l\")", "DIM a, 3", "a[2] = 5", "s = SQRT(a[2] * 5)");
            Assert.Equal("ABC", Text("u$"));
            Assert.Equal(8, Scalar("n"));
            Assert.Equal(5, Scalar("s"));
        }

        [Fact]
        public void FileCommandsWriteAndReadBack()
        {
            string path = Path.Combine(m_dir, "out.txt");
            // Closing #1 before reopening the file for input ensures both lines are on disk. The
            // PRINT items "value" and 5 come back as one line, "value 5". After two reads, EOF(2)
            // reports the end.
            Run("OPEN \"" + path + "\" FOR OUTPUT AS #1", "PRINT #1, \"line one\"", "PRINT #1, \"value\", 5", "CLOSE #1",
                "OPEN \"" + path + "\" FOR INPUT AS #2", "INPUT #2, l1$", "INPUT #2, l2$", "atend = EOF(2)", "CLOSE #2",
                "st = FILESTAT(\"" + path + "\")", "exists = st[7]", "size = st[6]");
            Assert.Equal("line one", Text("l1$"));
            Assert.Equal("value 5", Text("l2$"));
            Assert.Equal(1, Scalar("atend"));
            // The test reads element 7 of FILESTAT's array as the existence flag and element 6 as
            // the size.
            Assert.Equal(1, Scalar("exists"));
            Assert.Equal(new FileInfo(path).Length, Scalar("size"));
        }

        [Fact]
        public void IniValuesAreWrittenAndReadInXmlAndIniFiles()
        {
            string xml = Path.Combine(m_dir, "settings.xml");
            string ini = Path.Combine(m_dir, "settings.ini");
            // The file extension alone decides whether the XML or the INI format is used. The r
            // results of SETINISTRING are not checked.
            Run("r = SETINISTRING(\"" + xml + "\", \"App\", \"Key\", \"hello\")", "x$ = GETINISTRING$(\"" + xml + "\", \"App\", \"Key\")",
                "r = SETINISTRING(\"" + ini + "\", \"App\", \"Count\", \"42\")", "n = GETINIINT(\"" + ini + "\", \"App\", \"Count\")");
            Assert.Equal("hello", Text("x$"));
            Assert.Equal(42, Scalar("n"));
        }

        [Fact]
        public void XmlIniKeyMissingFromItsSectionIsNotTakenFromALaterSection()
        {
            // "Key" exists only in section B. Reading it from section A must give an empty string,
            // not B's value.
            string xml = File("two.xml", "<inifile><inikey name=\"A\"><iniitem name=\"Other\" value=\"1\"/></inikey>" +
                                         "<inikey name=\"B\"><iniitem name=\"Key\" value=\"fromB\"/></inikey></inifile>");
            Run("x$ = GETINISTRING$(\"" + xml + "\", \"A\", \"Key\")");
            Assert.Equal("", Text("x$"));
        }

        [Fact]
        public void KeyNamesOfAnXmlFileWithoutIniEntriesAreReportedAsForAMissingIniFile()
        {
            // A missing .ini file with an empty key name gives the "You must give a key" message.
            // The XML file without INI entries must produce the identical output.
            string expected = Run("k$ = GETINISTRING$(\"" + Path.Combine(m_dir, "none.ini") + "\", \"App\", \"\")");
            Assert.Contains("You must give a key", expected);
            Assert.Equal(expected, Run("k$ = GETINISTRING$(\"" + File("other.xml", "<other/>") + "\", \"App\", \"\")"));
        }

        [Fact]
        public void ProtectedMacroRunsAndUnprotectsOnlyWithItsPassword()
        {
            string mac = File("secret.mac", "name secret\nanswer = 42\nreturn\n");
            Run("PROTECTMACRO \"" + mac + "\", \"pw\"");
            // After protection the plain text of the macro body is no longer in the file.
            Assert.DoesNotContain("answer", System.IO.File.ReadAllText(mac));
            Run("MACRO \"" + mac + "\"", "secret");
            Assert.Equal(42, Scalar("answer"));
            // A wrong password is refused with a message. Only the right one restores the readable
            // text.
            Assert.Contains("Wrong password", Run("UNPROTECTMACRO \"" + mac + "\", \"bad\""));
            Run("UNPROTECTMACRO \"" + mac + "\", \"pw\"");
            Assert.Contains("answer = 42", System.IO.File.ReadAllText(mac));
        }

        [Fact]
        public void DllInstallNeedsThePlugInEntryClass()
        {
            // A library lacking the entry class named in the message is refused. A proper plug-in
            // returns a nonzero id.
            string output = Run("id = DLLINSTALL(\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MSDChemAcqMethod.dll") + "\")");
            Assert.Contains("A class DORMEREX.MSDChemAcqMethod is not present", output);
            Run("id = DLLINSTALL(\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CommandProcessorEx.dll") + "\")");
            Assert.NotEqual(0, Scalar("id"));
        }

        [Fact]
        public void DllRemoveUninstallsEachPlugInOfTheStartByItsId()
        {
            foreach (string name in Program.PlugIns)
            {
                // Each plug-in is installed and then removed by the id it returned. After that,
                // looking it up by name must give no client.
                Run("id = DLLINSTALL(\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name + ".dll") + "\")", "DLLREMOVE id");
                Agilent.MassSpectrometry.MSDChem.CCpClient client;
                m_cp.GetDLLCpClient(name, out client);
                Assert.Null(client);
            }
        }

        [Fact]
        public void IniEraseRemovesTheValueAndTheSectionOfAnXmlFile()
        {
            string xml = Path.Combine(m_dir, "erase.xml");
            // Writing an empty value erases the key. Writing an empty key and value then erases
            // the whole App section.
            Run("r = SETINISTRING(\"" + xml + "\", \"App\", \"Key\", \"hello\")", "r = SETINISTRING(\"" + xml + "\", \"App\", \"Key\", \"\")");
            Assert.DoesNotContain("name=\"Key\" value=", System.IO.File.ReadAllText(xml));
            Run("r = SETINISTRING(\"" + xml + "\", \"App\", \"\", \"\")");
            Assert.DoesNotContain("\"App\"", System.IO.File.ReadAllText(xml));
        }

        [Fact]
        public void FindFirstFileWithABareMaskSearchesTheCurrentFolder()
        {
            File("found.txt", "x");
            string cwd = Environment.CurrentDirectory;
            try
            {
                // The current directory is process-wide, so it is switched only for the command
                // and restored in finally even if Run throws.
                Environment.CurrentDirectory = m_dir;
                Run("h = FINDFIRSTFILE(\"*.txt\", \"f$\", \"NRHYA\")");
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }
            // A nonzero handle means a match was found. f$ receives the bare file name without a
            // folder.
            Assert.NotEqual(0, Scalar("h"));
            Assert.Equal("found.txt", Text("f$"));
        }

        [Fact]
        public void CheckOfAClassForAMissingObjectIsZero()
        {
            // Checking a name that holds no object gives 0 rather than an error.
            Run("c = CHECK(\"OBJ_SCALAR\", \"nosuch\")");
            Assert.Equal(0, Scalar("c"));
        }

        [Fact]
        public void SwapExchangesTheObjectsBoundToTwoNames()
        {
            CSymbolTable first = new CSymbolTable(m_cp, false);
            CSymbolTable second = new CSymbolTable(m_cp, false);
            OBJ_SCALAR one, two;
            OBJ_SCALAR.OBJOP_CREATE(1, out one);
            OBJ_SCALAR.OBJOP_CREATE(2, out two);
            first.AddEntry("a", one);
            second.AddEntry("b", two);

            // Assert.Same checks that the very instances were moved between the two tables.
            first.Swap("a", second, "b");

            Assert.Same(two, first["a"]);
            Assert.Same(one, second["b"]);
        }

        [Fact]
        public void IniIntegerIsReadFromAnXmlFile()
        {
            string xml = Path.Combine(m_dir, "counts.xml");
            // The value is stored as the string "12", and GETINIINT must parse it back from the
            // XML file.
            Run("r = SETINISTRING(\"" + xml + "\", \"App\", \"Count\", \"12\")", "n = GETINIINT(\"" + xml + "\", \"App\", \"Count\")");
            Assert.Equal(12, Scalar("n"));
        }

        [Fact]
        public void CommandsFindTheHostsSystemVariablesTheStartDefines()
        {
            // An existing method folder and an empty library give the commands real targets. The
            // RECALIB path "none" does not exist.
            string method = Path.Combine(m_dir, "A.M");
            Directory.CreateDirectory(method);
            string library = Path.Combine(m_dir, "EMPTY.L");
            new Agilent.MassSpectrometry.PBMSearch.CPbmMsDb().Create(library);
            string cwd = Environment.CurrentDirectory;
            try
            {
                string output = Run("PCTRPTOPT", "QUALRPTOPT", "RECALIB \"" + Path.Combine(m_dir, "none") + "\"", "LOADMETHPANEL \"" + method + "\"", "FINDBYCAS 50000, \"" + library + "\"");
                // The absence of "Undefined symbol" shows that every command found the system
                // variables the start defines.
                Assert.DoesNotContain("Undefined symbol", output);
                Assert.Contains("Current method is A.M", output);
            }
            finally
            {
                // Puts back the process-wide current directory, whatever the commands did to it.
                Environment.CurrentDirectory = cwd;
            }
        }

        [Fact]
        public void MacroOnlyCommandOutsideAMacroSaysSo()
        {
            // RMDIR at top level is refused with this message instead of running.
            Assert.Contains("This command may be used only in a macro", Run("RMDIR \"" + Path.Combine(m_dir, "sub") + "\""));
        }

        [Fact]
        public void PlugInOfTheStartTellsTheAiaFileType()
        {
            string cdf = Path.Combine(m_dir, "signal.cdf");
            var aia = new GCAIA();
            var admin = new GCAIA.MS_Admin_Data();
            var sample = new GCAIA.MS_Sample_Data();
            var raw = new GCAIA.MS_Raw_Data_Global();
            aia.ms_init_global(0, admin, sample, raw);
            admin.dataset_completeness = "C1";
            admin.ms_template_revision = "1.01";
            admin.experiment_date_time = "20261213101500+0000";
            raw.nscans = 2;
            int id = aia.ms_open_write(cdf, 2, 1, true);
            aia.ms_write_global(id, admin, sample, raw);
            aia.ms_write_TIC(id, 2, 5f, 1f, 0f, 1f, 1f, new[] { 1f, 5f }, new[] { 0f, 1f });
            // The file is closed before CDFFILETYPE reads it, so the command sees a complete file.
            aia.ms_close(id);

            Run("t = CDFFILETYPE(\"" + cdf + "\")");
            Assert.Equal(1.0, Scalar("t"));
        }

        [Fact]
        public void LoggingWritesCommandsAndErrorsToTheLogFile()
        {
            string log = Path.Combine(m_dir, "cp.log");
            // The error from nosuch must reach the log as well as the console. LOGGING 0 ends
            // logging before the file is read.
            Run("LOGGING 1, \"" + log + "\", 1, 1, 1", "y = 7", "x = nosuch", "LOGGING 0");
            string text = System.IO.File.ReadAllText(log);
            Assert.Contains("y = 7", text);
            Assert.Contains("Undefined symbol: nosuch", text);
        }

        [Fact]
        public void FileDialogOfAProcessorWithoutAWindowIsNotShown()
        {
            using (System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog())
            {
                // A processor made without a window returns DialogResult.None instead of showing
                // the dialog, so the test cannot block on it.
                Assert.Equal(System.Windows.Forms.DialogResult.None, m_cp.DisplayCPDialog(dialog));
            }
        }

        [Fact]
        public void CommandsRunOnTheProcessorThreadAndReportWhenDone()
        {
            Agilent.MassSpectrometry.MSDChem.MSDChemCPUtil.CPThread thread = new Agilent.MassSpectrometry.MSDChem.MSDChemCPUtil.CPThread(m_cp, "en-US");
            using (System.Threading.AutoResetEvent done = new System.Threading.AutoResetEvent(false))
            {
                // Each command's completion callback sets the event. Waiting before the second
                // command guarantees first = 1 has run, and the 10-second limit makes a hang fail
                // instead of stalling.
                Agilent.MassSpectrometry.MSDChem.MSDChemCPUtil.ExecuteCPCommand("first = 1", thread, (sender, e) => done.Set());
                Assert.True(done.WaitOne(10000));
                Agilent.MassSpectrometry.MSDChem.MSDChemCPUtil.ExecuteCPCommand("second = first + 1", thread, (sender, e) => done.Set());
                Assert.True(done.WaitOne(10000));
            }
            // The processor thread writes into m_cp's variables, so second = 1 + 1 = 2 is readable
            // here.
            Assert.Equal(2, Scalar("second"));
        }
    }
}
