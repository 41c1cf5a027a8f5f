/*
 * Lays out a grid's visible columns and displayed rows into pages and prints them or shows them in
 * a preview. Layout fills fColPages and fRowPages from the current page settings. CalcPageCount
 * and Document_BeginPrint both rerun Layout, so the page count and the printed pages come from the
 * same layout. Document_PrintPage then draws one page per call through DrawPage, advancing
 * fNextPage until the chosen range ends. The static helpers set the print range, show page setup
 * and check the margins for a PrintDocument.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib.Printing
{
  /// <summary>
  /// Prints an iGrid and shows its print preview. The visible columns (in display order) and the
  /// displayed rows are laid out on pages: rows run down the page under the column headers, and
  /// columns that do not fit across continue on further pages.
  /// </summary>
  public class iGPrintManager : Component
  {
    private iGrid fGrid;
    private readonly PrintDocument fDocument = new PrintDocument();
    /// <summary>
    /// Each array holds the grid column indexes for one page width, in display order.
    /// </summary>
    private List<int[]> fColPages;
    /// <summary>
    /// Each array holds the grid row indexes that fit on one page height.
    /// </summary>
    private List<int[]> fRowPages;
    /// <summary>
    /// Zero-based index of the next page to draw; it is set in BeginPrint and advanced after each
    /// PrintPage.
    /// </summary>
    private int fNextPage;

    public iGPrintManager()
    {
      // The handlers are attached once, so every print run lays out the grid again before its
      // first page.
      fDocument.BeginPrint += Document_BeginPrint;
      fDocument.PrintPage += Document_PrintPage;
    }

    public iGPrintManager(iGrid grid) : this() { fGrid = grid; }

    public iGrid Grid { get { return fGrid; } set { fGrid = value; } }
    public iGPrintPreviewSettings PrintPreviewSettings { get; } = new iGPrintPreviewSettings();
    public iGUIStrings UIStrings { get; } = new iGUIStrings();

    /// <summary>Shows the print preview of the grid.</summary>
    public void PrintPreview()
    {
      SetupPrintRanges(fDocument, CalcPageCount());
      using (iGPrintPreviewDialog dialog = new iGPrintPreviewDialog(fDocument, CalcPageCount, PrintPreviewSettings, UIStrings))
        dialog.ShowDialog(fGrid == null ? null : fGrid.FindForm());
    }

    /// <summary>The number of pages the grid takes with the document's page settings.</summary>
    public int CalcPageCount()
    {
      // The grid must be set, because a Graphics object is created from it.
      using (Graphics g = fGrid.CreateGraphics())
        Layout(g, fDocument.DefaultPageSettings);
      // Pages multiply: 3 column groups and 4 row groups give 12 pages.
      return Math.Max(1, fColPages.Count * fRowPages.Count);
    }

    /// <summary>The printable part of the page; a US Letter page with 1 inch margins where no printer is installed.</summary>
    private static Rectangle MarginBounds(PageSettings ps)
    {
      Rectangle b;
      Margins m;
      try
      {
        b = ps.Bounds;
        m = ps.Margins;
      }
      catch (InvalidPrinterException)
      {
        // Page units are hundredths of an inch, so this is 8.5 by 11 inches with 1 inch margins.
        b = new Rectangle(0, 0, 850, 1100);
        m = new Margins(100, 100, 100, 100);
      }
      // With the fallback values this gives (100, 100, 650, 900).
      return new Rectangle(b.Left + m.Left, b.Top + m.Top, b.Width - m.Left - m.Right, b.Height - m.Top - m.Bottom);
    }

    private int HeaderHeight { get { return fGrid.Font.Height + 6; } }

    /// <summary>Splits the visible columns into page-wide groups and the displayed rows into page-high groups.</summary>
    private void Layout(Graphics g, PageSettings ps)
    {
      Rectangle area = MarginBounds(ps);
      List<iGCol> cols = new List<iGCol>();
      foreach (iGCol col in fGrid.Cols) if (col.Visible) cols.Add(col);
      // Sorting by Order gives display order, while Index is stored because later lookups use
      // Cols[index].
      cols.Sort((a, b) => a.Order.CompareTo(b.Order));
      fColPages = new List<int[]>();
      List<int> current = new List<int>();
      int width = 0;
      foreach (iGCol col in cols)
      {
        // A column wider than the page still gets a group of its own, because a break happens only
        // when the group is not empty. With a 650 wide area and columns of 300, 300 and 200, the
        // groups are [0,1] and [2].
        if (current.Count > 0 && width + col.Width > area.Width) { fColPages.Add(current.ToArray()); current.Clear(); width = 0; }
        current.Add(col.Index);
        width += col.Width;
      }
      // With no visible columns, one empty group is still added, so the count of column groups is
      // at least 1.
      if (current.Count > 0 || fColPages.Count == 0) fColPages.Add(current.ToArray());

      fRowPages = new List<int[]>();
      current.Clear();
      // Every row page starts below a repeated header, so its height budget starts at the header
      // height.
      int height = HeaderHeight;
      for (int r = 0; r < fGrid.Rows.Count; r++)
      {
        iGRowData rd = fGrid.GetRowData(r);
        // Rows that are hidden, under a collapsed parent or filtered out are left off the pages.
        if (!fGrid.IsRowVisibleInternal(rd.Visible, rd.VisibleParentExpanded, rd.VisibleFiltered)) continue;
        if (current.Count > 0 && height + rd.Height > area.Height) { fRowPages.Add(current.ToArray()); current.Clear(); height = HeaderHeight; }
        current.Add(r);
        height += rd.Height;
      }
      if (current.Count > 0 || fRowPages.Count == 0) fRowPages.Add(current.ToArray());
    }

    private void Document_BeginPrint(object sender, PrintEventArgs e)
    {
      using (Graphics g = fGrid.CreateGraphics())
        Layout(g, fDocument.DefaultPageSettings);
      // FromPage is one-based and fNextPage is zero-based, so it is reduced by one.
      fNextPage = fDocument.PrinterSettings.PrintRange == PrintRange.SomePages ? fDocument.PrinterSettings.FromPage - 1 : 0;
    }

    private void Document_PrintPage(object sender, PrintPageEventArgs e)
    {
      int pageCount = fColPages.Count * fRowPages.Count;
      // ToPage is capped at the real page count, so a range past the end stops at the last page.
      int last = fDocument.PrinterSettings.PrintRange == PrintRange.SomePages ? Math.Min(fDocument.PrinterSettings.ToPage, pageCount) : pageCount;
      DrawPage(e.Graphics, e.MarginBounds, fNextPage);
      fNextPage++;
      e.HasMorePages = fNextPage < last;
    }

    /// <summary>Draws page pageIndex (rows first, then column groups): the headers, then each row's cells.</summary>
    private void DrawPage(Graphics g, Rectangle area, int pageIndex)
    {
      // Row groups vary fastest. With 3 row groups, page 4 uses column group 1 and row group 1.
      int[] cols = fColPages[pageIndex / fRowPages.Count];
      int[] rows = fRowPages[pageIndex % fRowPages.Count];
      Font font = fGrid.Font;
      using (StringFormat sf = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap })
      using (Pen pen = new Pen(Color.Gray))
      {
        int x = area.Left, y = area.Top;
        foreach (int c in cols)
        {
          iGCol col = fGrid.Cols[c];
          Rectangle r = new Rectangle(x, y, col.Width, HeaderHeight);
          g.FillRectangle(Brushes.Gainsboro, r);
          g.DrawRectangle(pen, r);
          // The text is inset 2 pixels on each side, centered vertically, kept to one line and
          // trimmed with an ellipsis.
          g.DrawString(col.Text ?? "", font, Brushes.Black, Rectangle.Inflate(r, -2, 0), sf);
          x += col.Width;
        }
        y += HeaderHeight;
        foreach (int rowIndex in rows)
        {
          int h = fGrid.Rows[rowIndex].Height;
          x = area.Left;
          foreach (int c in cols)
          {
            iGCol col = fGrid.Cols[c];
            Rectangle r = new Rectangle(x, y, col.Width, h);
            g.DrawRectangle(pen, r);
            iGCell cell = fGrid.Cells[rowIndex, c];
            if (cell.EffectiveType == iGCellType.Check)
            {
              // The box is 13 pixels, or the row height minus 2 if that is smaller, and it is
              // centered in the cell.
              int s = Math.Min(13, h - 2);
              // The box is drawn checked only when the value is a bool that is true.
              ControlPaint.DrawCheckBox(g, r.Left + (r.Width - s) / 2, r.Top + (h - s) / 2, s, s, cell.Value is bool && (bool)cell.Value ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
            }
            else
              g.DrawString(cell.Text ?? "", font, Brushes.Black, Rectangle.Inflate(r, -2, 0), sf);
            x += col.Width;
          }
          y += h;
        }
      }
    }

    /// <summary>Lets the print dialog offer pages 1 to pageCount.</summary>
    internal static void SetupPrintRanges(PrintDocument document, int pageCount)
    {
      PrinterSettings ps = document.PrinterSettings;
      ps.MinimumPage = 1;
      ps.MaximumPage = Math.Max(1, pageCount);
      ps.FromPage = 1;
      // By default the range covers every page.
      ps.ToPage = ps.MaximumPage;
    }

    /// <summary>The page setup dialog for the document.</summary>
    internal static DialogResult PageSetup(PrintDocument document)
    {
      // The dialog edits the document's page settings and returns the user's choice.
      using (PageSetupDialog dialog = new PageSetupDialog { Document = document })
        return dialog.ShowDialog();
    }

    /// <summary>Whether the margins leave the page inside the printer's printable area.</summary>
    internal static bool GetIsDocInPrintableArea(PrintDocument document)
    {
      PageSettings ps = document.DefaultPageSettings;
      RectangleF printable = ps.PrintableArea;
      Margins m = ps.Margins;
      // The margins are compared with the printable area's edges, in the page's own units.
      return m.Left >= printable.Left && m.Top >= printable.Top
        && ps.Bounds.Width - m.Right <= printable.Right && ps.Bounds.Height - m.Bottom <= printable.Bottom;
    }
  }
}
