using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Appends batches of centroid spectra to an existing file. Each batch grows the file and is
    /// written through its own view.
    /// </summary>
    internal class MappedSpectrumWriter : IDisposable
    {
        private string _spectrumFilePath;

        private MemoryMappedFile _mappedFile;

        private long _fileSize;            // File size in bytes.
        private long _viewOffset;          // View offset in bytes.
        private long _viewSize;            // View size in bytes.

        private int _currentOffset;        // Offset this view from the start of the spectrum data.

        /// <summary>
        /// Initializes a new instance of the <see cref="MappedSpectrumWriter"/> class.
        /// </summary>
        /// <param name="spectrumFilePath">Path of the souce spectrum file.</param>
        internal MappedSpectrumWriter(string spectrumFilePath)
        {
            this._spectrumFilePath = spectrumFilePath;

            this._fileSize = 0;
            this._viewOffset = 0;
            this._viewSize = 0;
            this._currentOffset = 0;
        }

        #region IDisposable

        public void Dispose()
        {
            GC.SuppressFinalize(this);
            Dispose(true);
        }

        protected void Dispose(bool disposing)
        {
            if (disposing && this._mappedFile != null)
            {
                this._mappedFile.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Writes the buffered spectra to a memory mapped file.
        /// </summary>
        /// <param name="spectrumBuffer">Buffered spectra.</param>
        internal void WriteCentroidSpectra(List<BufferedSpectrum> spectrumBuffer)
        {
            // calculate the view size
            long viewSizeInBytes = 0;
            // Each spectrum writes 12 bytes per point: an 8-byte double m/z and a 4-byte float
            // abundance. ByteCount must be at least that, or WriteArray overruns the view.
            foreach (BufferedSpectrum spectrum in spectrumBuffer)
                viewSizeInBytes += spectrum.ByteCount;

            // record the offset and size of the current view
            this._viewOffset = this._fileSize;
            this._viewSize = viewSizeInBytes;

            // adjust the size of the file
            this._fileSize += this._viewSize;

            // close the current memory mapped file, if any
            if (this._mappedFile != null)
                this._mappedFile.Dispose();

            // set the byte capacity in the file
            this._mappedFile = MemoryMappedFile.CreateFromFile(this._spectrumFilePath, FileMode.Open, null, this._fileSize);
            
            // write to this view of the file
            using (MemoryMappedViewAccessor viewAccessor = this._mappedFile.CreateViewAccessor(this._viewOffset, this._viewSize))
            {
                // Offsets restart at zero for each batch. The offsets written into the spectrum
                // headers add the view offset, so they are relative to the start of the
                // file.
                this._currentOffset = 0;
                foreach (BufferedSpectrum spectrum in spectrumBuffer)
                    this.WriteSpectrum(viewAccessor, spectrum);
            }
        }

        /// <summary>
        /// Writes the centroid spectrum to the .spec file.
        /// </summary>
        /// <param name="view">View mapped to the .spec file.</param>
        /// <param name="spectrum">Buffered spectrum.</param>
        private void WriteSpectrum(MemoryMappedViewAccessor view, BufferedSpectrum spectrum)
        {
            MSScanData scanData = spectrum.ScanData;
            ScanRecord scanRecord = spectrum.ScanRecord;
            double[] mz = spectrum.MzValues;
            float[] abundance = spectrum.AbundanceValues;
            int basePeakIndex = spectrum.BasePeakIndex;
            double basePeakMz = 0.0;
            double basePeakAbundance = 0.0;
            // An empty spectrum records a base peak of 0 m/z and 0 abundance, and BasePeakIndex is
            // not read.
            if (mz.Length != 0)
            {
                basePeakMz = mz[basePeakIndex];
                basePeakAbundance = abundance[basePeakIndex];
            }

            // collect the mz range of this spectrum.
            DoubleRange mzRange = GetMzRange(scanData, scanRecord, mz, ref basePeakMz);
            
            // update scan record info
            scanRecord.WriteScanRecordHeader(scanData, basePeakMz, basePeakAbundance);

            // update spectrum record info
            scanRecord.CreateCentroidSpectrumHeader(scanData, spectrum.PointCount, this._viewOffset + this._currentOffset,
                 mzRange, new DoubleRange(0, basePeakAbundance));
            
            scanRecord.WriteSpectrumHeaders(scanData);

            // write to the file
            int byteCount = mz.Length;
            if (byteCount > 0)
            {
                view.WriteArray<double>(this._currentOffset, mz, 0, byteCount);
                // Example: 100 points write 800 bytes of m/z and then 400 bytes of abundance,
                // advancing the offset by 1200.
                this._currentOffset += byteCount << 3; // bytecount * sizeof(double)

                view.WriteArray<float>(this._currentOffset, abundance, 0, byteCount);
                this._currentOffset += byteCount << 2; // bytecount * sizeof(float)
            }
        }

        /// <summary>
        /// Gets the m/z range.
        /// </summary>
        /// <param name="scanData">Scan data.</param>
        /// <param name="scanRecord">Scan record.</param>
        /// <param name="mz">Mass-over-charge values.</param>
        /// <param name="basePeakMz">Base peak m/z, mass calibrated on return if necessary.</param>
        private DoubleRange GetMzRange(MSScanData scanData, ScanRecord scanRecord, double[] mz, ref double basePeakMz)
        {
            DoubleRange mzRange = null;
            if (mz.Length != 0)
            {
                // The first and last values are taken as the minimum and maximum, so mz is
                // expected to be in ascending order.
                mzRange = new DoubleRange(mz[0], mz[mz.Length - 1]);

                // update column detector ranges on the fly if necessary
                if (scanData.ScanHeader.ProfileSpectrumFormat.IsXTimeOfFlight)
                {
                    // The two ends and the base peak are calibrated in one call. Their order in
                    // the array fixes which result is which on return.
                    double[] mzValues = { mzRange.Min, mzRange.Max, basePeakMz};
                    scanData.ApplyMassCalToXValues(scanRecord, mzValues);
                    mzRange = new DoubleRange(mzValues[0], mzValues[1]);

                    basePeakMz = mzValues[2];
                }
            }
            else
            {
                // An empty spectrum gets the range 0 to 0 instead of null, so the header always
                // receives a range.
                mzRange = new DoubleRange(0.0, 0.0);
            }
            return mzRange;
        }
    }
}
