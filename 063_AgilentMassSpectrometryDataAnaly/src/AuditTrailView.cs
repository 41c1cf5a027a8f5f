using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Collections.Generic;
using Agilent.MassSpectrometry.Compliance;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.AuditTrailService
{
    public class AuditTrailView : IAuditTrailView, IDisposable
    {
        private string m_tempfile;
        private Stream m_stream;

        public AuditTrailView(IAuditTrailFile file)
        {
            m_tempfile = AuditTrailFile.GetTempFilePath();
            m_stream = new FileStream(m_tempfile, FileMode.Create, FileAccess.ReadWrite);

            file.SaveTo(m_stream);
        }


        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Nulling the stream lets Dispose run more than once; a failed delete is ignored.
                if (m_stream != null)
                {
                    m_stream.Dispose();
                    m_stream = null;
                }
               
                // remove the temp file
                try { File.Delete(m_tempfile); }
                catch { }
            }
        }
        #endregion


        #region IAuditTrailView Members
        /// <summary>
        /// Return all the entries in the filtered view. The filter is set with SetFilter(), default
        /// is "All entries", which means no filter has been set, and all entries in the file will be returned.
        /// </summary>
        public IAuditTrailEntry[] GetEntries()
        {
            return GetEntries<AuditTrailEntry>();
        }

        /// <summary>
        /// Each call rewinds and re-parses the whole temp file; the reader leaves the stream open
        /// so later calls can read it again.
        /// </summary>
        public T[] GetEntries<T>()
        { 
            // seek to the beginning of the stream (in case it was used for writing previously)
            m_stream.Position = 0;

            // create an XPath document based on the stream
            XPathDocument document = new XPathDocument(XmlReader.Create(m_stream, new XmlReaderSettings() { CloseInput = false }));
            // select all entries
            string xpath = "/AuditTrail/AuditTrailEntries/AuditTrailEntry";
            if (!string.IsNullOrEmpty(m_filter)) // empty = all
            {
                // The filter is inserted unchanged as an XPath predicate on each AuditTrailEntry
                // node, so it must be a valid predicate relative to that node, or Select throws.
                xpath += "[" + m_filter + "]"; // filter
            }

            List<T> entries = new List<T>();
            XPathNodeIterator entriesIt = document.CreateNavigator().Select(xpath);
            while (entriesIt.MoveNext())
            {
                AuditTrailEntry entry = new AuditTrailEntry();
                AuditTrailFile.ReadEntry(entriesIt.Current, entry);
                object o=null;
                if(typeof(T) == typeof(IAuditTrailEntry) || typeof(T) == typeof(AuditTrailEntry))
                {
                    o = entry;
                }
                else if(typeof(T) == typeof(Agilent.MassSpectrometry.Compliance.IAuditTrailEntry) || typeof(T) == typeof(Agilent.MassSpectrometry.Compliance.AuditTrailEntry))
                {
                    // For the compliance entry types, the same node is read a second time into an
                    // MHATENT; the entry parsed above is not used.
                    Agilent.MassSpectrometry.Compliance.IAuditTrailEntry ate = new MHATENT();
                    AuditTrailFile.ReadEntry(entriesIt.Current, ate);
                    o = ate;
                }
                else
                {
                    // Only thrown once a node matches; with no matching entries, any T returns an
                    // empty array.
                    throw new NotSupportedException();
                }
                entries.Add((T)o);
            }

            return entries.ToArray();
        }
        #endregion


        private string m_filter;
        public void SetFilter(string filter)
        { 
            // Null or empty selects all entries; it applies from the next GetEntries call.
            m_filter = filter;
        }
    }
}
