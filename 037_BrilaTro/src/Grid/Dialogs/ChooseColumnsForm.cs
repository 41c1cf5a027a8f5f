using System;
using System.Linq;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;

namespace BrilaTro.Grid.Dialogs
{
    /// <summary>
    /// Lists the grid's columns in display order with a check for each visible one; OK shows the
    /// checked columns and hides the others.
    /// </summary>
    public partial class ChooseColumnsForm : Form
    {
        private readonly Grid _grid;
        private readonly iGCol[] _cols;

        public ChooseColumnsForm(Grid grid)
        {
            _grid = grid;
            InitializeComponent();

            _cols = grid.Cols.Cast<iGCol>().OrderBy(c => c.Order).ToArray();
            foreach (var col in _cols)
                clbColumns.Items.Add(string.IsNullOrWhiteSpace(col.Text?.ToString()) ? col.Key : col.Text, col.Visible);
        }

        private void BtAllClick(object sender, EventArgs e)
        {
            for (int i = 0; i < clbColumns.Items.Count; i++)
                clbColumns.SetItemChecked(i, true);
        }

        private void BtOkClick(object sender, EventArgs e)
        {
            _grid.BeginUpdate();
            for (int i = 0; i < _cols.Length; i++)
                _cols[i].Visible = clbColumns.GetItemChecked(i);
            _grid.EndUpdate();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
