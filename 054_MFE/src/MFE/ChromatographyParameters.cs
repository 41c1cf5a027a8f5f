/*
 * Holds the retention-time peak width and smoothing strength used for chromatographic peak
 * finding, with an internal view of the width scaled by 60 and a Clone that copies both fields
 * into a new instance.
 */
using BasicTypes;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using Mathematics;
using CCodeWrappers;


namespace Mfe
{
    /// <summary>
    /// Parameters for finding peaks along the retention time axis
    /// </summary>
    public class ChromatographyParameters : IRetentionTimePeakFinderParameters
    {
        private float m_retentionTimePeakWidth;
        /// <summary>
        /// Smoothing strength defaults to 0.07, while the peak width defaults to 0.
        /// </summary>
        private float m_rtSmoothingHalfTaperSpan = 0.07f;

        public float RetentionTimePeakWidth
        {
            get { return m_retentionTimePeakWidth; }
            set { m_retentionTimePeakWidth = value; }
        }

        public float SmoothingStrength
        {
            get { return m_rtSmoothingHalfTaperSpan; }
            set { m_rtSmoothingHalfTaperSpan = value; }
        }

        /// <summary>
        /// Same field scaled by 60: a stored width of 0.5 reads as 30, and setting 30 stores 0.5.
        /// </summary>
        internal float RTPeakWidth
        {
            get { return m_retentionTimePeakWidth * 60.0f; }
            set { m_retentionTimePeakWidth = value / 60.0f; }
        }

        internal ChromatographyParameters Clone()
        {
            ChromatographyParameters newP = new ChromatographyParameters();
            newP.m_retentionTimePeakWidth = this.m_retentionTimePeakWidth;
            newP.m_rtSmoothingHalfTaperSpan = this.m_rtSmoothingHalfTaperSpan;
            return newP;
        }
    }
}
