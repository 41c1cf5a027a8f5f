using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Xunit;

namespace QuantUI.Tests
{
    public class DialogsBTests
    {
        // Draws the form once to a PNG when QUANTUI_PNG_DIR is set (a look at the screen under Xvfb).
        internal static void Look(Form form, string name)
        {
            string dir = Environment.GetEnvironmentVariable("QUANTUI_PNG_DIR");
            if (string.IsNullOrEmpty(dir))
            {
                return;
            }
            for (int i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
            using (var bmp = new Bitmap(form.ClientSize.Width, form.ClientSize.Height))
            {
                // The form draws no children here: each control draws itself at its place.
                form.DrawToBitmap(bmp, new Rectangle(Point.Empty, form.ClientSize));
                DrawChildren(form, form, bmp);
                bmp.Save(Path.Combine(dir, name + ".png"));
            }
        }

        private static void DrawChildren(Form form, Control parent, Bitmap bmp)
        {
            foreach (Control c in parent.Controls)
            {
                if (!c.Visible) continue;
                c.DrawToBitmap(bmp, new Rectangle(form.PointToClient(c.PointToScreen(Point.Empty)), c.Size));
                DrawChildren(form, c, bmp);
            }
        }

        private sealed class DateFormats : INumericFormat
        {
            public bool Contains(string columnName) { return columnName == "AnalysisTimeStamp"; }
            public INumericCustomFormat GetFormat(string columnName)
            {
                return Contains(columnName) ? NumericFormatUtils.FromFormatString("yyyy-MM-dd") : null;
            }
        }

        [Fact]
        public void BatchAttributesDialog_shows_the_attributes_with_captions_and_formatted_dates()
        {
            var attrs = new BatchAttributes { AnalystName = "analyst", AnalysisTimeStamp = new DateTime(2024, 3, 5, 10, 20, 0) };
            using (var dlg = new BatchAttributesDialog())
            {
                dlg.Initialize(InstrumentType.LcMs, attrs, new DateFormats());
                dlg.Show();
                Application.DoEvents();
                Look(dlg, "BatchAttributesDialog");

                var grid = (PropertyGrid)dlg.Controls.Find("m_propertyGrid", true)[0];
                PropertyDescriptorCollection props = TypeDescriptor.GetConverter(grid.SelectedObject).GetProperties(grid.SelectedObject);
                Assert.Equal("analyst", props["AnalystName"].GetValue(grid.SelectedObject));
                Assert.Equal("Analyst Name", props["AnalystName"].DisplayName);
                Assert.Null(props["LibraryPathFileName"]);

                PropertyDescriptor date = props["AnalysisTimeStamp"];
                Assert.Equal("2024-03-05", date.Converter.ConvertToString(new Ctx(grid.SelectedObject, date), attrs.AnalysisTimeStamp));
            }
        }

        private sealed class Ctx : ITypeDescriptorContext
        {
            public Ctx(object instance, PropertyDescriptor pd) { Instance = instance; PropertyDescriptor = pd; }
            public IContainer Container { get { return null; } }
            public object Instance { get; private set; }
            public PropertyDescriptor PropertyDescriptor { get; private set; }
            public object GetService(Type serviceType) { return null; }
            public void OnComponentChanged() { }
            public bool OnComponentChanging() { return true; }
        }

        [Fact]
        public void SelectedMzMarkerDialog_returns_colour_fill_and_size_and_no_colour_when_none_chosen()
        {
            using (var dlg = new SelectedMzMarkerDialog())
            {
                dlg.Show();
                Application.DoEvents();
                dlg.Color = Color.Blue;
                dlg.Fill = true;
                dlg.Size = 8;
                Look(dlg, "SelectedMzMarkerDialog");
                Assert.Equal(Color.Blue.ToArgb(), dlg.Color.Value.ToArgb());
                Assert.True(dlg.Fill);
                Assert.Equal(8, dlg.Size);

                dlg.Color = null;
                Assert.Null(dlg.Color);
            }
        }
    }
}
