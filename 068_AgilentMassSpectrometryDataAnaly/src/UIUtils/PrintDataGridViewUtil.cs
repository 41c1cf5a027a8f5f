using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing.Printing;
using System.Globalization;
using System.Drawing;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.Properties;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    /// <summary>
    /// Utility class to display and print DataGridView
    /// </summary>
    public sealed class PrintDataGridViewUtil
    {
        private PrintDataGridViewUtil()
        {
            // no need to instantiate this class
        }

        /// <summary>
        /// Print the given DataGridView
        /// </summary>
        /// <param name="grid">The DataGridView to print</param>
        /// <param name="displayDialogs">Specifies whether to use a PrintDialog box at the beginning of printing or not</param>
        /// <param name="documentName">Specifies the name of the document used while printing</param>
        /// <param name="printerSettings">Specifies the print settings to use when printing</param>
        /// <param name="pageSettings">Specifies the page settings to use when printing</param>
        public static void Print(DataGridView grid, bool displayDialogs, string documentName
            , PrinterSettings printerSettings, PageSettings pageSettings)
        {
            using (PrintDataGridViewDocument document = new PrintDataGridViewDocument(grid))
            {
                document.DocumentName = documentName;
                document.PrinterSettings = printerSettings;
                document.DefaultPageSettings = pageSettings;
                // Overrides any range in the given settings, so each print starts from all pages
                // unless the dialog changes it.
                document.PrinterSettings.PrintRange = PrintRange.AllPages;

                if (displayDialogs)
                {
                    using (PrintDialog pd = new PrintDialog())
                    {
                        pd.Document = document;
                        pd.AllowPrintToFile = true;
                        pd.AllowSomePages = true;
                        pd.UseEXDialog = true;
                        // The grid owns the dialog. Nothing prints if the user cancels.
                        if (DialogResult.OK == pd.ShowDialog(grid))
                        {
                            document.Print();
                        }
                    }
                }
                else
                {
                    document.Print();
                }
            }
        }

        /// <summary>
        /// Print Preview the give DataGridView
        /// </summary>
        /// <param name="grid">The DataGridView to print</param>
        /// <param name="documentName">Specifies the name of the document used while printing</param>
        /// <param name="printerSettings">Specifies the print settings to use when printing</param>
        /// <param name="pageSettings">Specifies the page settings to use when printing</param>
        public static void PrintPreview(DataGridView grid, string documentName
            , PrinterSettings printerSettings, PageSettings pageSettings)
        {
            using (PrintUtils.PrintPreviewDialog pd = new PrintUtils.PrintPreviewDialog())
            {
                using (PrintDataGridViewDocument document = new PrintDataGridViewDocument(grid))
                {
                    document.DocumentName = documentName;
                    document.DefaultPageSettings = pageSettings;
                    document.PrinterSettings = printerSettings;
                    document.PrinterSettings.PrintRange = PrintRange.AllPages;

                    pd.Document = document;

                    pd.StartPosition = FormStartPosition.CenterParent;
                    pd.ShowIcon = false;

                    // Sizes the preview to match the top-level window. When there is none, the
                    // root window found through the native ancestor lookup is used instead.
                    Control c = grid.TopLevelControl;
                    if (null != c)
                    {
                        pd.Size = c.Size;
                    }
                    else
                    {
                        // When the lookup returns no window, or its rectangle cannot be read, the
                        // dialog keeps its default size.
                        IntPtr handle  = PrintUtils.GetAncestor(grid.Handle, 2); // 2: ga_root
                        if (IntPtr.Zero != handle)
                        {
                            PrintUtils.RECT rect = new PrintUtils.RECT();
                            if (PrintUtils.GetWindowRect(new System.Runtime.InteropServices.HandleRef(grid, handle), out rect))
                            {
                                pd.Size = new System.Drawing.Size(rect.Right - rect.Left, rect.Bottom - rect.Top);
                            }
                        }
                    }

                    // ShowDialog gives focus to topmost window so we need to specify
                    // toplevel window as owner to show it top of toplevel.

                    pd.ShowDialog(grid.TopLevelControl);
                }
            }
        }
    }

    /// <summary>
    /// PintDocument implementation for DataGridView printing
    /// </summary>
    public sealed class PrintDataGridViewDocument : PrintDocument
    {
        private DataGridView m_grid;
        /// <summary>
        /// Null until the pages are laid out, and reset to null at the start and end of each job.
        /// TotalPages throws while it is null.
        /// </summary>
        private List<Page> m_pages;
        private Dictionary<int, int> m_columnWidths;
        private int m_currPage;

        /// <summary>
        /// Constructor for the print document instance
        /// </summary>
        /// <param name="grid"></param>
        public PrintDataGridViewDocument(DataGridView grid)
        {
            m_grid = grid;
        }

        /// <summary>
        /// Gets total page count
        /// </summary>
        public int TotalPages { get { return m_pages.Count; } }

        /// <summary>
        /// Gets current page
        /// </summary>
        public int CurrentPage { get { return m_currPage; } }

        /// <summary>
        /// Preparing page information
        /// </summary>
        /// <param name="e"></param>
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            // The layout is cleared so the next page request rebuilds it from the current grid and
            // page size.
            base.OnBeginPrint(e);
            Clear();
            if (PrintRange.SomePages == PrinterSettings.PrintRange && 0 < PrinterSettings.FromPage)
            {
                m_currPage = PrinterSettings.FromPage - 1;
            }
        }

        /// <summary>
        /// Initialize to calculate the available page data
        /// </summary>
        public void InitPages(Graphics graphics, Rectangle rect, int initialMargin)
        {
            m_pages = new List<Page>();
            m_columnWidths = new Dictionary<int, int>();

            float left  = rect.Left;
            float top   = rect.Top;
            float right = rect.Right;
            // Room is kept at the bottom for the page number line, which is the font height plus
            // 5.
            float bottom = rect.Bottom - m_grid.Font.Height - 5;

            float height = top;
            if (0 < initialMargin)
            {
                height = initialMargin;
            }

            // calculate the width needed for each column and
            // save them in the columns dictionary
            for (int iCol = 0; iCol < m_grid.Columns.Count; iCol++)
            {
                if (m_grid.Columns[iCol].Visible)
                {
                    float width = GetColumnWidth(iCol, graphics);
                    // Widths are measured once for each visible column and rounded up. For
                    // example, 41.2 becomes round(41.7), which is 42.
                    m_columnWidths.Add(iCol, (int)Math.Round(width + 0.5f));
                }
            }

            List<int> rows = new List<int>();

            if (m_grid.ColumnHeadersVisible)
            {
                // Row -1 stands for the column header row, and it is repeated at the top of every
                // page.
                rows.Add(-1);
                height += m_grid.ColumnHeadersHeight;
            }

            // A grid with no visible rows still produces header-only pages.
            if (0 == m_grid.Rows.GetRowCount(DataGridViewElementStates.Visible))
            {
                InitPages(rows.ToArray(), left, right);
                return;
            }

            // start calculateing which rows and columns should be displayed for each page
            for (int iRow = 0; iRow < m_grid.Rows.Count; iRow++)
            {
                if (!m_grid.Rows[iRow].Visible)
                {
                    continue;
                }

                int rowHeight = m_grid.Rows[iRow].Height;

                rows.Add(iRow);
                height += rowHeight;

                int nextRow = m_grid.Rows.GetNextRow(iRow, DataGridViewElementStates.Visible);
                // is this the last row or will the height of next row will exceed page height
                if (-1 == nextRow || height + m_grid.Rows[nextRow].Height > bottom) // if new row height is going to exceed the page height
                {
                    InitPages(rows.ToArray(), left, right);
                    rows.Clear(); // start a new row page
                    height = top;
                    if (m_grid.ColumnHeadersVisible)
                    {
                        rows.Add(-1); // add column header if needed
                        height += m_grid.ColumnHeadersHeight; // add column header height if needed
                    }
                }
            }
        }

        /// <summary>
        /// Splits one band of rows into pages of columns that fit between pageLeft and pageRight.
        /// The row header column, marked -1, appears only on the first tile of the band.
        /// </summary>
        private void InitPages(int[] rows, float pageLeft, float pageRight)
        {
            float width = pageLeft;
            List<int> columns = new List<int>();

            if (m_grid.RowHeadersVisible)
            {
                columns.Add(-1);
                width += m_grid.RowHeadersWidth;
            }

            // start calculating which columns should be displayed in this new page
            // the visible columns in display order (Mono's GetFirstColumn/GetNextColumn find none)
            List<DataGridViewColumn> visible = m_grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            DataGridViewColumn column = 0 < visible.Count ? visible[0] : null;
            while (null != column)
            {
                int colWidth = m_columnWidths[column.Index];

                // A column wider than the page still goes on a page by itself, and it overflows
                // the right edge.
                if (width + colWidth > pageRight) // if new tile width is causing the page to exceed limits
                {
                    // When the first column does not fit next to the row header, this emits a page
                    // with no data columns.
                    InitPage(rows, columns.ToArray());
                    columns.Clear();
                    columns.Add(column.Index);
                    width = pageLeft + colWidth;
                }
                else
                {
                    columns.Add(column.Index);
                    width += colWidth;
                }

                int next = visible.IndexOf(column) + 1;
                column = next < visible.Count ? visible[next] : null;
            }

            if (0 < columns.Count)
            {
                InitPage(rows, columns.ToArray());
            }
        }

        // initialize a Page instance with the rows and co1lumns to be displayed/printed
        private void InitPage(int[] rows, int[] columns)
        {
            Page page = new Page();
            m_pages.Add(page);

            for (int iRow = 0; iRow < rows.Length; iRow++)
            {
                List<Point> rowContent = new List<Point>();
                page.Rows.Add(rowContent);

                for (int iCol = 0; iCol < columns.Length; iCol++)
                {
                    // Each point holds X as the column index and Y as the row index, and -1 marks
                    // a header.
                    rowContent.Add(new Point(columns[iCol], rows[iRow]));
                }
            }
        }

        /// <summary>
        /// Clean up information used during printing.
        /// </summary>
        protected override void OnEndPrint(PrintEventArgs e)
        {
            base.OnEndPrint(e);
            Clear();
        }

        /// <summary>
        /// Physically print each page
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);

            PrintPage(e, 0, true);
            if (PrintRange.SomePages == PrinterSettings.PrintRange && m_currPage >= PrinterSettings.ToPage)
            {
                e.HasMorePages = false;
            }
        }

        /// <summary>
        /// Clear information used during printing.
        /// </summary>
        public void Clear()
        {
            m_pages = null;
            m_columnWidths = null;
            m_currPage = 0;
        }

        /// <summary>
        /// Print the current page
        /// </summary>
        /// <param name="e">PrintPageEventArgs to use in printing</param>
        /// <param name="marginY">Extra margin can be specified in y axis</param>
        /// <param name="printPageNumber">If true prints current page / total page number at bottom</param>
        public void PrintPage(PrintPageEventArgs e, int marginY, bool printPageNumber)
        {
            // ensure that page division calculations has been done before
            if (null == m_pages)
            {
                // cursor was not set as wait even though show wait cursor was set to true in PrintDocument
                using (new ShowWaitCursor(m_grid))
                {
                    InitPages(e.Graphics, e.MarginBounds, 0);
                }
                // a page range that starts past the last page prints the last page
                m_currPage = Math.Min(m_currPage, m_pages.Count - 1);
            }

            int y = e.MarginBounds.Top;
            if (0 < marginY)
            {
                y += marginY;
            }

            // Throws if m_currPage is already past the last page, for example when called again
            // after HasMorePages was false.
            Page pageToPrint = m_pages[m_currPage];
            for (int iRow = 0; iRow < pageToPrint.Rows.Count; iRow++)
            {
                int x = e.MarginBounds.Left;
                int height = 0;

                for (int iCol = 0; iCol < pageToPrint.Rows[iRow].Count; iCol++)
                {
                    Point p = pageToPrint.Rows[iRow][iCol];
                    Size size = DrawCell(e.Graphics, p.X, p.Y, x, y);
                    x += size.Width;
                    // The row height comes from the last cell in the row. All cells in a row share
                    // one height.
                    height = size.Height;
                }
                y += height;
            }

            if (printPageNumber)
            {
                using (StringFormat sf = new StringFormat())
                {
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Far;

                    // Page numbers are one-based, and the string is drawn centred at the foot of
                    // the margin area.
                    e.Graphics.DrawString(string.Format(CultureInfo.CurrentCulture, Resources.Label_PageNumber, m_currPage + 1, m_pages.Count)
                        , m_grid.Font, Brushes.Black, e.MarginBounds, sf);
                }
            }

            m_currPage++;
            // Telling the framework whether to request another page depends on the increment
            // above.
            e.HasMorePages = m_currPage < m_pages.Count;
        }

        /// <summary>
        /// Draws the cell at column c and row r, where -1 means a header, and returns its size so
        /// the caller can advance x and y. Cell types other than text, check box and header are
        /// left blank.
        /// </summary>
        private Size DrawCell(Graphics graphics, int c, int r, int x, int y)
        {
            int width = 0;
            int height = 0;
            DataGridViewCell cell = null;

            if (c < 0) // first column
            {
                width = m_grid.RowHeadersWidth;

                if (r < 0) // first row
                {
                    height = m_grid.ColumnHeadersHeight;

                    // leave an empty rect for the top-left most rect
                    // header has no border, fill it with header back color
                    using (Brush brush = new SolidBrush(m_grid.ColumnHeadersDefaultCellStyle.BackColor))
                    {
                        // The corner cell above the row headers gets only a fill, with no border
                        // and no text.
                        graphics.FillRectangle(brush, x, y, width, height);
                    }
                }
                else
                {
                    height = m_grid.Rows[r].Height;
                    cell = m_grid.Rows[r].HeaderCell;
                }
            }
            else
            {
                width = m_columnWidths[c];

                if (r < 0) // first row
                {
                    height = m_grid.ColumnHeadersHeight;
                    cell = m_grid.Columns[c].HeaderCell;
                }
                else
                {
                    height = m_grid.Rows[r].Height;
                    cell = m_grid.Rows[r].Cells[c];
                }
            }

            if (null != cell)
            {
                if (cell is DataGridViewHeaderCell)
                {
                    DrawCellText(graphics, cell, x, y, width, height);
                }
                else if (cell is DataGridViewTextBoxCell)
                {
                    DrawCellText(graphics, cell, x, y, width, height);
                }
                else if (cell is DataGridViewCheckBoxCell)
                {
                    DrawCellCheckbox(graphics, cell, x, y, width, height);
                }
            }

            return new Size(width, height);
        }

        private void DrawCellText(Graphics graphics, DataGridViewCell cell, int x, int y, int w, int h)
        {
            // what to write?
            object content = cell.RowIndex < 0 ? cell.Value : cell.FormattedValue; // Mono: a header cell has no formatted value
            // InheritedStyle resolves the cell, row, column and grid styles, so the printout
            // matches what is shown on screen.
            DataGridViewCellStyle style = cell.InheritedStyle;

            // draw boundary rects and fill in the inner of cells with proper fill colors
            DrawCellBackground(graphics, cell, x, y, w, h);

            if (null == content)
            {
                return;
            }

            using (Brush brush = new SolidBrush(style.ForeColor))
            {
                using (StringFormat stringFormat = CreateStringFormatFromStyle(style))
                {
                    Rectangle r = new Rectangle(x, y, w, h);

                    graphics.DrawString(content.ToString(), style.Font, brush, r, stringFormat);
                }
            }
        }

        private void DrawCellCheckbox(Graphics graphics, DataGridViewCell cell, int x, int y, int w, int h)
        {
            // what to write?
            object content = cell.Value;

            // draw boundary rects and fill in the inner of cells with proper fill colors
            DrawCellBackground(graphics, cell, x, y, w, h);

            CheckBoxState checkBoxState = CheckBoxState.UncheckedNormal;
            // A bool or check state value gives the matching state. Any other value, including
            // null, shows as mixed only for three-state cells.
            if (content is bool)
            {
                checkBoxState = (bool)content ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal;
            }
            else if (content is CheckState)
            {
                CheckState state = (CheckState)content;
                checkBoxState = CheckState.Checked == state ? CheckBoxState.CheckedNormal
                    : CheckState.Unchecked == state ? CheckBoxState.UncheckedNormal : CheckBoxState.MixedNormal;
            }
            else if (((DataGridViewCheckBoxCell)cell).ThreeState)
            {
                checkBoxState = CheckBoxState.MixedNormal;
            }
            else
            {
                checkBoxState = CheckBoxState.UncheckedNormal;
            }

            Size checkBoxSize;
            // The glyph size is measured on the grid's own graphics and not on the printer
            // graphics.
            using (Graphics grid = m_grid.CreateGraphics())
            {
                checkBoxSize = CheckBoxRenderer.GetGlyphSize(grid, checkBoxState); // use target control's graphics handle to get checbox size
            }
            // The glyph is rendered into a bitmap first and then centred in the cell.
            using (Bitmap checkBoxBitmap = new Bitmap(checkBoxSize.Width, checkBoxSize.Height))
            {
                using (Graphics tempGraphics = Graphics.FromImage(checkBoxBitmap))
                {
                    // draw the checkbox into the temporary control's graphics and convert to bitmap
                    CheckBoxRenderer.DrawCheckBox(tempGraphics, new Point(0, 0), checkBoxState); // Pick the appropriate checkbox
                }

                // draw checkbox into the target graphics
                graphics.DrawImage(checkBoxBitmap, x + w / 2 - checkBoxSize.Width / 2, y + h / 2 - checkBoxSize.Height / 2);
            }
        }

        private void DrawCellBackground(Graphics graphics, DataGridViewCell cell, int x, int y, int w, int h)
        {
            DataGridViewCellStyle style = cell.InheritedStyle;

            // Fill in the cell colors
            if (style.BackColor != Color.Empty && style.BackColor != SystemColors.Window)
            {
                using (Brush backBrush = new SolidBrush(style.BackColor))
                {
                    graphics.FillRectangle(backBrush, x, y, w, h);
                }
            }
            using (Pen gridPen = new Pen(m_grid.GridColor))
            {
                graphics.DrawRectangle(gridPen, x, y, w, h);
            }
        }

        private static StringFormat CreateStringFormatFromStyle(DataGridViewCellStyle style)
        {
            StringFormat sf = new StringFormat();

            switch (style.Alignment)
            {
                case DataGridViewContentAlignment.BottomCenter:
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Far;
                    break;
                case DataGridViewContentAlignment.BottomLeft:
                    sf.Alignment = StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Far;
                    break;
                case DataGridViewContentAlignment.BottomRight: // 1024
                    sf.Alignment = StringAlignment.Far;
                    sf.LineAlignment = StringAlignment.Far;
                    break;
                case DataGridViewContentAlignment.MiddleCenter: // 32
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;
                    break;
                case DataGridViewContentAlignment.MiddleLeft:
                    sf.Alignment = StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Center;
                    break;
                case DataGridViewContentAlignment.MiddleRight:
                    sf.Alignment = StringAlignment.Far;
                    sf.LineAlignment = StringAlignment.Center;
                    break;
                case DataGridViewContentAlignment.TopCenter: // 2
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Near;
                    break;
                case DataGridViewContentAlignment.TopLeft:
                    sf.Alignment = StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Near;
                    break;
                case DataGridViewContentAlignment.TopRight:
                    sf.Alignment = StringAlignment.Far;
                    sf.LineAlignment = StringAlignment.Near;
                    break;
            }

            // Text wraps only when wrapping is set explicitly. Otherwise it stays on one line and
            // overflow ends in an ellipsis.
            if (DataGridViewTriState.True != style.WrapMode)
            {
                sf.FormatFlags = StringFormatFlags.NoWrap;
                sf.Trimming = StringTrimming.EllipsisCharacter;
            }

            return sf;
        }

        private class Page
        {
            internal List<List<Point>> Rows = new List<List<Point>>();
        }

        #region Utility Private Methods

        private float GetColumnWidth(int columnIndex, Graphics g)
        {
            DataGridViewColumn column = m_grid.Columns[columnIndex];

            float width = GetTextCellWidth(column.HeaderCell, g);

            if (column is DataGridViewTextBoxColumn)
            {
                DataGridViewRowCollection rows = m_grid.Rows;
                for (int iRow = 0; iRow < rows.Count; iRow++)
                {
                    float rowWidth = GetTextCellWidth(rows[iRow].Cells[columnIndex], g);
                    if (width < rowWidth)
                    {
                        width = rowWidth;
                    }
                }
            }
            else if (column is DataGridViewCheckBoxColumn)
            {
                Size glyphSize = CheckBoxRenderer.GetGlyphSize(g, CheckBoxState.CheckedNormal);
                if (width < glyphSize.Width)
                {
                    width = glyphSize.Width;
                }

                glyphSize = CheckBoxRenderer.GetGlyphSize(g, CheckBoxState.UncheckedNormal);
                if (width < glyphSize.Width)
                {
                    width = glyphSize.Width;
                }
            }

            return width;
        }

        private static float GetTextCellWidth(DataGridViewCell cell, Graphics g)
        {
            object value = cell.RowIndex < 0 ? cell.Value : cell.FormattedValue; // Mono: a header cell has no formatted value
            DataGridViewCellStyle style = cell.InheritedStyle;

            if (null != value && null != style)
            {
                // Text is measured in the cell's own font. A cell with a null value or style
                // counts as zero width.
                return g.MeasureString(value.ToString(), style.Font).Width;
            }
            else
            {
                return 0;
            }
        }
        #endregion
    }
}
