namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Specifications for parameterization of spectrum subtractions.
    /// 
    /// Enables specification of bin size and how to handle collisions in spectral binning scheme.
    /// </summary>
    public class SpectrumSubtractionParams
    {
        /// <summary>
        /// These static fields are writable, so changing them alters the defaults of every instance
        /// built later.
        /// </summary>
        public static double DEFAULT_MZ_STEP_SIZE = 0.1;
        public static MzCollisionResolutionStrategy DEFAULT_RESOLUTION_STRATEGY = MzCollisionResolutionStrategy.Max;
        public static bool DEFAULT_ASSUME_SORTED_MZ = false;
        public static bool DEFAULT_GET_MZ_STEP_SIZE_FROM_DATA = false;

        /// <summary>
        /// Stored as given; no range check rejects zero or negative steps.
        /// </summary>
        private double _mzStepSize;                                                                                   // desired spectral resolution
        private MzCollisionResolutionStrategy _resolutionStrategy;                                            // default strategy to resolve collisions associated with undesirable resolution settings
        /// <summary>
        /// When true, the m/z values are taken as sorted without any check here.
        /// </summary>
        private bool _assumeSortedMz;                                                                                 // allows "unsafe" optimizations in collision-detection
        private bool _getStepSizeFromData;                                                                            // adaptively extract mz step size from profile mz

        public SpectrumSubtractionParams()
        {
            _mzStepSize = DEFAULT_MZ_STEP_SIZE;
            _resolutionStrategy = DEFAULT_RESOLUTION_STRATEGY;
            _assumeSortedMz = DEFAULT_ASSUME_SORTED_MZ;
            _getStepSizeFromData = DEFAULT_GET_MZ_STEP_SIZE_FROM_DATA;
        }

        /// <summary>
        /// Resolution for spectral binning.
        /// </summary>
        public double MzStepSize
        {
            get
            {
                return _mzStepSize;
            }
            set
            {
                _mzStepSize = value;
            }
        }

        /// <summary>
        /// Strategy to use when resolving collisions.
        /// </summary>
        public MzCollisionResolutionStrategy ResolutionStrategy
        {
            get
            {
                return _resolutionStrategy;
            }
            set
            {
                _resolutionStrategy = value;
            }
        }

        /// <summary>
        /// Specifies whether slow collision detection can be sped up because the mzs are sorted
        /// </summary>
        public bool AssumeSortedMz
        {
            get
            {
                return _assumeSortedMz;
            }
            set
            {
                _assumeSortedMz = value;
            }
        }

        /// <summary>
        /// Adapative spectral resolution based on data
        /// </summary>
        public bool GetMzStepSizeFromData
        {
            set
            {
                _getStepSizeFromData = value;
            }
            get
            {
                return _getStepSizeFromData;
            }
        }
    }
}
