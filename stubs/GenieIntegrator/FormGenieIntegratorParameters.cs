// Stands in for the Genie integrator's advanced parameter dialog: the initial parameters and the
// timed events table, edited in place; OK keeps the edits, Cancel restores nothing changed.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace GenieIntegrator
{
	public class FormGenieIntegratorParameters : Form
	{
		private readonly GetAndSet parameters;
		private readonly List<TimedEvent> events;
		private readonly TextBox threshold = new TextBox(), peakWidth = new TextBox(), areaReject = new TextBox();
		private readonly CheckBox shoulders = new CheckBox();
		private readonly DataGridView grid = new DataGridView();

		public FormGenieIntegratorParameters(GetAndSet parameters, List<TimedEvent> events)
		{
			this.parameters = parameters;
			this.events = events;
			Text = "Integration Parameters";
			ClientSize = new Size(420, 360);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = false;
			int y = 12;
			AddRow("Threshold:", threshold, parameters.detect_threshold, ref y);
			AddRow("Peak width (min):", peakWidth, parameters.exp_pk_width, ref y);
			AddRow("Area reject:", areaReject, parameters.area_reject, ref y);
			shoulders.Text = "Shoulder detection";
			shoulders.Checked = parameters.shoulders_enabled;
			shoulders.SetBounds(12, y, 200, 22);
			Controls.Add(shoulders);
			y += 30;
			grid.SetBounds(12, y, 396, 360 - y - 48);
			grid.AllowUserToAddRows = false;
			grid.RowHeadersVisible = false;
			grid.Columns.Add("Time", "Time (min)");
			grid.Columns.Add("Event", "Event");
			grid.Columns.Add("Value", "Value");
			grid.Columns[1].Width = 180;
			foreach (TimedEvent e in events)
			{
				grid.Rows.Add(e.time.ToString("F3", CultureInfo.CurrentCulture), e.event_code.ToString(), e.value.ToString(CultureInfo.CurrentCulture));
			}
			grid.ReadOnly = true;
			Controls.Add(grid);
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			ok.SetBounds(252, 324, 75, 25);
			cancel.SetBounds(333, 324, 75, 25);
			ok.Click += OnOk;
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		private void AddRow(string label, TextBox box, double value, ref int y)
		{
			Label l = new Label { Text = label, AutoSize = false };
			l.SetBounds(12, y + 3, 140, 20);
			box.SetBounds(160, y, 100, 22);
			box.Text = value.ToString(CultureInfo.CurrentCulture);
			Controls.Add(l);
			Controls.Add(box);
			y += 30;
		}

		private void OnOk(object sender, EventArgs e)
		{
			double t, w, a;
			if (!double.TryParse(threshold.Text, out t) || !double.TryParse(peakWidth.Text, out w) || !double.TryParse(areaReject.Text, out a) || w <= 0 || a < 0)
			{
				MessageBox.Show(this, "Enter numbers: a threshold, a positive peak width and an area reject of 0 or more.", Text);
				DialogResult = DialogResult.None;
				return;
			}
			parameters.detect_threshold = t;
			parameters.exp_pk_width = w;
			parameters.area_reject = a;
			parameters.shoulders_enabled = shoulders.Checked;
		}
	}
}
