/*
 * Writes grid rows as delimited text to a caller-supplied TextWriter, driven by the band and row
 * callbacks of the base class. Each band that opens writes an optional band caption line, an
 * optional group caption line and a column caption line. Each of these lines is indented by one
 * delimiter per level already open. Each row line is indented one level less, then lists the
 * visible cell texts separated by the delimiter. Any value containing the delimiter is wrapped in
 * double quotes.
 */
using System;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid
{
    #region GridTextExporter

    #region SEE ALSO comments

    /// <summary>
    /// Grid exporter implementation that produces a text file.
    /// </summary>
    /// <seealso cref="Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid.GridExporter"/>

    #endregion

    public class GridTextExporter : GridTextExporterBase, Infragistics.Win.UltraWinGrid.IUltraGridExporter
    {
        /// <summary>
        /// Supplied by the caller and never flushed or closed in this class.
        /// </summary>
        private TextWriter m_writer;

        private string m_delimiter;

        public GridTextExporter(TextWriter writer, string delimiter)
        {
            m_writer = writer;
            m_delimiter = delimiter;
        }

        #region Helper Methods

        private void WriteDelimiter()
        {
            m_writer.Write(m_delimiter);
        }

        /// <summary>
        /// Quotes only when the content contains the delimiter. With delimiter "," the value 1,5 is
        /// written as "1,5" in quotes. A null or empty value is written as is.
        /// </summary>
        protected void WriteContent(string content)
        {
            if (!string.IsNullOrEmpty(content) && content.Contains(m_delimiter))
            {
                m_writer.Write("\"");
                m_writer.Write(content);
                m_writer.Write("\"");
            }
            else
                m_writer.Write(content);
        }

        #endregion

        #region GridTextExporterBase Overrides

        protected override void OnBeginBand(Infragistics.Win.UltraWinGrid.UltraGridBand band)
        {
            // At this point the band's first row has not been pushed yet, so Depth counts only the
            // enclosing levels. A top-level band header therefore gets no indent.
            if (band.HeaderVisible)
            {
                for (int i = 0; i < Depth; i++)
                {
                    WriteDelimiter();
                }
                WriteContent(band.Header.Caption);
                m_writer.WriteLine();
            }

            Infragistics.Win.UltraWinGrid.UltraGridColumn column = null;

            if (band.GroupHeadersVisible && 0 < band.Groups.Count)
            {
                for (int i = 0; i < Depth; i++)
                {
                    WriteDelimiter();
                }

		        // Group captions line up over the first column of each group, and the other
		        // columns in the group add only a delimiter. For groups A (two columns) and B (one
		        // column), the line is A,,B.
		        Infragistics.Win.UltraWinGrid.UltraGridGroup lastGroup = null;

                column = band.GetFirstVisibleCol(null, true);
                for ( ; null != column; column = column.GetRelatedVisibleColumn(Infragistics.Win.UltraWinGrid.VisibleRelation.Next))
                {
                    if (lastGroup != column.Group)
                    {
			            if (lastGroup != null)
            		        WriteDelimiter();

		                WriteContent(column.Group.Header.Caption);
		                lastGroup = column.Group;
		            }
		            else
		            {
		                WriteDelimiter();
		            }
                }
                m_writer.WriteLine();
            }

            for (int i = 0; i < Depth; i++)
            {
                WriteDelimiter();
            }
            // The first caption has no leading delimiter, and each later caption is preceded by
            // exactly one, matching the cell layout that OnRow writes.
            column = band.GetFirstVisibleCol(null, true);
            WriteContent(column.Header.Caption);
            column = column.GetRelatedVisibleColumn(Infragistics.Win.UltraWinGrid.VisibleRelation.Next);
            for ( ; null != column; column = column.GetRelatedVisibleColumn(Infragistics.Win.UltraWinGrid.VisibleRelation.Next))
            {
                WriteDelimiter();
                WriteContent(column.Header.Caption);
            }
            m_writer.WriteLine();
        }

        protected override void OnRow(Infragistics.Win.UltraWinGrid.UltraGridRow row)
        {
            // The base class pushes the row before calling OnRow, so Depth already includes it.
            // Using Depth - 1 aligns a top-level row, at Depth 1, with its headers, which were
            // written at Depth 0.
            for (int i = 0; i < Depth - 1; i++)
            {
                WriteDelimiter();
            }
            Infragistics.Win.UltraWinGrid.UltraGridColumn column = row.Band.GetFirstVisibleCol(null, true);
            OnContent(row.Cells[column]);
            column = column.GetRelatedVisibleColumn(Infragistics.Win.UltraWinGrid.VisibleRelation.Next);
            for ( ; null != column; column = column.GetRelatedVisibleColumn(Infragistics.Win.UltraWinGrid.VisibleRelation.Next))
            {
                WriteDelimiter();
                OnContent(row.Cells[column]);
            }
            m_writer.WriteLine();
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Overridable per-cell output, written as the cell's displayed text by default.
        /// </summary>
        protected virtual void OnContent(Infragistics.Win.UltraWinGrid.UltraGridCell cell)
        {
            WriteContent(cell.Text);
        }

        #endregion
    }

    #endregion
}
