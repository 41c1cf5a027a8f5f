/*
 * Holds the retention-time and m/z windows used to extract mass spectra. The public accessors
 * report retention time exactly as stored, while the internal RTRange works in values 60 times
 * larger and converts in both directions.
 */
using BasicTypes;
using Mathematics;

namespace Mfe
{
    /// <summary>
    /// Parameters on how to extract mass spectrums
    /// </summary>
    public class DataRangeParameters : Agilent.MassSpectrometry.DataAnalysis.MassHunter.IDataRangeParameters
    {
        /// <summary>
        /// Defaults are retention time 0 to 50000 and m/z 0 to 1500.
        /// </summary>
        private RangeDouble m_retentionTimeRange = new RangeDouble(0, 50000);
        private RangeDouble m_mzRange = new RangeDouble(0, 1500);

        #region public interface
        /// <summary>
        /// in minute
        /// </summary>
        public double MinRetentionTime { get { return m_retentionTimeRange.Min; } }
        public double MaxRetentionTime { get { return m_retentionTimeRange.Max; } }
        public double MinMZ { get { return m_mzRange.Min; } }
        public double MaxMZ { get { return m_mzRange.Max; } }
        #endregion

        /// <summary>
        /// Each setter replaces the range with a new RangeDouble instead of changing the existing
        /// one.
        /// </summary>
        public void SetRetentionTimeRange(double min, double max)
        {
            m_retentionTimeRange = new RangeDouble(min, max);
        }
        public void SetMZRange(double min, double max)
        {
            m_mzRange = new RangeDouble(min, max);
        }

        #region Internal
        internal DataRangeParameters Clone()
        {
            DataRangeParameters newP = new DataRangeParameters();
            newP.m_retentionTimeRange = m_retentionTimeRange;
            newP.m_mzRange = m_mzRange;
            return newP;
        }
        /// <summary>
        /// Example: a stored range of 1 to 2 reads as 60 to 120, and assigning 60 to 120 stores 1
        /// to 2.
        /// </summary>
        internal RangeDouble RTRange
        {
            get
            {
                return new RangeDouble(m_retentionTimeRange.Min * 60.0, m_retentionTimeRange.Max * 60.0);
            }

            set
            {
                m_retentionTimeRange = new RangeDouble(value.Min / 60.0, value.Max / 60.0);
            }
        }

        internal RangeDouble MZRange
        {
            get { return m_mzRange; }
        }
        #endregion
    }
}
