/*
 * Checks the audit trail dialog against a small in-memory AuditTrailDataSet handed out by a fake
 * IAuditTrail. It covers the visible columns, the row order, the row count in the status strip,
 * the text export, and which comment cells can be edited. The fake logs lock and unlock calls, so
 * the test can show that the trail is locked once and then unlocked once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid;
using Xunit;

namespace QuantUI.Tests
{
    public class GridTests
    {
        /// <summary>
        /// Fills every column of an entry, using a fixed user, reason and success flag and leaving
        /// the id, name, time, action and session flag to the caller.
        /// </summary>
        private static void AddEntry(AuditTrailDataSet set, string id, string name, DateTime time, string action, bool inSession)
        {
            AuditTrailDataSet.EntryRow row = set.Entry.NewEntryRow();
            row.ID = id;
            row.Name = name;
            row.User = "analyst";
            row.Time = time;
            row.Action = action;
            row.Reason = "review";
            row.Succeeded = true;
            row.InSession = inSession;
            set.Entry.AddEntryRow(row);
        }

        [Fact]
        public void AuditTrailDialog_shows_the_locked_entries_by_time_and_lets_only_session_comments_be_edited()
        {
            var set = new AuditTrailDataSet();
            // Entries are added out of time order, and only the latest one belongs to the current
            // session.
            AddEntry(set, "3", "SetCompoundAttribute", new DateTime(2020, 3, 5, 14, 7, 0), "Set RT of Caffeine to 2.5", true);
            AddEntry(set, "1", "OpenBatch", new DateTime(2020, 3, 5, 9, 0, 0), "Open batch Batch1", false);
            AddEntry(set, "2", "AnalyzeBatch", new DateTime(2020, 3, 5, 10, 30, 0), "Analyze batch", false);
            var calls = new List<string>();
            IAuditTrail trail = Fake<IAuditTrail>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["LockAuditTrail"] = a => { calls.Add("lock"); return set; },
                ["UnlockAuditTrail"] = a => { calls.Add("unlock"); return null; },
            });

            string[] headers = null, names = null, count = null, csv = null;
            bool editSession = false, editOld = true;
            using (var dialog = new AuditTrailDialog(trail))
            {
                FileDialogTests.WhenShown(form =>
                {
                    Application.DoEvents();
                    var view = FileDialogTests.Find<DataGridView>(form, "m_view");
                    headers = view.Columns.Cast<DataGridViewColumn>().Select(c => c.Name).ToArray();
                    names = Enumerable.Range(0, view.RowCount).Select(i => (string)view.Rows[i].Cells["Name"].Value).ToArray();
                    count = form.Controls.OfType<StatusStrip>().Single().Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                    // the export the dialog's Export item writes for a .csv file
                    var writer = new System.IO.StringWriter();
                    // All rows are written comma-separated to a string, which is then split into
                    // lines; RemoveEmptyEntries drops the trailing empty line.
                    new GridTextExporter(writer, ",").Export(FileDialogTests.Find<AuditTrailGrid>(form, "m_grid"), GridExportMode.AllRows);
                    csv = writer.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                    // After sorting by time, row 2 is the in-session entry. Its edit is cancelled
                    // and ended so the grid leaves edit mode before the next cell is tried.
                    view.CurrentCell = view.Rows[2].Cells["Comment"];
                    editSession = view.BeginEdit(false);
                    view.CancelEdit();
                    view.EndEdit();
                    // Row 0 is the oldest entry and is not in the session.
                    view.CurrentCell = view.Rows[0].Cells["Comment"];
                    editOld = view.BeginEdit(false);
                    form.Close();
                });
                // Closing the form without setting a result makes ShowDialog return Cancel.
                Assert.Equal(DialogResult.Cancel, dialog.ShowDialog());
            }

            // ID and Exception are hidden by the designer; the rows are sorted by time
            Assert.Equal(new[] { "Name", "User", "Time", "Action", "Reason", "Comment", "Succeeded", "Message", "InSession" }, headers);
            Assert.Equal(new[] { "OpenBatch", "AnalyzeBatch", "SetCompoundAttribute" }, names);
            // One status item ends with the row count.
            Assert.Contains(count, t => t != null && t.EndsWith(": 3"));
            // A header line plus one line per entry.
            Assert.Equal(4, csv.Length);
            Assert.StartsWith("Audit trail column name,", csv[0]);
            // csv[2] is the second entry by time, showing that the export keeps the sorted order.
            Assert.StartsWith("AnalyzeBatch,analyst,", csv[2]);
            Assert.True(editSession);
            Assert.False(editOld);
            Assert.Equal(new[] { "lock", "unlock" }, calls);
        }
    }
}
