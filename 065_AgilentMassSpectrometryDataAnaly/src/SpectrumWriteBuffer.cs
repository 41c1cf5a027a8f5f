using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Helper class that implements a queue of buffered spectra to be written out
    /// </summary>
    internal class SpectrumWriteBuffer : IDisposable
    {
        /// <summary>
        /// Spectra are collected and moved to the writer queue in batches of this many.
        /// </summary>
        private const int DEFAULT_BUFFER_CAPACITY = 600;

        private MappedSpectrumWriter _writer;
        /// <summary>
        /// Keyed by ScanID, so each batch is in ascending scan order whatever the arrival order.
        /// Adding a duplicate ScanID throws ArgumentException.
        /// </summary>
        private SortedList<int, BufferedSpectrum> _bufferedSpectra;
        private List<BufferedSpectrum> _writerQueue;
        private object _bufferLockObj;
        private int _bufferCapacity;

        internal SpectrumWriteBuffer(string spectrumFilePath) 
            : this(spectrumFilePath, DEFAULT_BUFFER_CAPACITY) { }

        internal SpectrumWriteBuffer(string spectrumFilePath, int bufferCapacity)
        {
            _writer = new MappedSpectrumWriter(spectrumFilePath);
            _bufferedSpectra = new SortedList<int, BufferedSpectrum>(bufferCapacity);
            _bufferCapacity = bufferCapacity;
            _writerQueue = new List<BufferedSpectrum>();
            _bufferLockObj = new Object();
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
            Dispose(true);
        }

        protected void Dispose(bool disposing)
        {
            if (disposing && _writer != null)
            {
                _writer.Dispose();
            }
        }

        /// <summary>
        /// Callers from several threads are serialized by the lock. The arrays are held by
        /// reference until written, so callers must not modify them afterwards.
        /// </summary>
        internal void AddSpectrum(MSScanData scanData, ScanRecord scanRecord, int spectrumId, double[] mz, float[] abundance, int basePeakIndex)
        {
            lock (_bufferLockObj)
            {
                // add to internal queue
                BufferedSpectrum buffSpec = new BufferedSpectrum(scanData, scanRecord, spectrumId, mz, abundance, basePeakIndex);
                _bufferedSpectra.Add(scanRecord.ScanID, buffSpec);
                if (_bufferedSpectra.Count >= _bufferCapacity)
                {
                    // copy to separate queue for writing
                    lock (_writerQueue)
                    {
                        // N.B.: Need to make a copy, because Values can't be used for more than asynchronous "read-only mode"
                        _writerQueue.AddRange(new List<BufferedSpectrum>(_bufferedSpectra.Values));
                        // N.B.: Clear() does not free memory; TrimExcess() would, but beware O(n) performance of that method
                        _bufferedSpectra.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Takes no lock, so call it only after every AddSpectrum call has returned. Everything is
        /// written in this single call, so all spectra stay in memory until then.
        /// </summary>
        internal void EndWrite()
        {
            // add records remaining in _bufferedSpectra to _writerQueue
            if (_bufferedSpectra.Count > 0)
            {
                _writerQueue.AddRange(new List<BufferedSpectrum>(_bufferedSpectra.Values));
            }

            // write records in _writerQueue
            _writer.WriteCentroidSpectra(_writerQueue);
        }
    }
}
