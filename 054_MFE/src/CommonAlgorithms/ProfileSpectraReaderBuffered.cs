/*
 * Caches a ring of recently read scans in front of another spectrum accessor, so stepping through
 * nearby scans reads from that accessor again only when a scan is not already held. The
 * constructor opens the wrapped accessor and fills the ring from the first scan onward. UpdateScan
 * then selects or refills a slot and makes it current, and the per-scan properties read that slot.
 * Every load moves the wrapped accessor to the scan with the m/z range given at construction and
 * copies its values into a new entry. Retention times, TIC, metadata and spectra type are passed
 * straight through.
 */
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using BasicTypes;

namespace CommonAlgorithms
{
    internal class ProfileSpectraReaderBuffered : IRawSpectrumAccessor
    {

        #region Private Fields

        private class Buffer
        {
            /// <summary>
            /// Scan held in this slot; UpdateScan compares it with the requested scan to decide
            /// whether the slot must be reloaded.
            /// </summary>
            public int ScanIndex;
            public float[] Intensities;
            public double X0;
            public double[] Calibcoeff;
            public float FullSaturationLevel;
        }

        private IRawSpectrumAccessor m_accessor;
        /// <summary>
        /// Ring of m_bufferSize slots; slots stay null when the initial fill stopped at the last
        /// scan.
        /// </summary>
        private Buffer[] m_bufferedData;
        /// <summary>
        /// Slot read by the per-scan properties; it is -1 after construction until UpdateScan sets
        /// it.
        /// </summary>
        private int m_indexForCurrentScan;
        /// <summary>
        /// Slot holding the lowest scan of the window; higher scans sit in the following slots,
        /// wrapping past the end of the array.
        /// </summary>
        private int m_indexForMinScan;
        private double m_minMZ;
        private double m_maxMZ;
        private int m_bufferSize;
        #endregion

        #region Public Methods

        public ProfileSpectraReaderBuffered(IRawSpectrumAccessor accessor, int firstScanIndex, int bufferSize,
                                            double minMZ, double maxMZ)
        {
            m_accessor = accessor;
            m_minMZ = minMZ;
            m_maxMZ = maxMZ;
            m_bufferSize = bufferSize;
            // Open runs before InitializeBuffer because the fill reads scans through the wrapped
            // accessor.
            Open();            
            InitializeBuffer(firstScanIndex);            
        }

        #endregion

        #region IRawSpectrumAccessor Members

        public void Open()
        {
            m_accessor.Open();
        }

        public SpectraType SpectraType
        {
            get { return m_accessor.SpectraType; }
        }


        public double[] ScanCalibCoefficients
        {
            get { return m_bufferedData[m_indexForCurrentScan].Calibcoeff; }
        }

        public int ScanFirstBinIndex
        {
            get { return int.MinValue; }
        }

        public double ScanFirstXValue
        {
            get { return m_bufferedData[m_indexForCurrentScan].X0; }
        }

        public float FullSaturationLevel
        {
            get { return m_bufferedData[m_indexForCurrentScan].FullSaturationLevel; }
        }


        public float[] ScanProfileIntensities
        {
            // Returns a copy, so a caller that edits the array leaves the cached scan unchanged.
            get{return (float[])m_bufferedData[m_indexForCurrentScan].Intensities.Clone();}
        }

        public void GetPeakList(out double[] mzs, out float[] heihts, out byte[] errorCodes)
        {
            // No peak list is supplied; all three outputs are null.
            mzs = null;
            heihts = null;
            errorCodes = null;
        }

