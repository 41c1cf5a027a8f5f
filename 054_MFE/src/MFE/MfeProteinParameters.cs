/*
 * Bundles three parameter groups for protein processing: peak finding, 3D peak detection and
 * protein formation. Each group is created with its own defaults, and the constructor then changes
 * several peak-finding settings. The interface properties hand out the live objects, so callers
 * edit settings in place, and Clone deep-copies each group through that group's own Clone.
 */
namespace Mfe
{
    /// <summary>
    /// MFE PROTEIN parameters.
    /// </summary>
    public class MfeProteinParameters : IMfeProteinParameters, IMfeUserParameters
    {
        /// <summary>
        /// Initializes a new instance of the MfeProteinParameters class.
        /// </summary>
        public MfeProteinParameters()
        {
            // Field initializers run before this constructor body, so m_peakFindParameters already
            // exists and can be adjusted here.
            m_peakFindParameters.DataRangeParameters.SetMZRange(350, 100000);

            m_peakFindParameters.ChromatographyParameters.SmoothingStrength = 0.2f;

            var sp = m_peakFindParameters.SpectralPeakFinderParameters;

            // Replaces the SNRatio type and value 5 with an absolute height threshold of 200.
            sp.HeightThresholdType = Agilent.MassSpectrometry.DataAnalysis.SpectralPeakThresholdType.Absolute;
            sp.HeightThresholdValue = 200.0f;

            sp.Algorithm = Agilent.MassSpectrometry.DataAnalysis.PeakFinderAlgorithmName.PeakExtractor;

            // Overriding these parameters.

            sp.SmoothingKernelLength = 0.7f;
            // Goes through the unchecked setter, so 0.25 is not compared with the maximum, which
            // stays at float.MaxValue.
            sp.MinWidthThreshold = 0.25f;
            // Replaces the default shooting length taken from
            // CommonAlgorithms.BaselineFinderMSProfile.
            sp.BaselineRemovalShootingLength = 50;  
        }

        #region [  IMfeProteinParameters - explicitly implemented public interface  ]

        public IPeakFindParameters PeakFindParameters
        {
            get
            {
                return m_peakFindParameters;
            }

            set
            {
                // The as cast stores null for null or for any IPeakFindParameters that is not a
                // PeakFindParameters, and Clone then throws NullReferenceException when it calls
                // Clone on that field.
                m_peakFindParameters = value as PeakFindParameters;
            }
        }

        public IPeak3DDetectionParameters Peak3DDetectionParameters
        {
            get
            {
                return m_peak3DDetectionParameters;
            }

            set
            {
               m_peak3DDetectionParameters = value as Peak3DDetectionParameters;
            }
        }

        public IProteinFormationParameters ProteinFormationParameters
        {
            get
            {
                return m_proteinFormationParameters;
            }

            set
            {
               m_proteinFormationParameters = value as ProteinFormationParameters;
            }
        }

        #endregion [  IMfeProteinParameters - explicitly implemented public interface  ]

        /// <summary>
        /// The constructor's defaults and overrides are built and then discarded, because all three
        /// groups are replaced by copies of this instance's groups.
        /// </summary>
        public IMfeUserParameters Clone()
        {
            MfeProteinParameters other = new MfeProteinParameters();

            other.m_peakFindParameters = this.m_peakFindParameters.Clone();
            other.m_peak3DDetectionParameters = this.m_peak3DDetectionParameters.Clone();
            other.m_proteinFormationParameters = this.m_proteinFormationParameters.Clone();

            return other;
        }

        private PeakFindParameters m_peakFindParameters = new PeakFindParameters();
        private Peak3DDetectionParameters m_peak3DDetectionParameters = new Peak3DDetectionParameters();
        private ProteinFormationParameters m_proteinFormationParameters = new ProteinFormationParameters();
    }
}
