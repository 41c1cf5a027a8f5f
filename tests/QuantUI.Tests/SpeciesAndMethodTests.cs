/*
 * Tests two method dialogs by registering a FileDialogTests.WhenShown callback before calling
 * ShowDialog. The callback runs while the dialog is modal, finds controls by their field names,
 * types into them, clicks buttons and closes the dialog. The species test ends by checking both
 * the dialog's selection and the static MethodTableConfiguration strings the dialog writes. The
 * method test saves a default method to a temporary folder, edits two panes, saves, and reloads
 * the file into a fresh data set to check what was written. The temporary folder is removed in a
 * finally block.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII;
using Xunit;

namespace QuantUI.Tests
{
    public class SpeciesAndMethodTests
    {
        [Fact]
        public void ChooseSpeciesDialog_adds_species_in_shorthand_form_refuses_a_bad_formula_and_stores_the_choice()
        {
            // AvailableSpecies and UsedSpecies are static configuration that outlives the test.
            // The asserts at the end read them back, so the list is reset here before the dialog
            // is built.
            MethodTableConfiguration.AvailableSpecies = string.Empty; // the default list
            DialogResult result = DialogResult.None;
            string[] selected = null;
            using (var dlg = new ChooseSpeciesDialog())
            {
                // Pre-checking (M+Na)+ is why it appears in the expected selection between the
                // listed (M+H)+ and the added (M+Li)+.
                dlg.SetSelectedSpecies(new[] { "(M+Na)+" });
                // The callback must be registered before ShowDialog, which blocks until the OK
                // click inside the callback closes the dialog.
                FileDialogTests.WhenShown(form =>
                {
                    var list = FileDialogTests.Find<CheckedListBox>(form, "m_checkedListBox");
                    var text = FileDialogTests.Find<TextBox>(form, "m_textBox");
                    var add = FileDialogTests.Find<Button>(form, "m_buttonAdd");
                    Assert.Contains("(M-H)-", list.Items.Cast<string>());
                    // The item count taken here measures additions: "M+H" adds nothing and "M+Li"
                    // adds one, so the list holds count + 1 afterwards.
                    int count = list.Items.Count;

                    // "M+H" is the listed "(M+H)+": checked, not added twice; "M+Li" is new, added as "(M+Li)+".
                    text.Text = "M+H";
                    add.PerformClick();
                    text.Text = "M+Li";
                    add.PerformClick();
                    Assert.Equal(count + 1, list.Items.Count);

                    // An unknown element: the dialog says so and adds nothing.
                    FileDialogTests.WhenShown(box => box.Close());
                    // The refused formula opens a message box, which the callback registered just
                    // above closes; without it, PerformClick would block. The count stays at count
                    // + 1.
                    text.Text = "M+Xx";
                    add.PerformClick();
                    Assert.Equal(count + 1, list.Items.Count);

                    // OK closes the dialog with DialogResult.OK, which ends the ShowDialog call
                    // below.
                    FileDialogTests.Find<Button>(form, "m_buttonOK").PerformClick();
                });
                result = dlg.ShowDialog();
                // The selection is read after ShowDialog returns but before the using block
                // disposes the dialog.
                selected = dlg.GetSelectedSpecies().ToArray();
            }

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(new[] { "(M+H)+", "(M+Na)+", "(M+Li)+" }, selected);
            // UsedSpecies joins the selection with semicolons in the same order as
            // GetSelectedSpecies, and the new species is appended to the end of AvailableSpecies.
            Assert.Equal("(M+H)+;(M+Na)+;(M+Li)+", MethodTableConfiguration.UsedSpecies);
            Assert.EndsWith(";(M+Li)+", MethodTableConfiguration.AvailableSpecies);
        }

        [Fact]
        public void LibraryMethodDialog_saves_the_edited_method_and_refuses_a_missing_one()
        {
            // A GUID-named folder keeps runs from sharing files; the finally block deletes it.
            string folder = Path.Combine(Path.GetTempPath(), "quantui-uamethod-" + Guid.NewGuid().ToString("N"));
            string path = Path.Combine(folder, "Screen.uamethod.xml");
            try
            {
                // The default method is saved so the dialog opens a real file; the data set is
                // disposed once it is written.
                using (var method = MethodUtils.GetDefaultMethod())
                {
                    MethodUtils.SaveMethod(method, path);
                }
                var compliance = new QuantApp.Tests.LocalFilesCompliance().Compliance;
                DialogResult result = DialogResult.None;
                using (var dlg = new LibraryMethodDialog(compliance))
                {
                    // Initialize with a path that does not exist throws an exception whose message
                    // names the file. The same dialog is then initialized with the valid path.
                    var missing = Assert.Throws<UnknownsAnalysisException>(() => dlg.Initialize(Path.Combine(folder, "Missing.uamethod.xml"), null, null));
                    Assert.Contains("Missing.uamethod.xml", missing.Message);

                    dlg.Initialize(path, null, null);
                    FileDialogTests.WhenShown(form =>
                    {
                        var tabs = FileDialogTests.Find<TabControl>(form, "m_tabControl");
                        // DoEvents lets the tab switch take effect before the pane's controls are
                        // looked up.
                        tabs.SelectedIndex = 3; // identification
                        Application.DoEvents();
                        var maxHits = FileDialogTests.Find<TextBox>(form, "m_textBoxMaxHitCount");
                        // The default method's maximum hit count is 3. The Default button restores
                        // this value below.
                        Assert.Equal("3", maxHits.Text);
                        maxHits.Focus();
                        maxHits.Text = "9";
                        var byDefault = FileDialogTests.Find<Button>(form, "m_buttonDefault");
                        byDefault.Focus(); // leaving the box writes it to the method row
                        byDefault.PerformClick(); // defaults of this pane only
                        Assert.Equal("3", maxHits.Text);
                        maxHits.Text = "7";
                        // ValidateChildren commits the 7 typed into the box without moving focus,
                        // so the save writes 7 rather than the 3 restored by Default.
                        form.ValidateChildren();
                        tabs.SelectedIndex = 5; // blank subtraction
                        FileDialogTests.Find<CheckBox>(form, "m_checkBoxPerformBlankSubtraction").Checked = true;
                        FileDialogTests.Shot(form);
                        FileDialogTests.Find<Button>(form, "m_buttonSaveExit").PerformClick();
                    });
                    result = dlg.ShowDialog();
                    // MethodPath is the path given to Initialize, so the save overwrote the same
                    // file.
                    Assert.Equal(path, dlg.MethodPath);
                }

                Assert.Equal(DialogResult.OK, result);
                using (var saved = new UnknownsAnalysisDataSet())
                {
                    // The file is reloaded into a new data set, so the values checked below come
                    // from disk and not from the dialog's rows.
                    MethodUtils.LoadMethod(path, saved);
                    Assert.Equal(7, saved.IdentificationMethod.Rows[0]["MaxHitCount"]);
                    Assert.Equal(true, saved.BlankSubtractionMethod.Rows[0]["PerformBlankSubtraction"]);
                    // The panes the test did not touch keep the default method's values: the
                    // spectral algorithm and an RT window size factor of 100.
                    Assert.Equal(PeakDetectionAlgorithm.Spectral.ToString(), saved.DeconvolutionMethod[0].Algorithm);
                    Assert.Equal(100.0, saved.DeconvolutionMethod[0]["RTWindowSizeFactor"]);
                }
            }
            finally
            {
                // The Exists check covers a failure before SaveMethod, where the folder may not
                // have been created.
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }
    }
}
