/*
 * Runs SaveExitMethodHelper's save-and-exit flows against a real command context over local files,
 * with the main window replaced by a fake IUIState. Every message the helper shows is answered Yes
 * and logged. Every command it asks the window to run is built by reflection, invoked on the same
 * context, and its type name is added to a shared log. Each test compares that log with the
 * expected sequence and then checks the resulting batch or method files. Some tests write a small
 * synthetic .d sample and build a batch, so analysis has data in which to find a peak. Each test
 * instance gets its own temp folder; Dispose closes the batch and deletes that folder. The last
 * test checks AddinsDialog against a fake add-in manager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Xunit;

namespace QuantUI.Tests
{
    /// <summary>SaveExitMethodHelper on a 014 AppCommandContext over local files; the AddinsDialog.</summary>
    public class MethodHelperTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "quantui-method-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The ordered record of prompts, pane calls and commands that each test asserts against.
        /// </summary>
        private readonly List<string> m_log = new List<string>();
        /// <summary>
        /// Not readonly because one test replaces it with a context made by the default
        /// constructor.
        /// </summary>
        private AppCommandContext m_context;

        public MethodHelperTests()
        {
            Directory.CreateDirectory(m_dir);
            // The context uses compliance from a local-files helper. NoFormats reports that no
            // column has a custom number format.
            m_context = new AppCommandContext(new QuantApp.Tests.LocalFilesCompliance().Compliance) { NumberFormat = new NoFormats() };
        }

        public void Dispose()
        {
            // The batch is closed first because its files live in the folder being deleted. A
            // delete that still fails with IOException is ignored, so disposal does not fail the
            // test.
            BatchAnalysisContext.CloseBatch();
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        private sealed class NoFormats : INumericFormat
        {
            public bool Contains(string columnName) { return false; }
            public INumericCustomFormat GetFormat(string columnName) { return null; }
        }

        /// <summary>
        /// Reads the same resource strings the helper uses for its prompts, so the expected log
        /// entries match without hard-coding the text.
        /// </summary>
        private static string Text(string key)
        {
            return new System.Resources.ResourceManager("Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Properties.Resources",
                typeof(SaveExitMethodHelper).Assembly).GetString(key);
        }

        /// <summary>
        /// A validation finding that is either an error or a warning, never both.
        /// </summary>
        private static IMethodValidationMessage Finding(bool error)
        {
            return Fake<IMethodValidationMessage>.Create(new Dictionary<string, Func<object[], object>> { { "IsError", a => error }, { "IsWarning", a => !error } });
        }

        /// <summary>
        /// The context is prepended as the first constructor argument. The command's name is logged
        /// before Invoke, so a command that throws still appears in the log.
        /// </summary>
        private object Run(Type commandType, object[] parameters)
        {
            // As the main window does: the command is made on the context with the helper's parameters and run.
            var cmd = (AppCommandBase)Activator.CreateInstance(commandType, new object[] { m_context }.Concat(parameters).ToArray());
            m_log.Add(commandType.Name);
            return m_context.Invoke(cmd);
        }

        /// <summary>The main window's UI state: messages are answered Yes and logged, commands run on the context.</summary>
        private IUIState State(bool hasBatch, short batchId, string methodPath, params IMethodValidationMessage[] findings)
        {
            // The pane logs its ValidateMethod argument, which is why the expected logs contain
            // "pane validate False".
            var pane = Fake<IMethodErrorListPane>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "ValidateMethod", a => { m_log.Add("pane validate " + a[0]); return null; } },
                { "set_Visible", a => { m_log.Add("pane shown"); return null; } },
            });
            // IsDirty is always true, so the helper always sees unsaved changes. ValidateMethod
            // returns the findings exactly as passed to State.
            var method = Fake<IEditMethodState>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "IsDirty", a => true }, { "MethodFilePathName", a => methodPath }, { "ValidateMethod", a => findings },
            });
            // ExecuteCommand receives the command type as its second argument,
            // ExecuteCommandWithProgressDialog as its first; both go through Run. MainFrame and
            // _MainForm are null, so dialogs have no owner window.
            return Fake<IUIState>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "_AppCommandContext", a => m_context }, { "HasBatch", a => hasBatch }, { "CurrentBatchId", a => batchId },
                { "MainFrame", a => null }, { "_MainForm", a => null }, { "EditMethodState", a => method }, { "MethodErrorListPane", a => pane },
                { "ShowMessage", a => { m_log.Add("ask " + a[0]); return DialogResult.Yes; } },
                { "ExecuteCommand", a => Run((Type)a[1], (object[])a[2]) },
                { "ExecuteCommandWithProgressDialog", a => Run((Type)a[0], (object[])a[1]) },
            });
        }

        /// <summary>
        /// Registers a handler for the next form shown. That form must be AskApplyAnalyzeDialog;
        /// the handler checks the given radio button if one is named, then clicks the given button.
        /// </summary>
        private static void Choose(string radio, string button)
        {
            // Registered before the helper is called, because the dialog is modal and appears
            // inside AskSaveExit or AskSaveClose.
            FileDialogTests.WhenShown(form =>
            {
                Assert.IsType<AskApplyAnalyzeDialog>(form);
                if (radio != null)
                {
                    FileDialogTests.Find<RadioButton>(form, radio).Checked = true;
                }
                FileDialogTests.Find<Button>(form, button).PerformClick();
            });
        }

        /// <summary>A .d sample written by 016 BaseDataWriter (as QuantApp.Tests writes it): 41 MS1 scans over 0-2 min, a peak of m/z 200.5 at 1.0 min.</summary>
        private string WriteSample()
        {
            // Written into the fixture folder so Dispose removes it.
            string d = Path.Combine(m_dir, "std1.d");
            IBaseDataWriter w = new BaseDataWriter();
            // The schema file is looked up next to the writer's assembly.
            w.CreateDataFile(d, Path.Combine(Path.GetDirectoryName(typeof(BaseDataWriter).Assembly.Location), "MSScan.xsd"), false);
            w.BeginStoringData(new Contents { InstrumentName = "Q1", AcquiredTime = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc) });
            ScanHeader header = new ScanHeader { DeviceType = DeviceType.QuadrupoleTimeOfFlight, NumOfSpectraPerScan = 1 };
            SpectrumFormat format = new SpectrumFormat { MSStorageMode = MSStorageMode.PeakDetectedSpectrum, CompressionScheme = CompressionScheme.None,
                XSamplingType = XSamplingType.Irregular, FormatId = 1 };
            format.AddElement(new PointValueFormat { Type = DataValueType.Mass, DataType = DataFileValueDataType.DFVT_DOUBLE, StorageScheme = PointValueStorageScheme.PSS_ArrayOfXyValues });
            format.AddElement(new PointValueFormat { Type = DataValueType.Abundance, DataType = DataFileValueDataType.DFVT_SINGLE, StorageScheme = PointValueStorageScheme.PSS_ArrayOfXyValues });
            header.AddElement(format);
            w.WriteScanHeader(header);
            // 41 scans over 0 to 2 min gives 0.05 min steps, which matches t = i * 0.05 below.
            w.WriteTimeSegments(new MSTimeSegments { TimeSegments = new[] { new Timesegment { TimeSegmentID = 1, Starttime = 0.0, Endtime = 2.0, NumberOfScans = 41 } } });
            w.BeginWritingData(new Device { DeviceName = "QTOF", ModelName = "G6500", DeviceType = DeviceType.QuadrupoleTimeOfFlight });
            double[] mz = { 100.0, 200.5 };
            for (int i = 0; i <= 40; i++)
            {
                double t = i * 0.05;
                // m/z 100 keeps a constant abundance of 10. m/z 200.5 follows a Gaussian centred
                // at 1.0 min with width 0.08 min. It reaches 1000 at i = 20 and about 823 at t =
                // 0.95.
                float[] y = { 10f, (float)(1000 * Math.Exp(-Math.Pow((t - 1.0) / 0.08, 2) / 2)) };
                BinaryFileInfo data = new BinaryFileInfo();
                data.SetScanData(1, DataValueType.Mass, mz);
                data.SetScanData(1, DataValueType.Abundance, y);
                ScanDetails scan = new ScanDetails { ScanID = i + 1, ScanTime = t, TimeSegmentID = 1, MethodID = 1, MSLevel = MSLevel.MS,
                    MSScanType = MSScanType.Scan, IonPolarity = IonPolarity.Positive, TIC = y.Sum(), BasePeakMZ = 200.5, BasePeakValue = y[1] };
                scan.AddElement(new SpectrumParams { SpectrumFmtId = 1, MinX = mz[0], MaxX = mz[1] });
                w.WriteData(new[] { data }, new[] { scan });
            }
            w.WriteDefaultCalibration(new DefaultCalibCoeff { A = 0.35, To = 0.01, MinFlightTime = 1, MaxFlightTime = 2, PolynomialCoeff = new double[0] });
            w.EndWritingData();
            w.WriteSample(new Agilent.MassSpectrometry.DataAnalysis.Sample { SampleName = "std1", DataFileNamePath = d, AcqMethodNamePath = "m.m" });
            w.EndStoringData();
            return d;
        }

        private void StartEditing()
        {
            // The argument false is passed as it stands.
            m_context.Invoke(new CmdStartMethodEditing(m_context, false));
            // One target compound matching the sample: m/z 200.5 with a ±0.5 window in positive
            // MS1 scans, expected at 1.0 min with ±0.5 min deltas, so it is searched from 0.5 to
            // 1.5 min.
            m_context.Invoke(new CmdAddMethodTargetCompound(m_context, 1, new[] {
                new NameValue("CompoundName", "X"), new NameValue("ScanType", "Ms1Scan"), new NameValue("IonPolarity", "Positive"),
                new NameValue("MZ", 200.5), new NameValue("SelectedMZ", 200.5), new NameValue("MZExtractionWindowFilterLeft", 0.5),
                new NameValue("MZExtractionWindowFilterRight", 0.5), new NameValue("MZExtractionWindowUnits", "mz"),
                new NameValue("RetentionTime", 1.0), new NameValue("LeftRetentionTimeDelta", 0.5), new NameValue("RightRetentionTimeDelta", 0.5),
                new NameValue("RetentionTimeDeltaUnits", "Minutes") }));
        }

        [Fact]
        public void AskSaveExit_with_a_batch_applies_the_method_ends_editing_and_analyzes_as_chosen()
        {
            string sample = WriteSample();
            // Invoke returns the new batch id boxed as an object, so it is cast to short.
            short batchId = (short)m_context.Invoke(new CmdNewBatchTable(m_context, m_dir, "m.batch.bin"));
            m_context.Invoke(new CmdImportSamplesFromWorklist(m_context, new[] { sample }, batchId));
            StartEditing();

            Choose("m_radioAnalyze", "m_buttonYes");
            Assert.True(SaveExitMethodHelper.AskSaveExit(State(true, batchId, null)));

            // No "ask" entry appears, so on this path the helper shows nothing through
            // ShowMessage; the final CmdAnalyze comes from the radio chosen above.
            Assert.Equal(new[] { "pane validate False", "CmdApplyMethodToAllSamples", "CmdMethodClear", "CmdEndMethodEditing", "CmdAnalyze" }, m_log);
            var ds = m_context.BatchDataSet;
            var compound = ds.TargetCompound.Single(c => c.BatchID == batchId && c.CompoundName == "X");
            // The peak found by analysis must lie within one 0.05 min scan of the simulated apex
            // at 1.0 min.
            Assert.InRange(ds.FindPrimaryPeak(compound).RetentionTime, 0.95, 1.05);
            Assert.False(m_context.EditingMethod);
        }

        [Fact]
        public void AskSaveClose_without_a_batch_saves_the_method_to_its_file_after_the_warning_is_accepted()
        {
            string methodPath = Path.Combine(m_dir, "x.m");
            StartEditing();

            // A warning-only finding makes the helper ask whether to continue; the Yes answer lets
            // it save.
            Assert.True(SaveExitMethodHelper.AskSaveClose(State(false, -1, methodPath, Finding(error: false))));

            Assert.Equal(new[] { "ask " + Text("Prompt_SaveMethod"), "pane validate False",
                "ask " + Text("Prompt_MethodValidationErrorsOrWarnings_Continue"), "CmdSaveMethodAs", "CmdMethodClear" }, m_log);
            // The saved method is a folder at methodPath, and XML files are searched for anywhere
            // inside it.
            Assert.NotEmpty(Directory.GetFiles(methodPath, "*.xml", SearchOption.AllDirectories));
            // CmdMethodClear runs after saving and leaves the method data set with no target
            // compounds.
            Assert.Empty(m_context.MethodDataSet.TargetCompound);
        }

        [Fact]
        public void AskSaveExit_of_a_new_method_saves_it_where_the_local_method_dialog_names_it_and_remembers_the_folder()
        {
            // The context as the Quant program makes it: ComplianceFactory creates 066's local provider, whose method dialog asks.
            m_context = new AppCommandContext { NumberFormat = new NoFormats() };
            // The dialog's relative name "methods\new" ends up under m_dir, as the file assertion
            // shows, so LastMethodFolder is the base it starts from.
            Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration.UIConfiguration.LastMethodFolder = m_dir;
            string folder = Directory.CreateDirectory(Path.Combine(m_dir, "methods")).FullName;
            StartEditing();
            // The dialog shown here is the local provider's method dialog, not
            // AskApplyAnalyzeDialog; the file assertion below shows ".m" added to the typed name.
            FileDialogTests.WhenShown(form =>
            {
                FileDialogTests.Find<TextBox>(form, "m_textBoxFileName").Text = Path.Combine("methods", "new");
                FileDialogTests.Find<Button>(form, "m_buttonOK").PerformClick();
            });

            Assert.True(SaveExitMethodHelper.AskSaveExit(State(false, -1, null)));

            Assert.Equal(new[] { "ask " + Text("Prompt_SaveMethod"), "pane validate False", "CmdSaveMethodAs", "CmdMethodClear", "CmdEndMethodEditing" }, m_log);
            Assert.NotEmpty(Directory.GetFiles(Path.Combine(folder, "new.m"), "*.xml", SearchOption.AllDirectories));
            // After saving, the new method's own folder, not the starting folder, becomes
            // LastMethodFolder.
            Assert.Equal(folder, Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration.UIConfiguration.LastMethodFolder);
        }

        [Fact]
        public void With_a_batch_a_validation_error_or_cancel_stops_before_any_command()
        {
            // Cancel on the apply/analyze dialog returns false before validation, so nothing is
            // logged.
            Choose(null, "m_buttonCancel");
            Assert.False(SaveExitMethodHelper.AskSaveExit(State(true, 0, null)));
            Assert.Empty(m_log);

            Choose("m_radioQuantitate", "m_buttonYes");
            // This time the dialog is accepted, but an error finding stops the flow. The pane is
            // shown and an error message is shown, and no command runs.
            Assert.False(SaveExitMethodHelper.AskSaveExit(State(true, 0, null, Finding(error: true))));
            Assert.Equal(new[] { "pane validate False", "pane shown", "ask " + Text("Msg_MethodValidationErrors") }, m_log);
        }

        /// <summary>
        /// Records every assignment to Enabled, so the test can tell which add-ins the dialog wrote
        /// back to.
        /// </summary>
        private sealed class AddIn : IAddIn
        {
            private bool m_enabled;
            public readonly List<bool> Set = new List<bool>();
            public AddIn(string name, bool enabled) { DisplayName = name; m_enabled = enabled; }
            public string DisplayName { get; private set; }
            public bool Enabled { get { return m_enabled; } set { m_enabled = value; Set.Add(value); } }
        }

        [Fact]
        public void AddinsDialog_lists_the_addins_sorted_and_writes_back_only_the_changed_states()
        {
            // The ids are inserted in a different order from the alphabetical order of the display
            // names.
            var addins = new Dictionary<string, AddIn> { { "z", new AddIn("Zeta", true) }, { "a", new AddIn("Alpha", false) }, { "m", new AddIn("Mid", true) } };
            var manager = Fake<IAddInManager>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetIDs", a => new[] { "z", "gone", "a", "m" } },
                { "Item", a => { AddIn addin; return addins.TryGetValue((string)a[0], out addin) ? addin : null; } },
            });
            string[] shown = null;
            FileDialogTests.WhenShown(form =>
            {
                var list = FileDialogTests.Find<CheckedListBox>(form, "m_checkedListBox");
                // Captures each item's text with "+" for checked and "-" for unchecked, before
                // anything changes.
                shown = list.Items.Cast<object>().Select(i => i.ToString() + (list.GetItemChecked(list.Items.IndexOf(i)) ? "+" : "-")).ToArray();
                // Index 0 is Alpha and index 2 is Zeta because the list is sorted by display name.
                list.SetItemChecked(0, true);   // Alpha on
                list.SetItemChecked(2, false);  // Zeta off
                FileDialogTests.Find<Button>(form, "m_buttonOK").PerformClick();
            });
            using (var dlg = new AddinsDialog(State(false, -1, null), manager))
            {
                Assert.Equal(DialogResult.OK, dlg.ShowDialog());
            }

            Assert.Equal(new[] { "Alpha-", "Mid+", "Zeta+" }, shown);
            Assert.Equal(new[] { true }, addins["a"].Set);
            Assert.Equal(new[] { false }, addins["z"].Set);
            // Mid's state was not changed, so its setter was never called.
            Assert.Empty(addins["m"].Set);
        }
    }
}
