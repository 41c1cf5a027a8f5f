/*
 * Keeps the open batch files keyed by a short ID, giving each newly opened file the lowest free ID
 * and disposing files as they are removed, cleared or the collection is disposed. Every member
 * locks the object passed in at construction, and Add hands that same object to each BatchFile, so
 * the collection and its files share one lock. Add stores a file only when its construction
 * reports no exception.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using System.Collections;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class  BatchFiles : IEnumerable<BatchFile>
    {
        /// <summary>
        /// Supplied by the caller and passed on to every BatchFile created in Add.
        /// </summary>
        object lockObject;
        ICompliance m_compliance;
        Dictionary<short, BatchFile> batchFiles;
        
        internal BatchFiles(object lockObj, ICompliance compliance)
        {
            lockObject = lockObj;
            m_compliance = compliance;
            batchFiles = new Dictionary<short, BatchFile>();
        }

        #region IDisposable Members

        ~BatchFiles()
        {
            Dispose(false);
        }

        /// <summary>
        /// Disposes every held file and sets the dictionary to null, so this must be the last call
        /// made on the collection.
        /// </summary>
        internal void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // The finalizer path leaves the files alone, since they may already have been
            // finalized themselves.
            if (disposing)
            {
                lock (lockObject)
                {
                    if (batchFiles != null)
                    {
                        foreach (BatchFile batchFile in batchFiles.Values)
                        {
                            batchFile.Dispose();
                        }

                        batchFiles.Clear();
                        batchFiles = null;
                    }
                }
            }
        }

        #endregion

        #region Interface

        public int Count
        {
            get
            {
                lock (lockObject)
                {
                    return batchFiles.Count;
                }
            }
        }

        public BatchFile this[short batchId]
        {
            get
            {
                lock (lockObject)
                {
                    return batchFiles[batchId];
                }
            }
        }

        public bool Contains(short batchId)
        {
            lock (lockObject)
            {
                return batchFiles.ContainsKey(batchId);
            }
        }

        #endregion

        #region List Methods

        #region IEnumerable<BatchFile> Members

        IEnumerator<BatchFile> IEnumerable<BatchFile>.GetEnumerator()
        {
            lock (lockObject)
            {
                return batchFiles.Values.GetEnumerator();
            }
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            lock (lockObject)
            {
                return batchFiles.Values.GetEnumerator();
            }
        }

        #endregion

        internal short Add(string dataPath, string fileName, bool readOnly, bool newBatchFile, string revisionNumber, string appVersion)
        {
            lock (lockObject)
            {
                short batchId = -1;
                // Linear scan for the lowest free ID: with 0, 1 and 3 in use it picks 2. Contains
                // takes the same lock again, which works because lock is reentrant on the owning
                // thread.
                for (short id = 0; id < Int16.MaxValue; id++)
                {
                    if (!Contains(id))
                    {
                        batchId = id;
                        break;
                    }
                }

                // Still -1 only when IDs 0 through 32766 are all taken.
                if (0 > batchId)
                    throw new ApplicationException("No Batch ID is available.");

                BatchFile batchFile = new BatchFile(lockObject, m_compliance, batchId, dataPath, fileName, readOnly, newBatchFile, revisionNumber, appVersion);
                // A failed open is disposed and wrapped instead of stored, so its ID stays free
                // for the next Add.
                if (batchFile.Exception != null)
                {
                    Exception e = batchFile.Exception;
                    batchFile.Dispose();
                    throw new ApplicationCommandException(ExceptionMessages.FailedToOpenBatchFile, e);
                }

                batchFiles.Add(batchId, batchFile);

                return batchId;
            }
        }

        internal void Remove(short batchId)
        {
            lock (lockObject)
            {
                // The indexer throws KeyNotFoundException for an unknown ID before anything is
                // removed.
                this[batchId].Dispose();
                batchFiles.Remove(batchId);
            }
        }

        internal void Clear()
        {
            lock (lockObject)
            {
                foreach (BatchFile batchFile in batchFiles.Values)
                {
                    batchFile.Dispose();
                }

                batchFiles.Clear();
            }
        }

        #endregion
    }
}
