/*
 * Tests the unknowns-method editing controls and the signal dialog against rows built in an
 * UnknownsAnalysisDataSet. Each control is initialized from a method table, hosted in a shown
 * form, and pumped with Application.DoEvents. Its child controls are found by name with
 * Controls.Find, changed, and then checked through HasChanges and ApplyTo, which writes the edits
 * back into the table. Compliance and library-dialog services come from Fake<T>.Create. Each fake
 * maps member names, including property getters and setters such as set_InitialFolder, to handlers
 * that receive the call's arguments.
 */
using System.Linq;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UnknownsMethod;
using Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII;
using Xunit;

namespace QuantUI.Tests
{
    public class UnknownsMethodTests
    {
        /// <summary>
        /// Builds the single TargetMatchMethod row the control needs. Every column gets a
        /// placeholder by type: false for bool, "None" for string, 0 for everything else.
        /// ManualResponseFactor is then set to 2.5 so the text box and the applied row can be
        /// checked against a known value.
        /// </summary>
        private static UnknownsAnalysisDataSet.TargetMatchMethodDataTable OneRow(UnknownsAnalysisDataSet ds)
        {
            var row = ds.TargetMatchMethod.NewTargetMatchMethodRow();
            foreach (System.Data.DataColumn c in ds.TargetMatchMethod.Columns)
            {
                // The casts to object give the nested conditional a single type, because the
                // branches are otherwise bool, string and int.
                row[c] = c.DataType == typeof(bool) ? (object)false : c.DataType == typeof(string) ? (object)"None" : 0;
            }
            row.ManualResponseFactor = 2.5;
            ds.TargetMatchMethod.AddTargetMatchMethodRow(row);
            return ds.TargetMatchMethod;
        }

        [Fact]
        public void TargetMatchControl_edits_a_copy_of_the_method_row_and_applies_it_back()
        {
            using (var ds = new UnknownsAnalysisDataSet())
            using (var form = new Form { ClientSize = new System.Drawing.Size(430, 400) })
            {
                var control = new TargetMatchControl();
                form.Controls.Add(control);
                // The row is passed with IDs 0 and 0, matching the placeholders OneRow gave the
                // row's numeric columns.
                control.Initialize(OneRow(ds), 0, 0);
                form.Show();
                Application.DoEvents();
                Assert.True(control.Enabled);
                Assert.False(control.IsDirty);

                var matchName = (CheckBox)control.Controls.Find("m_checkBoxMatchCompoundName", true)[0];
                var estimation = (ComboBox)control.Controls.Find("m_comboBoxEstimation", true)[0];
                Assert.Equal("2.5", ((TextBox)control.Controls.Find("m_textBoxManualResponseFactor", true)[0]).Text);
                matchName.Checked = true;
                // SelectedValue takes the enum name as a string, which is also how the row stores
                // HitConcentrationEstimation (checked below as "ManualResponseFactor").
                estimation.SelectedValue = HitConcentrationEstimation.ManualResponseFactor.ToString();
                DialogsBTests.Look(form, "TargetMatchControl");
                Assert.True(control.HasChanges());
                // The row is still false after the check box is ticked: the control edits a copy,
                // and nothing reaches the table before ApplyTo.
                Assert.False((bool)ds.TargetMatchMethod[0]["MatchCompoundName"]);

                control.ApplyTo(ds.TargetMatchMethod);
                Assert.True((bool)ds.TargetMatchMethod[0]["MatchCompoundName"]);
                Assert.Equal("ManualResponseFactor", ds.TargetMatchMethod[0].HitConcentrationEstimation);
                // ManualResponseFactor was not edited and keeps its 2.5 through ApplyTo.
                Assert.Equal(2.5, ds.TargetMatchMethod[0].ManualResponseFactor);
            }
        }

        [Fact]
        public void TargetMatchControl_stays_disabled_without_exactly_one_method_row()
        {
            using (var ds = new UnknownsAnalysisDataSet())
            using (var control = new TargetMatchControl())
            {
                // The empty table has zero rows, so the control is disabled; the test name says
                // exactly one row is needed.
                control.Initialize(ds.TargetMatchMethod, 0, 0);
                Assert.False(control.Enabled);
            }
        }
    
