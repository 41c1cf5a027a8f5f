/*
 * Opens a CEF file through CefFileReaderImp, from a path or from a caller's stream, and hands out
 * its compounds one at a time. The instrument type is read once during construction and cached for
 * the GCQTOF check. Compound reading and disposal are passed straight to the reader.
 */
#region Using Directives
using System;
using System.IO;
#endregion
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CefFileIO
{
    internal sealed class CefFile : ICefFile, IDisposable
    {
        private CefFileReaderImp mFileReader;
        private String mFullFileName;
        private String instrumentType;

        public CefFile(String fullFileName)
        {
            mFullFileName = fullFileName;

            mFileReader = new CefFileReaderImp(fullFileName);
            // Read once here and cached, so later GCQTOF checks do not query the reader again.
            instrumentType = ReadInstrumentType();
        }

        public CefFile(String fullFileName, Stream stream)
        {
            mFullFileName = fullFileName;

            mFileReader = new CefFileReaderImp(fullFileName, stream);
            instrumentType = ReadInstrumentType();
        }

        private String ReadInstrumentType()
        {
            String instrumentType;
            instrumentType = mFileReader.GetInstrumentType();
            return instrumentType;
        }
        public bool GCQTOF
        {
            get
            {
                // Exact, case-sensitive match; a null or differently cased instrument type gives
                // false.
                return (instrumentType == "GCQTOF");
            }
        }
        #region ICefFile members
        public ICefCompound GetNextCompound()
        {
            return mFileReader.GetNextCompound();
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // The reader owns the file or stream, so releasing it is left to the reader's Dispose.
            mFileReader.Dispose();
        }

        #endregion
    }
}
