using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib {
	/// <summary>
	/// Shows a drop-down control (the list of a combo cell, an auto-complete list) in a borderless
	/// window under a cell, and reports its closing: AfterDropDownHide tells whether the choice is
	/// cancelled. Clicking elsewhere closes it (HideOnDeactivate), committing or cancelling by the
	/// control's CommitOnHide.
	/// </summary>
	public class iGDropDownManager : IDisposable {
		private readonly iGrid fGrid;
		private Form fForm;
		private bool fCommitOnHide;
		public bool HideOnDeactivate = true;

		public iGDropDownManager(iGrid grid) { fGrid = grid; }

		public event EventHandler<AfterDropDownHideEventArgs> AfterDropDownHide;
		public event EventHandler BeforeDropDownShow;

		public bool IsDropDownFormVisible { get { return fForm != null && fForm.Visible; } }

		/// <summary>bounds is the cell in screen coordinates; the control opens below it, at least as wide.</summary>
		public void ShowDropDown(Rectangle bounds, IiGDropDownControl dropDownControl, Control control, bool activate, bool commitOnHide, TextRenderingHint textRenderingHint) {
			Show(bounds, control, activate, commitOnHide);
		}

		public void ShowDropDown(Rectangle bounds, IiGAutoCompleteControl autoCompleteControl, Control control, bool activate, bool commitOnHide, TextRenderingHint textRenderingHint) {
			Show(bounds, control, activate, commitOnHide);
		}

		private void Show(Rectangle bounds, Control control, bool activate, bool commitOnHide) {
			HideDropDown(true);
			if (BeforeDropDownShow != null) BeforeDropDownShow(this, EventArgs.Empty);
			fCommitOnHide = commitOnHide;
			fForm = new Form { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, TopMost = true };
			control.Dock = DockStyle.Fill;
			fForm.Controls.Add(control);
			AdjustSizeAndLocation(fGrid, bounds);
			fForm.Deactivate += Form_Deactivate;
			fForm.KeyPreview = true;
			fForm.KeyDown += Form_KeyDown;
			fForm.Show(fGrid.FindForm());
			if (activate) fForm.Activate();
		}

		public void AdjustSizeAndLocation(iGrid grid, Rectangle bounds) {
			if (fForm == null) return;
			Control control = fForm.Controls.Count > 0 ? fForm.Controls[0] : null;
			int height = control != null ? Math.Max(control.PreferredSize.Height, 20) : 100;
			fForm.Bounds = new Rectangle(bounds.Left, bounds.Bottom, Math.Max(bounds.Width, control != null ? control.PreferredSize.Width : 0), Math.Min(height, 200));
		}

		private void Form_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Escape) { HideDropDown(true); e.Handled = true; }
			else if (e.KeyCode == Keys.Enter) { HideDropDown(false); e.Handled = true; }
		}

		private void Form_Deactivate(object sender, EventArgs e) {
			if (HideOnDeactivate) HideDropDown(!fCommitOnHide);
		}

		public void ActivateDropDownWindow() { if (fForm != null) fForm.Activate(); }

		/// <summary>Closes the drop-down; cancel tells the grid to drop the choice.</summary>
		public void HideDropDown(bool cancel) {
			if (fForm == null) return;
			Form form = fForm;
			fForm = null;
			form.Deactivate -= Form_Deactivate;
			form.Controls.Clear();
			form.Close();
			form.Dispose();
			if (AfterDropDownHide != null) AfterDropDownHide(this, new AfterDropDownHideEventArgs { Cancel = cancel });
		}

		public void Dispose() { HideDropDown(true); }
	}
}