        [Fact]
        public void PeakDetectionControl_enables_fields_from_the_row_and_applies_the_settings_to_every_row()
        {
            using (var ds = new UnknownsAnalysisDataSet())
            using (var form = new Form { ClientSize = new System.Drawing.Size(440, 385) })
            {
                var defaults = new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>>();
                MethodUtils.GetDefaultDeconvolutionMethods(defaults);
                // Two rows, DeconvolutionMethodID 0 and 1, both filled from the first default
                // method with BatchID and SampleID 0.
                for (int id = 0; id < 2; id++)
                {
                    var row = ds.DeconvolutionMethod.NewDeconvolutionMethodRow();
                    foreach (var kv in defaults[0]) row[kv.Key] = kv.Value;
                    row["BatchID"] = 0; row["SampleID"] = 0; row["DeconvolutionMethodID"] = id;
                    ds.DeconvolutionMethod.AddDeconvolutionMethodRow(row);
                }
                // Only the first row gets an excluded m/z list. The loop after ApplyTo finds it on
                // both rows, which shows the settings are copied to every row.
                ds.DeconvolutionMethod[0]["ExcludedMZs"] = "100.5,200-210";

                var control = new PeakDetectionControl();
                form.Controls.Add(control);
                // The last Initialize argument is passed as null in this test.
                control.Initialize(ds.DeconvolutionMethod, 0, 0, null);
                form.Show();
                Application.DoEvents();
                var signal = (Button)control.Controls.Find("m_buttonSpecifySignal", true)[0];
                var absArea = (CheckBox)control.Controls.Find("m_checkBoxAbsoluteArea", true)[0];
                var absAreaText = (TextBox)control.Controls.Find("m_textBoxAbsoluteArea", true)[0];
                var algorithm = (ComboBox)control.Controls.Find("m_comboBoxAlgorithm", true)[0];
                Assert.Equal("100.5,200-210", ((TextBox)control.Controls.Find("m_textBoxExcludedMZs", true)[0]).Text);
                // With the default algorithm the signal button is disabled, and the absolute-area
                // box is disabled while its check box is unchecked.
                Assert.False(signal.Enabled);
                Assert.False(absAreaText.Enabled);

                // Choosing TIC enables the signal button, and checking the absolute-area box
                // enables its text field (asserted below).
                algorithm.SelectedValue = PeakDetectionAlgorithm.TIC.ToString();
                absArea.Checked = true;
                DialogsBTests.Look(form, "PeakDetectionControl");
                Assert.True(signal.Enabled);
                Assert.True(absAreaText.Enabled);
                Assert.True(control.HasChanges());

                control.ApplyTo(ds.DeconvolutionMethod);
                // Each row, including the second one that never had ExcludedMZs, now carries the
                // TIC algorithm, the absolute area filter and the m/z list.
                foreach (UnknownsAnalysisDataSet.DeconvolutionMethodRow row in ds.DeconvolutionMethod)
                {
                    Assert.Equal("TIC", row.Algorithm);
                    Assert.True(row.UseAreaFilterAbsolute);
                    Assert.Equal("100.5,200-210", row["ExcludedMZs"]);
                }
            }
        }

        [Fact]
        public void TICAnalysisSignalDialog_reads_and_returns_device_signals_and_ms_scan_types()
        {
            using (var dlg = new TICAnalysisSignalDialog())
            {
                // Two DAD signals differ only in name; initializing with "DAD:1:B" selects the
                // signal radio button and offers both signals in the combo box.
                var signals = new[] { new Agilent.MassSpectrometry.DataAnalysis.Quantitative.Signal("DAD", 1, "A"), new Agilent.MassSpectrometry.DataAnalysis.Quantitative.Signal("DAD", 1, "B") };
                dlg.Initialize("DAD:1:B", signals);
                dlg.Show();
                Application.DoEvents();
                DialogsBTests.Look(dlg, "TICAnalysisSignalDialog");
                Assert.True(((RadioButton)dlg.Controls.Find("m_radioButtonSignal", true)[0]).Checked);
                Assert.Equal(2, ((ComboBox)dlg.Controls.Find("m_comboBoxSignalName", true)[0]).Items.Count);
                Assert.Equal("DAD:1:B", dlg.SignalType);

                // Re-initializing the same dialog with an MS scan type replaces the signal choice;
                // SignalType then equals MethodUtils' string for MSScanType.Scan.
                dlg.Initialize("MS:Scan", signals);
                Assert.Equal(MethodUtils.GetTicAnalysisSignalType(Agilent.MassSpectrometry.DataAnalysis.MSScanType.Scan), dlg.SignalType);
            }
            using (var fresh = new TICAnalysisSignalDialog())
            {
                // With no signal type and no signals, the dialog falls back to the MethodUtils
                // string for MSScanType.All.
                fresh.Initialize(null, null);
                Assert.Equal(MethodUtils.GetTicAnalysisSignalType(Agilent.MassSpectrometry.DataAnalysis.MSScanType.All), fresh.SignalType);
            }
        }
    
