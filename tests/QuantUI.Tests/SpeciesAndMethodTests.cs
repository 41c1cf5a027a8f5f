using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII;
using Xunit;

namespace QuantUI.Tests
{
    public class SpeciesAndMethodTests
    {
        [Fact]
        public void ChooseSpeciesControl_adds_species_in_shorthand_form_and_refuses_a_bad_formula()
        {
            using (var form = new Form { ClientSize = new System.Drawing.Size(256, 240) })
            {
                var control = new ChooseSpeciesControl { Dock = DockStyle.Fill };
                form.Controls.Add(control);
                control.SetAvailableSpecies(new[] { "(M+H)+", "(M+Na)+", "(M-H)-" });
                control.SetSelectedSpecies(new[] { "(M+Na)+" });
                form.Show();
                Application.DoEvents();
                var text = FileDialogTests.Find<TextBox>(form, "m_textBox");
                var add = FileDialogTests.Find<Button>(form, "m_buttonAdd");

                // "M+H" is the listed "(M+H)+": checked, not added twice; "M+Li" is new, added as "(M+Li)+".
                text.Text = "M+H";
                add.PerformClick();
                text.Text = "M+Li";
                add.PerformClick();

                // An unknown element: the control says so and adds nothing.
                FileDialogTests.WhenShown(box => box.Close());
                text.Text = "M+Xx";
                add.PerformClick();

                Assert.Equal(new[] { "(M+H)+", "(M+Na)+", "(M-H)-", "(M+Li)+" }, control.GetAvailableSpecies());
                Assert.Equal(new[] { "(M+H)+", "(M+Na)+", "(M+Li)+" }, control.GetSelectedSpecies());
            }
        }

        [Fact]
        public void LibraryMethodDialog_saves_the_edited_method_and_refuses_a_missing_one()
        {
            string folder = Path.Combine(Path.GetTempPath(), "quantui-uamethod-" + Guid.NewGuid().ToString("N"));
            string path = Path.Combine(folder, "Screen.uamethod.xml");
            try
            {
                using (var method = MethodUtils.GetDefaultMethod())
                {
                    MethodUtils.SaveMethod(method, path);
                }
                var compliance = new QuantApp.Tests.LocalFilesCompliance().Compliance;
                DialogResult result = DialogResult.None;
                using (var dlg = new LibraryMethodDialog(compliance))
                {
                    var missing = Assert.Throws<UnknownsAnalysisException>(() => dlg.Initialize(Path.Combine(folder, "Missing.uamethod.xml"), null, null));
                    Assert.Contains("Missing.uamethod.xml", missing.Message);

                    dlg.Initialize(path, null, null);
                    FileDialogTests.WhenShown(form =>
                    {
                        var tabs = FileDialogTests.Find<TabControl>(form, "m_tabControl");
                        tabs.SelectedIndex = 3; // identification
                        Application.DoEvents();
                        var maxHits = FileDialogTests.Find<TextBox>(form, "m_textBoxMaxHitCount");
                        Assert.Equal("3", maxHits.Text);
                        maxHits.Text = "9";
                        form.ValidateChildren();
                        FileDialogTests.Find<Button>(form, "m_buttonDefault").PerformClick(); // this pane only
                        Assert.Equal("3", maxHits.Text);
                        maxHits.Text = "7";
                        form.ValidateChildren();
                        tabs.SelectedIndex = 5; // blank subtraction
                        FileDialogTests.Find<CheckBox>(form, "m_checkBoxPerformBlankSubtraction").Checked = true;
                        FileDialogTests.Shot(form);
                        FileDialogTests.Find<Button>(form, "m_buttonSaveExit").PerformClick();
                    });
                    result = dlg.ShowDialog();
                    Assert.Equal(path, dlg.MethodPath);
                }

                Assert.Equal(DialogResult.OK, result);
                using (var saved = new UnknownsAnalysisDataSet())
                {
                    MethodUtils.LoadMethod(path, saved);
                    Assert.Equal(7, saved.IdentificationMethod.Rows[0]["MaxHitCount"]);
                    Assert.Equal(true, saved.BlankSubtractionMethod.Rows[0]["PerformBlankSubtraction"]);
                    Assert.Equal(PeakDetectionAlgorithm.Spectral.ToString(), saved.DeconvolutionMethod[0].Algorithm);
                    Assert.Equal(100.0, saved.DeconvolutionMethod[0]["RTWindowSizeFactor"]);
                    Assert.Equal(1, saved.LibrarySearchMethod.Count);
                }
            }
            finally
            {
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }
    }
}
