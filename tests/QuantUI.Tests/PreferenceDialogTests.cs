using System.Drawing;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Xunit;

namespace QuantUI.Tests
{
    public class PreferenceDialogTests
    {
        [Fact]
        public void PeakColorsDialog_returns_the_colours_it_was_given()
        {
            using (var dlg = new PeakColorsDialog())
            {
                dlg.Accepted = Color.Green;
                dlg.Rejected = Color.Red;
                dlg.Alternate = Color.FromArgb(12, 34, 56);

                // Colours are compared as ARGB values because Color equality also compares the
                // name. A named Color.Green does not equal an unnamed colour with the same
                // channels.
                Assert.Equal(Color.Green.ToArgb(), dlg.Accepted.ToArgb());
                Assert.Equal(Color.Red.ToArgb(), dlg.Rejected.ToArgb());
                Assert.Equal(Color.FromArgb(12, 34, 56).ToArgb(), dlg.Alternate.ToArgb());
            }
        }

        [Fact]
        public void PeakLabels_checked_types_come_back_in_the_given_order_and_empty_when_none()
        {
            using (var dlg = new PeakLabelsDialog())
            {
                var types = new[] { ChromatogramPeakLabelType.Area, ChromatogramPeakLabelType.RetentionTime };
                dlg.PeakLabelsControl.Initialize(InstrumentType.LcMs, types, true, false);

                Assert.Equal(types, dlg.PeakLabelsControl.GetPeakLabelTypes());
                Assert.True(dlg.PeakLabelsControl.ShowLabelNames);
                // Initializing the control must not mark it dirty, or callers would see unsaved
                // changes right after loading.
                Assert.False(dlg.PeakLabelsControl.IsDirty);

                // Null types must clear the two earlier types and give an empty list, not null.
                dlg.PeakLabelsControl.Initialize(InstrumentType.LcMs, null, false, false);
                Assert.Empty(dlg.PeakLabelsControl.GetPeakLabelTypes());
            }
        }

        [Fact]
        public void PlotTitleElementDialog_returns_the_checked_elements()
        {
            using (var dlg = new PlotTitleElementDialog())
            {
                var chosen = new[] { PlotTitleElement.CompoundName, PlotTitleElement.SampleName };
                dlg.SetValues(false, chosen);

                Assert.Equal(chosen, dlg.GetElements());
            }
        }
    }
}