        [Fact]
        public void LibrarySearchControl_orders_libraries_moves_and_removes_them_and_applies_the_list()
        {
            using (var ds = new UnknownsAnalysisDataSet())
            using (var form = new Form { ClientSize = new System.Drawing.Size(560, 600) })
            {
                var defaults = new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>>();
                MethodUtils.GetDefaultLibrarySearchMethods(defaults);
                // a.L is added first with SearchOrder 5, and b.cdb second with 3. Because the list
                // follows search order, b.cdb is at index 0 and a.L at index 1.
                int id = 0;
                foreach (var lib in new[] { "a.L", "b.cdb" })
                {
                    var row = ds.LibrarySearchMethod.NewLibrarySearchMethodRow();
                    foreach (var kv in defaults[0]) row[kv.Key] = kv.Value;
                    row.BatchID = 0; row.SampleID = 0; row.IdentificationMethodID = 0; row.LibrarySearchMethodID = id++;
                    row.LibraryPath = "/libs"; row.LibraryFile = lib; row.LibraryType = "NistOriginal";
                    row.SearchOrder = lib == "a.L" ? 5 : 3;
                    ds.LibrarySearchMethod.AddLibrarySearchMethodRow(row);
                }
                // Combine is called either with one string[] (the params-array form) or with two
                // strings; the handler tells the two apart by argument count and type.
                var streams = Fake<Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.IWorkAreaStreamProvider>.Create(
                    new System.Collections.Generic.Dictionary<string, System.Func<object[], object>>
                    {
                        { "Combine", a => a.Length == 1 && a[0] is string[] ? System.IO.Path.Combine((string[])a[0]) : System.IO.Path.Combine((string)a[0], (string)a[1]) },
                    });
                var storage = Fake<Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.IDataStorage>.Create(
                    new System.Collections.Generic.Dictionary<string, System.Func<object[], object>>
                    {
                        { "StreamProvider", a => streams },
                    });
                // The fakes are chained so that ICompliance.DataStorage.StreamProvider reaches the
                // Combine handler above.
                var compliance = Fake<Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.ICompliance>.Create(
                    new System.Collections.Generic.Dictionary<string, System.Func<object[], object>> { { "DataStorage", a => storage } });

                var control = new LibrarySearchControl();
                form.Controls.Add(control);
                control.Initialize(compliance, ds.LibrarySearchMethod, 0, 0, 0);
                form.Show();
                Application.DoEvents();
                DialogsBTests.Look(form, "LibrarySearchControl");
                var list = (ListBox)control.Controls.Find("m_listBox", true)[0];
                var remove = (Button)control.Controls.Find("m_buttonRemove", true)[0];
                Assert.Equal(2, list.Items.Count);

                // Search order follows the stored order (b before a); moving a up puts it first.
                list.SelectedIndex = 1;
                ((Button)control.Controls.Find("m_buttonMoveUp", true)[0]).PerformClick();
                // DataTable.Select with an empty filter and "SearchOrder" as the sort returns the
                // rows ordered by search order; after the move, a.L comes first.
                control.ApplyTo(ds.LibrarySearchMethod);
                Assert.Equal("a.L", ds.LibrarySearchMethod.Select("", "SearchOrder").Cast<UnknownsAnalysisDataSet.LibrarySearchMethodRow>().First().LibraryFile);

                // With no selection, Remove does nothing and both libraries stay.
                list.SelectedIndex = -1;
                remove.PerformClick();
                Assert.Equal(2, list.Items.Count);
                // After the move, index 0 is a.L, so removing it leaves only b.cdb once the list
                // is applied.
                list.SelectedIndex = 0;
                remove.PerformClick();
                control.ApplyTo(ds.LibrarySearchMethod);
                Assert.True(control.HasChanges());
                // This Select is the LINQ projection over the typed table's rows, not
                // DataTable.Select.
                Assert.Equal(new[] { "b.cdb" }, ds.LibrarySearchMethod.Select(r => r.LibraryFile).ToArray());
            }
        }

