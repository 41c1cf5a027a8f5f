/*
 * Writes grid rows as XML to a caller-supplied XmlWriter. Document begin and end open and close a
 * root element named from the constructor argument. The band callbacks write nothing, so rows of
 * nested bands appear as sibling elements under the root, in the order the grid visits them. Each
 * row becomes an element named after its band, containing one element per visible column with the
 * cell text. Those column elements are wrapped in group elements when the band shows group
 * headers.
 */
using System;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid
{
    #region GridXmlExporter

    #region SEE ALSO comments

    /// <summary>
    /// Grid exporter implementation that produces an XML file.
    /// </summary>
    /// <seealso cref="Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid.GridExporter"/>

    #endregion

    public class GridXmlExporter : GridTextExporterBase
    {
        public GridXmlExporter(XmlWriter writer, string rootElement)
        {
            m_writer = writer;

            m_rootElement = rootElement;
        }

        #region Helper Methods

        /// <summary>
        /// Uses the caption, or the key when the caption is empty, then escapes characters not
        /// allowed in XML names. For example, Peak Area becomes Peak_x0020_Area.
        /// </summary>
        private static string GetElementKey(string caption, string key)
        {
            string temp = caption;

            if (0 == temp.Length)
                temp = key;

            return System.Xml.XmlConvert.EncodeLocalName(temp);
        }

        #endregion

        #region GridTextExporterBase Overrides

        protected override void OnBeginDocument()
        {
            m_writer.WriteStartDocument();
            m_writer.WriteStartElement(GetElementKey(m_rootElement, String.Empty));
        }

        protected override void OnEndDocument()
        {
            m_writer.WriteEndElement();
            m_writer.WriteEndDocument();
        }

        protected override void OnBeginBand(Infragistics.Win.UltraWinGrid.UltraGridBand band)
        {
        }

        protected override void OnEndBand(Infragistics.Win.UltraWinGrid.UltraGridBand band)
        {
        }

        protected override void OnRow(Infragistics.Win.UltraWinGrid.UltraGridRow row)
        {
            m_writer.WriteStartElement(GetElementKey(row.Band.Header.Caption, row.Band.Key));
            Infragistics.Win.UltraWinGrid.UltraGridGroup group = null;
            for (Infragistics.Win.UltraWinGrid.UltraGridColumn column = row.Band.GetFirstVisibleCol(null, true); null != column; column = column.GetRelatedVisibleColumn(Infragistics.Win.UltraWinGrid.VisibleRelation.Next))
            {
                // Consecutive columns of the same group share one group element. A change of group
                // closes the previous group element and opens a new one. The last group element is
                // closed after the loop, before the row element.
                if (row.Band.GroupHeadersVisible)
                {
                    if (group != column.Group)
                    {
			            if (group != null)
                            m_writer.WriteEndElement();

                        group = column.Group;

                        m_writer.WriteStartElement(GetElementKey(group.Header.Caption, group.Key));
                    }
                }

                m_writer.WriteElementString(GetElementKey(column.Header.Caption, column.Key), row.Cells[column].Text);
            }
            if (group != null)
                m_writer.WriteEndElement();
            m_writer.WriteEndElement();
        }

        #endregion

        #region Member Variables

        private XmlWriter m_writer;

        private string m_rootElement;

        #endregion
    }

    #endregion
}
