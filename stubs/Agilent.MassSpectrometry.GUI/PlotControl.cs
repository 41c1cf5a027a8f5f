// Stands in for the data-system plot control: a control holding a grid of panes (one by default),
// each drawn by Pane.Draw; PrintPage draws them into a printer page.
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.GUI.Plot
{
    public class PlotControl : Control, System.ComponentModel.ISupportInitialize
    {
        private Pane[,] panes;
        private int rows = 1, columns = 1;

        public PlotControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            panes = new Pane[,] { { new Pane(this) } };
        }

        public PaneCollection Panes { get { return new PaneCollection(panes); } }

        /// <summary>The rectangle the plot is drawn into on screen (what a printed or exported page scales).</summary>
        public Rectangle DrawingRectangle { get { return ClientRectangle; } }

        public void BeginInit() { }

        public void EndInit() { }

        public int NumRowsPerPage { get { return rows; } set { rows = value < 1 ? 1 : value; Rebuild(); } }

        public int NumColumnsPerPage { get { return columns; } set { columns = value < 1 ? 1 : value; Rebuild(); } }

        private void Rebuild()
        {
            Pane[,] old = panes;
            panes = new Pane[rows, columns];
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < columns; c++)
                    panes[r, c] = r < old.GetLength(0) && c < old.GetLength(1) ? old[r, c] : new Pane(this);
            Invalidate();
        }

        public void PrintPage(Graphics g, Rectangle bounds, int row, int column)
        {
            DrawPanes(g, bounds);
        }

        /// <summary>Draws the page of panes at the page row and column into bounds (the stand-in lays all panes on
        /// one page), on the control's background when fillBackground is set.</summary>
        public void DrawPageTo(Graphics g, Rectangle bounds, int row, int column, bool fillBackground)
        {
            if (fillBackground)
            {
                using (Brush b = new SolidBrush(BackColor))
                    g.FillRectangle(b, bounds);
            }
            DrawPanes(g, bounds);
        }

        /// <summary>The pane under a control point and the part of it: title strip, plot area or axes.</summary>
        public HitTestInfo HitTest(Point pt)
        {
            Rectangle client = ClientRectangle;
            int w = client.Width / columns, h = client.Height / rows;
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < columns; c++)
                {
                    Rectangle cell = new Rectangle(client.Left + c * w, client.Top + r * h, w, h);
                    if (!cell.Contains(pt))
                        continue;
                    HitTestType type = pt.Y < cell.Top + 20 ? HitTestType.Title
                        : Rectangle.FromLTRB(cell.Left + 40, cell.Top + 20, cell.Right - 10, cell.Bottom - 20).Contains(pt) ? HitTestType.PlotArea : HitTestType.Axis;
                    return new HitTestInfo(panes[r, c], type);
                }
            return new HitTestInfo(null, HitTestType.None);
        }

        private void DrawPanes(Graphics g, Rectangle bounds)
        {
            int w = bounds.Width / columns, h = bounds.Height / rows;
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < columns; c++)
                    panes[r, c].Draw(g, new Rectangle(bounds.Left + c * w, bounds.Top + r * h, w, h), Font);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawPanes(e.Graphics, ClientRectangle);
        }
    }

    /// <summary>The control's panes by row and column.</summary>
    public class PaneCollection
    {
        private readonly Pane[,] m_panes;

        public PaneCollection(Pane[,] panes) { m_panes = panes; }

        public int RowCount { get { return m_panes.GetLength(0); } }

        public int ColumnCount { get { return m_panes.GetLength(1); } }

        public Pane this[int row, int column] { get { return m_panes[row, column]; } }
    }

    /// <summary>Copies a pane's drawing to the clipboard as a bitmap.</summary>
    public static class PaneDataObject
    {
        public static void PutPaneImageOnClipboard(Pane pane)
        {
            Size size = pane.PlotControl != null ? pane.PlotControl.Size : new Size(400, 300);
            using (Bitmap bmp = new Bitmap(System.Math.Max(size.Width, 1), System.Math.Max(size.Height, 1)))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    pane.Draw(g, new Rectangle(Point.Empty, bmp.Size), SystemFonts.DefaultFont);
                }
                Clipboard.SetImage(bmp);
            }
        }
    }
}
