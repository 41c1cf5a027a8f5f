/*
 * Prints a ReportViewer's local report by rendering it to EMF page images held in memory streams,
 * then drawing one image per printed page. PrintReport clears earlier pages, renders through the
 * CreateStream callback, which adds one MemoryStream per stream the renderer asks for, and calls
 * Print; OnBeginPrint then resets the page index and OnPrintPage draws the stream at that index,
 * stretched to the page bounds, until every stream is used.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using Microsoft.Reporting.WinForms;

namespace Agilent.MassSpectrometry.MSDChem
{
  public class RDLCReportDocument : PrintDocument
  {
    private int m_currentIndex;
    private List<Stream> m_streamList;
    private String m_strDocumentName;

    public RDLCReportDocument (String strDocumentName)
    {
      m_strDocumentName = strDocumentName;
      m_streamList = new List<Stream> ();
    }
    /// <summary>
    /// The document owns the page streams and disposes them along with itself.
    /// </summary>
    protected override void Dispose (Boolean disposing)
    {
      if (disposing)
      {
        for (int i = 0; i < m_streamList.Count; i++)
        {
          m_streamList[i].Dispose ();
        }
        m_streamList.Clear ();
      }
      base.Dispose (disposing);
    }

    public Stream CreateStream (String name, String fileNameExtension, Encoding encoding,
                    String mimeType, bool willSeek)
    {
      Stream stream = new MemoryStream ();
      m_streamList.Add (stream);
      return stream;
    }

    protected override void OnBeginPrint (PrintEventArgs e)
    {
      DefaultPageSettings.Landscape = false;
      DocumentName = m_strDocumentName;
      m_currentIndex = 0;
      base.OnBeginPrint (e);
    }

    protected override void OnPrintPage (PrintPageEventArgs e)
    {
      // Each stream is rewound before it is read, since it was written during rendering and may
      // already have been read by an earlier print of this document.
      m_streamList[m_currentIndex].Position = 0;
      using (Metafile pageImage = new Metafile (m_streamList[m_currentIndex]))
      {
        e.Graphics.DrawImage (pageImage, e.PageBounds);
        m_currentIndex++;
        e.HasMorePages = (m_currentIndex < m_streamList.Count);
      }
    }

    public void PrintReport (ReportViewer viewer)
    {
      const String deviceInfo = 
          "<DeviceInfo>" +
          "<OutputFormat>EMF</OutputFormat>" +
          "</DeviceInfo>";
      Warning[] warnings = null;
      // Rendering fills m_streamList through CreateStream. Pages held from an earlier call are
      // released first.
      for (int i = 0; i < m_streamList.Count; i++)
      {
        m_streamList[i].Dispose ();
      }
      m_streamList.Clear ();
      viewer.LocalReport.Render ("Image", deviceInfo,
        new CreateStreamCallback (CreateStream), out warnings);

      Print ();
    }
  }
}
