/*
 * Exercises the chromatogram control inside a shown form on the two-sample batch from
 * BatchTests.TwoSamples, whose traces have peaks at 3 and 6 minutes. Mouse input is simulated by
 * calling the plot's non-public mouse handlers through reflection, and the private plot field is
 * read the same way, so a renamed member makes the tests fail at run time. The tests cover zoom
 * and scroll, range selection with its Integrate menu item, the manual-integration tool, an empty
 * chromatogram beside a full one, and peak labels. Global settings changed along the way are put
 * back in finally blocks.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrilaTro.Analysis.Tests;
using Xunit;

namespace BrilaTro.UI.Tests
{
    public class ChromControlTests
    {
        // libgdiplus measures text from one thread at a time: the panes' parallel axis changes are
        // turned off by the user's "Use parallel processing" setting.
        public ChromControlTests() => AppSettings.Instance.Common.ComputingSettings.ParallelProcessing = false;

        /// <summary>
        /// GetField returns null for an unknown name, so a wrong name fails here with a
        /// NullReferenceException.
        /// </summary>
        internal static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        /// <summary>
        /// Calls the handler with a single click and no wheel delta at the given client point.
        /// </summary>
        static void Mouse(Control c, string handler, MouseButtons button, Point at) =>
            c.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(c, new object[] { new MouseEventArgs(button, 1, at.X, at.Y, 0) });

        // The mouse pressed at one data point of the pane, moved to the other and released there.
        static void Drag(ChromPlot plot, PlotPane pane, MouseButtons button, (double x, double y) from, (double x, double y) to)
        {
            // GeneralTransform maps data coordinates, minutes on x, to pixels on the plot, rounded
            // to whole pixels.
            var p1 = Point.Round(pane.GeneralTransform(from.x, from.y, ZedGraph.CoordType.AxisXYScale));
            var p2 = Point.Round(pane.GeneralTransform(to.x, to.y, ZedGraph.CoordType.AxisXYScale));
            // The screen cursor is also moved to each point before the handler call, so it agrees
            // with the position in the event.
            Cursor.Position = plot.PointToScreen(p1);
            Mouse(plot, "OnMouseMove", MouseButtons.None, p1);
            Mouse(plot, "OnMouseDown", button, p1);
            Cursor.Position = plot.PointToScreen(p2);
            Mouse(plot, "OnMouseMove", button, p2);
            Mouse(plot, "OnMouseUp", button, p2);
        }

        [Fact]
        public void TheControlShowsEachChromatogramWithItsPeaksZoomsAndScrolls()
        {
            using (var folder = new TempFolder())
            using (var form = new Form { ClientSize = new Size(800, 500) })
            {
                var batch = BatchTests.TwoSamples(folder.Path);
                // Each sample gets a manual peak from 2.8 to 3.2 min on baseline 100 around its
                // peak at 3 min, before the control is initialised.
                batch.SampleList.ForEach(s => s.Tic.ManualIntegrate(2.8, 100, 3.2, 100));
                var control = new ChromControl { Dock = DockStyle.Fill };
                form.Controls.Add(control);
                form.Show();
                control.Init(batch);
                Application.DoEvents();
                var plot = Field<ChromPlot>(control, "plot");

                Assert.Equal(2, plot.VisiblePanes.Length);
                var pane = plot.VisiblePanes[0];
                Assert.Same(batch.SampleList[0].Tic, pane.Chromatogram);
                // The first pane draws a peak shape whose tag points to the first peak of the
                // batch's peak list.
                Assert.Contains(pane.GetGraphObjects(PeakGraphObjectType.Shape), o => ((GraphObjectPeakTag)o.Tag).Peak == batch.PeakList[0]);

                // A right-button drag from 2 to 4 minutes zooms every pane to that range.
                Drag(plot, pane, MouseButtons.Right, (2, 4000), (4, 0));
                Assert.Equal(2, pane.XAxis.Scale.Min, 1);
                Assert.Equal(4, plot.VisiblePanes[1].XAxis.Scale.Max, 1);
                // From 2 to 4 min the width of 2 becomes 4, that is 1 to 5 min; the scroll by half
                // of 4 then gives 3 to 7 min.
                control.ZoomStep(2);      // a quarter wider on each side
                Assert.Equal(4, pane.XAxis.Scale.Max - pane.XAxis.Scale.Min, 1);
                control.ScrollX(1);       // half a width to the right
                Assert.Equal(3, pane.XAxis.Scale.Min, 1);
                control.ZoomOutAll();
                // Zooming out all returns to the full range, which starts at 0.
                Assert.Equal(0, pane.XAxis.Scale.Min, 1);

                // A left-button drag over 5.5 to 6.5 minutes selects that range; the context
                // menu's Integrate finds the peak at 6 minutes in it.
                Drag(plot, pane, MouseButtons.Left, (5.5, 1000), (6.5, 1000));
                Assert.True(pane.HasSelection);
                // The flag is static, so it is set only around the click and put back in finally;
                // Single throws unless exactly one item is named Integrate.
                AppSettings.IsMassHunterWorkstationInstalled = true;
                try
                {
                    plot.SelectionContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Integrate").PerformClick();
                }
                finally
                {
                    AppSettings.IsMassHunterWorkstationInstalled = false;
                }
                // Only sample 0's pane held the selection, so that sample gains the 6 min peak
                // beside its manual one at 3 min, while sample 1 keeps just its 3 min peak.
                Assert.Equal(new[] { 3.0, 6.0 }, batch.SampleList[0].Tic.Peaks.Select(p => Math.Round(p.Rt, 1)).OrderBy(r => r));
                Assert.Single(batch.SampleList[1].Tic.Peaks);

                // With the manual-integration tool on (as a host's tool bar sets it), a left drag
                // inside the selection draws a baseline under the peak at 6 minutes of sample 1.
                var peakAt6 = batch.SampleList[0].Tic.Peaks.Single(p => Math.Round(p.Rt) == 6);
                // The tool is set on every pane and also on the plot itself.
                plot.VisiblePanes.ToList().ForEach(p => p.ActiveTool = p.ManualIntegrationTool);
                plot.ActiveTool = pane.ManualIntegrationTool;
                Drag(plot, pane, MouseButtons.Left, (5.8, 100), (6.2, 100));
                var manual = batch.SampleList[0].Tic.Peaks.Single(p => Math.Round(p.Rt) == 6);
                // The drag replaces the peak at 6 min with a new peak object.
                Assert.NotSame(peakAt6, manual);
                // The ends are taken from mouse pixels, so the area is near the peak's (a few percent).
                Assert.InRange(manual.Area, 0.9 * 2000 * 0.03 * Math.Sqrt(Math.PI) * 60, 1.05 * 2000 * 0.03 * Math.Sqrt(Math.PI) * 60);

                using (var bitmap = new Bitmap(plot.Width, plot.Height))
                {
                    // The drawing is saved as chromcontrol.png in the temp folder and replaced on
                    // each run; nothing asserts on it.
                    plot.DrawToBitmap(bitmap, new Rectangle(Point.Empty, plot.Size));
                    bitmap.Save(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "chromcontrol.png"));
                }
                form.Close();
            }
        }

        [Fact]
        public void ASampleWithAnEmptyChromatogramIsShownBesideTheOthersAndZoomsWithThem()
        {
            using (var folder = new TempFolder())
            using (var form = new Form { ClientSize = new Size(800, 500) })
            {
                var batch = BatchTests.TwoSamples(folder.Path);
                // Sample 1 gets a chromatogram with no points at all.
                batch.SampleList[1].Tic.ChromatogramPoints = new ChromatogramPoints(new double[0], new double[0], "TIC");
                var control = new ChromControl { Dock = DockStyle.Fill };
                form.Controls.Add(control);
                form.Show();
                control.Init(batch);
                Application.DoEvents();
                var plot = Field<ChromPlot>(control, "plot");

                Assert.Equal(2, plot.VisiblePanes.Length);
                control.ZoomStep(-4);
                control.ZoomOutAll();
                // After zooming in and out again, the empty pane spans the other sample's full
                // range: its trace ends at 599/60 min, which rounds to 10.
                Assert.Equal(10, plot.VisiblePanes[1].XAxis.Scale.Max, 0);

                // Integrate on the empty pane finds nothing and leaves the other sample alone.
                var empty = plot.VisiblePanes[1];
                // A point 50 px to the right of and 20 px below the top-left corner of the empty
                // pane's chart; the right button is pressed there without any drag before
                // Integrate is clicked.
                var at = Point.Round(new PointF(empty.Chart.Rect.Left + 50, empty.Chart.Rect.Top + 20));
                Mouse(plot, "OnMouseMove", MouseButtons.None, at);
                Mouse(plot, "OnMouseDown", MouseButtons.Right, at);
                AppSettings.IsMassHunterWorkstationInstalled = true;
                try
                {
                    plot.SelectionContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Integrate").PerformClick();
                }
                finally
                {
                    AppSettings.IsMassHunterWorkstationInstalled = false;
                }
                Assert.Empty(batch.SampleList[1].Tic.Peaks);
                // No peaks were integrated on sample 0 in this test, and it still has none
                // afterwards.
                Assert.Empty(batch.SampleList[0].Tic.Peaks);
                form.Close();
            }
        }

        [Fact]
        public void APeakLabelShowsTheValueTheUserPicked()
        {
            using (var folder = new TempFolder())
            using (var form = new Form { ClientSize = new Size(800, 500) })
            {
                var batch = BatchTests.TwoSamples(folder.Path);
                // ManualIntegrate returns the peak it makes, whose height and area the labels must
                // show.
                var peak = batch.SampleList[0].Tic.ManualIntegrate(2.8, 100, 3.2, 100);
                var control = new ChromControl { Dock = DockStyle.Fill };
                form.Controls.Add(control);
                form.Show();
                control.Init(batch);
                var pane = Field<ChromPlot>(control, "plot").VisiblePanes[0];
                // The user's label choice is a global setting, so it is restored in finally.
                var saved = AppSettings.Instance.User.PeakLabel;
                try
                {
                    foreach (var (label, value) in new[] { (PeakLabels.Height, peak.Height), (PeakLabels.SimpleArea, peak.Area) })
                    {
                        AppSettings.Instance.User.PeakLabel = label;
                        pane.UpdatePeakLabels();
                        // The pane's one label must read the chosen value rounded to a whole
                        // number; Single also requires that there be exactly one label.
                        Assert.Equal($"{value:0}", ((ZedGraph.TextObj)pane.GetGraphObjects(PeakGraphObjectType.Label).Single()).Text);
                    }
                }
                finally
                {
                    AppSettings.Instance.User.PeakLabel = saved;
                }
                form.Close();
            }
        }
    }
}
