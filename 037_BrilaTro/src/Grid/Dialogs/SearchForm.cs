using System;
using System.Windows.Forms;

namespace BrilaTro.Grid.Dialogs
{
    /// <summary>
    /// Asks for the text to find in the grid (Ctrl+F, F3 without a text). It shows itself from the
    /// constructor; on OK the grid keeps the text in TextToFind and moves to the first matching row
    /// from the current one; F3 and Shift+F3 then find the next and previous ones.
    /// </summary>
    public partial class SearchForm : Form
    {
        private readonly Grid _grid;

        public SearchForm(Grid grid)
        {
            _grid = grid;
            InitializeComponent();
            tbText.Text = grid.TextToFind;
            tbText.SelectAll();

            if (ShowDialog(grid.FindForm()) != DialogResult.OK)
                return;

            _grid.TextToFind = tbText.Text;
            if (!string.IsNullOrWhiteSpace(_grid.TextToFind))
                _grid.SearchTextToFind(1, 0);
            _grid.Invalidate();
        }
    }
}
