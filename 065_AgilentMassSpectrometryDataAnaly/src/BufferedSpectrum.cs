/*
 * Holds one spectrum waiting in the write queue: its scan data, scan record, spectrum id, m/z and
 * abundance arrays and base-peak index. All values are fixed at construction and read back through
 * getters only.
 */
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Helper class for SpectrumWriteBuffer: Container for a buffered MS spectrum
    /// to be written out
    /// </summary>
    internal class BufferedSpectrum
    {
        private MSScanData _scanData;
        private ScanRecord _scanRecord;
        private int _spectrumId;
        private double[] _mz;
        private float[] _abundance;
        private int _basePeakIndex;

        /// <summary>
        /// Keeps the given arrays as they are, not copies, so changes the caller makes before the
        /// spectrum is written will show through.
        /// </summary>
        internal BufferedSpectrum(MSScanData scanData, ScanRecord scanRecord, int spectrumId, double[] mz, float[] abundance, int basePeakIndex)
        {
            _scanData = scanData;
            _scanRecord = scanRecord;
            _spectrumId = spectrumId;
            _mz = mz;
            _abundance = abundance;
            _basePeakIndex = basePeakIndex;
        }

        internal MSScanData ScanData
        {
            get { return _scanData; }
        }

        internal ScanRecord ScanRecord
        {
            get { return _scanRecord; }
        }

        internal int SpectrumId
        {
            get { return _spectrumId; }
        }

        /// <summary>
        /// Counted from the m/z array, so the abundance array must have the same length for
        /// PointCount and ByteCount to describe both.
        /// </summary>
        internal int PointCount
        {
            get { return _mz.Length; }
        }

        /// <summary>
        /// Twelve bytes per point, for example 100 points give 1200 bytes.
        /// </summary>
        internal int ByteCount
        {
            get { return _mz.Length * 12; } // sizeof(double) + sizeof(float)
        }

        internal double[] MzValues
        {
            get { return _mz; }
        }

        internal int BasePeakIndex
        {
            get { return _basePeakIndex; }
        }

        internal float[] AbundanceValues
        {
            get { return _abundance; }
        }

    }
}