        [Fact]
        public void LibrarySearchControl_adds_a_library_after_the_last_one_when_an_earlier_one_was_removed()
        {
            using (var ds = new UnknownsAnalysisDataSet())
            using (var form = new Form())
            {
                var defaults = new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>>();
                MethodUtils.GetDefaultLibrarySearchMethods(defaults);
                // order gives IDs and search orders 0, 1 and 2 to a.L, b.cdb and c.L.
                int order = 0;
                foreach (var lib in new[] { "a.L", "b.cdb", "c.L" })
                {
                    var row = ds.LibrarySearchMethod.NewLibrarySearchMethodRow();
                    foreach (var kv in defaults[0]) row[kv.Key] = kv.Value;
                    row.BatchID = 0; row.SampleID = 0; row.IdentificationMethodID = 0; row.LibrarySearchMethodID = order;
                    row.LibraryPath = "/libs"; row.LibraryFile = lib; row.LibraryType = "NistOriginal"; row.SearchOrder = order++;
                    ds.LibrarySearchMethod.AddLibrarySearchMethodRow(row);
                }
                // The fake library dialog reports OK and the path "/libs/d.L", so the Add button
                // adds d.L without any user input.
                var dialog = Fake<Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI.ILibraryDialog>.Create(
                    new System.Collections.Generic.Dictionary<string, System.Func<object[], object>>
                    {
                        { "AllowReferenceLibrary", a => null }, { "set_InitialFolder", a => null },
                        { "ShowDialog", a => DialogResult.OK }, { "PathName", a => "/libs/d.L" }, { "Dispose", a => null },
                    });
                var ui = Fake<Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceUI.IComplianceUI>.Create(
                    new System.Collections.Generic.Dictionary<string, System.Func<object[], object>> { { "CreateLibraryDialog", a => dialog } });
                var streams = Fake<Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.IWorkAreaStreamProvider>.Create(
                    new System.Collections.Generic.Dictionary<string, System.Func<object[], object>>
                    {
                        { "Combine", a => a.Length == 1 && a[0] is string[] ? System.IO.Path.Combine((string[])a[0]) : System.IO.Path.Combine((string)a[0], (string)a[1]) },
                    });
                // GetFolderPathName and GetFileName split the chosen path into "/libs" and "d.L".
                // FolderExists always answers false.
                var storage = Fake<Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.IDataStorage>.Create(
                    new System.Collections.Generic.Dictionary<string, System.Func<object[], object>>
                    {
                        { "StreamProvider", a => streams },
                        { "GetFolderPathName", a => System.IO.Path.GetDirectoryName((string)a[0]) },
                        { "GetFileName", a => System.IO.Path.GetFileName((string)a[0]) },
                        { "FolderExists", a => false },
                    });
                var compliance = Fake<Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.ICompliance>.Create(
                    new System.Collections.Generic.Dictionary<string, System.Func<object[], object>>
                    {
                        { "DataStorage", a => storage }, { "GetUI", a => ui },
                    });

                var control = new LibrarySearchControl();
                form.Controls.Add(control);
                control.Initialize(compliance, ds.LibrarySearchMethod, 0, 0, 0);
                form.Show();
                Application.DoEvents();
                ((ListBox)control.Controls.Find("m_listBox", true)[0]).SelectedIndex = 0;
                ((Button)control.Controls.Find("m_buttonRemove", true)[0]).PerformClick();
                // the add remembers the library folder for later dialogs; it is put back for the other tests
                string lastLibraryPath = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration.UIConfiguration.LastLibraryPath;
                ((Button)control.Controls.Find("m_buttonAdd", true)[0]).PerformClick();
                Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration.UIConfiguration.LastLibraryPath = lastLibraryPath;
                // Removing a.L leaves b.cdb at order 1 and c.L at order 2. If d.L were given the
                // row count of 2 as its order, it would tie with c.L.
                control.ApplyTo(ds.LibrarySearchMethod);

                // the new library comes last, with a search order of its own
                Assert.Equal(new[] { "b.cdb", "c.L", "d.L" },
                    ds.LibrarySearchMethod.Select("", "SearchOrder").Cast<UnknownsAnalysisDataSet.LibrarySearchMethodRow>().Select(r => r.LibraryFile).ToArray());
                // Three distinct search orders show the new library got an order beyond c.L's.
                Assert.Equal(3, ds.LibrarySearchMethod.Select(r => r.SearchOrder).Distinct().Count());
            }
        }
    }
}
