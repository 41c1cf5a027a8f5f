using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UnknownsMethod;
using Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII;
using Xunit;

namespace QuantUI.Tests
{
    public class UnknownsMethodTests
    {
        private static UnknownsAnalysisDataSet.TargetMatchMethodDataTable OneRow(UnknownsAnalysisDataSet ds)
        {
            var row = ds.TargetMatchMethod.NewTargetMatchMethodRow();
            foreach (System.Data.DataColumn c in ds.TargetMatchMethod.Columns)
            {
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
                control.Initialize(OneRow(ds), 0, 0);
                form.Show();
                Application.DoEvents();
                Assert.True(control.Enabled);
                Assert.False(control.IsDirty);

                var matchName = (CheckBox)control.Controls.Find("m_checkBoxMatchCompoundName", true)[0];
                var estimation = (ComboBox)control.Controls.Find("m_comboBoxEstimation", true)[0];
                Assert.Equal("2.5", ((TextBox)control.Controls.Find("m_textBoxManualResponseFactor", true)[0]).Text);
                matchName.Checked = true;
                estimation.SelectedValue = HitConcentrationEstimation.ManualResponseFactor.ToString();
                DialogsBTests.Look(form, "TargetMatchControl");
                Assert.True(control.HasChanges());
                Assert.False((bool)ds.TargetMatchMethod[0]["MatchCompoundName"]);

                control.ApplyTo(ds.TargetMatchMethod);
                Assert.True((bool)ds.TargetMatchMethod[0]["MatchCompoundName"]);
                Assert.Equal("ManualResponseFactor", ds.TargetMatchMethod[0].HitConcentrationEstimation);
                Assert.Equal(2.5, ds.TargetMatchMethod[0].ManualResponseFactor);
            }
        }

        [Fact]
        public void TargetMatchControl_stays_disabled_without_exactly_one_method_row()
        {
            using (var ds = new UnknownsAnalysisDataSet())
            using (var control = new TargetMatchControl())
            {
                control.Initialize(ds.TargetMatchMethod, 0, 0);
                Assert.False(control.Enabled);
            }
        }
    }
}
