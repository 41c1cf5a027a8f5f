// Stands in for the grid suite's Excel exporter and workbook types (namespaces Infragistics.Win.UltraWinGrid.ExcelExport
// and Infragistics.Documents.Excel): writes the grid's shown columns and exported rows as one worksheet of an .xlsx
// package (inline strings), with the events the callers handle.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Text;

namespace Infragistics.Documents.Excel
{
    public enum PaperSize { Letter, A4 }

    public enum WorkbookFormat { Excel97To2003, Excel2007 }

    public class PrintOptions
    {
        public PaperSize PaperSize { get; set; }
    }

    public class Worksheet
    {
        public PrintOptions PrintOptions { get; } = new PrintOptions();
    }
}

namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
    using Infragistics.Documents.Excel;

    public class HeaderCellExportingEventArgs : EventArgs
    {
        public HeaderBase GridHeader { get; internal set; }
    }

    public class HeaderCellExportedEventArgs : EventArgs
    {
        public HeaderBase GridHeader { get; internal set; }
    }

    public class ExcelExportInitializeRowEventArgs : EventArgs
    {
        public UltraGridRow Row { get; internal set; }

        public bool SkipRow { get; set; }
    }

    public class BeginExportEventArgs : EventArgs
    {
        public Worksheet CurrentWorksheet { get; internal set; }
    }

    public class UltraGridExcelExporter : IDisposable
    {
        public event EventHandler<HeaderCellExportingEventArgs> HeaderCellExporting;

        public event EventHandler<HeaderCellExportedEventArgs> HeaderCellExported;

        public event EventHandler<ExcelExportInitializeRowEventArgs> InitializeRow;

        public event EventHandler<BeginExportEventArgs> BeginExport;

        /// <summary>
        /// The format argument is ignored: an .xlsx package is written even for Excel97To2003, for
        /// which the Infragistics exporter writes a binary .xls workbook. Only the first band is
        /// exported, with no child rows.
        /// </summary>
        public void Export(UltraGrid grid, string file, WorkbookFormat format)
        {
            var sheet = new Worksheet();
            BeginExport?.Invoke(this, new BeginExportEventArgs { CurrentWorksheet = sheet });
            UltraGridBand band = grid.DisplayLayout.Bands[0];
            var columns = band.Columns.Where(c => !c.Hidden).OrderBy(c => c.Header.VisiblePosition).ToList();
            var rows = new StringBuilder();
            rows.Append("<row r=\"1\">");
            foreach (UltraGridColumn column in columns)
            {
                HeaderCellExporting?.Invoke(this, new HeaderCellExportingEventArgs { GridHeader = column.Header });
                rows.Append(Cell(column.Header.Caption));
                HeaderCellExported?.Invoke(this, new HeaderCellExportedEventArgs { GridHeader = column.Header });
            }
            rows.Append("</row>");
            int r = 1;
            foreach (UltraGridRow row in grid.ExportRows().Where(x => !x.IsFilteredOut))
            {
                var args = new ExcelExportInitializeRowEventArgs { Row = row };
                InitializeRow?.Invoke(this, args);
                if (args.SkipRow)
                {
                    continue;
                }
                rows.AppendFormat("<row r=\"{0}\">", ++r);
                foreach (UltraGridColumn column in columns)
                {
                    // Every cell goes out as an inline string of its display text, so numbers and
                    // dates reach Excel as text, unlike the Infragistics exporter, which writes
                    // typed values.
                    rows.Append(Cell(row.Cells[column].Text));
                }
                rows.Append("</row>");
            }
            using (var zip = ZipFile.Open(file, ZipArchiveMode.Create))
            {
                Write(zip, "[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
                Write(zip, "_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                Write(zip, "xl/workbook.xml", "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"" + SecurityElement.Escape(band.Key) + "\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                Write(zip, "xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                Write(zip, "xl/worksheets/sheet1.xml", "<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>" + rows + "</sheetData><pageSetup paperSize=\"" + (sheet.PrintOptions.PaperSize == PaperSize.Letter ? 1 : 9) + "\"/></worksheet>");
            }
        }

        private static string Cell(string text)
        {
            return "<c t=\"inlineStr\"><is><t>" + SecurityElement.Escape(text ?? string.Empty) + "</t></is></c>";
        }

        private static void Write(ZipArchive zip, string name, string xml)
        {
            using (var writer = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
            {
                writer.Write("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>");
                writer.Write(xml);
            }
        }

        public void Dispose()
        {
        }
    }
}
