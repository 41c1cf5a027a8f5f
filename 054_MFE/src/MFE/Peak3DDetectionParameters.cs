namespace Mfe
{
    /// <summary>
    /// 3D peak detection parameters.
    /// </summary>
    internal class Peak3DDetectionParameters : IPeak3DDetectionParameters, IEngineBlockUserParameters
    {
        #region [  IPeak3DDetectionParameters - explicitly implemented public interface  ]

        /// <summary>
        /// No range check, so zero or negative values are stored as given.
        /// </summary>
        public int MaxNumberOfSpectralPeaks { get { return m_maxNumberOfSpectralPeaks; } set { m_maxNumberOfSpectralPeaks = value; } }

        #endregion [  IPeak3DDetectionParameters - explicitly implemented public interface  ]

        public Peak3DDetectionParameters Clone()
        {
            Peak3DDetectionParameters other = new Peak3DDetectionParameters();
            // Only one field to copy. Any field added to this class must be copied here too, or
            // clones fall back to the default.
            other.m_maxNumberOfSpectralPeaks = this.m_maxNumberOfSpectralPeaks;
            return other;
        }
        /// <summary>
        /// The cap of two million is given here. The setter can replace it.
        /// </summary>
        private int m_maxNumberOfSpectralPeaks = 2000000;  // having more peaks than this is probably a sign of trouble
    }
}
