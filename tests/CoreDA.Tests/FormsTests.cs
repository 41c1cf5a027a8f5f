/*
 * Builds data-analysis dialogs by reflection, reaching non-public types and constructors in the
 * assembly that holds DORMEREX.CoreDA, and checks how they behave once shown. Make turns a type
 * name and arguments into an instance, and EditInfo prepares the compound-editing state over a
 * one-compound in-memory quant database. AssertLaidOut walks every nested control through All,
 * checks sizes and bounds, then shows the form and optionally saves a PNG of it. The other tests
 * drive single dialogs through their controls or private fields and check what the user would see.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;
using Agilent.MassSpectrometry.MSDChem.QDB;
using Xunit;
using Program = Agilent.MassSpectrometry.MSDChemCmd.Program;

namespace CoreDA.Tests
{
    /// <summary>The data-analysis dialogs whose layout comes from their form resources, made as their commands make them.</summary>
    public class FormsTests
    {
        /// <summary>
        /// Every type name given to Make is looked up in this assembly, located through a type it
        /// contains.
        /// </summary>
        private static readonly Assembly CoreDAAssembly = typeof(DORMEREX.CoreDA).Assembly;

        /// <summary>
        /// Nested types are named as Outer+Inner, and passing true makes a missing name throw
        /// instead of returning null. With no binder given, the constructor is picked among public
        /// and non-public ones by the runtime types of args, so a wrong count or type throws.
        /// </summary>
        private static object Make(string typeName, params object[] args)
        {
            Type type = CoreDAAssembly.GetType(typeName, true);
            return Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, args, null);
        }

        /// <summary>
        /// A compound named Compound A is created against the database's env and inserted at index
        /// 0, giving the dialogs one entry to show.
        /// </summary>
        private static object EditInfo(CommandProcessor cp)
        {
            QUANT_QDB_MEMMAP qdb = new QUANT_QDB_MEMMAP();
            QUANT_CPNDENTRY compound;
            QUANT_CPNDENTRY.NewCompound(out compound, qdb.env);
            compound.CompoundName = "Compound A";
            qdb.InsertEntry(compound, 0);
            // As EditCompoundsController sets it up, with the compound the selection panel picks.
            object info = Make("DORMEREX.CoreDA+QUANT_EDITCPND_INFO");
            // InitEditCpndInfo is non-public and is called with arguments in its parameter order:
            // the processor, false, a ushort zero, the database, a fresh QUANT_STATE, and 17 black
            // colours and 17 black pens.
            info.GetType().GetMethod("InitEditCpndInfo", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(info, new object[] {
                cp, false, (ushort)0, qdb, Make("DORMEREX.CoreDA+QUANT_STATE"), Enumerable.Repeat(Color.Black, 17).ToArray(), Enumerable.Repeat(Pens.Black, 17).ToArray() });
            // The field is written after InitEditCpndInfo, so it ends up holding the inserted
            // compound whatever that call left in it.
            info.GetType().GetField("hCpnd", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(info, compound);
            return info;
        }

        /// <summary>Every control lies inside its parent with a size; the shown form is captured to a PNG when CODA_FORMS_PNG names a folder.</summary>
        private static void AssertLaidOut(Form form)
        {
            // The form is disposed when this returns, so each call takes ownership of a form it is
            // handed.
            using (form)
            {
                Assert.False(string.IsNullOrEmpty(form.Text));
                // Every descendant with a parent is checked, except tab pages themselves.
                foreach (Control control in All(form).Where(c => c.Parent != null && !(c is TabPage)))
                {
                    // A tab page gets its size from its tab control when shown.
                    Rectangle area = control.Parent is TabPage ? control.Parent.Parent.DisplayRectangle : control.Parent.ClientRectangle;
                    Assert.True(control.Width > 0 && control.Height > 0, form.Name + "." + control.Name);
                    // One pixel of slack is allowed on the right and bottom edges. In an area 300
                    // wide, Left 10 with Width 291 gives Right 301, which passes, while Right 302
                    // fails. Any negative Left or Top fails.
                    Assert.True(control.Right <= area.Width + 1 && control.Bottom <= area.Height + 1 && control.Left >= 0 && control.Top >= 0,
                        form.GetType().Name + "." + control.Name + " " + control.Bounds + " outside " + area);
                }
                // Manual placement at the origin fixes where the form appears on screen.
                form.StartPosition = FormStartPosition.Manual;
                form.Location = Point.Empty;
                form.Show();
                // Pumping the queue runs the handlers that Show posts, Load among them, before the
                // checks that follow.
                Application.DoEvents();
                // A form whose Load handler throws is closed again.
                Assert.True(form.Visible && !form.IsDisposed, form.GetType().Name + " did not stay open");
                string folder = Environment.GetEnvironmentVariable("CODA_FORMS_PNG");
                // The capture runs only when the variable is non-empty, and the folder is not
                // created here.
                if (!string.IsNullOrEmpty(folder))
                {
                    // A screenshot of the X display the form is shown on.
                    for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                    // The file is named after the form type, so a second form of the same type
                    // overwrites it.
                    string file = Path.Combine(folder, form.GetType().Name + ".png");
                    using (Bitmap bitmap = new Bitmap(form.ClientSize.Width, form.ClientSize.Height))
                    {
                        // Each control draws itself at its place in the client area (the form alone draws no children here).
                        form.DrawToBitmap(bitmap, new Rectangle(Point.Empty, form.ClientSize));
                        // Because All yields each parent before its children, children are drawn
                        // over their parents. Controls hidden themselves or under a hidden parent
                        // are skipped.
                        foreach (Control c in All(form).Where(c => c.Visible && (c.Parent == form || c.Parent.Visible)))
                        {
                            // Screen coordinates are turned back into form client coordinates so
                            // that a nested control lands at its full offset.
                            Point at = form.PointToClient(c.PointToScreen(Point.Empty));
                            c.DrawToBitmap(bitmap, new Rectangle(at, c.Size));
                        }
                        bitmap.Save(file, ImageFormat.Png);
                    }
                }
            }
        }

        /// <summary>
        /// Walks depth-first in pre-order, yielding each control before its descendants. The
        /// control passed in is not itself yielded.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        /// <summary>
        /// Tries two starting points: a folder that does not exist with no run name, and an
        /// existing empty folder named with a run it does not contain.
        /// </summary>
        [Fact]
        public void TheDataFileDialogOpensOnAFolderThatIsGoneOrHoldsNoRuns()
        {
            CommandProcessor cp = Program.CreateCommandProcessor(TextWriter.Null);
            // The N format gives 32 hex digits without hyphens, so each run of the test gets its
            // own folder.
            string empty = Path.Combine(Path.GetTempPath(), "coreda-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(empty);
            try
            {
                foreach (object[] start in new[] { new object[] { Path.Combine(empty, "GONE"), string.Empty }, new object[] { empty, "RUN1.D" } })
                {
                    // The constructor takes the processor, the start folder, the run name and an
                    // empty string.
                    using (Form form = (Form)Make("CoreDA.FormSelectDataFile", cp, start[0], start[1], string.Empty))
                    {
                        form.Show();
                        Application.DoEvents();
                        Assert.True(form.Visible && !form.IsDisposed, start[0] + " " + start[1]);
                        // With no run available to pick, OK must stay disabled while the dialog
                        // stays open.
                        Assert.False(form.Controls.Find("buttonOK", true).Single().Enabled);
                    }
                }
            }
            finally
            {
                // The folder is removed even when an assertion fails.
                Directory.Delete(empty, true);
            }
        }

        [Fact]
        public void TheQuantGlobalsDialogShowsTheStoredCurveFitAndWeighting()
        {
            QUANT_QDB_MEMMAP qdb = new QUANT_QDB_MEMMAP();
            // Linear through the origin (2) in the low byte, 1/x weighting (1) in the high byte, as SETUPCALIB stores them.
            qdb.env.defCurveFit = 0x0102;
            // The dialog reads env.defCurveFit when it is built, so the value is set before
            // construction.
            using (Form form = (Form)Make("CoreDA.FormQuantGlobals", string.Empty, string.Empty, qdb, false))
            {
                form.Show();
                Application.DoEvents();
                Assert.Equal(2, ((ComboBox)form.Controls.Find("comboBoxCurveFit", true).Single()).SelectedIndex);
                Assert.Equal(1, ((ComboBox)form.Controls.Find("comboBoxWeight", true).Single()).SelectedIndex);
            }
        }

        [Fact]
        public void DeletingSimTableRowsMovesUpTheRowsBelowThem()
        {
            using (Form form = (Form)Make("CoreDA.FormSIMGroupTable", Program.CreateCommandProcessor(TextWriter.Null)))
            {
                form.Show();
                Application.DoEvents();
                // The grid is found by control name. The menu item is a private field, so it is
                // read by reflection.
                FarPoint.Win.Spread.SheetView sheet = ((FarPoint.Win.Spread.FpSpread)form.Controls.Find("fpSpreadSimGrpTbl", true).Single()).ActiveSheet;
                // Column 1 of rows 1 to 4 gets 1.0, 2.0, 3.0 and 4.0.
                for (int row = 1; row <= 4; row++) sheet.Cells[row, 1].Value = (double)row;
                // The user selects rows 2 and 3 and picks Delete Rows.
                sheet.AddSelection(2, 1, 2, 1);
                ((ToolStripMenuItem)form.GetType().GetField("toolStripMenuItemDeleteRows", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).PerformClick();
                // Once rows 2 and 3 are removed, former row 4 moves up to row 2, so that cell
                // holds 4.0.
                Assert.Equal(4.0, Convert.ToDouble(sheet.Cells[2, 1].Value));
            }
        }

        [Fact]
        public void TheEightDialogsWithFormResourcesOpenLaidOut()
        {
            // Each EditInfo call below builds a fresh database, so the compound dialogs share no
            // quant state.
            CommandProcessor cp = Program.CreateCommandProcessor(TextWriter.Null);
            AssertLaidOut((Form)Make("CoreDA.FormQuantDBEdit2"));
            AssertLaidOut((Form)Make("CoreDA.FormEditCompounds1", EditInfo(cp), string.Empty));
            AssertLaidOut((Form)Make("CoreDA.FormEditCompounds2", EditInfo(cp), string.Empty));
            AssertLaidOut((Form)Make("CoreDA.FormEditCompounds3", EditInfo(cp), string.Empty));
            AssertLaidOut((Form)Make("CoreDA.FormCompoundList", EditInfo(cp), string.Empty));
            AssertLaidOut((Form)Make("CoreDA.FormPlotCalibrationCurve"));
            // The plots show the TIC of a run, as DRAW hands it on.
            string folder = Path.Combine(Path.GetTempPath(), "coreda-" + Guid.NewGuid().ToString("N"));
            try
            {
                // WriteRun builds a synthetic run. HGFILE loads it, and TIC stores its
                // chromatogram in the processor under T.
                cp.PerformCmd("HGFILE \"" + MacroJobsTests.WriteRun(folder, "STD1", 1) + "\"");
                cp.PerformCmd("TIC , T");
            }
            finally
            {
                // The folder is gone before the plot forms are built, so they work from the object
                // the processor already holds rather than from the file.
                Directory.Delete(folder, true);
            }
            OBJ_BASECLASS chromatogram;
            // The plots need T to exist, so a failed TIC stops the test here.
            Assert.True(cp.GetObject("T", out chromatogram));
            // The chromatogram is wrapped in a CONTAINER, and the remaining arguments are passed
            // through as they are.
            AssertLaidOut((Form)Make("CoreDA.FormAnnotate", cp, Make("DORMEREX.CoreDA+CONTAINER", chromatogram), 0, 0, "peak", 1, 10, 10, string.Empty));
            AssertLaidOut((Form)Make("CoreDA.FormInstrumentDataPlot", 1, "Window 1", chromatogram, cp));
        }
    }
}
