using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// This structure represent an entry in an MS data file.
    /// </summary>
    public class MSSpectrumHeader
    {
        /// <summary>
        /// MS spectrum header constructor
        /// </summary>
        /// <param name="spectrumId">Unique spectrum identifier</param>
        /// <param name="spectrumOffset">Spectrum offset (in bytes) within data file</param>
        /// <param name="byteCount">Spectrum length (in bytes) within data file</param>
        /// <param name="pointCount">Number of data pairs</param>
        /// <param name="mzRange">The MZ range of this spectrum</param>
        /// <param name="yRange">The Y range of this spectrum</param>
        internal MSSpectrumHeader(int spectrumId, long spectrumOffset, int byteCount, int pointCount, int uncompressedByteCount, 
            DoubleRange mzRange, DoubleRange yRange, Int32 oneDataRangeDeltaYOffset)
        {
            // The values are set only here and exposed read-only. The first four match the fixed
            // 20 bytes of a spectrum header: id (4), offset (8), byte count (4), point count (4).
            this.spectrumId = spectrumId;
            this.spectrumOffset = spectrumOffset;
            this.byteCount = byteCount;
            this.pointCount = pointCount;
            this.uncompressedByteCount = uncompressedByteCount;
            this.mzRange = mzRange;
            this.yRange = yRange;
            this.oneDataRangeDeltaYOffset = oneDataRangeDeltaYOffset;
        }

        /// <summary>
        /// Unique spectrum identifier
        /// </summary>
        public int SpectrumID
        {
            get { return spectrumId; }
        }

        /// <summary>
        /// Spectrum offset (in bytes) within data file
        /// </summary>
        public long SpectrumOffset
        {
            // A long, so offsets past 2 GB within the data file can be represented.
            get { return spectrumOffset; }
        }

        /// <summary>
        /// Spectrum length (in bytes) within data file
        /// </summary>
        public int ByteCount
        {
            get { return byteCount; }
        }
        /// <summary>
        /// Number of data pairs
        /// </summary>
        public int PointCount
        {
            get { return pointCount; }
        }

        /// <summary>
        /// Spectrum length (in bytes) when data is represented in uncompressed form
        /// </summary>
        public int UncompressedByteCount
        {
            get { return uncompressedByteCount; }
        }

        /// <summary>
        /// The MZ range
        /// </summary>
        public DoubleRange MzRange
        {
            get { return mzRange; }
        }

        /// <summary>
        /// The Y range
        /// </summary>
        public DoubleRange YRange
        {
            get { return yRange; }
        }

        /// <summary>
        /// Y offset of the one data range delta.
        /// </summary>
        public Int32 OneDataRangeDeltaYOffset
        {
            get { return oneDataRangeDeltaYOffset; }
        }

        private int spectrumId;
        private long spectrumOffset;
        private int byteCount;
        private int pointCount;
        private int uncompressedByteCount;
        private DoubleRange mzRange;
        private DoubleRange yRange;
        private int oneDataRangeDeltaYOffset;
    }
}
