/*
 * Serves lines from a caller-supplied StreamReader through ITextLineServer; GetLine returns false
 * once ReadLine yields null at end of stream, and ResetToBeginning seeks the underlying stream to
 * its start.
 */
using System;
using System.IO;
using System.Drawing.Printing;

namespace Agilent.MassSpectrometry.MSDChem
{
  public class StreamPrintDocument : PrintDocument, ITextLineServer
  {
    private StreamReader m_streamReader;
    public StreamPrintDocument (StreamReader streamReader)
    {
      m_streamReader = streamReader;
    }
    public bool GetLine (out String strTextLine)
    {
      strTextLine = m_streamReader.ReadLine ();
      return strTextLine != null;
    }
    public void ResetToBeginning()
    {
      m_streamReader.BaseStream.Seek (0, SeekOrigin.Begin);
    }
  }
}