        /// <summary>
        /// The minMZ and maxMZ arguments are not read; loads use the range from the constructor.
        /// Example with bufferSize 4 and first scan 10: slots 0–3 hold scans 10–13. UpdateScan(12)
        /// selects slot 2 without loading. UpdateScan(20) reloads slot 0 with scan 20 and moves the
        /// lowest-scan slot to 1.
        /// </summary>
        public void UpdateScan(int scanIndex, double minMZ, double maxMZ)
        {
            int minScanIndex = m_bufferedData[m_indexForMinScan].ScanIndex;

            // A scan below the window overwrites the lowest-scan slot, and the window start stays
            // at that slot.
            if (scanIndex < minScanIndex)
            {
                // perform a reset
                m_indexForCurrentScan = m_indexForMinScan;
                LoadDataToIndexForCurrentScan(scanIndex);
            }
            else if ( scanIndex - minScanIndex < m_bufferSize )
            {
                // Slot is the offset from the lowest scan, wrapped around the end of the ring.
                m_indexForCurrentScan = m_indexForMinScan + scanIndex - minScanIndex;
                if (m_indexForCurrentScan >= m_bufferSize)
                {
                    m_indexForCurrentScan -= m_bufferSize;
                }
                // No need to do anything if the scan is already in the buffer
                if (m_bufferedData[m_indexForCurrentScan] == null ||
                    m_bufferedData[m_indexForCurrentScan].ScanIndex != scanIndex)
                {
                    // Loads only when the slot is empty or holds a different scan.
                    LoadDataToIndexForCurrentScan(scanIndex);
                }
            }
            else
            {
                // Beyond the window, the lowest-scan slot is reused for the new scan, and the next
                // slot becomes the lowest.
                m_indexForCurrentScan = m_indexForMinScan;
                LoadDataToIndexForCurrentScan(scanIndex);
                m_indexForMinScan++;
                // Wraps at the ring end, or at the first empty slot when the ring was only partly
                // filled.
                if (m_indexForMinScan == m_bufferSize || m_bufferedData[m_indexForMinScan] == null)
                {
                    m_indexForMinScan = 0;
                }
            }
        }


        /// <summary>
        /// Callers set m_indexForCurrentScan first. The wrapped accessor is moved to the scan, and
        /// its first x value, calibration, saturation level and intensities are copied into a fresh
        /// entry stored at that slot.
        /// </summary>
        private void LoadDataToIndexForCurrentScan(int scanIndex)
        {
            m_accessor.UpdateScan(scanIndex, m_minMZ, m_maxMZ);

            Buffer buffer = new Buffer();
            buffer.ScanIndex = scanIndex;
            buffer.X0                    = m_accessor.ScanFirstXValue;
            buffer.Calibcoeff            = m_accessor.ScanCalibCoefficients;
            buffer.FullSaturationLevel   = m_accessor.FullSaturationLevel;
            buffer.Intensities           = m_accessor.ScanProfileIntensities;
            
            m_bufferedData[m_indexForCurrentScan] = buffer;
        }
        
        private void InitializeBuffer(int firstScanIndex)
        {
            m_indexForMinScan = 0;   
               
            // the import implications of this is that the firstScanIndex will be setting the minimum index in the m_bufferData
            
            int maxScanIndex = m_accessor.ScanRetentionTimes.Length - 1;
            m_bufferedData = new Buffer[m_bufferSize];
            for ( int i = 0; i < m_bufferSize; i++)
            {
                int scanIndexToLoad = i + firstScanIndex;
                // Stops at the last scan, taken from the retention-time count, leaving the
                // remaining slots null.
                if (scanIndexToLoad > maxScanIndex)
                {
                    break;
                }
                m_indexForCurrentScan = i;                
                LoadDataToIndexForCurrentScan(scanIndexToLoad);
            }
            // No scan is current until the first UpdateScan.
            m_indexForCurrentScan = -1;
        }

        public float[] ScanRetentionTimes
        {
            get { return m_accessor.ScanRetentionTimes; }
        }

        public float[] TicIntensities
        {
            get { return m_accessor.TicIntensities; }
        }

        public SpectrumSetMetadata Metadata
        {
            get { return m_accessor.Metadata; }
        }

        public void Close()
        {
            m_accessor.Close();
        }

        #endregion
    }
}
