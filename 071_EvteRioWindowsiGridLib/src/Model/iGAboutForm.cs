/*
 * Sets the caption, fixed border and a label built from the grid assembly's name and version each
 * time ShowDialog(iGrid) runs, then shows the dialog over the grid's form, or unowned when grid is
 * null.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib {
	/// <summary>The About box of the grid (iGrid.About): the assembly name and version.</summary>
	public class iGAboutForm : Form {
		public void ShowDialog(iGrid grid) {
			Text = "About iGrid";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(300, 90);
			var name = typeof(iGrid).Assembly.GetName();
			Controls.Add(new Label { Text = name.Name + "\nVersion " + name.Version, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
			ShowDialog(grid == null ? null : grid.FindForm());
		}
	}
}
